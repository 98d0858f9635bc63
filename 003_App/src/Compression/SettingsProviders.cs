/*
 * Two settings providers store application settings, one in the Windows registry and one in an XML
 * file whose path a subclass supplies. Both report the product name as the application name and
 * ignore attempts to set it. On read, each returns one value per requested property and swallows
 * errors, leaving any missing value's serialized form null. The registry provider picks a hive per
 * property by its scope attribute, and the XML provider rewrites the whole file on every save.
 */
using System;
using System.Text;
using System.Collections.Specialized;
using System.Configuration;
using System.Xml;
using System.Windows.Forms;
using System.IO;

namespace Compression
{
	/// <summary>
	/// Retains settings that are localized to a computer
	/// </summary>
	sealed class RegistrySettingsProvider : SettingsProvider

	{
		/// <summary>
		/// Both fields are filled on first use and then cached for the provider's lifetime.
		/// </summary>
		private string keyPath;
		private string majorVersion;

		public RegistrySettingsProvider()
		{
		}

		public override string ApplicationName

		{
			get { return Application.ProductName; }
			set
			{
				// Do nothing
			}
		}

		public override void Initialize(string name, NameValueCollection config)

		{
			// The name argument is discarded, so the provider always registers under the product
			// name.
			base.Initialize(ApplicationName, config);
		}

		public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection values)
		{
			foreach (SettingsPropertyValue value in values)
			{
				var usr = value.SerializedValue;
				try
				{
					// A writable open creates the key if it is absent. A null serialized value
					// deletes the stored value, and a value that is already missing is not an
					// error.
					using (var strm = GetRegistryKey(value.Property, true))
					{
						if (strm != null)
						{
							if (usr != null)
							{
								strm.SetValue(value.Name, value.SerializedValue);
							}
							else
							{
								strm.DeleteValue(value.Name, false);
							}
						}
					}
				}
				catch (Exception)
				{
					// Ignore errors when saving settings
				}
			}
		}

		public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection properties)
		{
			var sConfVals = new SettingsPropertyValueCollection();

			foreach (SettingsProperty prop in properties)
			{
				var val = new SettingsPropertyValue(prop);
				// The entry is clean and its SerializedValue stays null when the key or value is
				// missing or the read throws.
				val.IsDirty = false;
				try
				{
					using (var strm = GetRegistryKey(prop, false))
					{
						if (strm != null)
							val.SerializedValue = strm.GetValue(prop.Name);
					}
				}
				catch (Exception)
				{
					// Ignore errors when reading settings
				}
				sConfVals.Add(val);
			}

			return sConfVals;
		}

		private Microsoft.Win32.RegistryKey GetRegistryKey(SettingsProperty property, bool writable)
		{
			Microsoft.Win32.RegistryKey rootKey;
			if (IsUserScoped(property))
			{
				rootKey = Microsoft.Win32.Registry.CurrentUser;
			}
			else
			{
				rootKey = Microsoft.Win32.Registry.LocalMachine;
			}
			string dk = GetKeyPath(writable);
			if (writable)
			{
				return rootKey.CreateSubKey(dk);
			}
			else
			{
				return rootKey.OpenSubKey(dk);
			}
		}

		private bool IsUserScoped(SettingsProperty property)
		{
			foreach (System.Collections.DictionaryEntry nd in property.Attributes)
			{
				var attribute = (Attribute)nd.Value;
				// The type comparison is exact, so an attribute derived from
				// UserScopedSettingAttribute does not count. Such properties go to the
				// local-machine hive.
				if (attribute.GetType() == typeof(UserScopedSettingAttribute))
				{
					return true;
				}
			}
			return false;
		}

		protected string GetKeyPath(bool writable)

		{
			if (keyPath == null) keyPath = BuildKeyPath();
			return keyPath;
		}

		protected string BuildKeyPath()

		{
			// The string-table format receives the company name, product name and major version as
			// its three arguments.
			return string.Format(
				StringLookup.StringTable.GetString(1178160043),
				Application.CompanyName, Application.ProductName, GetMajorVersion()
				);
		}

		protected string GetMajorVersion()
		{
			if (majorVersion == null)
			{
				majorVersion = GetType().Assembly.GetName().Version.Major.ToString();
			}
			return majorVersion;
		}
	}

	abstract class XmlSettingsProvider : SettingsProvider

	{
		protected abstract string GetSettingsFilePath();

		public XmlSettingsProvider()
		{
		}

		public override string ApplicationName

		{
			get { return Application.ProductName; }
			set
			{
				// Do nothing
			}
		}

		public override void Initialize(string name, NameValueCollection config)

		{
			base.Initialize(ApplicationName, config);
		}

		public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection values)
		{
			var doc = new XmlDocument();
			// Each non-null value becomes a child of this root, named after its property. A
			// property name that is not a valid XML name makes CreateElement throw, and the catch
			// below then skips only that value.
			XmlElement root = doc.CreateElement(App.Core.StringTable.GetString(1178160043));
			doc.AppendChild(root);

			foreach (SettingsPropertyValue vol in values)
			{
				var obj = vol.SerializedValue;

				try
				{
					if (obj != null)
					{
						var node = doc.CreateElement(vol.Name);
						root.AppendChild(node);
						node.InnerText = obj.ToString();
					}
				}
				catch (Exception)
				{
				}
			}
			var fileName = GetSettingsFilePath();
			var dow = Path.GetDirectoryName(fileName);
			Directory.CreateDirectory(dow);
			// The document is serialized in UTF-16 into memory first. The file is opened with
			// FileMode.Create only afterwards, which truncates any existing file.
			using (var ms = new MemoryStream())
			{
				using (var writer = new XmlTextWriter(ms, Encoding.Unicode))
				{
					writer.Formatting = Formatting.Indented;
					doc.WriteTo(writer);
					writer.Flush();
					using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
					{
						ms.WriteTo(fs);
					}
				}
			}
		}

		public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection properties)
		{
			var sConfVals = new SettingsPropertyValueCollection();

			var doc = new XmlDocument();
			// With no resolver, Load does not fetch external DTDs or entities.
			doc.XmlResolver = null;

			var fileName = GetSettingsFilePath();
			if (File.Exists(fileName))
			{
				try
				{
					doc.Load(fileName);
				}
				catch (Exception)
				{
					// An unreadable file is treated as absent, so defaults apply
					doc = new XmlDocument();
				}
			}

			var root = doc.DocumentElement;
			foreach (SettingsProperty prop in properties)
			{
				var val = new SettingsPropertyValue(prop);
				val.IsDirty = false;
				try
				{
					if (root != null)

					{
						// The property name is used as an XPath relative to the root, and the
						// first matching child element supplies the text.
						XmlElement node = root.SelectSingleNode(prop.Name) as XmlElement;
						if (node != null)

						{
							val.SerializedValue = node.InnerText;
						}
					}
				}
				catch (Exception)
				{
					// Ignore errors when reading settings
				}
				sConfVals.Add(val);
			}

			return sConfVals;
		}
	}
}
