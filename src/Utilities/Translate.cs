using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using PelleVo.Controls;

namespace PelleVo.Utilities
{
    /// <summary>
    /// Gives the texts of the program's language file, english.xml, which is built into the
    /// editor. Its root names the culture, and each child element is a table of texts keyed by
    /// element name: "strings" for GetString, "ui" for the controls.
    /// </summary>
    public static class Translate
    {
        private static Dictionary<string, Dictionary<string, string>> tables;
        private static CultureInfo default_language;

        static Translate()
        {
            XmlDocument document = new XmlDocument();
            document.Load(Assembly.GetExecutingAssembly().GetManifestResourceStream("english.xml"));
            default_language = new CultureInfo(document.DocumentElement.GetAttribute("culture"));
            tables = new Dictionary<string, Dictionary<string, string>>();
            foreach (XmlElement table in document.DocumentElement.SelectNodes("*"))
            {
                tables[table.Name] = new Dictionary<string, string>();
                foreach (XmlElement text in table.SelectNodes("*"))
                {
                    tables[table.Name][text.Name] = text.InnerText;
                }
            }
        }

        /// <summary>
        /// The culture of the loaded language.
        /// </summary>
        public static CultureInfo DefaultLanguage
        {
            get
            {
                return default_language;
            }
        }

        /// <summary>
        /// Returns the text of the key, or null where the language file lacks it.
        /// </summary>
        public static string GetString(string key)
        {
            string text;
            tables["strings"].TryGetValue(key, out text);
            return text;
        }

        /// <summary>
        /// Sets the Text of the control and of every control below it whose Name has a text in the
        /// table, and the Caption of each tooltip container, whose Name is the tooltip's key.
        /// Other controls keep their text.
        /// </summary>
        public static void TranslateControls(Control control, string table)
        {
            string text;
            if (tables[table].TryGetValue(control.Name, out text))
            {
                LocalisedToolTipControlContainer tool_tip = control as LocalisedToolTipControlContainer;
                if (tool_tip != null)
                {
                    tool_tip.Caption = text;
                }
                else
                {
                    control.Text = text;
                }
            }
            foreach (Control child in control.Controls)
            {
                TranslateControls(child, table);
            }
        }
    }
}
