// Settings read by MLParam: whether trained models are saved to a default folder, and that folder.
namespace MachineLearningMethods {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed class MLSettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static MLSettings defaultInstance = ((MLSettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new MLSettings())));
        
        public static MLSettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public string saveToDefault {
            get {
                return ((string)(this["saveToDefault"]));
            }
            set {
                this["saveToDefault"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string defaultPath {
            get {
                return ((string)(this["defaultPath"]));
            }
            set {
                this["defaultPath"] = value;
            }
        }
    }
}
