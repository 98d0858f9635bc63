/*
 * Settings provider that supplies its application name from a string table lookup.
 */
namespace App.Core
{
  internal sealed class AppSettingsProvider : global::App.Packaging.SettingsProviderBase {
    public AppSettingsProvider() {
    }

    protected override string GetApplicationName() {
      return StringTable2.Lookup(1178160101);}
  }
}
