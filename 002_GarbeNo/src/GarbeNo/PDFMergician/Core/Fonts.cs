using System;
using System.Collections.Generic;
using System.IO;
using TallComponents.PDF.Fonts;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Finds fonts by family name: the fourteen standard PDF fonts by their names, other families
	/// among the TrueType files of the system's font folders or of a given folder.
	/// </summary>
	internal sealed class Fonts
	{
		private static readonly Fonts defaultFonts = new Fonts();

		private readonly Dictionary<string, Font> standard = new Dictionary<string, Font>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, string> systemPaths = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		private bool systemScanned;

		private Fonts()
		{
			standard["Courier"] = Font.Courier;
			standard["Courier-Bold"] = Font.CourierBold;
			standard["Courier-Oblique"] = Font.CourierOblique;
			standard["Courier-BoldOblique"] = Font.CourierBoldOblique;
			standard["Helvetica"] = Font.Helvetica;
			standard["Helvetica-Bold"] = Font.HelveticaBold;
			standard["Helvetica-Oblique"] = Font.HelveticaOblique;
			standard["Helvetica-BoldOblique"] = Font.HelveticaBoldOblique;
			standard["Symbol"] = Font.Symbol;
			standard["Times-Roman"] = Font.TimesRoman;
			standard["Times-Bold"] = Font.TimesBold;
			standard["Times-Italic"] = Font.TimesItalic;
			standard["Times-BoldItalic"] = Font.TimesBoldItalic;
			standard["ZapfDingbats"] = Font.ZapfDingbats;
		}

		/// <summary>
		/// The fonts of this process.
		/// </summary>
		internal static Fonts Default
		{
			get { return defaultFonts; }
		}

		/// <summary>
		/// A standard font of the name, else the system's TrueType font of the family, else
		/// Helvetica.
		/// </summary>
		internal Font GetFont(string family)
		{
			Font font;
			if (!string.IsNullOrEmpty(family) && standard.TryGetValue(family, out font))
			{
				return font;
			}
			string path = GetSystemFontPath(family);
			if (path != null)
			{
				try
				{
					return Font.TrueType(path);
				}
				catch (Exception)
				{
				}
			}
			return Font.Helvetica;
		}

		/// <summary>
		/// The file of the system's TrueType font of the family, or null.
		/// </summary>
		internal string GetSystemFontPath(string family)
		{
			if (string.IsNullOrEmpty(family))
			{
				return null;
			}
			lock (systemPaths)
			{
				if (!systemScanned)
				{
					systemScanned = true;
					foreach (string folder in GetSystemFontFolders())
					{
						Scan(folder, SearchOption.AllDirectories, systemPaths);
					}
				}
				string path;
				return systemPaths.TryGetValue(Key(family), out path) ? path : null;
			}
		}

		/// <summary>
		/// The file in the folder of the TrueType font of the family, or null.
		/// </summary>
		internal string FindFontPath(string family, string folder)
		{
			if (string.IsNullOrEmpty(family) || !Directory.Exists(folder))
			{
				return null;
			}
			Dictionary<string, string> paths = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			Scan(folder, SearchOption.TopDirectoryOnly, paths);
			string path;
			return paths.TryGetValue(Key(family), out path) ? path : null;
		}

		private static IEnumerable<string> GetSystemFontFolders()
		{
			string windows = Environment.GetFolderPath(Environment.SpecialFolder.Fonts);
			if (!string.IsNullOrEmpty(windows))
			{
				yield return windows;
			}
			yield return "/usr/share/fonts";
			yield return "/usr/local/share/fonts";
			yield return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".fonts");
		}

		/// <summary>
		/// Notes each .ttf file of the folder under its font name and under its file name.
		/// </summary>
		private static void Scan(string folder, SearchOption option, Dictionary<string, string> paths)
		{
			if (!Directory.Exists(folder))
			{
				return;
			}
			string[] files;
			try
			{
				files = Directory.GetFiles(folder, "*.ttf", option);
			}
			catch (Exception)
			{
				return;
			}
			foreach (string file in files)
			{
				string byFile = Key(Path.GetFileNameWithoutExtension(file));
				if (!paths.ContainsKey(byFile))
				{
					paths[byFile] = file;
				}
				try
				{
					string byName = Key(Font.TrueType(file).Name);
					if (!paths.ContainsKey(byName))
					{
						paths[byName] = file;
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// A family compared without spaces and hyphens: "DejaVu Sans" matches "DejaVuSans".
		/// </summary>
		private static string Key(string name)
		{
			return (name ?? string.Empty).Replace(" ", string.Empty).Replace("-", string.Empty);
		}
	}
}
