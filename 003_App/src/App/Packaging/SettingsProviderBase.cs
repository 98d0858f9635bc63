using System.Collections.Specialized;
using System.Configuration;
using Compression;

namespace App.Packaging
{
    /// <summary>
    /// Settings provider named by the application; the values are kept in the registry.
    /// </summary>
    internal abstract class SettingsProviderBase : SettingsProvider
    {
        private readonly RegistrySettingsProvider store = new RegistrySettingsProvider();

        protected abstract string GetApplicationName();

        public override string ApplicationName
        {
            get { return GetApplicationName(); }
            set
            {
                // Do nothing
            }
        }

        public override void Initialize(string name, NameValueCollection config)
        {
            // The settings class passes no name; the provider registers under its type name.
            base.Initialize(string.IsNullOrEmpty(name) ? GetType().Name : name, config);
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection properties)
        {
            return store.GetPropertyValues(context, properties);
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection values)
        {
            store.SetPropertyValues(context, values);
        }
    }
}
