namespace PelleVo
{
    /// <summary>
    /// Common interface for visitall operation.
    /// </summary>
    /// <param name="controller"></param>
    public delegate void InputControllerVisitor(InputController controller);
}
