using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using App.Exporting.Events;
using App.Forms.Editors;
using App.Forms.Options;
using App.Forms.Wrappers;
using App.Resources;
using App.Support;
using GarbeNo.PDFMergician.Core;

namespace FieldEditorControls
{
    /// <summary>
    /// Provide user interface for editing the options of a field.
    /// </summary>
    public sealed partial class OptionsEditor
        : UserControl
    {
        /// <summary>
        /// Field being edited; null until Options is set, and every handler returns early while it
        /// is null.
        /// </summary>
        private OptionsField options;
        private System.ComponentModel.Container components;
        private CaptionLabel lblDefault;
        private CheckBoxX chkMustExist;
        private DefaultComboBox cmbDefault;
        private TableLayoutPanel tableLayout;
        private CaptionLabel lblSelection;
        private CaptionEditor captionEditor;
        private CaptionLabel lblDefaultOptions;
        private GradientLabel lblBindingHeader;
        private ModeRadioButton optAsText;
        private ModeRadioButton optAsRadio;
        private GradientLabel lblOptionsHeader;

        /// <summary>
        /// Provide user interface containing the field options.
        /// </summary>
        public OptionsEditor()
        {
            // Designer setup must run before the visibility overrides below, or it could show
            // these controls again.
            InitializeComponent();

            // hide unsupported
            this.lblDefault.Visible = false;
            // The default-choice combo and its label are always hidden, so
            // DefaultSelection_Changed only runs if something else changes the selection.
            this.cmbDefault.Visible = false;
        }

        /// <summary>
        /// Sets the field whose options are displayed (for edit).
        /// </summary>
        public partial OptionsField Options { set; }

        #region private methods
        /// <summary>
        /// Handle change in binding method.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguements.</param>
        private void OnFieldChanged(object sender, EventArgs e)
        {
            // Suspends layout for this control and the table while rows are shown or hidden.
            using var suspender = new LayoutSuspender([this, this.tableLayout]);
            UpdateFormFields();
        }

        /// <summary>
        /// Update layout as the use adds or removes child controls.
        /// </summary>
        /// <param name="levent">Layout event arguments.</param>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);

            // Runs after base layout so the table is fitted to the size the base pass settled on.
            LayoutHelper.FitTable(this, tableLayout);
        }

        /// <summary>
        /// Updates the form fields based on the selected binding method.
        /// </summary>
        private void UpdateFormFields()
        {
            // A null field counts as not radio, which hides every radio-only row.
            var isRadio = this.options != null && this.options.BindingMethod == BindingMethod.Radio;

            this.lblSelection.Visible = isRadio;
            this.captionEditor.Visible = isRadio;
            this.lblDefaultOptions.Visible = isRadio;
            this.chkMustExist.Visible = isRadio;

            // The binding-method header and both mode buttons are always hidden, whatever the
            // field.
            this.lblBindingHeader.Visible = false;
            this.optAsText.Visible = false;
            this.optAsRadio.Visible = false;
            this.lblOptionsHeader.Visible = false;
        }

        /// <summary>
        /// Updates the default value as a result of the selected items in the list.
        /// </summary>
        private void UpdateDefaultText(List<string> selections)
        {
            // Builds the items joined by a separator string. For example, selections "A" and "B"
            // give "A", separator, "B", and a single item gives no separator.
            var text = new StringBuilder();

            if (selections != null)
            {
                foreach (var selection in selections)
                {
                    // The separator goes only between items, never before the first one.
                    if (text.Length > 0)
                        text.Append(StringTable2.GetString(2041806205));

                    text.Append(selection);
                }
            }

            // A null or empty list, or one whose items are all empty strings, shows the localized
            // no-default text instead.
            if (text.Length == 0)
                text.Append(LocalizedResources.NoDefaultText());

            lblDefaultOptions.Text = string.Format(LocalizedResources.DefaultOptionsFormat(), text.ToString());
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Handle change in binding method.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguements.</param>
        private void SelectedBindingMethod_Changed(object sender, EventArgs e)
        {
            // Ignores checkbox events raised before a field is assigned.
            if (this.options == null)
            {
                return;
            }

            // Text takes precedence over Radio. With neither button checked, the method falls back
            // to Widget.
            var method = optAsText.Checked
                ? BindingMethod.Text
                : optAsRadio.Checked
                    ? BindingMethod.Radio
                    : BindingMethod.Widget;

            // Unchecking one mode button and checking another both raise this event; the early
            // return skips writing a value that has not changed.
            if (method == this.options.BindingMethod)
            {
                return;
            }

            // Layout is suspended around the write because changing the binding method can change
            // which rows are shown.
            using var suspender = new LayoutSuspender([this, this.tableLayout]);

            this.options.BindingMethod = method;
        }

        /// <summary>
        /// Handle change option checked state.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguements.</param>
        private void OnOptionMustExist(object sender, EventArgs e)
        {
            if (this.options == null)
            {
                return;
            }

            // Skips the write when the field already matches, such as when the checkbox is being
            // synced from the field.
            var mustExist = chkMustExist.Checked;

            if (this.options.OptionMustExist == mustExist)
            {
                return;
            }

            using var suspender = new LayoutSuspender([this, this.tableLayout]);

            this.options.OptionMustExist = mustExist;
        }

        /// <summary>
        /// Handle change to default selection.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event arguements.</param>
        private void DefaultSelection_Changed(object sender, EventArgs e)
        {
            if (this.options == null)
            {
                return;
            }

            // Index 0 is the "no default" entry and clears the default.
            if (cmbDefault.SelectedIndex == 0)
            {
                this.options.DefaultOption = null;
            }
            else
            {
                var item = cmbDefault.SelectedItem as OptionItem;
                // A selected item that is not an OptionItem also leaves the default null.
                this.options.DefaultOption = item?.GetValue();
            }
        }
        #endregion

        #region private class OptionItem

        /// <summary>
        /// Combo box entry that pairs the field option value with the text shown for it.
        /// </summary>
        private sealed class OptionItem
        {
            private readonly string value;
            private readonly string text;

            #region overrideable methods
            /// <summary>
            /// The combo box shows this text, while GetValue returns the underlying option.
            /// </summary>
            public override string ToString()
            {
                return text;
            }

            /// <summary>
            /// Returns the field option that this item represents
            /// </summary>
            /// <returns>The field option that this item represents.</returns>
            public string GetValue()
            {
                return value;
            }
            #endregion
        }
        #endregion
        
        /// <summary>
        /// Dispose of all resources.
        /// </summary>
        /// <param name="disposing">Indicate if is disposing managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
