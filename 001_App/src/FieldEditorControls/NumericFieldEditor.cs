/*
 * Shows and edits a numeric field node. Assigning Node passes the field to the numeric properties
 * section and the flatten properties editor, and hides the properties label for field array
 * fields. Each layout pass lets LayoutHelper adjust the table layout after the base layout has
 * run.
 */
using System.ComponentModel;
using System.Windows.Forms;

using App.Controls;
using App.Forms.Wrappers;
using App.Support;

using FieldEditors;

using GarbeNo.PDFMergician.Core;

namespace FieldEditorControls
{
    public sealed partial class NumericFieldEditor : MergeNodeControl
    {
        #region Fields

        private Container components;
        private SectionLayoutPanel m_numericProperties;
        private FieldLabel m_numericLabel;
        private FlattenFieldEditor m_properties;
        private FieldLabel m_propertiesLabel;
        private TableLayoutPanel m_layout;

        private Numeric m_numeric;

        #endregion

        #region Constructors

        public NumericFieldEditor()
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
            get { return m_numeric; }
            set
            {
                // A node that is not a Numeric becomes null here.
                m_numeric = value as Numeric;

                m_numericProperties.SelectionChanged(m_numeric);
                m_properties.EditedField = (Field)m_numeric;
                // Dereferences the field, so the setter expects a Numeric node. The properties
                // label is hidden when the field is a field array field.
                m_propertiesLabel.Visible = !((Field)m_numeric).IsFieldArrayField;
            }
        }

        #endregion

        /// <summary>
        /// Adjustment runs after base.OnLayout, so it works on bounds the base pass has already
        /// set.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs args)
        {
            base.OnLayout(args);
            LayoutHelper.AdjustLayout(this, m_layout);
        }
    }
}
