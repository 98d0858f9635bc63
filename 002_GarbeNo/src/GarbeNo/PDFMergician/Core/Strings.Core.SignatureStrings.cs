/*
 * Describes two output features as expressions that are evaluated at merge time. Security holds a
 * protection mode, two passwords and five permission flags, and turns them into a library
 * PasswordSecurity, or null when protection is off. Signature is a signature form field whose
 * expressions resolve against the field itself. Its merge evaluates Sign, loads the certificate
 * with its password when signing, and then either configures an already created field of the same
 * name or builds a new field and widget for each template widget. In both classes each property
 * setter binds the new expression's resolver and marks the owner dirty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using GarbeNo.PDFMergician.Expressions;
using TallComponents.PDF.Forms.Fields;
using TallComponents.PDF.Security;
using TallComponents.PDF.DigitalSignatures;
using System.Security.Cryptography.X509Certificates;
using App.TextFitting;
using App.Layout;
using Bindings;

namespace GarbeNo.PDFMergician.Core
{
    public sealed class Security
    {
        /// <summary>
        /// Stays null until AttachToDocument is called. Dirty marking and the empty-password
        /// warning both do nothing while it is null.
        /// </summary>
        private OutputDocument _outputDocument;

        // =================== Properties ======================
        /// Gets and sets the Mode. If the Mode is None encryption is turned off for your Pdf file. 
        public SecurityMode SecurityMode
        {
            get { return _securityMode; }
            set
            {
                // Assigning the current mode again is ignored, so the document is not marked dirty
                // for no change.
                if (_securityMode != value)
                {
                    _securityMode = value;
                    SetOutputDocumentDirty();
                }
            }
        }
        private SecurityMode _securityMode = SecurityMode.None;

        /// Gets and sets the User Password.
        public ComplexTextExpression UserPassword
        {
            get { return _userPassword; }
            set
            {
                if (_userPassword != value)
                {
                    // The new expression is bound to the owning document before it is stored.
                    // Before attachment this binds it to null, and AttachToDocument rebinds it
                    // later. The same pattern holds for the other six expression properties.
                    value.ExpressionResolver = _outputDocument;
                    _userPassword = value; 
                    SetOutputDocumentDirty();
                }
            }
        }
        private ComplexTextExpression _userPassword = new ComplexTextExpression((IExpressionResolver)null);

        /// Gets and sets the Owner Password.
        public ComplexTextExpression OwnerPassword
        {
            get { return _ownerPassword; }
            set
            {
                if (_ownerPassword != value)
                {
                    value.ExpressionResolver = _outputDocument;
                    _ownerPassword = value;
                    SetOutputDocumentDirty();
                }
            }
        }
        private ComplexTextExpression _ownerPassword = new ComplexTextExpression((IExpressionResolver)null);

        /// Gets and sets the Allow Print.
        public BooleanExpression AllowPrinting
        {
            get { return _allowPrint; }
            set
            {
                if (_allowPrint != value)
                {
                    value.ExpressionResolver = _outputDocument;
                    _allowPrint = value;
                    SetOutputDocumentDirty();
                }
            }
        }
        /// <summary>
        /// All five permission flags default to true, so turning security on without touching them
        /// allows everything.
        /// </summary>
        private BooleanExpression _allowPrint = new BooleanExpression((IExpressionResolver)null, true);

        /// Gets and sets if the Document can be edited.
        public BooleanExpression AllowContentEdit
        {
            get { return _allowContentEdit; }
            set
            {
                if (_allowContentEdit != value)
                {
                    value.ExpressionResolver = _outputDocument;
                    _allowContentEdit = value;
                    SetOutputDocumentDirty();
                }
            }
        }
        private BooleanExpression _allowContentEdit = new BooleanExpression((IExpressionResolver)null, true);

        /// Gets and sets if the Content can be extracted.
        public BooleanExpression AllowContentExtraction
        {
            get { return _allowContentExtract; }
            set
            {
                if (_allowContentExtract != value)
                {
                    value.ExpressionResolver = _outputDocument;
                    _allowContentExtract = value;
                    SetOutputDocumentDirty();
                }
            }
        }
        private BooleanExpression _allowContentExtract = new BooleanExpression((IExpressionResolver)null, true);

        /// Gets and sets if Form Edits are allowed.
        public BooleanExpression AllowFormEdit
        {
            get { return _allowFormEdit; }
            set
            {
                if (_allowFormEdit != value)
                {
                    value.ExpressionResolver = _outputDocument;
                    _allowFormEdit = value;
                    SetOutputDocumentDirty();
                }
            }
        }
        private BooleanExpression _allowFormEdit = new BooleanExpression((IExpressionResolver)null, true);

        /// Gets and sets the Allow Form Fill.
        public BooleanExpression AllowFormFill
        {
            get { return _allowFormFill; }
            set
            {
                if (_allowFormFill != value)
                {
                    value.ExpressionResolver = _outputDocument;
                    _allowFormFill = value;
                    SetOutputDocumentDirty();
                }
            }
        }
        private BooleanExpression _allowFormFill = new BooleanExpression((IExpressionResolver)null, true);

        public void VisitExpressions<T>(IExpressionVisitor<T> visitor, T data)
        {
            // Visits the seven expressions in a fixed order, each with its display label and no
            // flags.
            visitor.Invoke(UserPassword, Strings.Core.Security_UserPassword, ExpressionFlags.None, data);
            visitor.Invoke(OwnerPassword, Strings.Core.Security_OwnerPassword, ExpressionFlags.None, data);
            visitor.Invoke(AllowPrinting, Strings.Core.Security_AllowPrinting, ExpressionFlags.None, data);
            visitor.Invoke(AllowContentEdit, Strings.Core.Security_AllowContentEdit, ExpressionFlags.None, data);
            visitor.Invoke(AllowContentExtraction, Strings.Core.Security_AllowContentExtraction, ExpressionFlags.None, data);
            visitor.Invoke(AllowFormEdit, Strings.Core.Security_AllowFormEdit, ExpressionFlags.None, data);
            visitor.Invoke(AllowFormFill, Strings.Core.Security_AllowFormFill, ExpressionFlags.None, data);
        }

        internal TallComponents.PDF.Security.Security CreateSecurity(MergeContext context)
        {
            // With mode None no security object is made, and neither passwords nor permissions are
            // evaluated.
            if (SecurityMode == SecurityMode.None)
            {
                return null;
            }

            PasswordSecurity security = new PasswordSecurity();

            string userPassword = UserPassword.Evaluate();
            string ownerPassword = OwnerPassword.Evaluate();
            
            // Two empty passwords only produce a warning, and only when attached to a document. A
            // PasswordSecurity with those empty passwords is still returned.
            if (string.IsNullOrEmpty(userPassword) && string.IsNullOrEmpty(ownerPassword) && _outputDocument != null)
            {
                _outputDocument.Log(Severity.Warning, Strings.SecurityIgnored);
            }

            // Only Bit128 turns on strong encryption; any other mode that reaches this point
            // leaves it off.
            bool strongEncryption = (SecurityMode == SecurityMode.Bit128);

            security.Strong = strongEncryption;
            security.UserPassword = userPassword;
            security.OwnerPassword = ownerPassword;

            bool allowPrint = AllowPrinting.Evaluate();
            bool allowEdit = AllowContentEdit.Evaluate();
            bool allowExtract = AllowContentExtraction.Evaluate();
            bool allowFormFill = AllowFormFill.Evaluate();
            bool allowFormEdit = AllowFormEdit.Evaluate();
            // Each flag sets one or two library permissions. Content edit sets Assembly and form
            // edit sets Change. Form fill sets both comment/form-field rights and fill-and-sign.
            // Extraction sets both copy and accessibility extraction. Printing sets both normal
            // and high-quality printing.
            security.Assembly = allowEdit;
            security.AuthorCommentsFormFields = allowFormFill;
            security.Change = allowFormEdit;
            security.CopyExtract = allowExtract;
            security.ExtractAccessibilityContents = allowExtract;
            security.FormFillSign = allowFormFill;
            security.Print = allowPrint;
            security.PrintHighQuality = allowPrint;

            return security;
        }

        private void SetOutputDocumentDirty()
        {
            if (_outputDocument != null)
            {
                // Without an attached document there is nothing to notify, so the change is kept
                // silently.
                _outputDocument.SetDirty(DirtyReason.Property);
            }
        }
        /// <summary>
        /// Binds the owning document and rebinds all seven expressions to it. Call it after
        /// construction or copying, since both leave every resolver null.
        /// </summary>
        internal void AttachToDocument(OutputDocument outputDocument)
        {
            _outputDocument = outputDocument;
            _userPassword.ExpressionResolver = outputDocument;
            _ownerPassword.ExpressionResolver = outputDocument;
            _allowPrint.ExpressionResolver = outputDocument;
            _allowContentEdit.ExpressionResolver = outputDocument;
            _allowContentExtract.ExpressionResolver = outputDocument;
            _allowFormFill.ExpressionResolver = outputDocument;
            _allowFormEdit.ExpressionResolver = outputDocument;
        }

        public Security()
            : base()
        {
        }

        /// <summary>
        /// Copies the mode and all seven expressions with a null resolver. The owning document is
        /// not copied, so the copy cannot log or mark anything dirty until it is attached.
        /// </summary>
        internal Security(Security other)
        {
            _securityMode = other._securityMode;
            _userPassword = new ComplexTextExpression(null, other._userPassword);
            _ownerPassword = new ComplexTextExpression(null, other._ownerPassword);
            _allowPrint = new BooleanExpression(null, other._allowPrint);
            _allowContentEdit = new BooleanExpression(null, other._allowContentEdit);
            _allowContentExtract = new BooleanExpression(null, other._allowContentExtract);
            _allowFormFill = new BooleanExpression(null, other._allowFormFill);
            _allowFormEdit = new BooleanExpression(null, other._allowFormEdit);
        }
    }

    [TargetType(typeof(SignatureField))]
    public sealed class Signature : StandardField
    {
        /// <summary>
        /// Every expression is created bound to this field. All six Show flags default to true, so
        /// a signed appearance shows every item unless one is turned off.
        /// </summary>
        public Signature()
        {
            _contactInfo = new ComplexTextExpression(this);
            _location = new ComplexTextExpression(this);
            _reason = new ComplexTextExpression(this);
            _sign = new BooleanExpression(this);
            _keyStore = new CertificateExpression(this);
            _keyStorePassword = new ComplexTextExpression(this);
            _showName = new BooleanExpression(this, true);
            _showDistinguishedName = new BooleanExpression(this, true);
            _showReason = new BooleanExpression(this, true);
            _showLocation = new BooleanExpression(this, true);
            _showDate = new BooleanExpression(this, true);
            _showLabels = new BooleanExpression(this, true);
        }

        internal Signature(Signature original)
            : base(original)
        {
            // Each expression is copied through its copy constructor and bound to this new field
            // instead of the original.
            _contactInfo = new ComplexTextExpression(this, original._contactInfo);
            _location = new ComplexTextExpression(this, original._location);
            _reason = new ComplexTextExpression(this, original._reason);
            _sign = new BooleanExpression(this, original._sign);
            // The key store is rebuilt from the original's text and assigned through the property.
            // Unlike the other fields, this runs the setter, which binds the resolver and calls
            // SetDirty.
            KeyStore = new CertificateExpression(this, original.KeyStore.Text);
            _keyStorePassword = new ComplexTextExpression(this, original._keyStorePassword);
            _showName = new BooleanExpression(this, original._showName);
            _showDistinguishedName = new BooleanExpression(this, original._showDistinguishedName);
            _showReason = new BooleanExpression(this, original._showReason);
            _showLocation = new BooleanExpression(this, original._showLocation);
            _showDate = new BooleanExpression(this, original._showDate);
            _showLabels = new BooleanExpression(this, original._showLabels);
        }

        public Signature(string name)
            : this()
        {
            Name = name;
        }

        // ======== Properties ======

        public BooleanExpression Sign
        {
            get { return _sign; }
            set
            {
                // An identical instance is ignored. A new one is bound to this field and marks it
                // dirty. Every property below follows the same pattern.
                if (_sign != value)
                {
                    value.ExpressionResolver = this;
                    _sign = value;
                    SetDirty(DirtyReason.Property);
                }
            }
        }
        private BooleanExpression _sign;

        public ComplexTextExpression ContactInfo
        {
            get { return _contactInfo; }
            set
            {
                if (_contactInfo != value)
                {
                    value.ExpressionResolver = this;
                    _contactInfo = value;
                    SetDirty(DirtyReason.Property);
                }
            }
        }
        private ComplexTextExpression _contactInfo;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeContactInfo()
        {
            // Follows the System.ComponentModel ShouldSerialize pattern: empty contact info is
            // left out when serializing. Location and Reason below work the same way.
            return !ContactInfo.IsEmpty();
        }

        public ComplexTextExpression Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    value.ExpressionResolver = this;
                    _location = value;
                    SetDirty(DirtyReason.Property);
                }
            }
        }
        private ComplexTextExpression _location;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLocation()
        {
            return !Location.IsEmpty();
        }

        public ComplexTextExpression Reason
        {
            get { return _reason; }
            set
            {
                if (_reason != value)
                {
                    value.ExpressionResolver = this;
                    _reason = value;
                    SetDirty(DirtyReason.Property);
                }
            }
        }
        private ComplexTextExpression _reason;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeReason()
        {
            return !Reason.IsEmpty();
        }

        public CertificateExpression KeyStore
        {
            get { return _keyStore; }
            set
            {
                if (_keyStore != value)
                {
                    value.ExpressionResolver = this;
                    _keyStore = value;
                    SetDirty(DirtyReason.Property);
                }
            }
        }
        private CertificateExpression _keyStore;

        public ComplexTextExpression KeyStorePassword
        {
            get { return _keyStorePassword; }
            set
            {
                if (_keyStorePassword != value)
                {
                    value.ExpressionResolver = this;
                    _keyStorePassword = value;
                    SetDirty(DirtyReason.Property);
                }
            }
        }
        private ComplexTextExpression _keyStorePassword;

        public BooleanExpression ShowName
        {
            get { return _showName; }
            set
            {
                if (_showName != value)
                {
                    value.ExpressionResolver = this;
                    _showName = value;
                    SetDirty(DirtyReason.Property);
                }
            }
        }
        private BooleanExpression _showName;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShowName()
        {
            // Show flags are written only when they differ from their default of true. The other
            // five Show flags below follow this rule.
            return !ShowName.IsDefault(true);
        }

        public BooleanExpression ShowDistinguishedName
        {
            get { return _showDistinguishedName; }
            set
            {
                if (_showDistinguishedName != value)
                {
                    value.ExpressionResolver = this;
                    _showDistinguishedName = value;
                    SetDirty(DirtyReason.Property);
                }
            }
        }
        private BooleanExpression _showDistinguishedName;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShowDistinguishedName()
        {
            return !ShowDistinguishedName.IsDefault(true);
        }

        public BooleanExpression ShowReason
        {
            get { return _showReason; }
            set
            {
                if (_showReason != value)
                {
                    value.ExpressionResolver = this;
                    _showReason = value;
                    SetDirty(DirtyReason.Property);
                }
            }
        }
        private BooleanExpression _showReason;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShowReason()
        {
            return !ShowReason.IsDefault(true);
        }

        public BooleanExpression ShowLocation
        {
            get { return _showLocation; }
            set
            {
                if (_showLocation != value)
                {
                    value.ExpressionResolver = this;
                    _showLocation = value;
                    SetDirty(DirtyReason.Property);
                }
            }
        }
        private BooleanExpression _showLocation;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShowLocation()
        {
            return !ShowLocation.IsDefault(true);
        }

        public BooleanExpression ShowDate
        {
            get { return _showDate; }
            set
            {
                if (_showDate != value)
                {
                    value.ExpressionResolver = this;
                    _showDate = value;
                    SetDirty(DirtyReason.Property);
                }
            }
        }
        private BooleanExpression _showDate;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShowDate()
        {
            return !ShowDate.IsDefault(true);
        }

        public BooleanExpression ShowLabels
        {
            get { return _showLabels; }
            set
            {
                if (_showLabels != value)
                {
                    value.ExpressionResolver = this;
                    _showLabels = value;
                    SetDirty(DirtyReason.Property);
                }
            }
        }
        private BooleanExpression _showLabels;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShowLabels()
        {
            return !ShowLabels.IsDefault(true);
        }

        // ********* Custom ********** //

        public override string DefaultName
        {
            get { return ResourceStrings.Signature_DefaultNameField; }
        }


        public override FlattenOptions FlattenOptions
        {
            // A field written as a paragraph, or one placed through template widgets, is never
            // flattened; otherwise flattening is optional.
            get { return this.IsParagraph || HasWidgets ? FlattenOptions.NeverFlatten : FlattenOptions.Optional; }
        }

        public override Expression Expression
        {
            // Sign is the field's main expression, so the field's value is whether it is signed.
            get { return this.Sign; }
        }

        protected override Widget CreateWidget()
        {
            // Creating a widget turns flattening off for this field as a side effect.
            Flatten = false;
            return new SignatureWidget();
        }

        protected override void MergeField(MergeContext context, FieldMergeMode mergeMode)
        {
            try
            {
                // Sign is evaluated first. When it is false, no other expression is evaluated: the
                // strings and handler stay null and the appearance stays 0.
                bool sign = Sign.Evaluate();

                // cache evaluation results
                string contactInfo = sign ? ContactInfo.Evaluate() : null;
                string location = sign ? Location.Evaluate() : null;
                string reason = sign ? Reason.Evaluate() : null;
                string password = sign ? KeyStorePassword.Evaluate() : null;
                // The password is evaluated before the key store because the certificate is loaded
                // with it.
                X509Certificate2 keyStore = sign ? KeyStore.Evaluate(password) : null;
                SignatureHandler signatureHandler = null;
                TallComponents.PDF.Annotations.Widgets.DisplaySettings appearance = 0;
                if (sign)
                {
                    // The loaded certificate is wrapped in a PKCS#12 store, which backs the PKCS#1
                    // handler later assigned to the field.
                    TallComponents.PDF.DigitalSignatures.Pkcs12Store store = new TallComponents.PDF.DigitalSignatures.Pkcs12Store(keyStore);
                    signatureHandler = new TallComponents.PDF.DigitalSignatures.Pkcs1SignatureHandler(store);
                    appearance = 0;
                    // Builds the display flags by OR-ing in one bit for each Show flag that
                    // evaluates to true. With only ShowName and ShowDate true, the result is Name
                    // | Date.
                    if (ShowName.Evaluate()) appearance |= TallComponents.PDF.Annotations.Widgets.DisplaySettings.Name;
                    if (ShowDistinguishedName.Evaluate()) appearance |= TallComponents.PDF.Annotations.Widgets.DisplaySettings.DistinguishedName;
                    if (ShowReason.Evaluate()) appearance |= TallComponents.PDF.Annotations.Widgets.DisplaySettings.Reason;
                    if (ShowLocation.Evaluate()) appearance |= TallComponents.PDF.Annotations.Widgets.DisplaySettings.Location;
                    if (ShowDate.Evaluate()) appearance |= TallComponents.PDF.Annotations.Widgets.DisplaySettings.Date;
                    if (ShowLabels.Evaluate()) appearance |= TallComponents.PDF.Annotations.Widgets.DisplaySettings.Labels;
                }

                // In paragraph mode this method does nothing beyond the evaluations above.
                if (mergeMode != FieldMergeMode.Paragraph)
                {
                    // A field already created under this name takes priority over template
                    // widgets.
                    SignatureField field = FindCreatedField(Name) as SignatureField;
                    if (field != null)
                    {
                        // Signing data and the signed appearance are applied only when signing and
                        // the field is not flattened. Field settings and border style are applied
                        // either way.
                        if (sign && !FlattenField())
                        {
                            foreach (TallComponents.PDF.Annotations.Widgets.SignatureWidget widget in field.Widgets)
                            {
                                widget.SignedAppearance = new TallComponents.PDF.Annotations.Widgets.SignatureAppearance();
                                widget.SignedAppearance.DisplaySettings = appearance;
                            }
                            field.ContactInfo = contactInfo;
                            field.Location = location;
                            field.Reason = reason;
                            field.SignatureHandler = signatureHandler;
                        }
                        ApplyFieldSettings(field);
                        SetBorderStyle(field);
                    }
                    else if (HasWidgets)
                    {
                        // Here SignatureWidget is this file's template widget type, not the
                        // library widget used above. Each template widget produces its own new
                        // field.
                        foreach (SignatureWidget signatureWidget in Widgets)
                        {
                            MergeFieldFromTemplateWidgetsExisting(signatureWidget, sign, contactInfo, location,
                                reason, signatureHandler, appearance);
                        }
                    }
                    else
                    {
                        // With neither an existing field nor a template widget there is nothing to
                        // place the signature on, so an error with the field name filled in is
                        // logged.
                        Log(Severity.Error, Strings.FieldTemplateRequiresWidget_1.Replace(Strings.PlaceHolder_1, Name));
                    }
                }
            }
            catch (Exception exception)
            {
                // Any failure, including one while loading the certificate, is logged and not
                // rethrown.
                Log(exception);
            }
        }

        public override void VisitExpressions<T>(IExpressionVisitor<T> visitor, T data)
        {
            // Base expressions are visited first, then the twelve of this field. Only KeyStore
            // carries the Resource flag.
            base.VisitExpressions(visitor, data);
            visitor.Invoke(Sign, Strings.Core.Signature_Sign, ExpressionFlags.None, data);
            visitor.Invoke(ContactInfo, Strings.Core.Signature_ContactInfo, ExpressionFlags.None, data);
            visitor.Invoke(Reason, Strings.Core.Signature_Reason, ExpressionFlags.None, data);
            visitor.Invoke(Location, Strings.Core.Signature_Location, ExpressionFlags.None, data);
            visitor.Invoke(KeyStore, Strings.Core.Signature_KeyStore, ExpressionFlags.Resource, data);
            visitor.Invoke(KeyStorePassword, Strings.Core.Signature_KeyStorePassword, ExpressionFlags.None, data);
            visitor.Invoke(ShowName, Strings.Core.Signature_ShowName, ExpressionFlags.None, data);
            visitor.Invoke(ShowDistinguishedName, Strings.Core.Signature_ShowDistinguishedName, ExpressionFlags.None, data);
            visitor.Invoke(ShowReason, Strings.Core.Signature_ShowReason, ExpressionFlags.None, data);
            visitor.Invoke(ShowLocation, Strings.Core.Signature_ShowLocation, ExpressionFlags.None, data);
            visitor.Invoke(ShowDate, Strings.Core.Signature_ShowDate, ExpressionFlags.None, data);
            visitor.Invoke(ShowLabels, Strings.Core.Signature_ShowLabels, ExpressionFlags.None, data);
        }


        protected override string DefaultHeight
        {
            get { return Strings.Core.DefaultHeight; }
        }

        private void MergeFieldFromTemplateWidgetsExisting(
            SignatureWidget item,
            bool sign,
            string contactInfo,
            string location,
            string reason,
            SignatureHandler signatureHandler,
            TallComponents.PDF.Annotations.Widgets.DisplaySettings appearance
            )
        {
            SignatureField field;
            TallComponents.PDF.Annotations.Widgets.SignatureWidget widget;
            MergeFieldFromTemplateWidgetsExisting(item, sign, contactInfo, location,
                reason, signatureHandler, appearance, out field, out widget);
            // Once the field and widget are built they are handed to CreatePage.
            CreatePage(field, widget);
        }

        private void MergeFieldFromTemplateWidgetsExisting(
            SignatureWidget item,
            bool sign,
            string contactInfo,
            string location,
            string reason,
            SignatureHandler signatureHandler,
            TallComponents.PDF.Annotations.Widgets.DisplaySettings appearance,
            out SignatureField field,
            out TallComponents.PDF.Annotations.Widgets.SignatureWidget widget
            )
        {
            // Builds a fresh library field and widget for one template widget. The template's
            // settings are applied first, and the lines below then override some of them.
            field = new SignatureField(this.Context);
            widget = new TallComponents.PDF.Annotations.Widgets.SignatureWidget();
            MergeFieldFromTemplateWidget(field, widget, item);

            // Set after the template settings, so the border is transparent whatever the template
            // says.
            widget.BorderColor = TallComponents.PDF.Colors.Color.Transparent;

            // Unlike the existing-field path, the signed appearance is set even when not signing;
            // in that case its flags are 0.
            widget.SignedAppearance = new TallComponents.PDF.Annotations.Widgets.SignatureAppearance();
            widget.SignedAppearance.DisplaySettings = appearance;

            // Signing data and the handler are set only when signing; otherwise the field carries
            // none.
            if (sign)
            {
                field.ContactInfo = contactInfo;
                field.Location = location;
                field.Reason = reason;
                field.SignatureHandler = signatureHandler;
            }
        }


        protected override void AddNodeNames(List<NodeName> list)
        {
            base.AddNodeNames(list);
            // Adds one extra non-query name, for the key store item, after the base names.
            list.Add(new NonQueryNodeDescriptor(this, Strings.Key_Widget_E_KeyStoreItem,
                ResourceStrings.Key_Widget_E_KeyStoreItem_Description));
        }
    }

    /// <summary>
    /// Template widget type for Signature. It adds nothing to Widget beyond its constructors, and
    /// the copy constructor passes straight to the base.
    /// </summary>
    public sealed class SignatureWidget : Widget
    {
        public SignatureWidget()
            : base()
        {
        }

        internal SignatureWidget(SignatureWidget original) : base(original)
        {
        }
    }
}
