namespace KowledgeBase.Web.UI.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("KnowledgeBase.BL.DbBasedArticlesServer, KnowledgeBase.BL, Version=1.0.0.0, Culture=n" +
                    "eutral, PublicKeyToken=null")]
        public string ArticlesServer {
            get {
                return ((string)(this["ArticlesServer"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Data Source=db-server.example;Initial Catalog=KnowledgeBase;User ID=sa;Password=YOUR_PASSWORD")]
        public string ArticlesServerRepository {
            get {
                return ((string)(this["ArticlesServerRepository"]));
            }
        }
    }
}
