namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// Creating projects, undo and redo, and what the designer asks about a project.
    /// </summary>
    public static partial class ProjectCommands
    {
        /// <summary>
        /// Creates a project holding the document nodes a new design starts with.
        /// </summary>
        public static Project CreateProject(string name)
        {
            Project project = CreateBlankProject(name);
            AddDocumentNodes(project);
            project.StartHistory();
            return project;
        }

        static partial void AddDocumentNodes(Project project);

        /// <summary>
        /// Creates a project with no nodes.
        /// </summary>
        public static Project CreateBlankProject(string name)
        {
            Project project = new Project();
            project.Name = name;
            project.StartHistory();
            return project;
        }

        public static bool CanUndo(Project project)
        {
            return project.CanUndo;
        }

        public static bool CanRedo(Project project)
        {
            return project.CanRedo;
        }

        /// <summary>
        /// Puts back the project as it was before its last change batch.
        /// </summary>
        public static void Undo(Project project)
        {
            project.Undo();
        }

        public static void Redo(Project project)
        {
            project.Redo();
        }

        /// <summary>
        /// True when a setting changed since the project was last clean.
        /// </summary>
        public static bool GetSettingsChanged(Project project)
        {
            return project.SettingsChanged;
        }

        /// <summary>
        /// True when nodes were added or removed since the project was last clean.
        /// </summary>
        public static bool GetLayoutChanged(Project project)
        {
            return project.LayoutChanged;
        }

        /// <summary>
        /// True when a node was moved (removed and added again) since the project was last clean.
        /// </summary>
        public static bool GetOrderChanged(Project project)
        {
            return project.OrderChanged;
        }
    }
}
