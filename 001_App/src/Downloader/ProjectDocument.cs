using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Downloader
{
    /// <summary>
    /// The designer's session: the application that runs, its version, and the licence details it
    /// runs under. The same class reads the XML document the status service answers with.
    /// The designer keeps no licence data of its own (registration is only a flag in the user
    /// preferences), so the details name the user who runs it, in the smallest mode.
    /// </summary>
    internal sealed class ProjectDocument
    {
        private ApplicationInfo application;
        private Version version;
        private LicenseDetails details;
        private SizeMode sizeMode;
        private XmlDocument document;

        public ProjectDocument()
        {
        }

        /// <summary>
        /// The session of the running program.
        /// </summary>
        internal static ProjectDocument Create()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? typeof(ProjectDocument).Assembly;
            ProjectDocument session = new ProjectDocument();
            session.application = new ApplicationInfo(Application.ProductName);
            session.version = assembly.GetName().Version;
            session.details = new LicenseDetails(new Owner(Environment.UserName), string.Empty);
            session.sizeMode = SizeMode.Small;
            return session;
        }

        internal ApplicationInfo GetApplication()
        {
            return application;
        }

        internal Version GetVersion()
        {
            return version;
        }

        internal LicenseDetails GetDetails()
        {
            return details;
        }

        internal SizeMode GetSizeMode()
        {
            return sizeMode;
        }

        #region XML

        /// <summary>
        /// Reads the XML document from the stream.
        /// </summary>
        internal void Import(Stream stream)
        {
            document = new XmlDocument();
            document.Load(stream);
        }

        /// <summary>
        /// The document's root element.
        /// </summary>
        internal Node Root
        {
            get { return new Node(document.DocumentElement); }
        }

        /// <summary>
        /// The text of the root element.
        /// </summary>
        internal string DataString
        {
            get { return document.DocumentElement.InnerText; }
        }

        /// <summary>
        /// An element; its values are the attributes named like the properties.
        /// </summary>
        internal sealed class Node
        {
            private readonly XmlElement element;

            internal Node(XmlElement element)
            {
                this.element = element;
            }

            internal string Name
            {
                get { return element.Name; }
            }

            internal bool DataBool
            {
                get { return XmlConvert.ToBoolean(element.GetAttribute("DataBool")); }
            }

            internal int DataInt1
            {
                get { return GetInt("DataInt1"); }
            }

            internal int DataInt2
            {
                get { return GetInt("DataInt2"); }
            }

            internal int DataInt3
            {
                get { return GetInt("DataInt3"); }
            }

            internal string DataString2
            {
                get { return element.GetAttribute("DataString2"); }
            }

            private int GetInt(string name)
            {
                return int.Parse(element.GetAttribute(name), CultureInfo.InvariantCulture);
            }
        }

        #endregion

        /// <summary>
        /// The application a session belongs to.
        /// </summary>
        internal sealed class ApplicationInfo
        {
            private readonly string name;

            internal ApplicationInfo(string name)
            {
                this.name = name;
            }

            internal string GetName()
            {
                return name;
            }
        }

        /// <summary>
        /// Who the licence is for, and its description.
        /// </summary>
        internal sealed class LicenseDetails
        {
            private readonly Owner owner;
            private readonly string description;

            internal LicenseDetails(Owner owner, string description)
            {
                this.owner = owner;
                this.description = description;
            }

            internal Owner GetOwner()
            {
                return owner;
            }

            internal string GetDescription()
            {
                return description;
            }
        }

        internal sealed class Owner
        {
            private readonly string displayName;

            internal Owner(string displayName)
            {
                this.displayName = displayName;
            }

            internal string GetDisplayName()
            {
                return displayName;
            }
        }
    }
}
