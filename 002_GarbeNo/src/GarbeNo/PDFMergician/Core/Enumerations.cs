using System;

namespace GarbeNo.PDFMergician.Core
{
    /// <summary>
    /// Actions are triggered when the field value gets focus, loses focus, or when the mouse enters, exits, is pressed or released
    /// within the field's boundaries. 
    /// </summary>
    public enum ActionTrigger
    {
        /// <summary>
        /// Action is performed when field gets focus
        /// </summary>
        GotFocus,

        /// <summary>
        /// Action is performed when field loses focus
        /// </summary>
        LostFocus,

        /// <summary>
        /// Action is performed when mouse button within field boundaries has been released
        /// </summary>
        MouseUp,

        /// <summary>
        /// Action is performed when mouse button within field boundaries has been pressed
        /// </summary>
        MouseDown,
        
        /// <summary>
        /// Action is performed when mouse enters field boundaries
        /// </summary>
        MouseEnter,

        /// <summary>
        /// Action is performed when mouse exits field boundaries
        /// </summary>
        MouseExit
    }

    /// <summary>
    /// The method the Unspecified Xfa Checkbox should return when rendered
    /// </summary>
    public enum BindingMethod
    {
        /// <summary>
        /// No binding method set
        /// </summary>
        Unspecified,
        
        /// <summary>
        /// Return a boolean representing the checked state of the checkbox
        /// </summary>
        Boolean,

        /// <summary>
        /// Return the checkbox's value as specified
        /// </summary>
        Option,

        Radio = Option,

        Text = Boolean,

        Widget = Unspecified
    }

    /// <summary>
    /// The shape Checkmark field should take
    /// </summary>
    public enum CheckMarkAppearance
    {
        /// <summary>
        /// Drawn as a check mark
        /// </summary>
        Check,

        /// <summary>
        /// Drawn as a circle
        /// </summary>
        Circle,

        /// <summary>
        /// Drawn as an X
        /// </summary>
        Cross,

        /// <summary>
        /// drawn as a diamond
        /// </summary>
        Diamond,

        /// <summary>
        /// Drawn as a square
        /// </summary>
        Square,

        /// <summary>
        /// Drawn as a star
        /// </summary>
        Star
    }

    /// <summary>
    /// Node type
    /// </summary>
    public enum ContextNodeType
    {
        /// <summary>
        /// Document node
        /// </summary>
        Document,

        /// <summary>
        /// Parent node
        /// </summary>
        ParentNode,
        
        /// <summary>
        /// XML node
        /// </summary>
        Xml
    }

    /// <summary>
    /// Kind of installation the code is running in.
    /// </summary>
    public enum DeploymentType
    {
        Designer,

        RunnerDesigner,

        Server,

        Runner,

        free
    }

    /// <summary>
    /// Why a node was marked as changed.
    /// </summary>
    public enum DirtyReason
    {
        ChildAdded,

        ChildRemoved,

        Property,

        EndUpdate,

        Unknown
    }


    /// <summary>
    /// Defines options for the Document Properties dialog box.
    /// </summary>
    [Flags]
    public enum DocumentPreserveBehavior
    {
        /// <summary>
        /// Default value.
        /// </summary>
        None = 0x0,

        /// <summary>
        /// Embedded JavaScript is preserved.
        /// </summary>
        JavaScript = 0x1,

        /// <summary>
        /// Actions are preserved.
        /// </summary>
        Actions = 0x2,

        /// <summary>
        /// Both JavaScript and Actions are preserved.
        /// </summary>
        Default = Actions | JavaScript,

        /// <summary>
        /// The document keeps the file name of its template.
        /// </summary>
        OriginalDocumentNames = 0x4,

        /// <summary>
        /// The document gets a generic file name.
        /// </summary>
        ModifiedDocumentNames = 0x8
    }

    /// <summary>
    /// Product edition the core is running as.
    /// </summary>
    public enum Edition
    {
        PDFMergician,

        VisualMerge,

        PDFMergicianExpress,

        Express = PDFMergicianExpress,

        XML,

        Database
    }

    /// <summary>
    /// Describes the role of an expression on a node; values combine as bit flags.
    /// </summary>
    [Flags]
    public enum ExpressionFlags
    {
        None = 0x0,

        /// <summary>
        /// Same value as None, so Normal cannot be told apart from None when tested.
        /// </summary>
        Normal = 0x0,

        Resource = 0x1,

        OutputFolder = 0x2,

