/*
 * Stores a string-to-string dictionary as XML, where each key becomes an element name and its
 * value becomes that element's text, under a root element the caller names. ReadXml and WriteXml
 * are the IXmlSerializable hooks that XmlSerializer calls. Save and Load build a serializer with
 * the root name overridden, so the same type can be stored under different roots. Save lets write
 * errors reach the caller, while Load catches every error and returns null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

using System.Text;
using System.IO;

namespace PelleVo.Utilities
{
    /// <summary>
    /// A Dictionary of string to strings serialisable by XmlSerializer
    /// </summary>
    public class NamedOptionMap : Dictionary<string,string>, IXmlSerializable 
    {
        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            // IsEmptyElement must be read before Read moves past the start tag; an empty root such
            // as "<settings/>" has no end tag for ReadEndElement to consume.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            // Each child element becomes one entry; a repeated key element makes Add throw
            // ArgumentException.
            while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
            {
                string key = reader.Name;
                string value = reader.ReadElementContentAsString();
                this.Add(key, value);
                // MoveToContent skips whitespace and comments, so the loop test sees either the
                // next element or the root's end tag.
                reader.MoveToContent();
            }

            // Consumes the root end tag so the reader is left after this element, as XmlSerializer
            // expects.
            reader.ReadEndElement();
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Only child elements are written here, because XmlSerializer writes the root element
            // itself. Keys must be valid XML names, or WriteStartElement throws.
            foreach (KeyValuePair <string , string > kv in this)
            {
                writer.WriteStartElement(kv.Key);
                writer.WriteValue(kv.Value);
                writer.WriteEndElement();
            }
        }


        public void Save(string file, string root_element)
        {
            XmlWriter writer = null;
            FileStream filestream = null;

            XmlWriterSettings settings = new XmlWriterSettings();
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            // The empty prefix and namespace pair keeps the serializer from adding xsi and xsd
            // declarations to the root.
            namespaces.Add("", "");

            settings.Indent = true;
            settings.IndentChars = "\t";
            settings.Encoding = Encoding.ASCII;
            settings.OmitXmlDeclaration = true;
            settings.NewLineOnAttributes = true;

            // configure root element
            System.Xml.Serialization.XmlAttributes attrs = new XmlAttributes();
            System.Xml.Serialization.XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            // With root_element "settings", the output is
            // "<settings><key>value</key>...</settings>".
            attrs.XmlRoot = new XmlRootAttribute(root_element);
            overrides.Add(typeof(NamedOptionMap), attrs);
            
            XmlSerializer serializer = new XmlSerializer(typeof(NamedOptionMap), overrides);


            try
            {
                // FileMode.Create makes a new file or truncates an existing one.
                filestream = new FileStream(file, FileMode.Create);
                writer = XmlWriter.Create(filestream, settings);
                serializer.Serialize(writer, this, namespaces);
                writer.Flush();
                filestream.Flush();
            }
            finally
            {
                // Both close whether or not writing failed. A file that could not be written
                // throws to the caller, so the settings are not taken as saved.
                if (writer != null)
                {
                    writer.Close();
                }

                if (filestream != null)
                {
                    filestream.Close();
                }
            }
        }

        public static NamedOptionMap Load(string file, string root_element)
        {
            NamedOptionMap map  = null ;
            FileStream filestream = null;

            // configure root element
            XmlAttributes attrs = new XmlAttributes();
            XmlAttributeOverrides overrides = new XmlAttributeOverrides();
            attrs.XmlRoot = new XmlRootAttribute(root_element);
            overrides.Add(typeof(NamedOptionMap), attrs);

            try
            {
                // The serializer is built inside the try, so a failure there also ends with null.
                XmlSerializer serializer = new XmlSerializer(typeof(NamedOptionMap), overrides);
                
                filestream = new FileStream(file, FileMode.Open);
                // A missing file, malformed XML or a duplicate key all leave map null.
                map = (NamedOptionMap )serializer.Deserialize(filestream);
            }
            catch (Exception )
            {
                // well we couldn't open the file anyway
            }

            // The stream is closed after the catch, so it closes whether or not deserialisation
            // succeeded.
            if (filestream != null)
            {
                filestream.Close();
            }

            return map;
        }
    }


}
