/*
 * Adds user-scoped application settings for folders and export switches. Each property reads and
 * writes the ApplicationSettingsBase indexer under a key equal to its own name. Directory settings
 * default to empty strings, and export flags default to the parsed boolean shown.
 */
namespace DecMECMesh.Properties
{
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// The indexer key must match the property name exactly, or the settings lookup fails at
        /// run time.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        [System.Diagnostics.DebuggerNonUserCode]
        public string DirChunks
        {
            get
            {
                return (string)this["DirChunks"];
            }
            set
            {
                this["DirChunks"] = value;
            }
        }

        /// <summary>
        /// Starts as an empty string, so the string cast does not yield null before the user sets a
        /// value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Configuration.DefaultSettingValue("")]
        [System.Configuration.UserScopedSetting]
        public string DirRes
        {
            get
            {
                return (string)this["DirRes"];
            }
            set
            {
                this["DirRes"] = value;
            }
        }

        /// <summary>
        /// User scope means each user keeps their own value once the settings are saved.
        /// </summary>
        [System.Configuration.DefaultSettingValue("")]
        [System.Configuration.UserScopedSetting]
        [System.Diagnostics.DebuggerNonUserCode]
        public string DirSavePyTo
        {
            get
            {
                return (string)this["DirSavePyTo"];
            }
            set
            {
                this["DirSavePyTo"] = value;
            }
        }

        /// <summary>
        /// The "True" default is converted to a boolean by the settings system, so the getter can
        /// unbox it directly with a bool cast.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Configuration.DefaultSettingValue("True")]
        [System.Configuration.UserScopedSetting]
        public bool ExportPy
        {
            get
            {
                return (bool)this["ExportPy"];
            }
            set
            {
                this["ExportPy"] = value;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("True")]
        public bool ExportH2O
        {
            get
            {
                return (bool)this["ExportH2O"];
            }
            set
            {
                this["ExportH2O"] = value;
            }
        }

        /// <summary>
        /// Unlike the other export switches here, this one defaults to False.
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Configuration.DefaultSettingValue("False")]
        public bool ExportOnlyFirstLOD
        {
            get
            {
                return (bool)this["ExportOnlyFirstLOD"];
            }
            set
            {
                this["ExportOnlyFirstLOD"] = value;
            }
        }

        /// <summary>
        /// Stored and read the same way as the other export flags, under its own key.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        [System.Configuration.DefaultSettingValue("True")]
        [System.Configuration.UserScopedSetting]
        public bool ExportJson
        {
            get
            {
                return (bool)this["ExportJson"];
            }
            set
            {
                this["ExportJson"] = value;
            }
        }
    }
}
