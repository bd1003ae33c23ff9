namespace PelleVo
{
    /// <summary>
    /// Marks a settings controller, the type that Controllers stores. Nothing is called through
    /// it.
    /// </summary>
    public interface Controller
    {
    }
}
