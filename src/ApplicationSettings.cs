using System.Configuration;
using PelleVo.Utilities;

namespace PelleVo
{
    /// <summary>
    /// Custom ApplicationSettings class.
    /// Uses a custom local file settings provider to store the settings.
    /// </summary>
    [SettingsProvider(typeof(CustomLocalFileSettingsProvider))]
    public class ApplicationSettings : ApplicationSettingsBase
    {
        /// <summary>
        /// Graphics mode
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("auto")]
        public string GraphicsMode {
            get
            {
                // Reading with "as string" yields null instead of throwing when the stored value
                // is not a string.
                return this["GraphicsMode"] as string;
            }
            set
            {
                this["GraphicsMode"] = value;
            }
        }
    }
}
