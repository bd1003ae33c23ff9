using System;

namespace PelleVo.Utilities
{
    /// <summary>
    /// Event payload exposing its two values as public fields; the one-value form below uses field
    /// value.
    /// </summary>
    public class EventArguments<T, U> : System.EventArgs
    {
        public T first;
        public U second;

        public EventArguments(T first, U second)
        {
            this.first = first;
            this.second = second;
        }
    }

    public class EventArguments<T> : System.EventArgs
    {
        public T value;
        public EventArguments(T value)
        {
            this.value = value;
        }
    }
}
