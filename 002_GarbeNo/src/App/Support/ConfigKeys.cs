/*
 * Holds the names of configuration settings as string constants, so callers read the support
 * contact, error display, logging and application settings through one key each.
 */
using System.Web;

namespace App.Support
{
	[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
	internal sealed class ConfigKeys
	{
		
		internal const string SupportContact = "SupportContact";
		internal const string CustomErrorMessage = "CustomErrorMessage";
		internal const string LogLevel = "LogLevel";
		internal const string DetailedErrorMode = "DetailedErrorMode";
		internal const string Application = "Application";
	}
}
