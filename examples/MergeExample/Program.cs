using System;

using GarbeNo.PDFMergician.Core;

namespace MergeExample
{
	/// <summary>
	/// Loads the project file named on the command line, runs its merge (or, with --dry-run, its dry
	/// run) and prints each exported document and each message.
	/// </summary>
	internal static class Program
	{
		private static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: MergeExample.exe PROJECT-FILE [--dry-run]");
				return 2;
			}

			Project project = Project.Load(args[0]);
			project.Message += delegate(object sender, MessageEventArgs e)
			{
				Console.WriteLine("{0}: {1} {2}", e.Message.Severity, e.Message.NodeName, e.Message.Text);
			};
			project.DocumentCreated += delegate(object sender, DocumentEventArgs e)
			{
				Console.WriteLine("exported: {0}", e.Path);
			};

			if (args.Length > 1 && args[1] == "--dry-run")
			{
				foreach (DryRunResult result in project.DryRun())
				{
					ExporterDryRunResult exported = result as ExporterDryRunResult;
					Console.WriteLine("dry run: {0}", exported == null ? result.ToString() : exported.PdfPath);
				}
			}
			else
			{
				project.Merge();
			}
			return 0;
		}
	}
}
