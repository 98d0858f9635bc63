/*
 * An editor panel for a combo-box merge node. Setting Node casts the node to ComboBox and hands it
 * to the options, flatten, paragraph, alignment and radio sub-editors. It then shows each section
 * label only when its panel reports something to show. All loading happens under one layout
 * suspender covering the control and its table, so the panel lays out once after the block rather
 * than after every sub-editor change.
 */
namespace FieldEditors
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using GarbeNo.PDFMergician.Core;

    public sealed partial class ComboBoxEditor : App.Controls.MergeNodeControl
    {
        #region Fields (15)

        private System.ComponentModel.Container components;
        private App.Forms.Wrappers.FieldLabel optionsLabel;
        private FieldEditorControls.OptionsEditor optionsEditor;
        private FlattenFieldEditor flattenEditor;
        private App.Forms.Wrappers.FieldLabel flattenLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private App.Forms.Wrappers.FieldLabel alignmentLabel;
        private AlignmentEditor alignmentEditor;
        private App.Forms.Wrappers.FieldLabel radioLabel;
        private App.Forms.Editors.RadioPanel radioPanel;
        private App.Forms.Wrappers.FieldLabel dropdownLabel;
        private App.Exporting.Events.DropdownPanel dropdownPanel;
        private App.Forms.Wrappers.FieldLabel paragraphLabel;
        private FieldEditorControls.ParagraphPanel paragraphPanel;
        private GarbeNo.PDFMergician.Core.ComboBox comboBox;

        #endregion Fields

        #region Constructors (1)

        public ComboBoxEditor()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods (3)

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Must run after the sub-editors have loaded the field, since each label's visibility is
        /// taken from its panel's current state.
        /// </summary>
        private void UpdateLabelVisibility()
        {
            this.dropdownLabel.Visible = this.dropdownPanel.HasSettings();
            this.radioLabel.Visible = this.radioPanel.HasSettings();
            this.paragraphLabel.Visible = this.paragraphPanel.IsParagraphVisible();
            this.alignmentLabel.Visible = this.alignmentEditor.HasSettings();
        }

        private void OnEditorChanged(object sender, System.EventArgs e)
        {
        }

        #endregion Methods

        #region Properties (1)

        /// <summary>
        /// Hidden from the designer's property grid. The getter returns null whenever the last
        /// assigned node was not a ComboBox.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public override GarbeNo.PDFMergician.Core.MergeNode Node
        {
            get
            {
                return this.comboBox;
            }
            set
            {
                // A node of another type becomes null here, and that null is then passed to every
                // sub-editor below.
                this.comboBox = value as GarbeNo.PDFMergician.Core.ComboBox;
                using (new App.Forms.Wrappers.LayoutSuspender(new System.Windows.Forms.Control[] { this, this.tableLayoutPanel }))
                {
                    this.optionsEditor.Options = this.comboBox;
                    // FlattenFieldEditor moves its Changed subscription from the previous field to
                    // this one, so the panel follows later changes to the new node.
                    this.flattenEditor.EditedField = this.comboBox;
                    this.paragraphPanel.LoadField(this.comboBox);
                    this.alignmentEditor.LoadField(this.comboBox);
                    this.radioPanel.LoadField(this.comboBox);
                    // Called last, inside the suspender, so label changes join the single deferred
                    // layout pass.
                    this.UpdateLabelVisibility();
                }
            }
        }

        #endregion Properties
    }
}