        OutputFile = 0x4,

        Password = 0x8,

        Internal = 0x10,

        Description = 0x20
    }

    /// <summary>
    /// Field merge mode. The merge mode determines when the Smart Field logic is processed.
    /// </summary>
    public enum FieldMergeMode
    {
        /// <summary>
        /// The Smart Field logic is processed once per page
        /// </summary>
        Page,

        /// <summary>
        /// The Smart Field logic is processed for each paragraph
        /// </summary>
        Paragraph
    }

    /// <summary>
    /// Determines whether a resource is to be flattened.
    /// </summary>
    public enum FlattenOptions
    {
        /// <summary>
        /// Indicates that the resource is to always be flattened.
        /// </summary>
        AlwaysFlatten,

        /// <summary>
        /// Indicates that the resource is not to be flattened.
        /// </summary>
        NeverFlatten,

        /// <summary>
        /// Indicates that the resource is to be optionally flattened depending on the output option.
        /// </summary>
        Optional,

        Custom = Optional,

        On = AlwaysFlatten,

        Off = NeverFlatten
    }

    /// <summary>
    /// HorizontalAlignment options
    /// </summary>
    public enum HorizontalAlignment
    {
        /// <summary>
        /// Field text is left-aligned
        /// </summary>
        Left,

        /// <summary>
        /// Field text is centered
        /// </summary>
        Center,

        /// <summary>
        /// Field text is right-aligned
        /// </summary>
        Right
    }

    /// <summary>
    /// Defines the severity of an event.
    /// </summary>
    public enum Severity
    {
        /// <summary>
        /// Indicates that the current event is purely informational.
        /// </summary>
        Info = 0,

        /// <summary>
        /// Indicates that the current event is low priority and is used for internal diagnostics.
        /// </summary>
        Diagnostics = 1,

        /// <summary>
        /// Indicates that the defect could cause errors or catastrophic behavior in the future.
        /// </summary>
        Warning = 2,

        /// <summary>
        /// Indicates that the defect stops or halts an operation immediately.
        /// </summary>
        Error = 3
    }

    /// <summary>
    /// Read only mode
    /// </summary>
    public enum ReadOnlyMode
    {
        /// <summary>
        /// Do not change value
        /// </summary>
        DoNotChange,

        /// <summary>
        /// Make Read Only
        /// </summary>
        ReadOnly,

        /// <summary>
        /// Make Read /Write
        /// </summary>
        ReadWrite,

        NotReadOnly = ReadWrite
    }

    /// <summary>
    /// Reading order of text
    /// </summary>
    public enum ReadingDirection
    {
        /// <summary>
        /// Left to right
        /// </summary>
        LeftToRight,

        /// <summary>
        /// Right to left
        /// </summary>
        RightToLeft,

        /// <summary>
        /// Automatic
        /// </summary>
        Automatic
    }

    /// <summary>
    /// Kind of location a resource path refers to.
    /// </summary>
    public enum ResourceType
    {
        File,

        Uri,

        Unknown
    }

    /// <summary>
    /// SecurityMode for encrypting documents
    /// </summary>
    public enum SecurityMode
    {
        /// <summary>
        /// No encryption
        /// </summary>
        None = 0x0,

        /// <summary>
        /// 40 bit encryption
        /// </summary>
        Bit40 = 0x1,

        /// <summary>
        /// 128 bit encryption
        /// </summary>
        Bit128 = 0x2,

        Rc4 = Bit40,

        Aes = Bit128
    }

    /// <summary>
    /// Where text is placed relative to the element it belongs to.
    /// </summary>
    public enum TextLocation
    {
        None,

        Below,

        Above,

        AboveEmbedded,

        BelowEmbedded,

        Left,

        Right,

        Top = Above,

        Bottom = Below
    }

    /// <summary>
    /// VerticalAlignment options
    /// </summary>
    public enum VerticalAlignment
    {
        /// <summary>
        /// Field text is aligned along the top border
        /// </summary>
        Top,

        /// <summary>
        /// Field text is vertically centered
        /// </summary>
        Middle,

        /// <summary>
        /// Field text is aligned along the lower border
        /// </summary>
        Bottom
    }

    /// <summary>
    /// How white space in text is handled.
    /// </summary>
    public enum WhiteSpace
    {
        /// <summary>
        /// Whitespace is collapsed
        /// </summary>
        Normal,

        /// <summary>
        /// Whitespace is preserved
        /// </summary>
        Preserve
    }
}
