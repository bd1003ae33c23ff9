/*
 * Wraps a DirectInput gamepad and mouse behind a shared InputDevice interface, exposing each
 * physical control as a named State inside an InputState map. Each constructor registers every
 * name once, tagged with device type, digital or analog kind, and an enum id. Update then calls
 * Reset on that map, acquires and polls the DirectInput device held by the base class, and writes
 * fresh values into the same State objects. Axis readings inside a dead band are forced to zero,
 * and each gamepad hat switch is also turned into four digital direction flags.
 * GetFriendlyInputName maps an enum id string back to a readable label through the base class and
 * an offset table.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.DirectX.DirectInput;
using Microsoft.DirectX.Direct3D;
using Device = Microsoft.DirectX.Direct3D.Device;

namespace PelleVo {
    /// <summary>
    /// Reads the inherited device field as a joystick; values in input_state only become current
    /// after Update has run.
    /// </summary>
    public class GamepadDevice : DirectInputDevice, InputDevice {
        /// <summary>
        /// Ids count up from 0 in declaration order: 32 buttons (0–31), sixteen hat direction flags
        /// (32–47), six axes (48–53), two sliders (54–55) and four raw hat values (56–59).
        /// </summary>
        internal enum CalrivanGamepadInputs {
            //Digital buttons
            CALRIVAN_PC_DINPUT_GAME_DIG_00 = 0,
            CALRIVAN_PC_DINPUT_GAME_DIG_01,
            CALRIVAN_PC_DINPUT_GAME_DIG_02,
            CALRIVAN_PC_DINPUT_GAME_DIG_03,
            CALRIVAN_PC_DINPUT_GAME_DIG_04,
            CALRIVAN_PC_DINPUT_GAME_DIG_05,
            CALRIVAN_PC_DINPUT_GAME_DIG_06,
            CALRIVAN_PC_DINPUT_GAME_DIG_07,
            CALRIVAN_PC_DINPUT_GAME_DIG_08,
            CALRIVAN_PC_DINPUT_GAME_DIG_09,
            CALRIVAN_PC_DINPUT_GAME_DIG_10,
            CALRIVAN_PC_DINPUT_GAME_DIG_11,
            CALRIVAN_PC_DINPUT_GAME_DIG_12,
            CALRIVAN_PC_DINPUT_GAME_DIG_13,
            CALRIVAN_PC_DINPUT_GAME_DIG_14,
            CALRIVAN_PC_DINPUT_GAME_DIG_15,
            CALRIVAN_PC_DINPUT_GAME_DIG_16,
            CALRIVAN_PC_DINPUT_GAME_DIG_17,
            CALRIVAN_PC_DINPUT_GAME_DIG_18,
            CALRIVAN_PC_DINPUT_GAME_DIG_19,
            CALRIVAN_PC_DINPUT_GAME_DIG_20,
            CALRIVAN_PC_DINPUT_GAME_DIG_21,
            CALRIVAN_PC_DINPUT_GAME_DIG_22,
            CALRIVAN_PC_DINPUT_GAME_DIG_23,
            CALRIVAN_PC_DINPUT_GAME_DIG_24,
            CALRIVAN_PC_DINPUT_GAME_DIG_25,
            CALRIVAN_PC_DINPUT_GAME_DIG_26,
            CALRIVAN_PC_DINPUT_GAME_DIG_27,
            CALRIVAN_PC_DINPUT_GAME_DIG_28,
            CALRIVAN_PC_DINPUT_GAME_DIG_29,
            CALRIVAN_PC_DINPUT_GAME_DIG_30,
            CALRIVAN_PC_DINPUT_GAME_DIG_31,
            
            //Digital POV directions
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_0_UP,
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_0_RIGHT,
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_0_DOWN,
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_0_LEFT,
            
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_1_UP,
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_1_RIGHT,
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_1_DOWN,
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_1_LEFT,
            
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_2_UP,
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_2_RIGHT,
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_2_DOWN,
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_2_LEFT,
            
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_3_UP,
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_3_RIGHT,
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_3_DOWN,
            CALRIVAN_PC_DINPUT_GAME_DIG_POV_3_LEFT,
            
            //Analog inputs
            CALRIVAN_PC_DINPUT_GAME_AXIS_X,
            CALRIVAN_PC_DINPUT_GAME_AXIS_Y,
            CALRIVAN_PC_DINPUT_GAME_AXIS_Z,
            
            CALRIVAN_PC_DINPUT_GAME_AXIS_XROT,
            CALRIVAN_PC_DINPUT_GAME_AXIS_YROT,
            CALRIVAN_PC_DINPUT_GAME_AXIS_ZROT,
            
            CALRIVAN_PC_DINPUT_GAME_SLIDER_1,
            CALRIVAN_PC_DINPUT_GAME_SLIDER_2,
            
            CALRIVAN_PC_DINPUT_GAME_POV_0,
            CALRIVAN_PC_DINPUT_GAME_POV_1,
            CALRIVAN_PC_DINPUT_GAME_POV_2,
            CALRIVAN_PC_DINPUT_GAME_POV_3,
            /// <summary>
            /// Equals 60, the number of members above it; no State is registered for it.
            /// </summary>
            CALRIVAN_PC_DINPUT_JOYSTICK_1_MAX_INPUTS
        }
        /// <summary>
        /// Name-to-State map filled once in the constructor and then updated in place; GetState
        /// hands out this same instance.
        /// </summary>
        InputState input_state;

        /// <summary>
        /// Registers every control under the exact string key that Update later builds, e.g.
        /// "Button" + 7 gives "Button7" and "Pov" + 2 + "Left" gives "Pov2Left"; renaming a key
        /// here without changing Update breaks those lookups.
        /// </summary>
        public GamepadDevice() {
            input_state = new InputState();
            input_state["Button0"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_00);
            input_state["Button1"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_01);
            input_state["Button2"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_02);
            input_state["Button3"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_03);
            input_state["Button4"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_04);
            input_state["Button5"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_05);
            input_state["Button6"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_06);
            input_state["Button7"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_07);
            input_state["Button8"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_08);
            input_state["Button9"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_09);
            input_state["Button10"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_10);
            input_state["Button11"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_11);
            input_state["Button12"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_12);
            input_state["Button13"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_13);
            input_state["Button14"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_14);
            input_state["Button15"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_15);
            input_state["Button16"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_16);
            input_state["Button17"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_17);
            input_state["Button18"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_18);
            input_state["Button19"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_19);
            input_state["Button20"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_20);
            input_state["Button21"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_21);
            input_state["Button22"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_22);
            input_state["Button23"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_23);
            input_state["Button24"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_24);
            input_state["Button25"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_25);
            input_state["Button26"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_26);
            input_state["Button27"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_27);
            input_state["Button28"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_28);
            input_state["Button29"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_29);
            input_state["Button30"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_30);
            input_state["Button31"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_31);
            // Raw hat readings are registered as analog, while the Up/Right/Down/Left entries
            // below are the digital view of the same hat.
            input_state["Pov0"] = new State(InputDeviceType.Gamepad, InputType.Analog, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_POV_0);
            input_state["Pov1"] = new State(InputDeviceType.Gamepad, InputType.Analog, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_POV_1);
            input_state["Pov2"] = new State(InputDeviceType.Gamepad, InputType.Analog, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_POV_2);
            input_state["Pov3"] = new State(InputDeviceType.Gamepad, InputType.Analog, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_POV_3);
            input_state["Pov0Up"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_0_UP);
            input_state["Pov0Right"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_0_RIGHT);
            input_state["Pov0Down"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_0_DOWN);
            input_state["Pov0Left"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_0_LEFT);
            input_state["Pov1Up"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_1_UP);
            input_state["Pov1Right"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_1_RIGHT);
            input_state["Pov1Down"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_1_DOWN);
            input_state["Pov1Left"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_1_LEFT);
            input_state["Pov2Up"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_2_UP);
            input_state["Pov2Right"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_2_RIGHT);
            input_state["Pov2Down"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_2_DOWN);
            input_state["Pov2Left"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_2_LEFT);
            input_state["Pov3Up"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_3_UP);
            input_state["Pov3Right"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_3_RIGHT);
            input_state["Pov3Down"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_3_DOWN);
            input_state["Pov3Left"] = new State(InputDeviceType.Gamepad, InputType.Digital, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_DIG_POV_3_LEFT);
            input_state["JoystickAxisX"] = new State(InputDeviceType.Gamepad, InputType.Analog, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_AXIS_X);
            input_state["JoystickAxisY"] = new State(InputDeviceType.Gamepad, InputType.Analog, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_AXIS_Y);
            input_state["JoystickAxisZ"] = new State(InputDeviceType.Gamepad, InputType.Analog, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_AXIS_Z);
            input_state["JoystickAxisXRotation"] = new State(InputDeviceType.Gamepad, InputType.Analog, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_AXIS_XROT);
            input_state["JoystickAxisYRotation"] = new State(InputDeviceType.Gamepad, InputType.Analog, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_AXIS_YROT);
            input_state["JoystickAxisZRotation"] = new State(InputDeviceType.Gamepad, InputType.Analog, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_AXIS_ZROT);
            input_state["Slider1"] = new State(InputDeviceType.Gamepad, InputType.Analog, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_SLIDER_1);
            input_state["Slider2"] = new State(InputDeviceType.Gamepad, InputType.Analog, GamepadDevice.CalrivanGamepadInputs.CALRIVAN_PC_DINPUT_GAME_SLIDER_2);
        }
        /// <summary>
        /// Returns the live map, not a snapshot, so the next Update overwrites the values a caller
        /// is holding.
        /// </summary>
        public InputState GetState() {
            return input_state;
        }
        /// <summary>
        /// The order is fixed: reset the map, acquire, poll, and only then read
        /// CurrentJoystickState.
        /// </summary>
        public void Update() {
            // Reset runs outside the try, so when OtherApplicationHasPriorityException is thrown
            // the map keeps what Reset left plus any values written before the throw.
            input_state.Reset();
            try {
                // Acquire is called on every update rather than once, so a device held by another
                // application is requested again on the next call.
                device.Acquire();
                device.Poll();

                // Copies the 32 button bytes as they come; DirectInput sets the high bit (128) of
                // a pressed button's byte.
                for (int i = 0; i < 32; i++) {
                    input_state["Button" + i].value = device.CurrentJoystickState.GetButtons()[i];
                }

                // Dead band for the six axes: a raw reading strictly between these bounds becomes
                // 0, any other reading passes through. For example X = 32000 is stored as 0, X =
                // 40000 is kept as 40000, and X = 26213 lies below the low bound and is kept.
                float deadzone_low = 26213.6f;
                float deadzone_high = 37682.05f;
                // Raw values are written first and cleared afterwards if they fall in the band, so
                // each stored axis value is either the raw reading or exactly 0.
                input_state["JoystickAxisX"].value = device.CurrentJoystickState.X;
                input_state["JoystickAxisY"].value = device.CurrentJoystickState.Y;
                input_state["JoystickAxisZ"].value = device.CurrentJoystickState.Z;
                if (device.CurrentJoystickState.X > deadzone_low && device.CurrentJoystickState.X < deadzone_high) {
                    input_state["JoystickAxisX"].value = 0;
                }
                if (device.CurrentJoystickState.Y > deadzone_low && device.CurrentJoystickState.Y < deadzone_high) {
                    input_state["JoystickAxisY"].value = 0;
                }
                if (device.CurrentJoystickState.Z > deadzone_low && device.CurrentJoystickState.Z < deadzone_high) {
                    input_state["JoystickAxisZ"].value = 0;
                }

                // Rotation axes use the same bounds and the same write-then-clear order.
                input_state["JoystickAxisXRotation"].value = device.CurrentJoystickState.Rx;
                input_state["JoystickAxisYRotation"].value = device.CurrentJoystickState.Ry;
                input_state["JoystickAxisZRotation"].value = device.CurrentJoystickState.Rz;
                if (device.CurrentJoystickState.Rx > deadzone_low && device.CurrentJoystickState.Rx < deadzone_high) {
                    input_state["JoystickAxisXRotation"].value = 0;
                }
                if (device.CurrentJoystickState.Ry > deadzone_low && device.CurrentJoystickState.Ry < deadzone_high) {
                    input_state["JoystickAxisYRotation"].value = 0;
                }
                if (device.CurrentJoystickState.Rz > deadzone_low && device.CurrentJoystickState.Rz < deadzone_high) {
                    input_state["JoystickAxisZRotation"].value = 0;
                }

                // Only the first two slider entries are read, and sliders get no dead band.
                input_state["Slider1"].value = device.CurrentJoystickState.GetSlider()[0];
                input_state["Slider2"].value = device.CurrentJoystickState.GetSlider()[1];

                // Raw hat readings are stored unchanged, with no dead band.
                input_state["Pov0"].value = device.CurrentJoystickState.GetPointOfView()[0];
                input_state["Pov1"].value = device.CurrentJoystickState.GetPointOfView()[1];
                input_state["Pov2"].value = device.CurrentJoystickState.GetPointOfView()[2];
                input_state["Pov3"].value = device.CurrentJoystickState.GetPointOfView()[3];

                // Turns each of the four hats into Up, Right, Down and Left flags, each 0 or 128,
                // so a hat direction can be bound like a button press.
                for (int j = 0; j < 4; j++) {
                    // DirectInput reports hat angles in hundredths of a degree, 0 being up and
                    // rising clockwise; a centred hat reports a value outside 0–36000, which
                    // matches none of the ranges below and leaves all four flags at 0.
                    int pov = device.CurrentJoystickState.GetPointOfView()[j];

                    // Each case clears its flag before testing, so a flag set on an earlier update
                    // does not carry over when the hat moves.
                    for (int i = 0; i < 4; i++) {
                        switch (i) {
                            case 0:
                                input_state["Pov" + j + "Up"].value = 0;
                                // Up covers the arc either side of zero: 31500–36000 and 0–4500,
                                // so both 0 and 36000 count as up.
                                if ((pov >= 31500 && pov <= 36000) || (pov >= 0 && pov <= 4500)) {
                                    input_state["Pov" + j + "Up"].value = 128;
                                }
                                break;
                            case 1:
                                input_state["Pov" + j + "Right"].value = 0;
                                // Ranges share their end points, so diagonals set two flags: pov =
                                // 4500 sets Up and Right, 13500 Right and Down, 22500 Down and
                                // Left, 31500 Left and Up, while pov = 9000 sets only Right.
                                if (pov >= 4500 && pov <= 13500) {
                                    input_state["Pov" + j + "Right"].value = 128;
                                }
                                break;
                            case 2:
                                input_state["Pov" + j + "Down"].value = 0;
                                if (pov >= 13500 && pov <= 22500) {
                                    input_state["Pov" + j + "Down"].value = 128;
                                }
                                break;
                            case 3:
                                input_state["Pov" + j + "Left"].value = 0;
                                if (pov >= 22500 && pov <= 31500) {
                                    input_state["Pov" + j + "Left"].value = 128;
                                }
                                break;
                        }
                    }
                }
            }
            catch (OtherApplicationHasPriorityException) {

            }
        }

        public InputDeviceType GetInputType() {
            return InputDeviceType.Gamepad;
        }

        /// <summary>
        /// Takes the name of an enum member such as "CALRIVAN_PC_DINPUT_GAME_DIG_05", scans the map
        /// for the State whose id prints as that name, and passes its key ("Button5") and the table
        /// offset to GetFriendlyInputNameByOffset in the base class.
        /// </summary>
        public string GetFriendlyInputName(string input) {
            foreach (KeyValuePair<string, State> pair in input_state) {
                if (pair.Value.input_id.ToString() == input) {
                    // CalrivanGamepadToOffset is indexed by the enum's integer value. Its order must
                    // follow CalrivanGamepadInputs exactly, so new enum members need a matching table
                    // entry in the same position.
                    return GetFriendlyInputNameByOffset(pair.Key, (int)Input.DirectInputOffsets.CalrivanGamepadToOffset[(int)pair.Value.input_id]);
                }
            }
            // Reached when no registered State has that id name, which includes the MAX_INPUTS
            // member and any text that is not an exact, case-sensitive member name.
            return null;
        }
    }
    /// <summary>
    /// Follows the same pattern as the gamepad, but reads CurrentMouseState from the inherited
    /// device.
    /// </summary>
    public class MouseDevice : DirectInputDevice, InputDevice {
        /// <summary>
        /// Ids 0–7 are buttons and 8–10 are the X, Y and scroll axes, which makes
        /// CALRIVAN_PC_MOUSE_MAX_INPUTS equal 11.
        /// </summary>
        internal enum CalrivanMouseInputs {
            CALRIVAN_PC_MOUSE_LEFT,
            CALRIVAN_PC_MOUSE_RIGHT,
            CALRIVAN_PC_MOUSE_MIDDLE,
            CALRIVAN_PC_MOUSE_BUTTON_4,
            CALRIVAN_PC_MOUSE_BUTTON_5,
            CALRIVAN_PC_MOUSE_BUTTON_6,
            CALRIVAN_PC_MOUSE_BUTTON_7,
            CALRIVAN_PC_MOUSE_BUTTON_8,
            
            CALRIVAN_PC_MOUSE_AXIS_X,
            CALRIVAN_PC_MOUSE_AXIS_Y,
            CALRIVAN_PC_MOUSE_SCROLL,

            CALRIVAN_PC_MOUSE_MAX_INPUTS
        }
        InputState input_state;
        /// <summary>
        /// Keys for buttons 4 to 8 contain a space ("Mouse Button4"), and the scroll id is
        /// registered as "MouseAxisZ"; Update uses these same literal strings.
        /// </summary>
        public MouseDevice() {
            input_state = new InputState();
            input_state["LeftButton"] = new State(InputDeviceType.Mouse, InputType.Digital, MouseDevice.CalrivanMouseInputs.CALRIVAN_PC_MOUSE_LEFT);
            input_state["RightButton"] = new State(InputDeviceType.Mouse, InputType.Digital, MouseDevice.CalrivanMouseInputs.CALRIVAN_PC_MOUSE_RIGHT);
            input_state["MiddleButton"] = new State(InputDeviceType.Mouse, InputType.Digital, MouseDevice.CalrivanMouseInputs.CALRIVAN_PC_MOUSE_MIDDLE);
            input_state["Mouse Button4"] = new State(InputDeviceType.Mouse, InputType.Digital, MouseDevice.CalrivanMouseInputs.CALRIVAN_PC_MOUSE_BUTTON_4);
            input_state["Mouse Button5"] = new State(InputDeviceType.Mouse, InputType.Digital, MouseDevice.CalrivanMouseInputs.CALRIVAN_PC_MOUSE_BUTTON_5);
            input_state["Mouse Button6"] = new State(InputDeviceType.Mouse, InputType.Digital, MouseDevice.CalrivanMouseInputs.CALRIVAN_PC_MOUSE_BUTTON_6);
            input_state["Mouse Button7"] = new State(InputDeviceType.Mouse, InputType.Digital, MouseDevice.CalrivanMouseInputs.CALRIVAN_PC_MOUSE_BUTTON_7);
            input_state["Mouse Button8"] = new State(InputDeviceType.Mouse, InputType.Digital, MouseDevice.CalrivanMouseInputs.CALRIVAN_PC_MOUSE_BUTTON_8);
            input_state["MouseAxisX"] = new State(InputDeviceType.Mouse, InputType.Analog, MouseDevice.CalrivanMouseInputs.CALRIVAN_PC_MOUSE_AXIS_X);
            input_state["MouseAxisY"] = new State(InputDeviceType.Mouse, InputType.Analog, MouseDevice.CalrivanMouseInputs.CALRIVAN_PC_MOUSE_AXIS_Y);
            input_state["MouseAxisZ"] = new State(InputDeviceType.Mouse, InputType.Analog, MouseDevice.CalrivanMouseInputs.CALRIVAN_PC_MOUSE_SCROLL);
        }

        /// <summary>
        /// Returns the live map that Update rewrites in place.
        /// </summary>
        public InputState GetState() {
            return input_state;
        }
        /// <summary>
        /// Uses the same reset, acquire, poll order as the gamepad, and the same swallowed priority
        /// exception.
        /// </summary>
        public void Update() {
            input_state.Reset();
            try {
                device.Acquire();
                device.Poll();
                // The state is read once into a local, so all eleven values come from a single
                // snapshot.
                Microsoft.DirectX.DirectInput.MouseState state = device.CurrentMouseState;
                // Button indexes 0–7 map, in order, to left, right and middle, then buttons 4 to
                // 8.
                input_state["LeftButton"].value = state.GetMouseButtons()[0];
                input_state["RightButton"].value = state.GetMouseButtons()[1];
                input_state["MiddleButton"].value = state.GetMouseButtons()[2];
                input_state["Mouse Button4"].value = state.GetMouseButtons()[3];
                input_state["Mouse Button5"].value = state.GetMouseButtons()[4];
                input_state["Mouse Button6"].value = state.GetMouseButtons()[5];
                input_state["Mouse Button7"].value = state.GetMouseButtons()[6];
                input_state["Mouse Button8"].value = state.GetMouseButtons()[7];
                input_state["MouseAxisX"].value = state.X;
                input_state["MouseAxisY"].value = state.Y;
                input_state["MouseAxisZ"].value = state.Z;
                // The mouse dead band is symmetric around zero: a reading whose absolute value is
                // below 5 becomes 0. So X = 4 or -4 is stored as 0, X = 5 or -5 is kept, and
                // scroll uses the same band.
                float deadzone = 5.0f;
                if (state.X < deadzone && state.X > -deadzone) {
                    input_state["MouseAxisX"].value = 0;
                }
                if (state.Y < deadzone && state.Y > -deadzone) {
                    input_state["MouseAxisY"].value = 0;
                }
                if (state.Z < deadzone && state.Z > -deadzone) {
                    input_state["MouseAxisZ"].value = 0;
                }
            }
            catch (OtherApplicationHasPriorityException) {

            }
        }

        public InputDeviceType GetInputType() {
            return InputDeviceType.Mouse;
        }

        /// <summary>
        /// Works the same way as the gamepad version: "CALRIVAN_PC_MOUSE_SCROLL" resolves to the
        /// key "MouseAxisZ" and its offset from CalrivanMouseToOffset.
        /// </summary>
        public string GetFriendlyInputName(string input) {
            foreach (KeyValuePair<string, State> pair in input_state) {
                if (pair.Value.input_id.ToString() == input) {
                    // CalrivanMouseToOffset is indexed by CalrivanMouseInputs order, the same way as the
                    // gamepad table.
                    return GetFriendlyInputNameByOffset(pair.Key, (int)Input.DirectInputOffsets.CalrivanMouseToOffset[(int)pair.Value.input_id]);
                }
            }
            // Reached when the text matches no registered mouse id name.
            return null;
        }
    }
}
