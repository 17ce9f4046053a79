using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;

namespace DecMECMesh.Properties
{
    internal sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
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
                this["DirChunks"] = (string)value;
            }
        }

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
                this["DirRes"] = (string)value;
            }
        }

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
                this["DirSavePyTo"] = (string)value;
            }
        }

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
                this["ExportPy"] = (bool)value;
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
                this["ExportH2O"] = (bool)value;
            }
        }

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
                this["ExportOnlyFirstLOD"] = (bool)value;
            }
        }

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
                this["ExportJson"] = (bool)value;
            }
        }
    }
}
