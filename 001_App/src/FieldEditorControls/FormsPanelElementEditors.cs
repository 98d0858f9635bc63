/*
 * Two editor controls show the sections that apply to a push button or a radio button node.
 * Assigning Node casts the value to the control's own node type and hands the result to each child
 * section. For the push button, the setter then works out which labels show and which sections are
 * enabled. Section change events repeat that step, so the sections must already hold the current
 * button before it runs.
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

namespace FieldEditorControls
{
    /// <summary>
    /// Provide element editor UI for push buttons.
    /// </summary>
    public sealed partial class PushButtonEditor
        : MergeNodeControl
    {
        private System.ComponentModel.Container components;
        private FieldLabel lblBinding;
        private FieldLabel lblAlignment;
        private AlignmentEditor alignmentEditor;
        private FieldLabel lblWidgets;
        private WidgetPanel widgetPanel;
        private FieldLabel lblOrientation;
        private OrientationSection orientationSection;
        private TableLayoutPanel tableLayout;
        private FieldLabel lblFlatten;
        private FlattenFieldEditor flattenEditor;
        private NodeBinder nodeBinder;
        private FieldLabel lblRadio;
        private RadioPanel radioPanel;
        private FieldLabel lblDropdown;
        private DropdownPanel dropdownPanel;
        private FieldLabel lblParagraph;
        private ParagraphPanel paragraphPanel;
        private PushButton pushButton;

        /// <summary>
        /// Intiailize the push button element editor.
        /// </summary>
        public PushButtonEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the push button being edited.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public override MergeNode Node
        {
            get
            {
                return this.pushButton;
            }
            set
            {
                // The as cast yields null for a node of any other type; that null is still passed
                // to every section below, and the getter then returns null rather than the node
                // that was assigned.
                this.pushButton = value as PushButton;

                // The using declaration keeps the suspender until the setter returns, so it spans
                // every section update and the visibility pass at the end.
                using var suspender = new LayoutSuspender([this, this.tableLayout]);

                this.nodeBinder.Node = this.pushButton;
                this.flattenEditor.EditedField = this.pushButton;
                this.widgetPanel.SetPushButton(this.pushButton);
                this.paragraphPanel.SetField(this.pushButton);
                this.alignmentEditor.SetField(this.pushButton);
                this.orientationSection.SetField(this.pushButton);
                this.radioPanel.SetNode(this.pushButton);
                // Must come after the sections and the binder receive the button, because
                // visibility is read back from their HasContent, HasAnyWidgets,
                // IsParagraphVisible, HasEditableField and IsBound results.
                UpdateVisibility();
            }
        }

        #region private methods
        /// <summary>
        /// Show only the sections that apply to the push button.
        /// </summary>
        private void UpdateVisibility()
        {
            // A bound node disables the widget and flatten sections but leaves them shown; the
            // remaining lines toggle only the section labels, each following whether its section
            // reports something to show.
            var isBound = this.nodeBinder.IsBound();
            this.widgetPanel.Enabled = !isBound;
            this.flattenEditor.Enabled = !isBound;
            this.lblDropdown.Visible = this.dropdownPanel.HasContent();
            this.lblRadio.Visible = this.radioPanel.HasContent();
            this.lblWidgets.Visible = this.widgetPanel.HasAnyWidgets();
            this.lblParagraph.Visible = this.paragraphPanel.IsParagraphVisible();
            this.lblAlignment.Visible = this.alignmentEditor.HasContent();
            this.lblOrientation.Visible = this.orientationSection.HasEditableField();
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Handle a change in one of the sections.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguements.</param>
        private void OnSectionChanged(object sender, EventArgs e)
        {
            // Suspends the same two controls as the Node setter while visibility is worked out
            // again.
            using var suspender = new LayoutSuspender([this, this.tableLayout]);
            UpdateVisibility();
        }

        private void OnFieldChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region overrideable methods
        /// <summary>
        /// Dispose of all resources.
        /// </summary>
        /// <param name="disposing">Indicate if is disposing managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose; a call with disposing
            // false skips them and goes straight to the base.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }

    /// <summary>
    /// Provide element editor UI for radio buttons.
    /// </summary>
    public sealed partial class RadioButtonEditor
        : MergeNodeControl
    {
        private System.ComponentModel.Container components;
        private FieldLabel lblOptions;
        private OptionsEditor optionsEditor;
        private FieldLabel lblFlatten;
        private FlattenFieldEditor flattenEditor;
        private TableLayoutPanel tableLayout;
        private GarbeNo.PDFMergician.Core.RadioButton radioButton;

        /// <summary>
        /// Intiailize the radio button element editor.
        /// </summary>
        public RadioButtonEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the radio button being edited.
        /// </summary>
        [Browsable(false)]
        public override MergeNode Node
        {
            get
            {
                return this.radioButton;
            }
            set
            {
                // Qualified because System.Windows.Forms, also imported, has its own RadioButton
                // type; a node of another type leaves the field null, as with push buttons.
                this.radioButton = value as GarbeNo.PDFMergician.Core.RadioButton;

                using var suspender = new LayoutSuspender([this, this.tableLayout]);

                // Unlike the push button editor, no visibility pass follows; this setter only
                // hands the button to the options and flatten sections.
                this.optionsEditor.Options = this.radioButton;
                this.flattenEditor.EditedField = this.radioButton;
            }
        }

        #region overrideable methods
        /// <summary>
        /// Dispose of all resources.
        /// </summary>
        /// <param name="disposing">Indicate if is disposing managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
