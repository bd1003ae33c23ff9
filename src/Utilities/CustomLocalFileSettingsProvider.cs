/*
 * Stores application settings as strings in a single XML options file under the user's local
 * application data folder, at a fixed subfolder path built from ApplicationName. Saving writes
 * every given value into one map and replaces the file. Loading reads the map and gives each
 * requested property either its stored string or its default value.
 */
using System;
using System.Configuration;
using System.Configuration.Provider;
using System.Windows;
using System.Collections.Specialized;

namespace PelleVo.Utilities
{
    class CustomLocalFileSettingsProvider : SettingsProvider
    {
        public override String ApplicationName
        {
            get
            {
                return "Shatter";
            }
            // Assignments are ignored, so the name, and with it the settings path, stays fixed.
            set
            {
            } // No need to specify the app name
        }
        public override void Initialize(String name, NameValueCollection col)
        {
            // The name passed in is replaced by the fixed application name.
            base.Initialize(ApplicationName, col);
        }

        public override void SetPropertyValues(System.Configuration.SettingsContext context, System.Configuration.SettingsPropertyValueCollection property_values)
        {
            NamedOptionMap options = new NamedOptionMap();
            foreach (SettingsPropertyValue property_value in property_values)
                options[property_value.Name] = Convert.ToString(property_value.SerializedValue);
            // GetPropertyValues builds the same path, and the two must match for saved values to
            // be read back.
            string file = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Tellaren\\" + ApplicationName + "\\user.config";
            // The folder is made on the first save.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            options.Save(file, "UserSettings");
        }

        public override System.Configuration.SettingsPropertyValueCollection GetPropertyValues(System.Configuration.SettingsContext context, System.Configuration.SettingsPropertyCollection props)
        {
            SettingsPropertyValueCollection properties = new SettingsPropertyValueCollection();
            NamedOptionMap options = NamedOptionMap.Load(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Tellaren\\" + ApplicationName + "\\user.config", "UserSettings");
            foreach (SettingsProperty property in props)
            {
                SettingsPropertyValue value = new SettingsPropertyValue(property);
                // A null map and an absent key both fall back to the property's DefaultValue.
                if (options != null && options.ContainsKey(property.Name))
                    value.SerializedValue = options[property.Name];
                else
                    value.SerializedValue = property.DefaultValue;
                properties.Add(value);
            }
            return properties;
        }
    }

}
