using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// A project saved as an XML file. After each change batch it keeps the project's XML, so
    /// that <see cref="ProjectCommands"/> can undo and redo.
    /// </summary>
    public sealed partial class Project : ProjectBase
    {
        private Edition creator;
        private Edition creatorLicense;
        private string application;
        private string version;
        private Edition edition;
        private DeploymentType deployment;
        private string snapshot;
        private bool restoring;
        private readonly List<string> undo = new List<string>();
        private readonly List<string> redo = new List<string>();

        public Project()
        {
        }

        internal Project(Project source)
            : base(source)
        {
            CopyStamps(source);
        }

        public static Project Load(string fileName)
        {
            Project project;
            using (StreamReader reader = new StreamReader(fileName))
            {
                project = (Project)Deserialize(typeof(Project), reader);
            }
            project.Path = System.IO.Path.GetFullPath(fileName);
            project.StartHistory();
            return project;
        }

        public void SaveAs(string path)
        {
            using (StreamWriter writer = new StreamWriter(path, false, Encoding.UTF8))
            {
                GetSerializer(typeof(Project)).Serialize(writer, this);
            }
            Path = System.IO.Path.GetFullPath(path);
            MarkNotDirty();
        }

        public override bool NameReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Projects hold sub-projects and the document nodes.
        /// </summary>
        public override bool IsChildTypeAllowed(Type type)
        {
            bool allowed = IsA<ProjectBase>(type);
            IsDocumentNodeType(type, ref allowed);
            return allowed;
        }

        partial void IsDocumentNodeType(Type type, ref bool allowed);

        /// <summary>
        /// Gets or sets the edition that created the project; stamped, not a change.
        /// </summary>
        public Edition Creator
        {
            get { return creator; }
            set { creator = value; }
        }

        public Edition CreatorLicense
        {
            get { return creatorLicense; }
            set { creatorLicense = value; }
        }

        /// <summary>
        /// Stamps the project with the application, version, edition and deployment that use it.
        /// </summary>
        public void Register(string application, Version version, Edition edition, DeploymentType deployment)
        {
            this.application = application;
            this.version = version == null ? null : version.ToString();
            this.edition = edition;
            this.deployment = deployment;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string RegisteredApplication
        {
            get { return application; }
            set { application = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public string RegisteredVersion
        {
            get { return version; }
            set { version = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Edition RegisteredEdition
        {
            get { return edition; }
            set { edition = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public DeploymentType RegisteredDeployment
        {
            get { return deployment; }
            set { deployment = value; }
        }

        internal bool CanUndo
        {
            get { return undo.Count > 0; }
        }

        internal bool CanRedo
        {
            get { return redo.Count > 0; }
        }

        /// <summary>
        /// Takes the present XML as the state before any change to undo.
        /// </summary>
        internal void StartHistory()
        {
            undo.Clear();
            redo.Clear();
            snapshot = ToXml();
        }

        internal void Undo()
        {
            redo.Add(snapshot);
            Restore(Pop(undo));
        }

        internal void Redo()
        {
            undo.Add(snapshot);
            Restore(Pop(redo));
        }

        protected override void OnDirty(MergeNode node, DirtyEventArgs e)
        {
            if (snapshot != null && !restoring && !e.Updating)
            {
                string xml = ToXml();
                if (xml != snapshot)
                {
                    undo.Add(snapshot);
                    redo.Clear();
                    snapshot = xml;
                }
            }
            base.OnDirty(node, e);
        }

        private static string Pop(List<string> stack)
        {
            string xml = stack[stack.Count - 1];
            stack.RemoveAt(stack.Count - 1);
            return xml;
        }

        private string ToXml()
        {
            StringWriter writer = new StringWriter(CultureInfo.InvariantCulture);
            GetSerializer(typeof(Project)).Serialize(writer, this);
            return writer.ToString();
        }

        /// <summary>
        /// Puts the tree of the XML in place of this project's children, as one update.
        /// </summary>
        private void Restore(string xml)
        {
            Project source = (Project)Deserialize(typeof(Project), new StringReader(xml));
            snapshot = xml;
            restoring = true;
            BeginUpdate();
            try
            {
                while (Children.Count > 0)
                {
                    Children.Remove(Children[Children.Count - 1]);
                }
                Name = source.Name;
                CopyStamps(source);
                while (source.Children.Count > 0)
                {
                    MergeNode child = source.Children[0];
                    source.Children.Remove(child);
                    Children.Add(child);
                }
            }
            finally
            {
                EndUpdate();
                restoring = false;
            }
        }

        private void CopyStamps(Project source)
        {
            creator = source.creator;
            creatorLicense = source.creatorLicense;
            application = source.application;
            version = source.version;
            edition = source.edition;
            deployment = source.deployment;
        }
    }
}
