/*
 * Sealed settings class that inherits UpdateSettings and is persisted through AppSettingsProvider.
 */
using System.Configuration;

namespace App.Core
{
  [global::System.Configuration.SettingsProviderAttribute(typeof(AppSettingsProvider))]
  public sealed class AppSettings : UpdateSettings
  {
    public AppSettings()
    {
    }
  }
}
