using System;

namespace GarbeNo.PDFMergician.Core
{
    public sealed partial class Project
    {
        /// <summary>
        /// Merges each record of the data node into the output document and exports it. Messages go
        /// to the nodes' <see cref="MergeNode.Message"/> event.
        /// </summary>
        public void Merge()
        {
            Run(false);
        }

        /// <summary>
        /// Runs the merge without exporting anything for real.
        /// </summary>
        /// <returns>What each exporter would have done.</returns>
        public DryRunResults DryRun()
        {
            return Run(true).DryRunResults;
        }

        private MergeContext Run(bool dryRun)
        {
            MergeContext context = new MergeContext(NodeState.Merge, dryRun);
            OutputDocument document = ProjectCommands.GetOutputDocument(this);
            Data data = ProjectCommands.GetData(this);
            exported.Clear();
            if (document == null)
            {
                return context;
            }
            try
            {
                if (data == null || !data.BeginMerge())
                {
                    document.MergeFromParent(context);
                    return context;
                }
                try
                {
                    while (data.MoveNext())
                    {
                        document.MergeFromParent(context);
                    }
                }
                finally
                {
                    data.EndMerge();
                }
            }
            catch (Exception exception)
            {
                Log(exception);
            }
            return context;
        }
    }
}
