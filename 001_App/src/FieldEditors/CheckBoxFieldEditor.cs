/*
 * Shows and edits a check box node through appearance, flatten properties, default value,
 * orientation, paragraph spacing, data binding and export value sections. Assigning Node hands the
 * check box to each section inside one LayoutSuspender scope covering this control and m_layout.
 * UpdateState then sets each section label's visibility from that section's state, so it has to
 * run after every section has taken the new node.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using App.Controls;
using App.Exporting.Events;
using App.Forms.Editors;
using App.Forms.Wrappers;

using FieldEditorControls;

using GarbeNo.PDFMergician.Core;

using CheckBox = GarbeNo.PDFMergician.Core.CheckBox;

namespace FieldEditors
{
    public sealed partial class CheckBoxFieldEditor : MergeNodeControl
    {
        #region Fields

        private Container components;
        private AutoLayoutPanel m_appearance;
        private FieldLabel m_appearanceLabel;
        private FlattenFieldEditor m_properties;
        private FieldLabel m_propertiesLabel;
        private FieldLabel m_defaultValueLabel;
        private DefaultValueEditor m_defaultValue;
        private TableLayoutPanel m_layout;
        private FieldLabel m_orientationLabel;
        private OrientationSection m_orientation;
        private FieldLabel m_dataBindingMatching;
        private RadioPanel m_dataBinding;
        private FieldLabel m_exportValuesLabel;
        private DropdownPanel m_exportValues;
        private FieldLabel m_textAppearance;
        private ParagraphPanel m_spacing;

        private CheckBox m_checkBox;

        #endregion

        #region Constructors

        public CheckBoxFieldEditor()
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
            // A node that is not a CheckBox is kept as null.
            get { return m_checkBox; }
            set
            {
                m_checkBox = value as CheckBox;

                using (new LayoutSuspender(new Control[] { this, m_layout }))
                {
                    m_appearance.SelectionChanged(m_checkBox);
                    m_properties.EditedField = (Field)m_checkBox;
                    // Dereferences the field, so a CheckBox node is expected. The properties label
                    // is hidden for field array fields.
                    m_propertiesLabel.Visible = !((Field)m_checkBox).IsFieldArrayField;
                    m_defaultValue.SelectionChanged(m_checkBox);
                    // The orientation section takes the field through SetField, unlike the others,
                    // which use SelectionChanged.
                    m_orientation.SetField(m_checkBox);
                    m_spacing.SelectionChanged(m_checkBox);
                    m_dataBinding.SelectionChanged(m_checkBox);
                    UpdateState();
                }
            }
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// Label visibility mirrors each section: binding, export and default value follow
        /// IsReadonlyState, text appearance follows IsParagraphVisible, and orientation follows
        /// HasEditableField.
        /// </summary>
        private void UpdateState()
        {
            m_dataBindingMatching.Visible = m_dataBinding.IsReadonlyState();
            m_exportValuesLabel.Visible = m_exportValues.IsReadonlyState();
            m_textAppearance.Visible = m_spacing.IsParagraphVisible();
            m_defaultValueLabel.Visible = m_defaultValue.IsReadonlyState();
            m_orientationLabel.Visible = m_orientation.HasEditableField();
        }

        private void Control_Changed(object sender, EventArgs args)
        {
        }

        #endregion
    }
}
