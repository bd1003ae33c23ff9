// A stand-in for Managed DirectX's DirectInput Manager: lists the system keyboard and mouse and
// the game controllers named by the environment variable DIRECTINPUT_GAMEPADS.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Microsoft.DirectX.DirectInput
{
    /// <summary>
    /// Lists the attached devices.
    /// </summary>
    public static class Manager
    {
        /// <summary>
        /// The system keyboard, the system mouse, and one joystick for each name in
        /// DIRECTINPUT_GAMEPADS (names separated by ';', for example "Pad A;Pad B"). Without that
        /// variable no game controller is attached. Both parameters only select every attached
        /// device, which is all this stand-in lists.
        /// </summary>
        public static DeviceList GetDevices(DeviceClass device_class, EnumDevicesFlags flags)
        {
            return new DeviceList(AttachedDevices());
        }

        /// <summary>
        /// The attached device with this instance GUID; throws ArgumentException when none has it.
        /// </summary>
        internal static DeviceInstance FindDevice(Guid instance_guid)
        {
            foreach (DeviceInstance device in AttachedDevices())
            {
                if (device.InstanceGuid == instance_guid)
                {
                    return device;
                }
            }
            throw new ArgumentException("No attached device has the instance GUID " + instance_guid + ".");
        }

        private static List<DeviceInstance> AttachedDevices()
        {
            List<DeviceInstance> devices = new List<DeviceInstance>();
            devices.Add(new DeviceInstance(SystemGuid.Keyboard, SystemGuid.Keyboard, "Keyboard", DeviceType.Keyboard));
            devices.Add(new DeviceInstance(SystemGuid.Mouse, SystemGuid.Mouse, "Mouse", DeviceType.Mouse));

            string gamepads = Environment.GetEnvironmentVariable("DIRECTINPUT_GAMEPADS");
            if (gamepads == null)
            {
                return devices;
            }
            // A product GUID in DirectInput's form, "PIDVID" in its last bytes, with vendor and
            // product id 0.
            Guid product_guid = new Guid(0, 0, 0, (byte)'\0', (byte)'\0', (byte)'P', (byte)'I', (byte)'D', (byte)'V', (byte)'I', (byte)'D');
            foreach (string part in gamepads.Split(';'))
            {
                string name = part.Trim();
                if (name.Length == 0)
                {
                    continue;
                }
                devices.Add(new DeviceInstance(GamepadGuid(name), product_guid, name, DeviceType.Gamepad));
            }
            return devices;
        }

        /// <summary>
        /// The MD5 of the name as a GUID, so a pad keeps its GUID from one start to the next.
        /// </summary>
        private static Guid GamepadGuid(string name)
        {
            using (MD5 md5 = MD5.Create())
            {
                return new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name)));
            }
        }
    }
}
