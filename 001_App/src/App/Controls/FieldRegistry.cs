/*
 * Holds one definition object for each kind of merge node. Each definition carries a display name
 * and two icons, builds an editor control for its node kind when first needed, and adds
 * context-menu commands for a selected node. The TMergeNode attribute on each definition names the
 * node type it serves, and the base class reads that attribute back by reflection when first
 * needed. Definitions for fields with widgets share copy, duplicate, delete and edit commands; the
 * data field definition adds loading a data source from a file, and the output document definition
 * adds an Export menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GarbeNo.PDFMergician.Core;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Text;
using App.Editors;
using App.Exporting.Controls;
using App.Exporting.Events;
using App.Forms.Editors;
using App.Forms.Pickers;
using App.Resources;
using Controls;
using FieldEditorControls;
using FieldEditors;
using PageMaps;
using Image = System.Drawing.Image;

namespace App.Controls
{
    /// <summary>
    /// Contains the definitions of the merge node types
    /// </summary>
    public static partial class FieldRegistry
    {
        /// <summary>
        /// Represents an abstract field definition
        /// </summary>
        public abstract partial class FieldDefinitionBase
        {
            readonly string _name;
            readonly Image _icon16x16;
            readonly Image _icon32x32;
            /// <summary>
            /// Cached editor control: null until Descriptor is first read, and set back to null by
            /// ResetDescriptor so the next read builds a fresh one.
            /// </summary>
            MergeNodeControl _descriptor;
            /// <summary>
            /// TMergeNode attributes found on the concrete definition type, computed once on first
            /// access of Value.
            /// </summary>
            readonly Lazy<List<TMergeNodeAttribute>> _nodeTypes;

            /// <summary>
            /// Both icons and the name are required; an empty name is rejected like a null one, and
            /// both cases throw ArgumentNullException.
            /// </summary>
            public FieldDefinitionBase(string name, Image icon16x16, Image icon32x32)
            {
                // Icons are checked before the name, so a call with several bad arguments reports
                // the 16x16 icon first.
                if (icon16x16 == null)
                    throw new ArgumentNullException(StringResolver.GetString(664850644));
                if (icon32x32 == null)
                    throw new ArgumentNullException(StringTable4.GetString(2041806241));

                if (String.IsNullOrEmpty(name))
                    throw new ArgumentNullException(StringTable.GetString(2041806241));

                // The attribute scan is only wrapped here, not run; reflection runs on the first
                // read of Value, and later reads reuse that list.
                _nodeTypes = new Lazy<List<TMergeNodeAttribute>>(GetAssociatedTypes);
                _name = name;
                _icon16x16 = icon16x16;
                _icon32x32 = icon32x32;
            }

            /// <summary>
            /// Reads TMergeNode attributes from the runtime type, not from FieldDefinitionBase,
            /// with inherit set to true so attributes on base definition types count where the
            /// attribute allows it; a type without the attribute gives an empty list.
            /// </summary>
            private List<TMergeNodeAttribute> GetAssociatedTypes()
            {
                var result = new List<TMergeNodeAttribute>();

                foreach (TMergeNodeAttribute attribute in
                        GetType().GetCustomAttributes(
                        typeof(TMergeNodeAttribute), true))
                {
                    result.Add(attribute);
                }

                return result;
            }

            /// <summary>
            /// Gets the name for this definition
            /// </summary>
            public string Name
            {
                get { return _name; }
            }

            /// <summary>
            /// Gets the 16x16 icon for this definition
            /// </summary>
            public Image Icon16x16
            {
                get { return _icon16x16; }
            }

            /// <summary>
            /// Gets the 32x32 icon for this definition
            /// </summary>
            public Image SecondaryImage
            {
                // Returns the 32x32 icon given to the constructor; only the property name differs
                // from the field.
                get { return _icon32x32; }
            }

            /// <summary>
            /// Adds the commands for a node to a menu
            /// </summary>
            /// <param name="menu"></param>
            /// <param name="context"></param>
            /// <param name="modelNode"></param>
            public virtual void AddControls(CommandMenu menu, TMergeContext context, MergeNode modelNode)
            {
            }

            /// <summary>
            /// By default a definition refuses every child; a definition must override this to
            /// accept any parent/child pairing.
            /// </summary>
            internal virtual bool IsChildAllowed(MergeNode parent, MergeNode child)
            {
                return false;
            }

            /// <summary>
            /// Gets the editor control for this definition, creating it on first use
            /// </summary>
            [Browsable(false)]
            public MergeNodeControl Descriptor
            {
                // Builds the editor on the first read and returns the same instance on later reads
                // until ResetDescriptor clears it.
                get
                {
                    if (_descriptor == null)
                    {
                        _descriptor = CreateDescriptor();
                    }

                    return _descriptor;
                }
            }

            /// <summary>
            /// Fallback for definitions with no editor: the first read of Descriptor throws, with
            /// the definition's type name added to the message.
            /// </summary>
            protected virtual MergeNodeControl CreateDescriptor()
            {
                throw new NotImplementedException(StringTable3.GetString(664850670) +
                    GetType().Name);
            }

            /// <summary>
            /// Calls OnRefreshed on the current editor before dropping it, so the control gets its
            /// callback while the definition still holds it; if no editor has been built yet this
            /// does nothing.
            /// </summary>
            internal void ResetDescriptor()
            {
                if (_descriptor != null)
                {
                    _descriptor.OnRefreshed();
                    _descriptor = null;
                }
            }

            /// <summary>
            /// A null node never matches; otherwise the check goes only by the node's runtime type
            /// and the filter, via MatchesType.
            /// </summary>
            internal virtual bool MatchesNode(MergeNode node, NodeFilter filter)
            {
                if (node == null)
                    return false;

                return MatchesType(node.GetType(), filter);
            }
        }

        /// <summary>
        /// Represents a base definition for fields that have widgets
        /// </summary>
        public abstract class WidgetFieldDefinitionBase : FieldDefinitionBase
        {
            /// <summary>
            /// Adds nothing to the base constructor; the same name and icon checks apply.
            /// </summary>
            public WidgetFieldDefinitionBase(string name, Image icon16x16, Image icon32x32)
                : base(name, icon16x16, icon32x32)
            {
            }

            /// <summary>
            /// Builds five commands in this order: a Copy button, a layout-copy item and a
            /// duplicate item in two named groups, a Delete button, and a Properties item. Each
            /// handler captures the same field and context.
            /// </summary>
            public override void AddControls(CommandMenu menu, TMergeContext context, MergeNode modelNode)
            {
                base.AddControls(menu, context, modelNode);
                // Nodes that are not Field, or fields whose HasWidgets is false, get no widget
                // commands, which leaves the menu as the base left it.
                var field = modelNode as Field;
                if (field != null && field.HasWidgets)
                {
                    // The handlers below run later, on a click, against the captured field, not
                    // against whatever is selected at click time.
                    menu.AddItems(new CommandItem[]
                    {
                        menu.CreateButton(
                            StringDecoder.GetString(2041806244),
                            LocalizedResources.CopyField,
                            LocalizedResources.Copy16x16,
                            delegate(object sender, EventArgs e)
                            {
                                CopyField(field);
                            })
                    });

                    menu.AddToGroup(StringResolver.GetString(664850645), new CommandItem[]
                    {
                        menu.CreateItem(
                            StringDecryptor.DecodeString(2041806305),
                            LocalizedResources.CopyWidgetLayout,
                            delegate(object sender, EventArgs e)
                            {
                                CopyLayoutToFields(field);
                            })
                    });

                    menu.AddToGroup(StringTable.GetString(2041806243), new CommandItem[]
                    {
                        menu.CreateItem(
                            StringTable3.GetString(664850602),
                            LocalizedResources.DuplicateField,
                            delegate(object sender, EventArgs e)
                            {
                                DuplicateField(field);
                            })
                    });

                    menu.AddItems(new CommandItem[]
                    {
                        menu.CreateButton(
                            StringTable2.GetString(2041806244),
                            LocalizedResources.DeleteField,
                            LocalizedResources.Delete16x16,
                            delegate(object sender, EventArgs e)
                            {
                                DeleteField(field);
                            })
                    });

                    menu.AddItems(new CommandItem[]
                    {
                        menu.CreateItem(
                            StringDecoder.GetString(2041806247),
                            LocalizedResources.FieldProperties,
                            delegate(object sender, EventArgs e)
                            {
                                // Property editing goes to the context, not to a method of this
                                // definition.
                                context.EditField(field);
                            })
                    });
                }
            }

            /// <summary>
            /// A field without a parent gets no prompt and is not removed.
            /// </summary>
            private void DeleteField(Field field)
            {
                MergeNode parent = field.Parent;
                if (parent != null)
                {
                    string message = string.Format(LocalizedResources.ConfirmDeleteField, field.Name);
                    // Only Yes deletes; No and Cancel both leave the field in place.
                    if (MessageBoxEx.Show(message, Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                    {
                        // Removing from the parent's Children collection is the whole delete;
                        // nothing else is changed here.
                        parent.Children.Remove(field);
                    }
                }
            }

            private void CopyField(Field field)
            {
                // The field goes to NodeClipboard; pasting it happens elsewhere.
                NodeClipboard.CopyNode(field);
            }

            /// <summary>
            /// This command is added only when HasWidgets is true. It takes the layout of the first
            /// widget and copies it onto every widget of each field the user selects.
            /// </summary>
            private void CopyLayoutToFields(Field field)
            {
                Widget source = field.Widgets[0];
                var form = new FieldSelectionForm();
                // The selection form gets the source field, which it uses to fill its list of
                // candidate fields.
                form.LoadFields(field);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // A cancelled dialog copies nothing; with OK, every widget of every selected
                    // field gets CopyFrom(source), so a target with three widgets ends up with
                    // three copies of the same layout.
                    foreach (Field target in form.SelectedFields)
                    {
                        foreach (Widget widget in target.Widgets)
                        {
                            widget.CopyFrom(source);
                        }
                    }
                }
            }

            /// <summary>
            /// Asks for a name, with a suggested name formatted from the original. Cancel does
            /// nothing; OK clones the field, renames the clone, moves its widgets and adds it to
            /// the original's parent.
            /// </summary>
            private void DuplicateField(Field field)
            {
                var form = new NameInputForm();
                form.EnteredName = string.Format(LocalizedResources.DuplicateFieldName, field.Name);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The clone is edited, not the original, so the original field keeps its name
                    // and widget positions.
                    var copy = (Field)field.Clone();
                    copy.Name = form.EnteredName;
                    if (copy.HasWidgets)
                    {
                        float offset;
                        foreach (Widget widget in copy.Widgets)
                        {
                            // Each widget moves by half of its smaller side. For example, width
                            // 100 and height 20 give an offset of 10, so X goes up by 10 and Y
                            // goes down by 10, a diagonal step that keeps the copy from sitting
                            // exactly on the original.
                            offset = Math.Min(widget.Width, widget.Height);
                            offset /= 2f;
                            widget.Y -= offset;
                            widget.X += offset;
                        }
                    }
                    // The copy becomes a sibling of the original under the same parent.
                    field.Parent.AddChild(copy);
                }
            }
        }

        /// <summary>
        /// Represents a definition for text box fields
        /// </summary>
        [TMergeNode(typeof(GarbeNo.PDFMergician.Core.TextBox))]
        public sealed class TextBoxFieldDefinition : WidgetFieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new text box definition
            /// </summary>
            public TextBoxFieldDefinition() :
                base(LocalizedResources.TextFormField,
                LocalizedResources.TextField16x16,
                LocalizedResources.TextField32x32)
            {
            }

            /// <summary>
            /// Each text box definition gets its own TextFieldPanel, since Descriptor caches this
            /// result per definition instance.
            /// </summary>
            protected override MergeNodeControl CreateDescriptor()
            {
                return new TextFieldPanel();
            }
        }

        /// <summary>
        /// Represents a definition for password fields
        /// </summary>
        [TMergeNode(typeof(Password))]
        public sealed class PasswordFieldDefinition : WidgetFieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new password definition
            /// </summary>
            public PasswordFieldDefinition() :
                base(LocalizedResources.PasswordFormField,
                LocalizedResources.Password16x16,
                LocalizedResources.Password32x32)
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new PasswordFieldEditor();
            }
        }

        /// <summary>
        /// Represents a definition for image fields
        /// </summary>
        [TMergeNode(typeof(GarbeNo.PDFMergician.Core.Image))]
        public sealed class ImageFieldDefinition : WidgetFieldDefinitionBase
        {
            
            /// <summary>
            /// Instantiates a new image definition
            /// </summary>
            public ImageFieldDefinition() :
                base(LocalizedResources.ImageFormField,
                LocalizedResources.ImageField16x16,
                LocalizedResources.ImageField32x32)
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new ImageFieldEditor();
            }
        }

        /// <summary>
        /// Represents a definition for 128 barcode fields
        /// </summary>
        [TMergeNode(typeof(Barcode128))]
        public sealed class Code128FieldDefinition : FieldDefinitionBase
        {

            /// <summary>
            /// Instantiates a new definition for 128 barcode fields
            /// </summary>
            public Code128FieldDefinition() :
                base(LocalizedResources.Barcode128FormField,
                LocalizedResources.Barcode16x16,
                LocalizedResources.Barcode32x32)
            {
            }

            /// <summary>
            /// Each barcode definition below returns a different editor class, though all share the
            /// same barcode icons.
            /// </summary>
            protected override MergeNodeControl CreateDescriptor()
            {
                return new EmptyPageFour();
            }
        }

        /// <summary>
        /// Represents a definition for one code barcode fields
        /// </summary>
        [TMergeNode(typeof(BarcodeOneCode))]
        public sealed class OneCodeFieldDefinition : FieldDefinitionBase
        {
            
            /// <summary>
            /// Instantiates a new definition for one code barcode fields
            /// </summary>
            public OneCodeFieldDefinition() :
                base(LocalizedResources.BarcodeOneCodeFormField,
                LocalizedResources.Barcode16x16,
                LocalizedResources.Barcode32x32)
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new EmptyPageThree();
            }
        }

        /// <summary>
        /// Represents a definition for PDF417 barcode fields
        /// </summary>
        [TMergeNode(typeof(BarcodePDF417))]
        public sealed class Pdf417FieldDefinition : FieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new definition for PDF417 barcode fields
            /// </summary>
            public Pdf417FieldDefinition() :
                base(LocalizedResources.BarcodePDF417FormField,
                LocalizedResources.Barcode16x16,
                LocalizedResources.Barcode32x32)
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new LockedBarcodeEditor();
            }
        }

        /// <summary>
        /// Represents a definition for 2 of 5 interleaved
        ///  barcode fields
        /// </summary>
        [TMergeNode(typeof(Barcode2of5Interleaved))]
        public sealed class Interleaved2of5FieldDefinition : FieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new definition for 2 of 5 barcode fields
            /// </summary>
            public Interleaved2of5FieldDefinition() :
                base(LocalizedResources.Barcode2of5InterleavedFormField,
                LocalizedResources.Barcode16x16, 
                LocalizedResources.Barcode32x32)
            {
            }
            
            protected override MergeNodeControl CreateDescriptor()
            {
                return new EmptyPageOne();
            }
        }

        /// <summary>
        /// Represents a definition for 3 of 9 barcode fields
        /// </summary>
        [TMergeNode(typeof(Barcode3of9))]
        public sealed class Code39FieldDefinition : FieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new definition for 3 of 9 barcode fields
            /// </summary>
            public Code39FieldDefinition() :
                base(LocalizedResources.Barcode3of9FormField,
                LocalizedResources.Barcode16x16,
                LocalizedResources.Barcode32x32)
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new EmptyPageTwo();
            }
        }

        ///<summary>
        ///Represents a definition for PostNet barcode fields
        ///</summary>
        [TMergeNode(typeof(BarcodePostNet))]
        public sealed class PostNetFieldDefinition : FieldDefinitionBase
        {
            ///<summary>
            ///Instantiates a new definition for PostNet barcode fields
            ///</summary>
            public PostNetFieldDefinition() :
                base(LocalizedResources.BarcodePostNetFormField, LocalizedResources.Barcode16x16, LocalizedResources.Barcode32x32)
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new PlainBarcodeEditor();
            }
        }

        /// <summary>
        /// Represents a definition for date-time form fields
        /// </summary>
        [TMergeNode(typeof(GarbeNo.PDFMergician.Core.DateTime))]
        public sealed class DateTimeFieldDefinition : WidgetFieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new date-time definition
            /// </summary>
            public DateTimeFieldDefinition() :
                base(LocalizedResources.DateTimeFormField,
                LocalizedResources.DateTime16x16,
                LocalizedResources.DateTime32x32)
            {
            }

            /// <summary>
            /// A date-time field is edited with DateFieldEditor; the field keeps the widget
            /// commands of its base class.
            /// </summary>
            protected override MergeNodeControl CreateDescriptor()
            {
                return new DateFieldEditor();
                
            }
        }

        /// <summary>
        /// Represents a definition for data-bound fields
        /// </summary>
        [TMergeNode(typeof(Data))]
        public sealed class DataFieldDefinition : FieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new definition for data-bound fields
            /// </summary>
            public DataFieldDefinition()
                :
                base(LocalizedResources.DataFormField,
                LocalizedResources.DataField16x16,
                LocalizedResources.DataField32x32)
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new DataFieldEditor();
            }

            /// <summary>
            /// Adds a single "select data source" button for Data nodes; other nodes get only what
            /// the base added, which for FieldDefinitionBase is nothing.
            /// </summary>
            public override void AddControls(CommandMenu menu, TMergeContext context, MergeNode modelNode)
            {
                base.AddControls(menu, context, modelNode);
                var dataNode = modelNode as GarbeNo.PDFMergician.
                    Core.Data;
                if (dataNode != null)
                {
                    menu.AddItems(new CommandItem[]
                    {
                        menu.CreateButton(
                            StringTable.GetString(2041806298),
                            LocalizedResources.SelectDataSource, 
                            LocalizedResources.DataSource16x16, 
                            delegate(object sender, EventArgs e)
                            {
                                // The editor is refreshed only when the import reports success; a
                                // cancelled dialog or a failed load leaves the editor as it was.
                                if (ImportDataFile(context, dataNode))
                                {
                                    context.UpdateEditor(dataNode);
                                }
                            }
                        )
                    });
                }
            }

            /// <summary>
            /// A null node returns false without showing a dialog. Otherwise the result is false
            /// when the user cancels, or whatever LoadDataSource returns for the chosen file.
            /// </summary>
            public static bool ImportDataFile(TMergeContext context, Data dataNode)
            {
                if (dataNode == null)
                    return false;

                // The using block disposes the dialog on every path, including the return from
                // inside it.
                using (var dialog = new OpenFileDialog())
                {
                    // The filter is rebuilt from DataSource.DataFileExtensions each time the
                    // dialog opens.
                    dialog.Filter = FileOpenFilter;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        return LoadDataSource(context, dataNode, dialog.FileName);
                    }
                }

                return false;
            }

            #region File Open Filter
            /// <summary>
            /// Each extension is prefixed by one resource string, and from the second one on, a
            /// separator string goes before it. With three extensions that gives two separators;
            /// with none the list is empty but still goes into the format. The list is placed into
            /// DataFileFilter, then a joining string and the all-files filter are appended.
            /// </summary>
            private static string FileOpenFilter
            {
                get
                {
                    var extensions = DataSource.DataFileExtensions;
                    var sb = new StringBuilder();

                    foreach (var extension in extensions)
                    {
                        // The length check keeps the separator from going before the first entry.
                        if (sb.Length > 0)
                            sb.Append(StringTable.GetString(2041806240));
                        sb.Append(StringDecryptor.DecodeString(2041806251));
                        sb.Append(extension);
                    }
                    var s3 = sb.ToString();
                    string s2 = string.Format(LocalizedResources.DataFileFilter, s3) + StringTable3.GetString(664850671) + LocalizedResources.AllFilesFilter;
                    return s2;
                }
            }
            #endregion

            /// <summary>
            /// Returns true only after the node has its new source and the editor has been updated.
            /// A null node returns false at once.
            /// </summary>
            internal static bool LoadDataSource(TMergeContext context, 
                Data dataNode, string fileName)
            {
                if (dataNode == null)
                    return false;

                DataSource source;

                try
                {
                    // If the file cannot be turned into a DataSource, this throws before the node
                    // is touched, so the node keeps its previous source.
                    source = DataSource.CreateFromDataFile(fileName);
                    // Only the assignment runs in the lengthy-operation scope; the using block
                    // ends that scope even if the assignment throws.
                    using (context.DoLengthyOperation())
                    {
                        dataNode.DataSource = source;
                    }
                    context.UpdateEditor(dataNode);
                    return true;
                }
                catch (Exception exc)
                {
                    string str1 = string.Format (LocalizedResources.AddDataBoundFieldFailed, fileName, exc.Message);
                    MessageBoxEx.Show(str1, Application.ProductName,MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
        }

        /// <summary>
        /// Represents a definition for combo box form fields
        /// </summary>
        [TMergeNode(typeof(GarbeNo.PDFMergician.Core.ComboBox))]
        public sealed class ComboBoxFieldDefinition : WidgetFieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new combo box definition
            /// </summary>
            public ComboBoxFieldDefinition() :
                base(LocalizedResources.ComboBoxFormField,
                LocalizedResources.ComboBox16x16,
                LocalizedResources.ComboBox32x32 
                )
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new ComboBoxEditor();
            }
        }

        /// <summary>
        /// Represents a definition for list box form fields
        /// </summary>
        [TMergeNode(typeof(GarbeNo.PDFMergician.Core.ListBox))]
        public sealed class ListBoxFieldDefinition : WidgetFieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new list box definition
            /// </summary>
            public ListBoxFieldDefinition() :
                base(LocalizedResources.ListBoxFormField,
                LocalizedResources.ListBox16x16,
                LocalizedResources.ListBox32x32 
                    )
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new ListBoxFieldEditor();
            }
        }

        /// <summary>
        /// Represents a definition for push button
        ///  form fields
        /// </summary>
        [TMergeNode(typeof(GarbeNo.PDFMergician.Core.PushButton))]
        public sealed class PushButtonFieldDefinition : WidgetFieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new push button definition
            /// </summary>
            public PushButtonFieldDefinition() :
                base(LocalizedResources.PushButtonFormField,
                LocalizedResources.PushButton16x16,
                LocalizedResources.PushButton32x32    
                    )
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new PushButtonEditor();
            }
        }

        /// <summary>
        /// Represents a definition for signature form fields
        /// </summary>
        [TMergeNode(typeof(Signature))]
        public sealed class SignatureFieldDefinition : WidgetFieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new signature definition
            /// </summary>
            public SignatureFieldDefinition() :
                base(LocalizedResources.SignatureFormField,
                LocalizedResources.SignatureField16x16,
                LocalizedResources.SignatureField32x32
                )
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new SignaturePanel();
            }
        }

        /// <summary>
        /// Represents a definition for check box fields
        /// </summary>
        [TMergeNode(typeof(GarbeNo.PDFMergician.Core.CheckBox))]
        public sealed class CheckBoxFieldDefinition : WidgetFieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new definition for check box fields
            /// </summary>
            public CheckBoxFieldDefinition() :
                base(LocalizedResources.CheckBoxFormField,
                LocalizedResources.CheckBox16x16 ,
                LocalizedResources.CheckBox32x32
                )
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new CheckBoxFieldEditor();
            }
        }

        /// <summary>
        /// Represents a definition for radio button form
        ///  fields
        /// </summary>
        [TMergeNode(typeof(GarbeNo.PDFMergician.Core.RadioButton))]
        public sealed class RadioButtonFieldDefinition : WidgetFieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new radio button definition
            /// </summary>
            public RadioButtonFieldDefinition() :
                base(LocalizedResources.RadioButtonFormField,
                LocalizedResources.RadioButton16x16 ,
                LocalizedResources.RadioButton32x32
                )
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new RadioButtonEditor();
            }
        }

        /// <summary>
        /// Represents a definition for numeric form fields
        /// </summary>
        [TMergeNode(typeof(Numeric))]
        public sealed class NumericFieldDefinition : WidgetFieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new numeric definition
            /// </summary>
            public NumericFieldDefinition() :
                base(LocalizedResources.NumericFormField,
                LocalizedResources.Numeric16x16,
                LocalizedResources.Numeric32x32) 
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new NumericFieldEditor();
            }
        }

        /// <summary>
        /// Represents a definition for option form fields
        /// </summary>
        [TMergeNode(typeof(Option))]
        public sealed class OptionFieldDefinition : FieldDefinitionBase
        {
            #region Members
            /// <summary>
            /// Extra 16x16 icons for options, chosen by the kind of field that owns the option.
            /// </summary>
            readonly System.Drawing.Image _radioButtonOption16x16;
            readonly System.Drawing.Image _comboBoxOption16x16;
            #endregion

            /// <summary>
            /// Instantiates a new option definition
            /// </summary>
            public OptionFieldDefinition() :
                base(LocalizedResources.OptionFormField,
                LocalizedResources.Option16x16,
                LocalizedResources.Option32x32)
            {
                _radioButtonOption16x16 = LocalizedResources.RadioButtonOption16x16;
                _comboBoxOption16x16 = LocalizedResources.ComboBoxOption16x16;
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new OptionEditor();
            }

            /// <summary>
            /// Exposes both option icons, radio first and combo second.
            /// </summary>
            internal override System.Drawing.Image[] Images
            {
                get
                {
                    return (new System.Drawing.Image[]
                            {
                                _radioButtonOption16x16,
                                _comboBoxOption16x16
                            }
                        );
                }
            }

            /// <summary>
            /// Picks the icon from the owning field: a radio-button parent gets the radio icon, and
            /// a combo-box or list-box parent gets the combo icon. Any other parent, a non-Option
            /// node, or a null node falls back to the base icon. The state only reaches the base
            /// call.
            /// </summary>
            public override System.Drawing.Image GetImageFor(MergeNode node, ToggleState state)
            {
                Option optionNode = node as Option;
                if (optionNode != null)
                {
                    MergeNode parentField = optionNode.ParentField;
                    if (parentField is GarbeNo.PDFMergician.Core.RadioButton)
                    {
                        return this._radioButtonOption16x16;
                    }
                    else if (parentField is GarbeNo.PDFMergician.Core.ComboBox ||
                        parentField is GarbeNo.PDFMergician.Core.ListBox
                        )
                    {
                        return this._comboBoxOption16x16;
                    }
                }
                return base.GetImageFor(node, state);
            }
        }


        /// <summary>
        /// Represents a base definition for container nodes
        /// </summary>
        public abstract class ContainerFieldDefinitionBase : FieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new ContainerFieldDefinitionBase
            /// </summary>
            /// <param name="name"></param>
            /// <param name="icon16x16"></param>
            /// <param name="icon32x32"></param>
            public ContainerFieldDefinitionBase(string name,
                System.Drawing.Image icon16x16,
                System.Drawing.Image icon32x32)
                : base(name, icon16x16, icon32x32)
            {
            }

            /// <summary>
            /// Empty override that does not call the base, so container nodes get no commands from
            /// this chain.
            /// </summary>
            public override void AddControls(CommandMenu menu, TMergeContext context, MergeNode modelNode)
            {
            }
        }

        /// <summary>
        /// Page nodes are containers, so a selected page shows no context commands.
        /// </summary>
        [TMergeNode(typeof(Page))]
        public sealed class PageFieldDefinition : ContainerFieldDefinitionBase
        {
            public PageFieldDefinition() :
                base(LocalizedResources.PageNode,
                LocalizedResources.Page16x16,
                LocalizedResources.Page32x32
                )
            {
            }

            protected override MergeNodeControl CreateDescriptor()
            {
                return new PageEditor();
            }

            /// <summary>
            /// Matches any Page, including subclasses, and ignores the filter completely; null is
            /// not a Page, so it gives false.
            /// </summary>
            internal override bool MatchesNode(MergeNode node, NodeFilter filter)
            {
                return node is Page;
            }
        }

        /// <summary>
        /// Represents a definition for output documents
        /// </summary>
        [TMergeNode(typeof(OutputDocument))]
        public sealed partial class OutputDocumentFieldDefinition : FieldDefinitionBase
        {
            /// <summary>
            /// Instantiates a new output document definition
            /// </summary>
            public OutputDocumentFieldDefinition() :
                base(LocalizedResources.Document,
                LocalizedResources.DocumentNode16x16,
                LocalizedResources.DocumentNode32x32
                    )
            {
            }

            /// <summary>
            /// One registry shared by every OutputDocumentFieldDefinition instance, because the
            /// field is static.
            /// </summary>
            private static readonly LazyMap<OutputDocument>
                _exporterRegistry = new LazyMap<OutputDocument>();

            protected override MergeNodeControl CreateDescriptor()
            {
                return new ExporterPanel();
            }

            internal static LazyMap<OutputDocument> ExporterRegistry
            {
                get { return _exporterRegistry; }
            }

            /// <summary>
            /// Adds an Export item with no click handler, then passes it, with the document and
            /// context, to AddExporterButtons, which adds the exporter buttons.
            /// </summary>
            public override void AddControls(CommandMenu menu, TMergeContext context, MergeNode modelNode)
            {
                base.AddControls(menu, context, modelNode);
                var documentNode = modelNode as OutputDocument;
               
                if (documentNode != null)
                {   
                    CommandItem exportItem = menu.CreateItem(StringDecoder2.DecodeString(2041806321),
                        LocalizedResources.Export, null);
                    menu.AddItems(new CommandItem[] { exportItem });

                    AddExporterButtons(menu, context, exportItem, documentNode);
                }
            }

            /// <summary>
            /// A null document is ignored. The exporter is replaced only when none is set or when
            /// its exact runtime type differs from exporterType, so a subclass also counts as
            /// different. An exporter already of that type is left as it is.
            /// </summary>
            static void SetExporter(OutputDocument document, Type exporterType)
            {
                if (document != null)
                {
                    // if document's exporter is null or wrong type, update it
                    if (document.Exporter == null || document.Exporter.GetType() != exporterType)
                    {
                            // The new exporter comes from the exporters the shared registry
                            // returns for this document, created for the requested type.
                            document.Exporter = ExporterRegistry.GetExporters(document).CreateExporter(exporterType);
                    }
                }
            }
        }
    }
}
