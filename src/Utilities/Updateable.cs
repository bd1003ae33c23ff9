namespace PelleVo.Utilities
{
    /// <summary>
    /// Common interface for updatable objects
    /// </summary>
    public interface Updateable
    {
        /// <summary>
        /// Called to let an object refresh its state.
        /// </summary>
        void Update();
    }
}
