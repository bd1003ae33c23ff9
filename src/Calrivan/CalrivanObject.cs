/*
 * Gives a class XML load and save through XmlSerializer for T, which Save expects to be the
 * deriving class itself, because it serializes this as a T. Both methods swallow every exception:
 * Load then returns default(T), null for a class, and Save returns false.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PelleVo.Calrivan
{
	public class CalrivanObject<T>
	{
		public static T Load(string file)
		{
			T temp = default(T);

			FileStream fs = null;
			
			XmlSerializer serializer = new XmlSerializer(typeof(T));

			// Catching all exceptions because there's no other way
			// FileNotFoundException, InvalidOperationException, Exception
			try
			{
				fs = new FileStream(file, FileMode.Open);
				temp = (T)serializer.Deserialize(fs);
			}
			catch (Exception)
			{
			}
			
			if (fs != null)
			{
				fs.Close();
			}

			return temp;
		}

		public bool Save(string file)
		{
			bool success = false;

			// Note that Save will always overwrite an existing file
			XmlWriter writer = null;
			FileStream fs = null;
			
			XmlWriterSettings writer_settings = new XmlWriterSettings();

			XmlSerializerNamespaces serializer_ns = new XmlSerializerNamespaces();
			// Maps the empty prefix to the empty namespace so the root gets no xsi or xsd
			// namespace declarations.
			serializer_ns.Add("", "");

			writer_settings.Indent = true;
			writer_settings.IndentChars = "\t";

			writer_settings.Encoding = Encoding.ASCII;
			writer_settings.OmitXmlDeclaration = true;
			writer_settings.NewLineOnAttributes = true;

			XmlSerializer serializer = new XmlSerializer(typeof(T));

			// Catching all exceptions because there's no other way
			// XmlException, InvalidOperationException
			try
			{
				// FileMode.Create truncates any existing file first, so a failure after this can
				// leave it empty or partly written.
				fs = new FileStream(file, FileMode.Create);
				writer = XmlWriter.Create(fs, writer_settings);
				serializer.Serialize(writer, this, serializer_ns);
				
				writer.Flush();
				fs.Flush();

				success = true;
			}
			catch (Exception)
			{
				
			}

			if (writer != null)
			{
				writer.Close();
			}

			if (fs != null)
			{
				fs.Close();
			}


			return success;
		}
	}
}
