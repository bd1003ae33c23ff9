using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using PelleVo.Utilities;

namespace PelleVo
{
    /// <summary>
    /// A string to object map whose values keep their types through a NamedOptionMap. Each key is
    /// seeded with a value of the type later reads expect, and text read back takes that type.
    /// </summary>
    public class ObjectDictionary : Dictionary<string, object>
    {
        /// <summary>
        /// Turns each text into the type of the value already held under its key. A key not held
        /// yet, or a text that does not read as that type, is kept as a string.
        /// </summary>
        public void FromNamedObjectMap(NamedOptionMap map)
        {
            foreach (KeyValuePair<string, string> pair in map)
            {
                object value = pair.Value;
                if (this.ContainsKey(pair.Key) && this[pair.Key] != null)
                {
                    try
                    {
                        value = Convert.ChangeType(pair.Value, this[pair.Key].GetType(), CultureInfo.InvariantCulture);
                    }
                    catch (FormatException)
                    {
                    }
                }
                this[pair.Key] = value;
            }
        }

        /// <summary>
        /// Gives the values as invariant text, which FromNamedObjectMap reads back.
        /// </summary>
        public NamedOptionMap ToNamedObjectMap()
        {
            NamedOptionMap map = new NamedOptionMap();
            foreach (KeyValuePair<string, object> pair in this)
            {
                map[pair.Key] = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
            }
            return map;
        }

        /// <summary>
        /// Writes one element per key, holding the value's text.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            ToNamedObjectMap().WriteXml(writer);
        }
    }
}
