namespace SkinControl.Properties
{
    using System.CodeDom.Compiler;
    using System.Configuration;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0.0")]
    internal sealed class Settings : ApplicationSettingsBase
    {
        // Fields
        private static Settings defaultInstance;

        // Methods
        static Settings()
        {
            defaultInstance = (Settings)SettingsBase.Synchronized(new Settings());
        }

        // Properties
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
