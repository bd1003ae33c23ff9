/*
 * Wraps one value of type T so it can be written to an XML file and read back, with the element
 * that holds the value named by the caller rather than by the field. Save and Load each build the
 * same attribute overrides, which rename streamed_object to the given element name. Each then
 * takes a serializer from a static cache keyed by that name. Every closed generic type gets its
 * own static field, so all instances with the same T share one cache. Save writes indented ASCII
 * XML; Load stores what it reads in streamed_object and returns it, or returns default(T) when
 * anything fails.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Xml;

namespace PelleVo
{
    [XmlRoot(ElementName = "CalrivanStream", Namespace = "", IsNullable = true)]
    public class CalrivanStream<T>
    {
        public T streamed_object;

        /// <summary>
        /// One serializer for each element name. A serializer made with overrides is not cached by
        /// the framework, and each new one builds an assembly that is never unloaded.
        /// </summary>
        private static System.Collections.Generic.Dictionary<String, XmlSerializer> serializers = new System.Collections.Generic.Dictionary<String, XmlSerializer>();

        public CalrivanStream()
        {

        }

        /// <summary>
        /// The serializer for the element name, made with these overrides on its first use.
        /// </summary>
        private static XmlSerializer GetSerializer(String element_name, XmlAttributeOverrides overrides)
        {
            XmlSerializer serializer;
            // The cache is keyed by name alone, so a later call with a known name gets the first
            // serializer and its overrides argument goes unused; this holds because Save and Load
            // build identical overrides for a given name.
            if (!serializers.TryGetValue(element_name, out serializer))
            {
                serializer = new XmlSerializer(typeof(CalrivanStream<T>), overrides);
                serializers[element_name] = serializer;
            }
            return serializer;
        }

        public T GetObject()
        {
            return streamed_object;
        }

        public void SetObject(T streamed_object)
        {
            this.streamed_object = streamed_object;
        }

        public void Save(String file_path, String element_name)
        {
            XmlWriter writer = null;
            FileStream file_stream = null;

            XmlWriterSettings settings = new XmlWriterSettings();
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            // An empty prefix mapped to the empty namespace stops the serializer from adding the
            // xsi and xsd declarations to the root element.
            namespaces.Add("", "");

            // Set the text to be in a nice format
            settings.Indent = true;
            settings.IndentChars = "\t";
            settings.Encoding = Encoding.ASCII;
            settings.OmitXmlDeclaration = false;
            settings.NewLineOnAttributes = true;

            XmlAttributes attributes = new XmlAttributes();
            XmlAttributeOverrides attrOverrides = new XmlAttributeOverrides();
            XmlElementAttribute xmlAtt = new XmlElementAttribute(element_name);
            attributes.XmlElements.Add(xmlAtt);
            // With element_name "Options", the file holds
            // <CalrivanStream><Options>…</Options></CalrivanStream>, and Load must be given the
            // same name to find the value.
            attrOverrides.Add(typeof(CalrivanStream<T>), "streamed_object", attributes);

            XmlSerializer serializer = GetSerializer(element_name, attrOverrides);

            try
            {
                // FileMode.Create replaces any existing file at the path.
                file_stream = new FileStream(file_path, FileMode.Create);
                writer = XmlWriter.Create(file_stream, settings);
                serializer.Serialize(writer, this, namespaces);
                writer.Flush();
                file_stream.Flush();
            }
            finally
            {
                // Both close when writing fails too, and the failure then reaches the caller.
                if (writer != null)
                    writer.Close();
                if (file_stream != null)
                    file_stream.Close();
            }
        }

        public T Load(String file, String element_name)
        {
            FileStream file_stream = null;
            XmlAttributes attributes = new XmlAttributes();
            XmlAttributeOverrides attrOverrides = new XmlAttributeOverrides();
            XmlElementAttribute xmlElements = new XmlElementAttribute(element_name);
            attributes.XmlElements.Add(xmlElements);
            attrOverrides.Add(typeof(CalrivanStream<T>), "streamed_object", attributes);

            XmlSerializer serializer = GetSerializer(element_name, attrOverrides);

            try
            {
                // A missing file throws here and ends in the catch below, as does malformed XML or
                // a DOCTYPE, which the reader settings below reject.
                file_stream = new FileStream(file, FileMode.Open);
                XmlReaderSettings reader_settings = new XmlReaderSettings();
                reader_settings.DtdProcessing = DtdProcessing.Prohibit;
                reader_settings.XmlResolver = null;
                XmlReader reader = XmlReader.Create(file_stream, reader_settings);
                // Deserialize builds a new wrapper; only its value is kept, and it replaces this
                // instance's value.
                streamed_object = ((CalrivanStream<T>)serializer.Deserialize(reader)).streamed_object;
                return streamed_object;
            }
            catch (Exception)
            {
                // Failed to open the file
            }
            finally
            {
                if (file_stream != null)
                    file_stream.Close();
            }

            // Reached only after an exception; streamed_object then keeps its earlier value, while
            // default(T) is returned.
            return default(T);
        }
    }
}
