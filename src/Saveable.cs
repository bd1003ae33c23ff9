namespace PelleVo
{
    /**
     * @description Interface class which provides the required functions of an object
     * that can be saved.
     */
    public interface Saveable
    {
        /// <summary>
        /// Save the object to file. Can be any kind of data depending on the object.
        /// </summary>
        void Save();

        /// <summary>
        /// Check if any incorrect settings were done while setting stuff.
        /// </summary>
        /// <returns></returns>
        bool CheckErrors();

        /// <summary>
        /// Return the errors as an object.
        /// </summary>
        /// <returns></returns>
        SaveError GetErrors();
    }
}
