namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// A project holds its template pages, one data node (with the data pages) and one output
    /// document (with the output pages).
    /// </summary>
    public static partial class ProjectCommands
    {
        static partial void AddDocumentNodes(Project project)
        {
            project.Children.Add(MergeNode.Create<Data>());
            project.Children.Add(MergeNode.Create<OutputDocument>());
        }

        public static OutputDocument GetOutputDocument(Project project)
        {
            return Find<OutputDocument>(project);
        }

        public static Data GetData(Project project)
        {
            return Find<Data>(project);
        }

        public static PageSet GetTemplatePages(Project project)
        {
            return new PageSet(project);
        }

        public static PageSet GetOutputPages(Project project)
        {
            return new PageSet(GetOutputDocument(project));
        }

        public static PageSet GetDataPages(Project project)
        {
            return new PageSet(GetData(project));
        }

        private static T Find<T>(Project project) where T : MergeNode
        {
            foreach (MergeNode node in project.Children)
            {
                if (node is T)
                {
                    return (T)node;
                }
            }
            return null;
        }
    }
}
