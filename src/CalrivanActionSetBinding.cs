/*
 * Holds one pairing of a controller type with an input name. Clone copies both strings into a new
 * binding, and two bindings are equal only when both strings match.
 */
using System;

using System.Xml.Schema;
using System.Xml.Serialization;

namespace PelleVo {
    public class CalrivanActionSetBinding : IEquatable<CalrivanActionSetBinding> {
        public string calrivan_controller_type;
        public string input;

        public object Clone() {
            CalrivanActionSetBinding clone = new CalrivanActionSetBinding();
            clone.input = input.Clone() as string;
            clone.calrivan_controller_type = calrivan_controller_type.Clone() as string;
            return clone;
        }

        /// <summary>
        /// Compares input first, then controller type, using ordinal string equality.
        /// </summary>
        public bool Equals( CalrivanActionSetBinding other ) {
            return input.Equals( other.input ) && calrivan_controller_type.Equals( other.calrivan_controller_type );
        }
    }
}
