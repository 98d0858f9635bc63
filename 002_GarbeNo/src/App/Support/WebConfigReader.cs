/*
 * Reads per-request folder, settings and URL values in a web application. GetAppSettings takes the
 * parent of the request's virtual path, opens the web configuration for that folder and caches its
 * appSettings section for the rest of the process. GetSecurityKeyBytes reads one setting from that
 * section and Base64-decodes it, turning a missing or malformed value into MergeException. URL
 * building joins a scheme-like prefix, chosen from one server variable, with two other server
 * variables and the application path.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security;
using System.Text;
using System.Web;
using System.Web.Configuration;
using App.Strings;
using GarbeNo.PDFMergician.Core;

namespace App.Support
{
    internal sealed class WebConfigReader
    {
        /// <summary>
        /// Keyed by virtual folder, shared across all requests and guarded by locking the
        /// dictionary itself. Entries are never removed, so configuration changes made after the
        /// first read are not seen through this cache.
        /// </summary>
        private static readonly Dictionary<String, AppSettingsSection> settingsCache = new Dictionary<String, AppSettingsSection>();

        internal static String GetRequestFolder(HttpContext context)
        {
            return GetParentPath(context.Request.Path);
        }

        internal static String GetPhysicalFolder(HttpContext context)
        {
            String physicalPath = context.Request.PhysicalPath;
            return Path.GetDirectoryName(physicalPath);
        }

        internal static AppSettingsSection GetAppSettings(HttpContext context)
        {
            AppSettingsSection appSettingsSection;
            String folder = WebConfigReader.GetRequestFolder(context);
            lock (WebConfigReader.settingsCache)
            {
                if (WebConfigReader.settingsCache.TryGetValue(folder, out appSettingsSection))
                    return appSettingsSection;
            }
            // Opened outside the lock, so two first requests for the same folder may both open it;
            // the later write to the cache wins.
            System.Configuration.Configuration configuration = WebConfigurationManager.OpenWebConfiguration(folder);
            AppSettingsSection appSettings = configuration.AppSettings;
            lock (WebConfigReader.settingsCache)
                WebConfigReader.settingsCache[folder] = appSettings;
            return appSettings;
        }

        internal static Byte[] GetSecurityKeyBytes(HttpContext context)
        {
            AppSettingsSection settings = WebConfigReader.GetAppSettings(context);
            if (settings == null)
                throw new MergeException(StringLookup.GetString(1622650306));
            KeyValueConfigurationElement configurationElement = settings.Settings[StringLookup.GetString(1622650305)];
            if (configurationElement == null)
                throw new MergeException(StringDecoder4.GetString(1622650324));
            try
            {
                return Convert.FromBase64String(configurationElement.Value);
            }
            catch
            {
                // Any decoding failure, including a null setting value, is reported as
                // MergeException, and the original exception is not passed on.
                throw new MergeException(StringDecryptor.DecodeString(1622650319));
            }
        }

        internal static String GetServerUrlRoot(HttpContext context)
        {
            String str1 = context.Request.ServerVariables[StringDecoder5.Decode(1622650305)];
            String str2 = context.Request.ServerVariables[StringDecoder3.DecodeString(1622650318)];
            String str3 = context.Request.ServerVariables[StringDecoder.DecodeString(1622650306)];
            // The first server variable is blanked when it is missing or equals either of two
            // looked-up values, which leaves it out of the returned root.
            if (str1 == null || str1 == StringTable.GetString(1622650309) || str1 == StringDecoder2.Decode(1622650170))
                str1 = String.Empty;
            String str4 = str2 == null || str2 == StringDecryptor.DecodeString(1622650304) ? PathStrings.GetString(1622650322) : StringDecoder4.GetString(1622650325);
            return str4 + str3 + str1;
        }

        internal static String GetApplicationUrl(HttpContext context)
        {
            String applicationPath = context.Request.ApplicationPath;
            String root = WebConfigReader.GetServerUrlRoot(context);
            // Makes sure the application path starts with the looked-up prefix before appending it
            // to the server root.
            if (!applicationPath.StartsWith(StringDecoder2.Decode(1622650255)))
                applicationPath = StringDecoder5.Decode(1622650306) + applicationPath;
            return root + applicationPath;
        }

        private static String GetParentPath(String path)
        {
            // For example, "/app/forms/a.aspx" gives "/app/forms", while "/a.aspx" gives an empty
            // string, which the code replaces with a looked-up default.
            Int32 num = path.LastIndexOf('/');
            path = num >= 0 ? path.Substring(0, num) : String.Empty;
            if (path.Length == 0)
                path = StringDecoder3.DecodeString(1622650252);
            return path;
        }
    }
}
