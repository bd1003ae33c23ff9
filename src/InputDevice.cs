using System;
using System.Collections.Generic;

namespace PelleVo
{
    /**
     * @description Interface class used to retrieve input data.
     * The data returned is a Dictionary interface, so that you
     * have more freedom to search for specific keys.
     */
    public interface InputDevice
    {
        /// <summary>
        /// Returns the state of this input device.
        /// </summary>
        InputState GetState();
        /// <summary>
        /// Update input device state.
        /// </summary>
        void Update();
        /// <summary>
        /// Return the type of input device.
        /// </summary>
        /// <returns></returns>
        InputDeviceType GetInputType();
        /// <summary>
        /// Return a friendly string of the input device.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        string GetFriendlyInputName(string input);

        /// <summary>
        /// Return a unique input identifier. The combination of what a single device returns and
        /// what microsoft tells us in the Guid should be enough info to not mix device up
        /// with one another. This is part of a long time issue with devices, where they reappear
        /// with new ids. etc.
        /// </summary>
        /// <returns></returns>
        string GetGuid();
    }
}
