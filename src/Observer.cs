namespace PelleVo
{
    /**
     * @description Generic Observer interface, used to make sure that we don't
     * duplicate the observer pattern design.
     */
    public interface Observer
    {
        /// <summary>
        /// Called when an observable wants to update its observers
        /// Typically this function needs arguments that are Observable object
        /// specific.
        /// </summary>
        void Update();
    }
}
