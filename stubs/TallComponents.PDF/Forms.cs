// Stand-in for the outside PDF library (form fields and widgets): fields read and written through iTextSharp.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using iTextSharp.text.pdf;
using TallComponents.PDF.Actions;
using TallComponents.PDF.Annotations.Widgets;
using TallComponents.PDF.Colors;
using TallComponents.PDF.DigitalSignatures;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Pens;
using TallComponents.PDF.Shapes;
using TallComponents.PDF.Shapes.Barcodes;
using Box = iTextSharp.text.Rectangle;
using Font = TallComponents.PDF.Fonts.Font;
using GrayColor = TallComponents.PDF.Colors.GrayColor;
using CmykColor = TallComponents.PDF.Colors.CmykColor;
using TextField = TallComponents.PDF.Forms.Fields.TextField;

namespace TallComponents.PDF.Annotations
{
    public enum BorderStyle
    {
        Solid,
        Dashed,
        Beveled,
        Inset,
        Underline
    }
}

namespace TallComponents.PDF.Annotations.Widgets
{
    public enum WidgetPersistency
    {
        Default,
        Flatten,
        Remove
    }

    [Flags]
    public enum DisplaySettings
    {
        Name = 1,
        DistinguishedName = 2,
        Reason = 4,
        Location = 8,
        Date = 16,
        Labels = 32
    }

    /// <summary>
    /// The mark a check box shows when on (values as iTextSharp's RadioCheckField types less one).
    /// </summary>
    public enum CheckMark
    {
        Check,
        Circle,
        Cross,
        Diamond,
        Square,
        Star
    }

    /// <summary>
    /// The place where a field shows on a page; its rectangle is in points from the page's bottom left.
    /// </summary>
    public class Widget
    {
        /// <summary>
        /// The appearance state name a check box or radio button widget has when on.
        /// </summary>
        internal string OnState;

        public double Left { get; set; }

        public double Bottom { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public Field Field { get; internal set; }

        internal Page Page { get; set; }

        public WidgetPersistency Persistency { get; set; }

        /// <summary>
        /// False hides the widget (annotation flag Hidden).
        /// </summary>
        public bool Visible { get; set; } = true;

        /// <summary>
        /// False keeps the widget off printed pages (annotation flag Print cleared).
        /// </summary>
        public bool Print { get; set; } = true;

        /// <summary>
        /// The appearance state name of the widget when on (check boxes and radio buttons).
        /// </summary>
        public string OnValue
        {
            get { return OnState; }
            set { OnState = value; }
        }

        public Color BorderColor { get; set; } = Color.Transparent;

        internal Box Box => new Box((float)Left, (float)Bottom, (float)(Left + Width), (float)(Bottom + Height));

        internal Widget Clone()
        {
            Widget widget = (Widget)MemberwiseClone();
            widget.Field = null;
            widget.Page = null;
            return widget;
        }

        /// <summary>
        /// Adds shapes that draw the widget as it looks now to the overlay.
        /// </summary>
        public void Flatten(ShapeCollection overlay, bool drawBorder)
        {
            ShapeCollection shapes = new ShapeCollection(Width, Height) { X = Left, Y = Bottom, Clip = true };
            Field?.DrawValue(this, shapes);
            if (drawBorder && BorderColor.ToBaseColor() != null)
            {
                shapes.Add(new RectangleShape(0, 0, Width, Height, new Pen(BorderColor), null));
            }
            overlay.Add(shapes);
        }
    }

    public class CheckBoxWidget : Widget
    {
        public CheckMark CheckMarkAppearance { get; set; }
    }

    public class SignatureWidget : Widget
    {
        public SignatureAppearance SignedAppearance { get; set; }
    }

    public class SignatureAppearance
    {
        public DisplaySettings DisplaySettings { get; set; }
    }

