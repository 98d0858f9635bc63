using System;
using System.IO;
using System.Windows.Forms;
using GarbeNo.PDFMergician.Core;

namespace App.Controls
{
    /// <summary>
    /// Looks, when a project is opened, for pages whose template PDF changed on disk since the
    /// project last brought them in line with it; then it scans those templates and offers the
    /// changes in the <see cref="ProjectUpdateDialog"/>.
    /// </summary>
    internal static class ProjectUpdateCheck
    {
        /// <summary>
        /// Starts the check of <paramref name="project"/>; the dialog, if any, is shown over
        /// <paramref name="owner"/> once the scan is done.
        /// </summary>
        internal static void Start(IWin32Window owner, Project project)
        {
            if (project == null || !HasModifiedTemplates(project))
            {
                return;
            }
            PageDifferenceScanner scanner = new PageDifferenceScanner(project);
            scanner.AddScanCompletedListener(delegate(object sender, ExportEventArgs e)
            {
                if (e.HasItems())
                {
                    using (ProjectUpdateDialog dialog = new ProjectUpdateDialog(e.GetProject(), e.GetItems()))
                    {
                        dialog.ShowDialog(owner);
                    }
                }
            });
            scanner.StartScan();
        }

        /// <summary>
        /// True when the template of any page has another time of last change than the one the
        /// page was saved with. Templates that cannot be found count as unchanged.
        /// </summary>
        internal static bool HasModifiedTemplates(Project project)
        {
            PageSet[] sets = new PageSet[] { ProjectCommands.GetTemplatePages(project), ProjectCommands.GetOutputPages(project), ProjectCommands.GetDataPages(project) };
            foreach (PageSet set in sets)
            {
                foreach (PageNode page in set.Pages)
                {
                    string path;
                    try
                    {
                        path = page.ResolvePath();
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                    if (File.Exists(path) && page.IsModified(File.GetLastWriteTimeUtc(path)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
