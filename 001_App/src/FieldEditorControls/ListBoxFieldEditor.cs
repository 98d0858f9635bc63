/*
 * Shows and edits a list box node through a set of section editors: sort options, paragraph
 * spacing, flatten properties, default value, data binding and export values. Assigning Node hands
 * the list box to each section inside one LayoutSuspender scope, then UpdateState shows or hides
 * each section's label from that section's state. Because UpdateState reads state the sections
 * have just taken on, it must come after the SelectionChanged calls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using App.Controls;
using App.Exporting.Events;
using App.Forms.Editors;
using App.Forms.Wrappers;

using FieldEditors;

using GarbeNo.PDFMergician.Core;

using ListBox = GarbeNo.PDFMergician.Core.ListBox;

namespace FieldEditorControls
{
    public sealed partial class ListBoxFieldEditor : MergeNodeControl
    {
        #region Fields

        private Container components;
        private FieldLabel m_sortLabel;
        private FlattenFieldEditor m_properties;
        private FieldLabel m_propertiesLabel;
        private OptionsEditor m_sort;
        private TableLayoutPanel m_layout;
        private FieldLabel m_defaultValueLabel;
        private AlignmentEditor m_defaultValue;
        private FieldLabel m_dataBindingMatching;
        private RadioPanel m_dataBinding;
        private FieldLabel m_exportValuesLabel;
        private DropdownPanel m_exportValues;
        private FieldLabel m_textAppearance;
        private ParagraphPanel m_spacing;

        private ListBox m_listBox;

        #endregion

        #region Constructors

        public ListBoxFieldEditor()
        {
            InitializeComponent();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Properties

        [Browsable(false)]
        public override MergeNode Node
        {
            // Holds the node only when it is a ListBox; any other node type is stored as null and
            // passed to the sections as null.
            get { return m_listBox; }
            set
            {
                m_listBox = value as ListBox;
                // The scope covers both this control and m_layout, so the section changes and
                // label visibility changes are laid out together when the block exits.
                using (new LayoutSuspender(new Control[] { this, m_layout }))
                {
                    m_sort.Options = m_listBox;
                    m_spacing.SelectionChanged(m_listBox);
                    m_properties.EditedField = (Field)m_listBox;
                    m_defaultValue.SelectionChanged(m_listBox);
                    m_dataBinding.SelectionChanged(m_listBox);
                    UpdateState();
                }
            }
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Each label's visibility mirrors its section: the export, binding and default-value
        /// labels follow IsReadonlyState, the text-appearance label follows IsParagraphVisible.
        /// </summary>
        private void UpdateState()
        {
            m_exportValuesLabel.Visible = m_exportValues.IsReadonlyState();
            m_dataBindingMatching.Visible = m_dataBinding.IsReadonlyState();
            m_textAppearance.Visible = m_spacing.IsParagraphVisible();
            m_defaultValueLabel.Visible = m_defaultValue.IsReadonlyState();
        }

        private void Control_Changed(object sender, EventArgs args)
        {
        }

        #endregion
    }
}