    /// <summary>
    /// The widgets of a page or of a field; adding one sets its page or field.
    /// </summary>
    public class WidgetCollection : IEnumerable<Widget>
    {
        private readonly Page page;
        private readonly Field field;
        private readonly List<Widget> items = new List<Widget>();

        internal WidgetCollection(Page page, Field field)
        {
            this.page = page;
            this.field = field;
        }

        public int Count => items.Count;

        public Widget this[int index] => items[index];

        public void Add(Widget widget)
        {
            if (page != null)
            {
                widget.Page = page;
            }
            if (field != null)
            {
                widget.Field = field;
            }
            items.Add(widget);
        }

        public void Remove(Widget widget)
        {
            items.Remove(widget);
        }

        public IEnumerator<Widget> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace TallComponents.PDF.Forms
{
    /// <summary>
    /// A document's fields by full name.
    /// </summary>
    public class FieldCollection : IEnumerable<Field>
    {
        private readonly List<Field> items = new List<Field>();

        public int Count => items.Count;

        public Field this[string fullName] => items.FirstOrDefault(f => f.FullName == fullName);

        public bool Contains(string fullName)
        {
            return this[fullName] != null;
        }

        public void Add(Field field)
        {
            items.Add(field);
        }

        public IEnumerator<Field> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Turns the AcroForm fields iTextSharp reads into fields and widgets of the document.
    /// </summary>
    internal static class FormReader
    {
        internal static void Read(PdfReader reader, Document document)
        {
            AcroFields form = reader.AcroFields;
            foreach (var entry in form.Fields)
            {
                AcroFields.Item item = entry.Value;
                PdfDictionary first = item.GetMerged(0);
                Field field = Create(form, entry.Key, first);
                if (field == null)
                {
                    continue;
                }
                document.Fields.Add(field);
                field.ReadOnly = ((first.GetAsNumber(PdfName.Ff)?.IntValue ?? 0) & PdfFormField.FF_READ_ONLY) != 0;
                for (int i = 0; i < item.Size; i++)
                {
                    PdfDictionary merged = item.GetMerged(i);
                    Widget widget = field.CreateWidget();
                    Box box = PdfReader.GetNormalizedRectangle(merged.GetAsArray(PdfName.Rect));
                    widget.Left = box.Left;
                    widget.Bottom = box.Bottom;
                    widget.Width = box.Width;
                    widget.Height = box.Height;
                    int flags = merged.GetAsNumber(PdfName.F)?.IntValue ?? PdfAnnotation.FLAGS_PRINT;
                    widget.Visible = (flags & PdfAnnotation.FLAGS_HIDDEN) == 0;
                    widget.Print = (flags & PdfAnnotation.FLAGS_PRINT) != 0;
                    PdfDictionary states = merged.GetAsDict(PdfName.Ap)?.GetAsDict(PdfName.N);
                    if (states != null)
                    {
                        widget.OnState = states.Keys.Select(k => PdfName.DecodeName(k.ToString())).FirstOrDefault(k => k != "Off");
                    }
                    PdfArray border = merged.GetAsDict(PdfName.Mk)?.GetAsArray(PdfName.Bc);
                    if (border != null)
                    {
                        byte[] v = Enumerable.Range(0, border.Size).Select(n => (byte)(border.GetAsNumber(n).FloatValue * 255)).ToArray();
                        widget.BorderColor = v.Length == 1 ? new GrayColor(v[0]) : v.Length == 3 ? new RgbColor(v[0], v[1], v[2])
                            : v.Length == 4 ? new CmykColor(v[0], v[1], v[2], v[3]) : Color.Transparent;
                    }
                    field.Widgets.Add(widget);
                    document.Pages[item.GetPage(i) - 1].Widgets.Add(widget);
                }
                if (field is CheckBoxField checkBox)
                {
                    checkBox.OnValue = field.Widgets.Select(w => w.OnState).FirstOrDefault(s => s != null) ?? checkBox.OnValue;
                }
            }
        }

        private static Field Create(AcroFields form, string name, PdfDictionary merged)
        {
            Field field;
            switch (form.GetFieldType(name))
            {
                case AcroFields.FIELD_TYPE_TEXT:
                    string format = GetScript(merged, PdfName.F);
                    field = format != null && format.Contains("AFNumber_") ? new NumericField(name) : new TextField(name);
                    break;
                case AcroFields.FIELD_TYPE_CHECKBOX:
                    field = new CheckBoxField(name);
                    break;
                case AcroFields.FIELD_TYPE_RADIOBUTTON:
                    field = new RadioButtonField(name);
                    break;
                case AcroFields.FIELD_TYPE_COMBO:
                case AcroFields.FIELD_TYPE_LIST:
                    ListField list = form.GetFieldType(name) == AcroFields.FIELD_TYPE_COMBO ? (ListField)new DropDownListField(name) : new ListBoxField(name);
                    string[] exports = form.GetListOptionExport(name) ?? new string[0];
                    string[] texts = form.GetListOptionDisplay(name) ?? exports;
                    for (int i = 0; i < exports.Length; i++)
                    {
                        list.Options.Add(new ListOption(exports[i], texts[i]));
                    }
                    field = list;
                    break;
                case AcroFields.FIELD_TYPE_PUSHBUTTON:
                    return new PushButtonField(name);
                case AcroFields.FIELD_TYPE_SIGNATURE:
                    return new SignatureField(name);
                default:
                    return null;
            }
            ValueField value = (ValueField)field;
            value.Value = form.GetField(name);
            string calculate = GetScript(merged, PdfName.C);
            if (calculate != null)
            {
                value.CalculateAction = new JavaScriptAction(calculate);
            }
            return field;
        }

        /// <summary>
        /// The JavaScript of an additional action (/AA) of a field, or null.
        /// </summary>
        private static string GetScript(PdfDictionary merged, PdfName trigger)
        {
            PdfDictionary actions = (PdfDictionary)PdfReader.GetPdfObject(merged.Get(PdfName.Aa));
            PdfDictionary action = actions == null ? null : (PdfDictionary)PdfReader.GetPdfObject(actions.Get(trigger));
            PdfObject script = action == null ? null : PdfReader.GetPdfObject(action.Get(PdfName.Js));
            if (script is PdfString text)
            {
                return text.ToUnicodeString();
            }
            if (script is PrStream stream)
            {
                return PdfEncodings.ConvertToString(PdfReader.GetStreamBytes(stream), null);
            }
            return null;
        }
    }
}

namespace TallComponents.PDF.Forms.Fields
{
    public enum CheckState
    {
        Off,
        On,
        Neutral,
        Indeterminate = Neutral
    }

    /// <summary>
    /// A form field; Widgets are the places it shows. This base class stands for push buttons.
    /// </summary>
    public abstract class Field
    {
        protected Field(string name)
        {
            FullName = name;
            Widgets = new WidgetCollection(null, this);
        }

        public string FullName { get; set; }

        /// <summary>
        /// The field flag ReadOnly (bit 1 of /Ff).
        /// </summary>
        public bool ReadOnly { get; set; }

        public WidgetCollection Widgets { get; private set; }

        internal virtual Widget CreateWidget()
        {
            return new Widget();
        }

        internal Field Clone()
        {
            Field field = (Field)MemberwiseClone();
            field.Widgets = new WidgetCollection(null, field);
            return field;
        }

        /// <summary>
        /// Adds the shapes that show the field's value in a widget, at the widget's own origin.
        /// </summary>
        internal virtual void DrawValue(Widget widget, ShapeCollection shapes)
        {
        }

        /// <summary>
        /// Builds the widget annotation for writing; its field entries (/FT, /V, ...) move to the parent.
        /// </summary>
        internal abstract PdfFormField CreateWidget(PdfWriter writer, Widget widget);

        /// <summary>
        /// A single line of text in Helvetica, as large as fits up to 12 pt, vertically centred.
        /// </summary>
        internal static void DrawText(string text, Widget widget, ShapeCollection shapes)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            TextShape shape = new TextShape { Text = text, Font = Font.Helvetica, FontSize = Math.Min(12, widget.Height * 0.7) };
            if (shape.MeasuredWidth > widget.Width - 4)
            {
                shape.FontSize *= (widget.Width - 4) / shape.MeasuredWidth;
            }
            shape.X = 2;
            shape.Y = (widget.Height + shape.MeasuredHeight) / 2;
            shapes.Add(shape);
        }

        internal static iTextSharp.text.pdf.TextField TextWidget(PdfWriter writer, Widget widget, string text)
        {
            return new iTextSharp.text.pdf.TextField(writer, widget.Box, null)
            {
                Text = text ?? "",
                Font = Font.Helvetica.BaseFont,
                FontSize = 0,
                BorderColor = widget.BorderColor.ToBaseColor()
            };
        }
    }

    public class PushButtonField : Field
    {
        public PushButtonField(string name)
            : base(name)
        {
        }

        internal override PdfFormField CreateWidget(PdfWriter writer, Widget widget)
        {
            PdfFormField field = PdfFormField.CreatePushButton(writer);
            field.SetWidget(widget.Box, PdfAnnotation.HighlightPush);
            return field;
        }
    }

    public abstract class ValueField : Field
    {
        protected ValueField(string name)
            : base(name)
        {
        }

        public string Value { get; set; }

        /// <summary>
        /// The script run when another field changes (/AA /C), or null.
        /// </summary>
        public JavaScriptAction CalculateAction { get; set; }

        internal override void DrawValue(Widget widget, ShapeCollection shapes)
        {
            DrawText(Value, widget, shapes);
        }

        internal override PdfFormField CreateWidget(PdfWriter writer, Widget widget)
        {
            return TextWidget(writer, widget, Value).GetTextField();
        }
    }

    public class TextField : ValueField
    {
        public TextField(string name)
            : base(name)
        {
        }

        /// <summary>
        /// The field flag Password: the value shows as one asterisk per character.
        /// </summary>
        public bool Password { get; set; }

        internal override void DrawValue(Widget widget, ShapeCollection shapes)
        {
            DrawText(Password && Value != null ? new string('*', Value.Length) : Value, widget, shapes);
        }

        internal override PdfFormField CreateWidget(PdfWriter writer, Widget widget)
        {
            iTextSharp.text.pdf.TextField text = TextWidget(writer, widget, Value);
            if (Password)
            {
                text.Options = BaseField.PASSWORD;
            }
            PdfFormField field = text.GetTextField();
            if (Password)
            {
                field.SetFieldFlags(PdfFormField.FF_PASSWORD);
            }
            return field;
        }
    }

    public class NumericField : TextField
    {
        public NumericField(string name)
            : base(name)
        {
        }
    }

    public class CheckBoxField : ValueField
    {
        private const string Marks = "4l8unH";

        public CheckBoxField(string name)
            : base(name)
        {
        }

        /// <summary>
        /// A field with the name and on/off values of another.
        /// </summary>
        public CheckBoxField(Field template)
            : this(template?.FullName)
        {
            CheckBoxField checkBox = template as CheckBoxField;
            if (checkBox != null)
            {
                OnValue = checkBox.OnValue;
                OffValue = checkBox.OffValue;
            }
        }

        public string OnValue { get; set; } = "Yes";

        public string OffValue { get; set; } = "Off";

        public CheckState CheckBoxValue
        {
            get { return Value == OnValue ? CheckState.On : CheckState.Off; }
            set { Value = value == CheckState.On ? OnValue : OffValue; }
        }

        internal override Widget CreateWidget()
        {
            return new CheckBoxWidget();
        }

        private static CheckMark GetMark(Widget widget)
        {
            CheckBoxWidget checkBox = widget as CheckBoxWidget;
            return checkBox == null ? CheckMark.Check : checkBox.CheckMarkAppearance;
        }

        internal override void DrawValue(Widget widget, ShapeCollection shapes)
        {
            if (Value == OnValue)
            {
                MultilineTextShape mark = new MultilineTextShape { X = 1, Y = widget.Height - 1, Width = widget.Width - 2, Height = widget.Height - 2, HorizontalAlignment = HorizontalAlignment.Center };
                mark.Fragments.Add(new Fragment(Marks[(int)GetMark(widget)].ToString(), Font.ZapfDingbats, 0));
                shapes.Add(mark);
            }
        }

        internal override PdfFormField CreateWidget(PdfWriter writer, Widget widget)
        {
            RadioCheckField check = new RadioCheckField(writer, widget.Box, null, OnValue)
            {
                CheckType = (int)GetMark(widget) + 1,
                Checked = Value == OnValue,
                BorderColor = widget.BorderColor.ToBaseColor()
            };
            return check.CheckField;
        }
    }

    public class RadioButtonField : ValueField
    {
        public RadioButtonField(string name)
            : base(name)
        {
        }

        internal override void DrawValue(Widget widget, ShapeCollection shapes)
        {
            if (Value != null && Value == widget.OnState)
            {
                MultilineTextShape mark = new MultilineTextShape { X = 1, Y = widget.Height - 1, Width = widget.Width - 2, Height = widget.Height - 2, HorizontalAlignment = HorizontalAlignment.Center };
                mark.Fragments.Add(new Fragment("l", Font.ZapfDingbats, 0));
                shapes.Add(mark);
            }
        }

        internal override PdfFormField CreateWidget(PdfWriter writer, Widget widget)
        {
            RadioCheckField radio = new RadioCheckField(writer, widget.Box, null, widget.OnState ?? "On")
            {
                CheckType = RadioCheckField.TYPE_CIRCLE,
                Checked = Value != null && Value == widget.OnState
            };
            PdfFormField field = radio.RadioField;
            field.Put(PdfName.Ft, PdfName.Btn);
            field.Put(PdfName.Ff, new PdfNumber(PdfFormField.FF_RADIO | PdfFormField.FF_NO_TOGGLE_TO_OFF));
            field.Put(PdfName.V, new PdfName(Value ?? "Off"));
            return field;
        }
    }

    public abstract class ListField : ValueField
    {
        protected ListField(string name)
            : base(name)
        {
        }

        public ListOptionCollection Options { get; } = new ListOptionCollection();

        internal override void DrawValue(Widget widget, ShapeCollection shapes)
        {
            DrawText(Options.FirstOrDefault(o => o.ExportName == Value)?.Text ?? Value, widget, shapes);
        }

        internal iTextSharp.text.pdf.TextField ChoiceWidget(PdfWriter writer, Widget widget)
        {
            iTextSharp.text.pdf.TextField choice = TextWidget(writer, widget, Value);
            choice.Choices = Options.Select(o => o.Text).ToArray();
            choice.ChoiceExports = Options.Select(o => o.ExportName).ToArray();
            choice.ChoiceSelection = Options.ToList().FindIndex(o => o.ExportName == Value);
            return choice;
        }
    }

    public class DropDownListField : ListField
    {
        public DropDownListField(string name)
            : base(name)
        {
        }

        internal override PdfFormField CreateWidget(PdfWriter writer, Widget widget)
        {
            return ChoiceWidget(writer, widget).GetComboField();
        }
    }

    public class ListBoxField : ListField
    {
        public ListBoxField(string name)
            : base(name)
        {
        }

        internal override PdfFormField CreateWidget(PdfWriter writer, Widget widget)
        {
            return ChoiceWidget(writer, widget).GetListField();
        }
    }

    public class ListOptionCollection : IEnumerable<ListOption>
    {
        private readonly List<ListOption> items = new List<ListOption>();

        public int Count => items.Count;

        public void Add(ListOption option)
        {
            items.Add(option);
        }

        public IEnumerator<ListOption> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ListOption
    {
        public ListOption(string exportName, string text)
        {
            ExportName = exportName;
            Text = text;
        }

        public string ExportName { get; }

        public string Text { get; }
    }

    /// <summary>
    /// A signature field; with a SignatureHandler it is signed when the document is written.
    /// </summary>
    public class SignatureField : Field
    {
        public SignatureField(string name)
            : base(name)
        {
        }

        public string ContactInfo { get; set; }

        public string Location { get; set; }

        public string Reason { get; set; }

        public SignatureHandler SignatureHandler { get; set; }

        internal override Widget CreateWidget()
        {
            return new SignatureWidget();
        }

        internal override PdfFormField CreateWidget(PdfWriter writer, Widget widget)
        {
            PdfFormField field = PdfFormField.CreateSignature(writer);
            field.SetWidget(widget.Box, null);
            field.Flags = PdfAnnotation.FLAGS_PRINT;
            return field;
        }
    }
}

namespace TallComponents.PDF.Forms.Fields.Barcodes
{
    /// <summary>
    /// A field whose value is shown as a barcode; written as a read-only text field with the barcode as its look.
    /// </summary>
    public abstract class BarcodeField : ValueField
    {
        protected BarcodeField(string name)
            : base(name)
        {
        }

        internal abstract Shape CreateShape(double width, double height);

        internal override void DrawValue(Widget widget, ShapeCollection shapes)
        {
            if (!string.IsNullOrEmpty(Value))
            {
                shapes.Add(CreateShape(widget.Width, widget.Height));
            }
        }

        internal override PdfFormField CreateWidget(PdfWriter writer, Widget widget)
        {
            iTextSharp.text.pdf.TextField text = TextWidget(writer, widget, Value);
            text.Options = BaseField.READ_ONLY;
            PdfFormField field = text.GetTextField();
            PdfAppearance look = PdfAppearance.CreateAppearance(writer, (float)widget.Width, (float)widget.Height);
            ShapeCollection shapes = new ShapeCollection(widget.Width, widget.Height);
            DrawValue(widget, shapes);
            ((Shape)shapes).Draw(look);
            field.SetAppearance(PdfAnnotation.AppearanceNormal, look);
            return field;
        }
    }

    public class Code128BarcodeField : BarcodeField
    {
        public Code128BarcodeField(string name)
            : base(name)
        {
        }

        public int DataLength { get; set; }

        internal override Shape CreateShape(double width, double height)
        {
            return new Code128BarcodeShape(Value) { Width = width, Height = height, DataLength = DataLength };
        }
    }

    public class Code2of5InterleavedBarcodeField : BarcodeField
    {
        public Code2of5InterleavedBarcodeField(string name)
            : base(name)
        {
        }

        public bool Checksum { get; set; }

        public int DataLength { get; set; }

        public double WideNarrowRatio { get; set; } = 3;

        internal override Shape CreateShape(double width, double height)
        {
            return new Code2of5InterleavedBarcodeShape(Value) { Width = width, Height = height, Checksum = Checksum, DataLength = DataLength, WideNarrowRatio = WideNarrowRatio };
        }
    }

    public class Code3of9BarcodeField : BarcodeField
    {
        public Code3of9BarcodeField(string name)
            : base(name)
        {
        }

        public bool Checksum { get; set; }

        public int DataLength { get; set; }

        public double WideNarrowRatio { get; set; } = 3;

        internal override Shape CreateShape(double width, double height)
        {
            return new Code3of9BarcodeShape(Value) { Width = width, Height = height, Checksum = Checksum, DataLength = DataLength, WideNarrowRatio = WideNarrowRatio };
        }
    }
}
