using System;
using System.ComponentModel;
using GarbeNo.PDFMergician.Core;

namespace PageMaps
{
    /// <summary>
    /// A page that edits one kind of data source: its file or connection and its table or query.
    /// The page shows the source it is given and writes every change into it.
    /// </summary>
    public class OptionGroupBase : App.Controls.ObservableControl
    {
        private DataSource source;

        public OptionGroupBase()
        {
        }

        /// <summary>
        /// Gets or sets the source the page edits.
        /// </summary>
        [Browsable(false)]
        public DataSource Source
        {
            get { return source; }
            set
            {
                source = value;
                OnSourceChanged();
            }
        }

        /// <summary>
        /// Gets whether the page names everything the source needs.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsComplete
        {
            get { return false; }
        }

        /// <summary>
        /// Gives the settings that make a source of this page's kind; null where none exist.
        /// </summary>
        public virtual SourceSettings CreateSourceSettings()
        {
            return null;
        }

        /// <summary>
        /// Shows <see cref="Source"/> in the page's controls.
        /// </summary>
        protected virtual void OnSourceChanged()
        {
        }
    }
}
