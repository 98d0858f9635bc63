using System;
using System.Text;
using System.Xml.Serialization;
using GarbeNo.PDFMergician.Expressions;
using System.ComponentModel;
using App.Strings;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Forms.Fields.Barcodes;
using TallComponents.PDF.Shapes;
using Bindings;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>Describes a particular bar code type supported by PDF Merician.</summary>
	/// <remarks>
	/// The concept that PDF Merician refers to as a "bar code", is internally known as a matrix by the PDF .NET library.
	/// To ease use UI and template upgrades, sub-classes are created for the barcode standards. These have been
	/// chosen to match the naming conventions of the PDF .NET library, cf. the class hierarchy BarcodeField in that
	/// library.
	/// </remarks>
    [XmlIncludeAttribute(typeof(BarcodeWidget))]
	public abstract partial class Barcode : StandardField
	{
        /// <summary>
        /// This can be null because the Data setter accepts null; MergeField checks for it.
        /// </summary>
        private ComplexTextExpression data;
        private TextLocation textLocation;

        /// <summary>Constructs an empty barcode.</summary>
		protected Barcode() : base()
		{
            // The expression is created with this field as its owner.
            data = new ComplexTextExpression(this);
            textLocation = TextLocation.None;
		}

		/// <summary>Constructs a barcode as a copy of another.</summary>
		/// <param name="other">The other object.</param>
        internal Barcode(Barcode other)
            : base((StandardField)other)
		{
            // The expression is copied with the new field as owner, so the original and the copy
            // do not share an expression.
            data = new ComplexTextExpression(this, other.data);
            textLocation = other.textLocation;
		}

		/// <summary>Constructs a bar code with a specific kind.</summary>
		/// <param name="name">The name of the barcode.</param>
		public Barcode(string name) : this()
		{
			Name = name;
		}

		/// <summary>Abstract factory (see GoF) that creates the shape for this barcode.</summary>
		/// <param name="data">The data that should be barcoded.</param>
		/// <param name="templateField">The barcode in the underlying template that this field represents.</param>
		/// <param name="width">The width of the barcode.</param>
		/// <param name="height">The height of the barcode.</param>
		/// <returns>The created shape.</returns>
		protected abstract Shape CreateShape(string data, BarcodeField templateField, double width, double height);

		/// <summary>Gets the widget that has the bar code above the field.</summary>
		/// <param name="source">The widget in the underlying template.</param>
		/// <returns>The created bar code above widget.</returns>
        protected abstract BarcodeWidget CreateWidget(TallComponents.PDF.Annotations.Widgets.Widget source);

		/// <summary>Gets the expression that this field's text is based on.</summary>
		public override Expression Expression
		{
			get { return Data; }
		}

		/// <summary>Gets or sets the location for the bar code text.</summary>
		[DefaultValue(TextLocation.None)]
		public TextLocation TextLocation
		{
			get
			{
				return textLocation;
			}

			set
			{
				// Marks the field dirty only when the value actually changes.
				if (textLocation != value)
				{
                    textLocation = value;
					SetDirty(DirtyReason.Property);
				}
			}
		}

        /// <summary>Gets or sets the expression which the barcode data is based on.</summary>
        public ComplexTextExpression Data
        {
            get { return data; }

            set 
            { 
                data = value;
                    
                // Can be null temporarily
                if (data != null)
                {
                    // The resolver is rebound to this field, so an expression assigned from
                    // elsewhere resolves against this owner.
                    data.ExpressionResolver = (IExpressionResolver)this;
                }
            }
        }

        /// <summary>Gets whether the shape supports a location for the bar code text.</summary>
		public virtual bool SupportsTextLocation
		{
			get { return true; }
		}

		/// <summary>Gets whether the shape has the concept of a border around it.</summary>
		public virtual bool SupportsBorder
		{
			get { return true; }
		}

		/// <summary>Gets the evaluated expression.</summary>
		protected string EvaluatedData
		{
			get 
            {
                // Field-array fields take their value from FieldArrayValue. A value that is not a
                // string becomes null through the as cast.
                if (IsFieldArrayField)
                {
                    return FieldArrayValue as string;
                }

                return Data.Evaluate() as string;
            }
		}

		/// <summary>Invokes the standard field class, whenever field is being merged.</summary>
		/// <param name="context">The merge context.</param>
		/// <param name="mergeMode">The mode for the field's merge.</param>
		protected override void MergeField(MergeContext context, FieldMergeMode mergeMode)
		{
			// With no data expression, only a warning is logged and nothing is merged.
			if (data == null)
			{
                Log(Severity.Warning, StringDecoder2.Decode(1622650362));
				return;
			}

			// Exceptions are logged rather than rethrown, so one failing barcode does not abort
			// the rest of the merge.
			try
			{
				// Cache merge state
				NodeState state = context.State;

				BarcodeField sourceBarcode = GetTemplateField(Name) as BarcodeField;

				// Access barcode field, if any
				ValueField sourceField = GetSourceField(Name) as ValueField;

				// Evaluate expression
				string value = EvaluatedData;

				// There are three paths: a template field whose widgets are replaced, this field's
				// own widgets, or an error when neither exists.
				if (sourceField != null)
				{
					// Hide field, if any
					Hide(sourceField, true, true);

					// Get the merging parent, if any
					IFieldMerger merger = GetParent<IFieldMerger>();

					// Add one barcode for each widget in each layer
					AddBarcodes(merger, sourceField, sourceBarcode, value);
				}
				else if (HasWidgets)
				{
                    foreach (Widget widget in Widgets)
                    {
                        // Own widgets have no template barcode, so null is passed, and they always
                        // go on the default field layer. Each widget must be a BarcodeWidget or
                        // the cast throws.
                        AddBarcode(DefaultLayers.FieldLayer, (BarcodeWidget)widget, null, value);
                    }
				}
				else
				{
                    Log(Severity.Error, String.Format(ResourceStrings.TargetWidgetsOrFieldMissing, Name));
				}
			}
			catch (Exception ex)
			{
				Log(ex);
			}
		}

		// Inherit documentation from base
		public override void VisitExpressions<T>(IExpressionVisitor<T> visitor, T data)
		{
			base.VisitExpressions<T>(visitor, data);
			// Data is reported after the base expressions, flagged as a description.
			visitor.Invoke(Data, StringDecoder4.GetString(1622650297), ExpressionFlags.Description, data);
		}

		private void AddBarcodes(IFieldMerger merger, ValueField sourceField, BarcodeField sourceBarcode, string value)
		{

			// Add one barcode for each widget in each layer
			foreach (TallComponents.PDF.Annotations.Widgets.Widget widget in sourceField.Widgets)
			{
				// Create barcode above widget
                BarcodeWidget above = CreateWidget(widget);

				// Obtain layers that the widget is located in
				IPageLayers layers = merger.GetLayer(widget);

                // Each template widget gets a new barcode widget, placed on the field layer that
                // the merger gives for that widget.
                AddBarcode(layers.FieldLayer, above, sourceBarcode, value);
			}
		}
	}
}
