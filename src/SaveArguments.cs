using System;

namespace PelleVo
{
    /// <summary>
    /// Carries the Saveable whose state changed, so that the save manager can save it later.
    /// </summary>
    public class SaveArguments : EventArgs
    {
        public Saveable saveable;

        public SaveArguments(Saveable saveable)
        {
            this.saveable = saveable;
        }
    }
}
