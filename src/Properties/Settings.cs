/*
 * Holds the program's configuration values in one shared, synchronized settings object. Each
 * property reads or writes its value through the base class indexer under a key that matches its
 * name. The proxies read their address from this object when they are built: the userService
 * constructor, for example, copies selveLin_UserService_userService into its Url.
 */
namespace selveLin.Properties {
    
    
    /// <summary>
    /// Application settings. The web service addresses are application-scoped and can be changed
    /// in the applicationSettings section of the program's config file; their defaults point at
    /// the local stand-in services on 127.0.0.1. UpdateSettings is user-scoped and tells the
    /// start-up code to carry user settings over from a previous version once.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Synchronized wraps the one instance so that indexer reads and writes from different
        /// threads are serialized. The instance is built once, when the type is first used.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// Each call returns the same object, so a value written through a setter here is seen by
        /// every later reader in the process.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// UpdateSettings is the only user-scoped property, which is why it alone has a setter. A
        /// value written to it is kept across runs only after Save is called on the instance.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UpdateSettings {
            get {
                // The cast works because the settings provider turns the default text "True" into
                // the property's bool type before it is returned.
                return ((bool)(this["UpdateSettings"]));
            }
            set {
                this["UpdateSettings"] = value;
            }
        }
        
        /// <summary>
        /// This and the following service addresses are application-scoped, so they are read-only
        /// at run time and have no setter; only the config file can change them.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/connectorService")]
        public string selveLin_eFaturaService_connectorService {
            get {
                // The key must match the property name exactly, since the base class looks the
                // value up by that string.
                return ((string)(this["selveLin_eFaturaService_connectorService"]));
            }
        }
        
        /// <summary>
        /// The userService constructor reads this value. A caller that sets Url afterwards
        /// overrides it for that proxy only and leaves this setting unchanged.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/userService")]
        public string selveLin_UserService_userService {
            get {
                return ((string)(this["selveLin_UserService_userService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/EarsivWebService")]
        public string selveLin_eArsivService_EarsivWebService {
            get {
                return ((string)(this["selveLin_eArsivService_EarsivWebService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/MustahsilWebService")]
        public string selveLin_eMMService_MustahsilWebService {
            get {
                return ((string)(this["selveLin_eMMService_MustahsilWebService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/SerbestMeslekWebService")]
        public string selveLin_eSMMService_SerbestMeslekWebService {
            get {
                return ((string)(this["selveLin_eSMMService_SerbestMeslekWebService"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8090/firmaService")]
        public string selveLin_eFaturaVknTcknService_firmaService {
            // The firma service address is read the same way, by a key equal to the property name.
            get {
                return ((string)(this["selveLin_eFaturaVknTcknService_firmaService"]));
            }
        }
    }
}
