/*
 * Tracks named input readings, each State keeping the current value and the one before the last
 * reset so it can tell when an input changed. InputState holds these readings in a dictionary
 * keyed by name and can reset all of them together.
 */
using System.Collections.Generic;

namespace PelleVo
{
    public class State
    {
        public InputDeviceType input_device_type;
        public InputType type;
        public object input_id;

        public int value;
        public int previous_value;

        /// <summary>
        /// The value is given here. The other constructor leaves both value and previous_value at
        /// 0.
        /// </summary>
        public State(InputDeviceType input_device_type, InputType type, object input_id, int value)
        {
            this.input_device_type = input_device_type;
            this.type = type;
            this.input_id = input_id;
            this.value = value;
        }

        public State(InputDeviceType input_device_type, InputType type, object input_id)
        {
            this.input_device_type = input_device_type;
            this.type = type;
            this.input_id = input_id;
        }

        /// <summary>
        /// Sets previous to the value , and then sets value as 0.  
        /// </summary>
        public void Reset()
        {
            // The current reading becomes the baseline, so the next IsSet compares new input
            // against it.
            this.previous_value = this.value;
            this.value = 0;
        }

        public bool IsSet()
        {
            // A digital input counts only when it rises. For example, previous 0 and value 1 gives
            // true, but 1 and 1, or 1 and 0, gives false.
            if (this.type == InputType.Digital)
            {
                return (value > previous_value);
            }
            else if (this.previous_value != this.value)
            {
                return true;
            }
            return false;
        }
    }

    public class InputState : System.Collections.IEnumerable
    {
        private Dictionary<string, State> state;

        public InputState()
        {
            this.state = new Dictionary<string, State>();
        }

        public Dictionary<string, State> GetState()
        {
            // Callers get the live dictionary, so their edits change this state directly.
            return this.state;
        }

        public State this[string key]
        {
            get
            {
                // A missing key throws KeyNotFoundException. The setter adds the key or replaces
                // it.
                return this.state[key];
            }
            set
            {
                this.state[key] = value;
            }
        }

        public void Reset()
        {
            foreach (State state in this.state.Values)
            {
                state.Reset();
            }
        }

        public void Clear()
        {
            this.state.Clear();
        }

        public int Length
        {
            get
            {
                return this.state.Count;
            }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Enumerates KeyValuePair<string, State> entries, not bare State objects.
            return this.state.GetEnumerator();
        }
     }
}
