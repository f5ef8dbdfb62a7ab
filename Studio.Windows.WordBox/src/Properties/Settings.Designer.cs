namespace Studio.Windows.WordBox.Properties
{
    // Application-scoped settings: the importer that WordGenius loads by name.
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Studio.Windows.IDictImporter")]
        public string ImporterAssembly
        {
            get { return ((string)(this["ImporterAssembly"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("WordListImporter")]
        public string ImporterClass
        {
            get { return ((string)(this["ImporterClass"])); }
        }
    }
}
