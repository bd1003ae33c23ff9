/*
 * Finds input devices at startup and groups them by device type. Each device is polled on every
 * application idle event. Its state is passed to listeners registered for any type bit the device
 * reports. Initialise wraps the system keyboard and mouse as one combined device. It adds each
 * other attached DirectInput device as either an XInput device or a DirectInput device, depending
 * on whether the IsXInputDevice lookup matches. CreateController creates a listener slot for each
 * type bit a device reports. AddInputListener, RemoveInputListener and Update only touch those
 * slots, so a listener for a type with no device is never stored. Initialise must run before the
 * other members, since it creates all four dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PelleVo.Views;
using PelleVo.Utilities;

using Microsoft.DirectX.DirectInput;

using System.Management;

namespace PelleVo
{
    public class InputEventArgs : EventArgs
    {
        public Object state;

        public InputEventArgs(object state)
        {
            this.state = state;
        }

    }

    public class InputManager
    {
        private Dictionary<InputDeviceType, List<InputController>> input_controllers;
		private Dictionary<string, InputDeviceType> calrivan_controller_map;
        private Dictionary<InputDeviceType, EventHandler<InputEventArgs>> input_listeners;
		private Dictionary<InputDevice, InputController> input_devices;

		public InputManager()
		{}

        /// <summary>
        /// Scans the Plug and Play entities for device IDs containing "IG_", builds an eight-digit
        /// hex key from each one's VID and PID, and compares it with the first group of the product
        /// GUID. For example, VID_1234 and PID_ABCD give 0xABCD1234, so the key is "ABCD1234",
        /// which matches a GUID beginning "abcd1234-" regardless of case.
        /// </summary>
        public bool IsXInputDevice(Guid device_product_id)
        {
            string product_guid_string = device_product_id.ToString();

            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_PnPEntity"))
            using (ManagementObjectCollection management_objects = searcher.Get())
            {
                foreach (ManagementObject management_object in management_objects)
                {
                    int vid_integer = 0;
                    int pid_integer = 0;
                    int vid_start_index = 4, pid_start_index = 4;

                    string device_id = management_object.GetPropertyValue("DeviceID").ToString();
                    if (device_id.Contains("IG_"))
                    {
                        // IndexOf returns -1 when the marker is absent, which leaves the index at
                        // 3. The check below then keeps the VID at 0 rather than reading a
                        // substring.
                        vid_start_index += device_id.IndexOf("VID_");
                        if (vid_start_index > 4)
                            vid_integer = Convert.ToInt32(device_id.Substring(vid_start_index, 4), 16);
                        pid_start_index += device_id.IndexOf("PID_");
                        if (pid_start_index > 4)
                            pid_integer = Convert.ToInt32(device_id.Substring(pid_start_index, 4), 16);
                        int device_vidpid = ((vid_integer & 0xFFFF) | ((pid_integer & 0xFFFF) << 16));
                        string device_vidpid_string = device_vidpid.ToString("X8");
                        string xinput_comparison_string = product_guid_string.Substring(0, product_guid_string.IndexOf("-"));
                        if (device_vidpid_string.Equals(xinput_comparison_string, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        public bool Initialise()
        {
			input_controllers = new Dictionary<InputDeviceType, List<InputController>>();
			calrivan_controller_map = new Dictionary<string, InputDeviceType>();
            input_listeners = new Dictionary<InputDeviceType, EventHandler<InputEventArgs>>();
			input_devices = new Dictionary<InputDevice, InputController>();

			calrivan_controller_map["CalrivanPCMouseController"] = InputDeviceType.Mouse;
			calrivan_controller_map["CalrivanPCDInputGameController"] = InputDeviceType.Gamepad;
			calrivan_controller_map["CalrivanPCKeyboardController"] = InputDeviceType.Keyboard;
            calrivan_controller_map["CalrivanXInputGameController"] = InputDeviceType.XInputGamePad;

			// Look for input devices
			MouseDevice mouse = null;
			KeyboardDevice keyboard = null;

			keyboard = DirectInputDevice.CreateInputDevice(SystemGuid.Keyboard) as KeyboardDevice;
			mouse = DirectInputDevice.CreateInputDevice( SystemGuid.Mouse ) as MouseDevice;

			// The combined device is only created when both the keyboard and the mouse could be
			// opened.
			if(keyboard != null && mouse != null)
			{
				MouseKeyboardDevice mouse_keyboard = new MouseKeyboardDevice(mouse, keyboard);
				CreateController(mouse_keyboard, PelleVo.Utilities.Translate.GetString("keyboard_and_mouse"));
			}

            DeviceList game_controllers = Manager.GetDevices(DeviceClass.All, EnumDevicesFlags.AttachedOnly);
			foreach(DeviceInstance di in game_controllers)
			{
                InputDevice device = null;
                // The system keyboard and mouse are left out here because they were already added
                // as the combined device above.
                if ((di.InstanceGuid != SystemGuid.Keyboard) && (di.InstanceGuid != SystemGuid.Mouse) && (di.DeviceType != Microsoft.DirectX.DirectInput.DeviceType.Device))
                {
                    try
                    {
                        if (IsXInputDevice(di.ProductGuid))
                        {
                            device = new XInput.XInputDevice(di.InstanceGuid);
                        }
                        else
                        {
                            device = DirectInputDevice.CreateInputDevice(di.InstanceGuid);
                        }
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show("Exception encountered while determining alternate input devices:\n\n" + err.ToString(), "ShatterSettingsEditor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // A device that throws while being opened is reported and skipped, so the
                        // rest of the list is still enumerated.
                        continue;
                    }
                    if (device != null)
                    {
                        CreateController(device, di.ProductName);
                    }
                }
			}
			// Update runs whenever the message loop goes idle, so input is only polled while the
			// application runs a Windows Forms message loop.
			Application.Idle += OnIdle;
			return true;
		}
		private void AddControllerDevice(InputController controller, InputDevice input_device)
		{
			input_devices[input_device] = controller;		
		}

		private InputController CreateController(InputDevice input_device, string name)
		{
			// For each, add to the input controller list
			InputController input_controller = new InputController(input_device);
			input_controller.input_name = name;

			// An enum value of 0 never passes the bit test, so only nonzero type bits get a slot.
			// Update indexes the same slots with the same test, so it relies on this step.
			foreach(int value in Enum.GetValues(typeof(InputDeviceType)))
			{
				if((((int)input_device.GetInputType()) & value) > 0)
				{
					if(input_listeners.ContainsKey((InputDeviceType)value) == false)
					{
						input_listeners[(InputDeviceType)value] = null;
					}
				}
			}

			// The grouping key is the device's full type value. A device that reports several bits
			// is listed once, under the combined value.
			AddController(input_controller, input_device.GetInputType());

			AddControllerDevice(input_controller, input_device);

			return input_controller;
		}

		private void AddController(InputController controller, InputDeviceType input_device_type)
		{
			// To put this controller in the right type, we'll create a controller of that type if it doesn't exist
			if(input_controllers.ContainsKey(input_device_type) == false)
			{
				input_controllers[input_device_type] = new List<InputController>();
			}
			input_controllers[input_device_type].Add(controller);
		}
		public Dictionary<InputDeviceType, List<InputController>> GetDevices()
		{
			return input_controllers;
		}
		public List<InputController> GetInputDevices(string calrivan_controller_type)
		{
			if(calrivan_controller_map.ContainsKey(calrivan_controller_type) == false)
			{
				// An unknown controller name gives an empty list, not an exception.
				return new List<InputController>();
			}

			return GetInputDevices(calrivan_controller_map[ calrivan_controller_type ]);
		}
		public List<InputController> GetInputDevices(InputDeviceType device_type)
		{
			List<InputController> devices = new List<InputController>();
			
			foreach(KeyValuePair <InputDeviceType, List<InputController>> kvp in input_controllers)
			{
				foreach(InputController controller in kvp.Value)
				{
                    // A controller matches when it shares any type bit with the request, whichever
                    // group it is stored under.
                    if ((controller.GetInputType() & device_type) != 0)
                    {
                        devices.Add(controller);
                    }

				}
			}
			return devices;
		}

        public void AddInputListener(InputDeviceType device_type, System.EventHandler<InputEventArgs> callback)
        {
            foreach (InputDeviceType p in Enum.GetValues(typeof(InputDeviceType)))
            {
                // The slot is only made when a device found at startup has that bit, so a type
                // with no device is skipped: no input of that type ever comes.
                if (((int)device_type & (int)p) > 0 && input_listeners.ContainsKey(p))
                {
                    input_listeners[p] += callback;
                }
            }
        }

        public void RemoveInputListener(InputDeviceType device_type, System.EventHandler<InputEventArgs> callback)
        {
            foreach (InputDeviceType p in Enum.GetValues(typeof(InputDeviceType)))
            {
                // Removal uses the same slot check as AddInputListener, so a callback is only
                // removed from types that have a device.
                if (((int)device_type & (int)p) > 0 && input_listeners.ContainsKey(p))
                {
                    input_listeners[p] -= callback;
                } 
            }

        }

        public void OnIdle(object sender, EventArgs e)
        {
            Update();
        }

        public void Update()
        {
			foreach(InputDevice input_device in input_devices.Keys)
			{
                // Each device is updated before its state is read. The same state object is then
                // sent to every listener registered for any of the device's type bits.
                input_device.Update();
                InputState input_state = input_device.GetState();

				foreach(int p in Enum.GetValues(typeof(InputDeviceType)))
				{
					if((((int)input_device.GetInputType()) & p) > 0)
					{
						if(input_listeners[((InputDeviceType)p)] != null)
						{
							input_listeners[((InputDeviceType)p)](this, new InputEventArgs(input_state));
						}
					}
				}
			}
        }

		public void GetInputControllers( InputControllerVisitor visitor )
		{
			foreach(KeyValuePair<InputDeviceType, List<InputController>> kvp in input_controllers )
			{
				foreach(InputController input_controller in kvp.Value)
				{
					visitor(input_controller);
				}
				
			}
		}

		public InputController GetInputController( string guid )
		{
			foreach( KeyValuePair< InputDevice, InputController> kvp in input_devices )
			{
				// Compared case-insensitively. The first device whose GUID matches wins, and null
				// is returned when none does.
				if( kvp.Key.GetGuid().Equals( guid, StringComparison.CurrentCultureIgnoreCase ) )
				{
					return kvp.Value;
				}
			}
			return null;
		}
    }
}
