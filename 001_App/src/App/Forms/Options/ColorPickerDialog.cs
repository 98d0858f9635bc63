/*
 * Lets the user pick an RGB, CMYK, gray or transparent color, and keeps cached RGB, CMYK and gray
 * versions of one color in step whichever input changed. Each setter and control handler ends in
 * SetRgbColor, SetCmykColor, SetGrayColor or the transparent case, or rebuilds the caches directly
 * from HSV. The setters convert through ColorConverter, push HSV into the hue slider and color
 * field, select the matching mode item, and then refresh visibility and the numeric panels. The
 * mode combo box decides which panel is shown and which cached value becomes the selected color.
 * Callers set a color with SetSelectedColor and read the result with GetSelectedColor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using App.Forms.Wrappers;
using App.Resources;
using TallComponents.PDF.Colors;
using C = TallComponents.PDF.Colors;

namespace App.Forms.Options
{
    /// <summary>
    /// A color picker for any kind of color.
    /// </summary>
    internal sealed class ColorPickerDialog : Activation.ThemedForm
    {
        /// <summary>
        /// Combo box entry that pairs a color mode with its display text; ToString supplies the
        /// text the combo box shows, and the handlers switch on GetColorMode of the selected entry.
        /// </summary>
        private sealed class ColorModeItem
        {
            private readonly ColorTypes colorMode;
            private readonly string text;
            internal ColorModeItem(ColorTypes colorMode, string text)
            {
                this.colorMode = colorMode;
                this.text = text;
            }
            internal ColorTypes GetColorMode()
            {
                return this.colorMode;
            }
            public override string ToString()
            {
                return this.text;
            }
        }
        /// <summary>
        /// Shared static instances, so assigning one of them to SelectedItem matches the very
        /// object that FillColorModes added to the list.
        /// </summary>
        private static readonly ColorPickerDialog.ColorModeItem RgbItem = new ColorPickerDialog.ColorModeItem(ColorTypes.RGB, StandardSwatches.GetRgbText());
        private static readonly ColorPickerDialog.ColorModeItem CmykItem = new ColorPickerDialog.ColorModeItem(ColorTypes.CMYK, StandardSwatches.GetCmykText());
        private static readonly ColorPickerDialog.ColorModeItem GrayItem = new ColorPickerDialog.ColorModeItem(ColorTypes.Gray, StandardSwatches.GetGrayText());
        private static readonly ColorPickerDialog.ColorModeItem TransparentItem = new ColorPickerDialog.ColorModeItem(ColorTypes.Transparent, StandardSwatches.GetTransparentText());
        /// <summary>
        /// Cached forms of the current color. The setters keep all three consistent by converting
        /// from whichever one was supplied, and the caches survive a switch to Transparent, so
        /// switching back restores the last color.
        /// </summary>
        private RgbColor rgbColor;
        private CmykColor cmykColor;
        private GrayColor grayColor;
        /// <summary>
        /// Value returned by GetSelectedColor; the setters assign it directly, and
        /// UpdateSelectedColor assigns it after field or slider drags, according to the selected
        /// mode.
        /// </summary>
        private C.Color selectedColor;
        private IContainer components;
        private ColorField colorField;
        private ActionButton okButton;
        private ActionButton cancelButton;
        private ColorSlider hueSlider;
        private System.Windows.Forms.Label transparentLabel;
        private DefaultComboBox modeComboBox;
        private System.Windows.Forms.Label modeLabel;
        private System.Windows.Forms.Label previewLabel;
        private System.Windows.Forms.Panel previewPanel;
        private ColorPickerPanel rgbPanel;
        private ChannelPanel cmykPanel;
        private ValueInputPanel grayPanel;
        /// <summary>
        /// Flag set that FillColorModes tests to decide which mode items are offered; the
        /// constructor reads it once.
        /// </summary>
        private ColorTypes allowedColorTypes = ColorTypes.All;

        /// <summary>
        /// Creates a new instance of the ColorPickerDialog class.
        /// </summary>
        public ColorPickerDialog()
        {
            InitializeComponent();
            // The items must exist before SetRgbColor runs, because that call selects RgbItem in
            // the combo box.
            FillColorModes();
            // The CMYK and gray panels sit on the RGB panel's spot, and UpdateControlVisibility
            // shows only one of them at a time.
            cmykPanel.Location = rgbPanel.Location;
            grayPanel.Location = rgbPanel.Location;
            // Starts on white in RGB mode, which also fills the caches and sets the initial
            // visibility.
            SetRgbColor(C.RgbColor.White);
        }

        private void OnColorFieldChanged(object sender, EventArgs e)
        {
            // Dragging in the color field rebuilds all caches from the field's HSV, refreshes the
            // panels and picks the selected color for the current mode; the hue slider is left
            // unchanged.
            ColorConverter.HsvColor hsv = colorField.GetHsvColor();
            rgbColor = ColorConverter.HsvToRgb(hsv);
            cmykColor = ColorConverter.RgbToCmyk(rgbColor);
            grayColor = ColorConverter.RgbToGray(rgbColor);
            UpdateInputs();
            UpdateSelectedColor();
        }

        private void OnHueSliderChanged(object sender, EventArgs e)
        {
            // The slider's HSV goes into the color field first so the field shows the new hue,
            // then the caches are rebuilt as for a field change.
            ColorConverter.HsvColor hsv = hueSlider.GetHsvColor();
            colorField.SetHsvColor(hsv);
            rgbColor = ColorConverter.HsvToRgb(hsv);
            cmykColor = ColorConverter.RgbToCmyk(rgbColor);
            grayColor = ColorConverter.RgbToGray(rgbColor);
            UpdateInputs();
            UpdateSelectedColor();
        }

        /// <summary>
        /// Gets the selected color.
        /// </summary>
        public C.Color GetSelectedColor()
        {
            return selectedColor;
        }

        /// <summary>
        /// Sets the selected color.
        /// </summary>
        public void SetSelectedColor(C.Color color)
        {
            // Dispatches on the runtime type. Anything that is not RGB, CMYK or gray ends in
            // transparent mode, and so does null, because `is` is false for null. Example: a
            // CmykColor goes to SetCmykColor, which derives RGB via CmykToRgb and then gray from
            // that RGB.
            if (color is C.RgbColor)
            {
                SetRgbColor((C.RgbColor)color);
                return;
            }
            if (color is C.CmykColor)
            {
                SetCmykColor((C.CmykColor)color);
                return;
            }
            if (color is C.GrayColor)
            {
                SetGrayColor((C.GrayColor)color);
                return;
            }
            SetTransparentColor(C.Color.Transparent);
        }

        /// <summary>
        /// Gets the selected RGB color.
        /// </summary>
        private C.RgbColor GetRgbColor()
        {
            return rgbColor;
        }

        /// <summary>
        /// Sets the selected RGB color.
        /// </summary>
        private void SetRgbColor(C.RgbColor color)
        {
            // The given color becomes the selection unchanged; CMYK and gray are derived from it,
            // and its HSV drives the slider and the field.
            selectedColor = color;
            rgbColor = color;
            cmykColor = ColorConverter.RgbToCmyk(color);
            grayColor = ColorConverter.RgbToGray(color);
            ColorConverter.HsvColor b = ColorConverter.RgbToHsv(color);
            hueSlider.SetHsvColor(b);
            colorField.SetHsvColor(b);
            ((System.Windows.Forms.ComboBox)modeComboBox).SelectedItem = ColorPickerDialog.RgbItem;
            UpdateControlVisibility();
            UpdateInputs();
        }

        /// <summary>
        /// Gets the selected CMYK color.
        /// </summary>
        private C.CmykColor GetCmykColor()
        {
            return cmykColor;
        }

        /// <summary>
        /// Sets the selected CMYK color.
        /// </summary>
        private void SetCmykColor(C.CmykColor color)
        {
            selectedColor = color;
            // Gray is derived from the converted RGB, not from the CMYK values directly.
            rgbColor = ColorConverter.CmykToRgb(color);
            cmykColor = color;
            grayColor = ColorConverter.RgbToGray(rgbColor);
            ColorConverter.HsvColor b = ColorConverter.RgbToHsv(rgbColor);
            hueSlider.SetHsvColor(b);
            colorField.SetHsvColor(b);
            ((System.Windows.Forms.ComboBox)modeComboBox).SelectedItem = ColorPickerDialog.CmykItem;
            UpdateControlVisibility();
            UpdateInputs();
        }

        /// <summary>
        /// Gets the selected gray color.
        /// </summary>
        private C.GrayColor GetGrayColor()
        {
            return grayColor;
        }

        /// <summary>
        /// Sets the selected gray color.
        /// </summary>
        private void SetGrayColor(C.GrayColor color)
        {
            selectedColor = color;
            // The gray value becomes RGB first; CMYK and HSV are then derived from that RGB.
            rgbColor = ColorConverter.GrayToRgb(color);
            cmykColor = ColorConverter.RgbToCmyk(rgbColor);
            grayColor = color;
            ColorConverter.HsvColor b = ColorConverter.RgbToHsv(rgbColor);
            hueSlider.SetHsvColor(b);
            colorField.SetHsvColor(b);
            ((System.Windows.Forms.ComboBox)modeComboBox).SelectedItem = ColorPickerDialog.GrayItem;
            UpdateControlVisibility();
            UpdateInputs();
        }

        /// <summary>
        /// Gets the transparent color.
        /// </summary>
        private C.Color GetTransparentColor()
        {
            return C.Color.Transparent;
        }

        /// <summary>
        /// Selects the transparent color.
        /// </summary>
        private void SetTransparentColor(C.Color color)
        {
            // The caches are left as they were, so the panels and the preview still hold the last
            // non-transparent color.
            selectedColor = C.Color.Transparent;
            ((System.Windows.Forms.ComboBox)this.modeComboBox).SelectedItem = ColorPickerDialog.TransparentItem;
            UpdateControlVisibility();
            UpdateInputs();
        }

        private void UpdateInputs()
        {
            // All three panels are refreshed whether or not they are shown. The preview always
            // shows the cached RGB converted to a framework color, even in transparent mode.
            C.RgbColor b = GetRgbColor();
            C.CmykColor c = GetCmykColor();
            rgbPanel.SetColor(b.R, b.G, b.B);
            cmykPanel.SetValues(c.C, c.M, c.Y, c.K);
            grayPanel.Value = grayColor.Value;
            previewPanel.BackColor = b.Convert();
        }

        private void UpdateControlVisibility()
        {
            // Nothing is selected when the combo box holds no items, for example when no mode is
            // allowed; the controls then keep their current visibility.
            ColorPickerDialog.ColorModeItem b = (ColorPickerDialog.ColorModeItem)((System.Windows.Forms.ComboBox)modeComboBox).SelectedItem;
            if (b == null)
            {
                return;
            }
            switch (b.GetColorMode())
            {
                case ColorTypes.RGB:
                    colorField.Visible = true;
                    colorField.SetMode(ColorField.FieldMode.Full);
                    hueSlider.Visible = true;
                    rgbPanel.Visible = true;
                    cmykPanel.Visible = false;
                    grayPanel.Visible = false;
                    transparentLabel.Visible = false;
                    return;
                case ColorTypes.CMYK:
                    colorField.Visible = true;
                    colorField.SetMode(ColorField.FieldMode.Full);
                    hueSlider.Visible = true;
                    rgbPanel.Visible = false;
                    cmykPanel.Visible = true;
                    grayPanel.Visible = false;
                    transparentLabel.Visible = false;
                    return;
                case ColorTypes.Gray:
                    colorField.Visible = true;
                    // Gray mode keeps the color field but switches it to its gray mode, and hides
                    // the hue slider.
                    colorField.SetMode(ColorField.FieldMode.Gray);
                    hueSlider.Visible = false;
                    rgbPanel.Visible = false;
                    cmykPanel.Visible = false;
                    grayPanel.Visible = true;
                    transparentLabel.Visible = false;
                    return;
                case ColorTypes.Transparent:
                    // Transparent mode hides every input and shows only the label.
                    colorField.Visible = false;
                    hueSlider.Visible = false;
                    rgbPanel.Visible = false;
                    cmykPanel.Visible = false;
                    grayPanel.Visible = false;
                    transparentLabel.Visible = true;
                    return;
                default:
                    return;
            }
        }

        private void FillColorModes()
        {
            // Items are added in the fixed order RGB, CMYK, Gray, Transparent, each one only if
            // its flag is set in allowedColorTypes.
            this.modeComboBox.Items.Clear();
            if ((allowedColorTypes & ColorTypes.RGB) != 0)
            {
                this.modeComboBox.Items.Add(ColorPickerDialog.RgbItem);
            }
            if ((allowedColorTypes & ColorTypes.CMYK) != 0)
            {
                this.modeComboBox.Items.Add(ColorPickerDialog.CmykItem);
            }
            if ((allowedColorTypes & ColorTypes.Gray) != 0)
            {
                this.modeComboBox.Items.Add(ColorPickerDialog.GrayItem);
            }
            if ((allowedColorTypes & ColorTypes.Transparent) != 0)
            {
                this.modeComboBox.Items.Add(ColorPickerDialog.TransparentItem);
            }
        }

        private void UpdateSelectedColor()
        {
            // Runs after field or slider drags, which only update the caches. It takes the cache
            // that matches the shown mode, so GetSelectedColor returns a value of that type.
            ColorPickerDialog.ColorModeItem b = (ColorPickerDialog.ColorModeItem)((System.Windows.Forms.ComboBox)modeComboBox).SelectedItem;
            if (b != null)
            {
                switch (b.GetColorMode())
                {
                    case ColorTypes.RGB:
                        selectedColor = rgbColor;
                        return;
                    case ColorTypes.CMYK:
                        selectedColor = cmykColor;
                        return;
                    case ColorTypes.Gray:
                        selectedColor = grayColor;
                        return;
                    case ColorTypes.Transparent:
                        selectedColor = C.Color.Transparent;
                        break;
                    default:
                        return;
                }
            }
        }

        private void OnRgbValueChanged(object sender, EventArgs e)
        {
            // The visibility guard matters because UpdateInputs writes into hidden panels too;
            // only changes in the shown panel feed back into a setter. Each channel value is cast
            // to byte.
            if (rgbPanel.Visible)
            {
                SetRgbColor(new C.RgbColor((byte)rgbPanel.Red, (byte)rgbPanel.Green, (byte)rgbPanel.Blue));
            }
        }

        private void OnCmykValueChanged(object sender, EventArgs e)
        {
            if (cmykPanel.Visible)
            {
                SetCmykColor(new C.CmykColor((byte)cmykPanel.FirstValue, (byte)cmykPanel.SecondValue, (byte)cmykPanel.ThirdValue, (byte)cmykPanel.FourthValue));
            }
        }

        private void OnGrayValueChanged(object sender, EventArgs e)
        {
            if (grayPanel.Visible)
            {
                // The same guard applies here: only a visible gray panel turns its value into a
                // new GrayColor.
                SetGrayColor(new C.GrayColor((byte)grayPanel.Value));
            }
        }

        private void OnColorModeChanged(object sender, EventArgs e)
        {
            // A mode switch re-applies the cached value for the new mode. For example, choosing
            // CMYK while white RGB is cached makes the selection RgbToCmyk(white), and choosing
            // Transparent leaves the caches untouched.
            ColorPickerDialog.ColorModeItem b = (ColorPickerDialog.ColorModeItem)((System.Windows.Forms.ComboBox)modeComboBox).SelectedItem;
            if (b != null)
            {
                switch (b.GetColorMode())
                {
                    case ColorTypes.RGB:
                        SetRgbColor(GetRgbColor());
                        break;
                    case ColorTypes.CMYK:
                        SetCmykColor(GetCmykColor());
                        break;
                    case ColorTypes.Gray:
                        SetGrayColor(GetGrayColor());
                        break;
                    case ColorTypes.Transparent:
                        SetTransparentColor(GetTransparentColor());
                        break;
                }
                UpdateControlVisibility();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when it exists and only on an explicit dispose, not
            // from a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Generated Methods

        /// <summary>
        /// Builds and lays out the controls, applies localized resources, and wires each input to
        /// its handler. The combo box goes to OnColorModeChanged, the slider and the field to their
        /// HSV handlers, and the three panels to their value handlers. OK and Cancel set the dialog
        /// result and serve as the form's accept and cancel buttons.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorPickerDialog));
            this.transparentLabel = new System.Windows.Forms.Label();
            this.okButton = new ActionButton();
            this.cancelButton = new ActionButton();
            this.modeComboBox = new DefaultComboBox();
            this.modeLabel = new System.Windows.Forms.Label();
            this.previewLabel = new System.Windows.Forms.Label();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.hueSlider = new ColorSlider();
            this.colorField = new ColorField();
            this.rgbPanel = new ColorPickerPanel();
            this.cmykPanel = new ChannelPanel();
            this.grayPanel = new ValueInputPanel();
            base.SuspendLayout();
            // transparentLabel
            resources.ApplyResources(this.transparentLabel, StringTable3.GetString(664850575));
            this.transparentLabel.Name = StringTable4.GetString(2041806276);
            // okButton
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, StringResolver.GetString(664850673));
            this.okButton.Name = StringDecoder2.DecodeString(2041806277);
            // cancelButton
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, StringDecoder4.DecodeString(2041806271));
            this.cancelButton.Name = StringDecoder.GetString(2041806275);
            // modeComboBox
            this.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.modeComboBox.SystemFlatStyle = System.Windows.Forms.FlatStyle.System;
            this.modeComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.modeComboBox, StringTable2.GetString(2041806276));
            this.modeComboBox.Name = StringDecoder3.Decode(2041806271);
            this.modeComboBox.SelectedIndexChanged += new EventHandler(OnColorModeChanged);
            // modeLabel
            resources.ApplyResources(this.modeLabel, StringDecoder4.DecodeString(2041806270));
            this.modeLabel.Name = StringDecoder.GetString(2041806274);
            // previewLabel
            resources.ApplyResources(this.previewLabel, StringResolver.GetString(664850686));
            this.previewLabel.Name = StringDecoder2.DecodeString(2041806276);
            // previewPanel
            this.previewPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.previewPanel, StringDecoder2.DecodeString(2041806279));
            this.previewPanel.Name = StringResolver.GetString(664850687);
            // hueSlider
            this.hueSlider.SetMode(ColorSlider.SliderMode.Hue);
            resources.ApplyResources(this.hueSlider, StringResolver.GetString(664850684));
            this.hueSlider.Name = StringDecoder2.DecodeString(2041806278);
            this.hueSlider.AddColorChanged(new EventHandler(OnHueSliderChanged));
            // colorField
            this.colorField.SetMode(ColorField.FieldMode.Full);
            resources.ApplyResources(this.colorField, StringTable3.GetString(664850572));
            this.colorField.Name = StringTable4.GetString(2041806279);
            this.colorField.AddColorChanged(new EventHandler(OnColorFieldChanged));
            // rgbPanel
            resources.ApplyResources(this.rgbPanel, StringDecryptor.DecodeString(2041806276));
            this.rgbPanel.Blue = 0;
            this.rgbPanel.Green = 0;
            this.rgbPanel.Name = StringTable3.GetString(664850573);
            this.rgbPanel.Red = 0;
            this.rgbPanel.AddValueChanged(new EventHandler(OnRgbValueChanged));
            // cmykPanel
            resources.ApplyResources(this.cmykPanel, StringDecoder3.Decode(2041806270));
            this.cmykPanel.FirstValue = 0;
            this.cmykPanel.FourthValue = 0;
            this.cmykPanel.SecondValue = 0;
            this.cmykPanel.Name = StringDecoder.GetString(2041806269);
            this.cmykPanel.ThirdValue = 0;
            this.cmykPanel.AddValueChanged(new EventHandler(OnCmykValueChanged));
            // grayPanel
            resources.ApplyResources(this.grayPanel, StringResolver.GetString(664850685));
            this.grayPanel.Name = StringDecoder2.DecodeString(2041806273);
            this.grayPanel.Value = 0;
            this.grayPanel.AddValueChanged(new EventHandler(OnGrayValueChanged));
            // ColorPickerDialog
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, StringDecoder.GetString(2041806268));
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.grayPanel);
            this.Controls.Add(this.cmykPanel);
            this.Controls.Add(this.rgbPanel);
            this.Controls.Add(this.previewPanel);
            this.Controls.Add(this.modeComboBox);
            this.Controls.Add(this.transparentLabel);
            this.Controls.Add(this.hueSlider);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.colorField);
            this.Controls.Add(this.modeLabel);
            this.Controls.Add(this.previewLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringDecoder3.Decode(2041806265);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        #endregion
    }
}
