namespace Rendering
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), DebuggerNonUserCode]
    internal sealed class ResourceStrings
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal ResourceStrings()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("ApplicationData.Expressions.ExpressionResources", typeof(ResourceStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string DefaultEntry
        {
            get
            {
                return ResourceManager.GetString("aft", resourceCulture);
            }
        }

        internal static string BarcodeC11FE
        {
            get
            {
                return ResourceManager.GetString("BarcodeC11FE", resourceCulture);
            }
        }

        internal static string BarcodeC92FV
        {
            get
            {
                return ResourceManager.GetString("BarcodeC92FV", resourceCulture);
            }
        }

        internal static string BarcodeC11
        {
            get
            {
                return ResourceManager.GetString("BarcodeC11", resourceCulture);
            }
        }

        internal static string BinArithErrorMessage
        {
            get
            {
                return ResourceManager.GetString("BinArithErrorMessage", resourceCulture);
            }
        }

        internal static string BinaryOperationError
        {
            get
            {
                return ResourceManager.GetString("BinaryOperationError", resourceCulture);
            }
        }

        internal static string DataOperation
        {
            get
            {
                return ResourceManager.GetString("DataOperation", resourceCulture);
            }
        }

        internal static string ErrorEvaluatingExpression
        {
            get
            {
                return ResourceManager.GetString("ErrorEvaluatingExpression", resourceCulture);
            }
        }

        internal static string ExpressionResolveErrorUnknownReferenceType
        {
            get
            {
                return ResourceManager.GetString("ExpressionResolveErrorUnknownReferenceType", resourceCulture);
            }
        }

        internal static string ExpressionResolveReferenceNotFound
        {
            get
            {
                return ResourceManager.GetString("ExpressionResolveReferenceNotFound", resourceCulture);
            }
        }

        internal static string ExpressionResolveQueryNotFound
        {
            get
            {
                return ResourceManager.GetString("ExpressionResolveQueryNotFound", resourceCulture);
            }
        }

        internal static string ExpressionResolveNoExpressionResolver
        {
            get
            {
                return ResourceManager.GetString("ExpressionResolveNoExpressionResolver", resourceCulture);
            }
        }

        internal static string ExpressionSetErrorUnknownReferenceType
        {
            get
            {
                return ResourceManager.GetString("ExpressionSetErrorUnknownReferenceType", resourceCulture);
            }
        }

        internal static string FormatArgumentsError
        {
            get
            {
                return ResourceManager.GetString("FormatArgumentsError", resourceCulture);
            }
        }

        internal static string FormatArgumentsErrorNumeric
        {
            get
            {
                return ResourceManager.GetString("FormatArgumentsErrorNumeric", resourceCulture);
            }
        }

        internal static string InvalidBinaryOperation
        {
            get
            {
                return ResourceManager.GetString("InvalidBinaryOperation", resourceCulture);
            }
        }

        internal static string QueryErrorUnknownNodeType
        {
            get
            {
                return ResourceManager.GetString("QueryErrorUnknownNodeType", resourceCulture);
            }
        }

        internal static string BarcodeC11ChecksumErrorMessage
        {
            get
            {
                return ResourceManager.GetString("BarcodeC11ChecksumErrorMessage", resourceCulture);
            }
        }

        internal static string BarcodeC11Description
        {
            get
            {
                return ResourceManager.GetString("BarcodeC11Description", resourceCulture);
            }
        }

        internal static string BarcodeC11DimensionErrorMessage
        {
            get
            {
                return ResourceManager.GetString("BarcodeC11DimensionErrorMessage", resourceCulture);
            }
        }

        internal static string BarcodeC11InvalidCharacterErrorMessage
        {
            get
            {
                return ResourceManager.GetString("BarcodeC11InvalidCharacterErrorMessage", resourceCulture);
            }
        }

        internal static string BarcodeC11ValueText
        {
            get
            {
                return ResourceManager.GetString("BarcodeC11ValueText", resourceCulture);
            }
        }

        internal static string BarcodeC92Description
        {
            get
            {
                return ResourceManager.GetString("BarcodeC92Description", resourceCulture);
            }
        }

        internal static string BarcodeC92FVChecksumErrorMessage
        {
            get
            {
                return ResourceManager.GetString("BarcodeC92FVChecksumErrorMessage", resourceCulture);
            }
        }

        internal static string BarcodeC92FVDimensionErrorMessage
        {
            get
            {
                return ResourceManager.GetString("BarcodeC92FVDimensionErrorMessage", resourceCulture);
            }
        }

        internal static string BarcodeC92FVInvalidCharacterErrorMessage
        {
            get
            {
                return ResourceManager.GetString("BarcodeC92FVInvalidCharacterErrorMessage", resourceCulture);
            }
        }

        internal static string BarcodeC92ValueText
        {
            get
            {
                return ResourceManager.GetString("BarcodeC92ValueText", resourceCulture);
            }
        }

        internal static string FormatLength4Description
        {
            get
            {
                return ResourceManager.GetString("FormatLength4Description", resourceCulture);
            }
        }

        internal static string FormatLength4ValueText
        {
            get
            {
                return ResourceManager.GetString("FormatLength4ValueText", resourceCulture);
            }
        }

        internal static string FormatLength8Description
        {
            get
            {
                return ResourceManager.GetString("FormatLength8Description", resourceCulture);
            }
        }

        internal static string FormatLength8ValueText
        {
            get
            {
                return ResourceManager.GetString("FormatLength8ValueText", resourceCulture);
            }
        }

        internal static string KeepChars
        {
            get
            {
                return ResourceManager.GetString("KeepChars", resourceCulture);
            }
        }

        internal static string NodeNotExists
        {
            get
            {
                return ResourceManager.GetString("NodeNotExists", resourceCulture);
            }
        }

        internal static string OperationErrorCastRHS
        {
            get
            {
                return ResourceManager.GetString("OperationErrorCastRHS", resourceCulture);
            }
        }

        internal static string QueryNoExists
        {
            get
            {
                return ResourceManager.GetString("QueryNoExists", resourceCulture);
            }
        }

        internal static string BarcodeC11FEDescription
        {
            get
            {
                return ResourceManager.GetString("BarcodeC11FEDescription", resourceCulture);
            }
        }

        internal static string BarcodeC11FEValueText
        {
            get
            {
                return ResourceManager.GetString("BarcodeC11FEValueText", resourceCulture);
            }
        }

        internal static string BarcodeC92FVValueText
        {
            get
            {
                return ResourceManager.GetString("BarcodeC92FVValueText", resourceCulture);
            }
        }

        internal static string EqualsSingle
        {
            get
            {
                return ResourceManager.GetString("EqualsSingle", resourceCulture);
            }
        }

        internal static string ErrBinArithDivisionByZero
        {
            get
            {
                return ResourceManager.GetString("ErrBinArithDivisionByZero", resourceCulture);
            }
        }

        internal static string ErrBinArithSubtractionNegativeResult
        {
            get
            {
                return ResourceManager.GetString("ErrBinArithSubtractionNegativeResult", resourceCulture);
            }
        }

        internal static string ErrBinArithSummingNegativeResult
        {
            get
            {
                return ResourceManager.GetString("ErrBinArithSummingNegativeResult", resourceCulture);
            }
        }

        internal static string ErrExpEvalEmptyExpression
        {
            get
            {
                return ResourceManager.GetString("ErrExpEvalEmptyExpression", resourceCulture);
            }
        }

        internal static string ErrExpSetEmptyExpression
        {
            get
            {
                return ResourceManager.GetString("ErrExpSetEmptyExpression", resourceCulture);
            }
        }

        internal static string ExceptionInvalidInvokationOfEncode
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidInvokationOfEncode", resourceCulture);
            }
        }

        internal static string ExpInvalidFormulaNode
        {
            get
            {
                return ResourceManager.GetString("ExpInvalidFormulaNode", resourceCulture);
            }
        }

        internal static string ExpInvalidLabelNode
        {
            get
            {
                return ResourceManager.GetString("ExpInvalidLabelNode", resourceCulture);
            }
        }

        internal static string ExpInvalidValueNode
        {
            get
            {
                return ResourceManager.GetString("ExpInvalidValueNode", resourceCulture);
            }
        }

        internal static string ExpressionEvmInvalidFormatNode
        {
            get
            {
                return ResourceManager.GetString("ExpressionEvmInvalidFormatNode", resourceCulture);
            }
        }

        internal static string NonNumericArgumentError
        {
            get
            {
                return ResourceManager.GetString("NonNumericArgumentError", resourceCulture);
            }
        }

        internal static string NotNumericRHS
        {
            get
            {
                return ResourceManager.GetString("NotNumericRHS", resourceCulture);
            }
        }

        internal static string OperationErrorInvalidRHS
        {
            get
            {
                return ResourceManager.GetString("OperationErrorInvalidRHS", resourceCulture);
            }
        }

        internal static string OperationErrorNotPowerLHS
        {
            get
            {
                return ResourceManager.GetString("OperationErrorNotPowerLHS", resourceCulture);
            }
        }

        internal static string BarcodeC92FVDescription
        {
            get
            {
                return ResourceManager.GetString("BarcodeC92FVDescription", resourceCulture);
            }
        }

        internal static string BarcodeC92FVValueChecksumOptional
        {
            get
            {
                return ResourceManager.GetString("BarcodeC92FVValueChecksumOptional", resourceCulture);
            }
        }

        internal static string ErrBinArithPowerNegativeResult
        {
            get
            {
                return ResourceManager.GetString("ErrBinArithPowerNegativeResult", resourceCulture);
            }
        }

        internal static string ErrBinArithSubtractionRHSnotNumeric
        {
            get
            {
                return ResourceManager.GetString("ErrBinArithSubtractionRHSnotNumeric", resourceCulture);
            }
        }

        internal static string ErrBinArithSummingRHSnotNumeric
        {
            get
            {
                return ResourceManager.GetString("ErrBinArithSummingRHSnotNumeric", resourceCulture);
            }
        }

        internal static string ErrDateTimeParse
        {
            get
            {
                return ResourceManager.GetString("ErrDateTimeParse", resourceCulture);
            }
        }

        internal static string ErrorWithExpEvm
        {
            get
            {
                return ResourceManager.GetString("ErrorWithExpEvm", resourceCulture);
            }
        }

        internal static string ExceptionCoordinateComputation
        {
            get
            {
                return ResourceManager.GetString("ExceptionCoordinateComputation", resourceCulture);
            }
        }

        internal static string ExceptionDateTimeParseFormat
        {
            get
            {
                return ResourceManager.GetString("ExceptionDateTimeParseFormat", resourceCulture);
            }
        }

        internal static string ExceptionElementArraySegmentation
        {
            get
            {
                return ResourceManager.GetString("ExceptionElementArraySegmentation", resourceCulture);
            }
        }

        internal static string ExceptionFileNotFound
        {
            get
            {
                return ResourceManager.GetString("ExceptionFileNotFound", resourceCulture);
            }
        }

        internal static string ExceptionFormatComputationTimeout
        {
            get
            {
                return ResourceManager.GetString("ExceptionFormatComputationTimeout", resourceCulture);
            }
        }

        internal static string ExceptionInvalidBooleanOpLHS
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidBooleanOpLHS", resourceCulture);
            }
        }

        internal static string ExceptionLimitedCharacterSetMethod
        {
            get
            {
                return ResourceManager.GetString("ExceptionLimitedCharacterSetMethod", resourceCulture);
            }
        }

        internal static string ExceptionSubstringArgumentsCountMax
        {
            get
            {
                return ResourceManager.GetString("ExceptionSubstringArgumentsCountMax", resourceCulture);
            }
        }

        internal static string ExceptionSubstringArgumentsCountMin
        {
            get
            {
                return ResourceManager.GetString("ExceptionSubstringArgumentsCountMin", resourceCulture);
            }
        }

        internal static string ExceptionXochitlDecompilerUnknownNodeType
        {
            get
            {
                return ResourceManager.GetString("ExceptionXochitlDecompilerUnknownNodeType", resourceCulture);
            }
        }

        internal static string NotNumericLHS
        {
            get
            {
                return ResourceManager.GetString("NotNumericLHS", resourceCulture);
            }
        }

        internal static string BarcodeC92FVFontErrorMessage
        {
            get
            {
                return ResourceManager.GetString("BarcodeC92FVFontErrorMessage", resourceCulture);
            }
        }

        internal static string BarcodeC92FVValueText2
        {
            get
            {
                return ResourceManager.GetString("BarcodeC92FVValueText", resourceCulture);
            }
        }

        internal static string ErrBinArithSummingLHSnotNumeric
        {
            get
            {
                return ResourceManager.GetString("ErrBinArithSummingLHSnotNumeric", resourceCulture);
            }
        }

        internal static string ErrBinArithUnsupportedOp
        {
            get
            {
                return ResourceManager.GetString("ErrBinArithUnsupportedOp", resourceCulture);
            }
        }

        internal static string ErrFormatPageNumberTotal
        {
            get
            {
                return ResourceManager.GetString("ErrFormatPageNumberTotal", resourceCulture);
            }
        }

        internal static string ErrParsingAuxiliaryFile
        {
            get
            {
                return ResourceManager.GetString("ErrParsingAuxiliaryFile", resourceCulture);
            }
        }

        internal static string ErrPropertyNotBool
        {
            get
            {
                return ResourceManager.GetString("ErrPropertyNotBool", resourceCulture);
            }
        }

        internal static string ExceptionUnsupportedNodeInXochitlDecompiler
        {
            get
            {
                return ResourceManager.GetString("ExceptionUnsupportedNodeInXochitlDecompiler", resourceCulture);
            }
        }

        internal static string ExceptionNoOperationApplicable
        {
            get
            {
                return ResourceManager.GetString("ExceptionNoOperationApplicable", resourceCulture);
            }
        }

        internal static string ExceptionUnsupportedNodeType
        {
            get
            {
                return ResourceManager.GetString("ExceptionUnsupportedNodeType", resourceCulture);
            }
        }

        internal static string InvalidArgument
        {
            get
            {
                return ResourceManager.GetString("InvalidArgument", resourceCulture);
            }
        }

        internal static string NodeValueZero
        {
            get
            {
                return ResourceManager.GetString("NodeValueZero", resourceCulture);
            }
        }

        internal static string NonAlphanumericArgumentError
        {
            get
            {
                return ResourceManager.GetString("NonAlphanumericArgumentError", resourceCulture);
            }
        }

        internal static string NullNode
        {
            get
            {
                return ResourceManager.GetString("NullNode", resourceCulture);
            }
        }

        internal static string OperationErrorInvalidLHS
        {
            get
            {
                return ResourceManager.GetString("OperationErrorInvalidLHS", resourceCulture);
            }
        }

        internal static string OperationErrorNotPowerRHS
        {
            get
            {
                return ResourceManager.GetString("OperationErrorNotPowerRHS", resourceCulture);
            }
        }

        internal static string QueryNodeNotFound
        {
            get
            {
                return ResourceManager.GetString("QueryNodeNotFound", resourceCulture);
            }
        }

        internal static string QueryNoQuery
        {
            get
            {
                return ResourceManager.GetString("QueryNoQuery", resourceCulture);
            }
        }

        internal static string ImportWarningDescendant
        {
            get
            {
                return ResourceManager.GetString("ImportWarningDescendant", resourceCulture);
            }
        }

        internal static string QueryNotEmptyNonAlphanumeric
        {
            get
            {
                return ResourceManager.GetString("QueryNotEmptyNonAlphanumeric", resourceCulture);
            }
        }

        internal static string ComplexPasswordDescription
        {
            get
            {
                return ResourceManager.GetString("ComplexPasswordDescription", resourceCulture);
            }
        }

        internal static string ErrBarcodeNumericFormat
        {
            get
            {
                return ResourceManager.GetString("ErrBarcodeNumericFormat", resourceCulture);
            }
        }

        internal static string ErrParsingForm
        {
            get
            {
                return ResourceManager.GetString("ErrParsingForm", resourceCulture);
            }
        }

        internal static string ErrorInvalidImageFormat
        {
            get
            {
                return ResourceManager.GetString("ErrorInvalidImageFormat", resourceCulture);
            }
        }

        internal static string ExceptionDateTimeOperationOverflow
        {
            get
            {
                return ResourceManager.GetString("ExceptionDateTimeOperationOverflow", resourceCulture);
            }
        }

        internal static string ExceptionFileManagerNullName
        {
            get
            {
                return ResourceManager.GetString("ExceptionFileManagerNullName", resourceCulture);
            }
        }

        internal static string ExceptionFormattingStraight
        {
            get
            {
                return ResourceManager.GetString("ExceptionFormattingStraight", resourceCulture);
            }
        }

        internal static string ExceptionForwardingDisabled
        {
            get
            {
                return ResourceManager.GetString("ExceptionForwardingDisabled", resourceCulture);
            }
        }

        internal static string ExceptionInvalidDateTimeOperation
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidDateTimeOperation", resourceCulture);
            }
        }

        internal static string ExceptionNoApplicableOperation
        {
            get
            {
                return ResourceManager.GetString("ExceptionNoApplicableOperation", resourceCulture);
            }
        }

        internal static string ExceptionSubSignLHSstring
        {
            get
            {
                return ResourceManager.GetString("ExceptionSubSignLHSstring", resourceCulture);
            }
        }

        internal static string ExceptionUnsupportedOperandTypes
        {
            get
            {
                return ResourceManager.GetString("ExceptionUnsupportedOperandTypes", resourceCulture);
            }
        }

        internal static string ExpressionEvmFormatError
        {
            get
            {
                return ResourceManager.GetString("ExpressionEvmFormatError", resourceCulture);
            }
        }

        internal static string ExpressionNotMatchingParenthesis
        {
            get
            {
                return ResourceManager.GetString("ExpressionNotMatchingParenthesis", resourceCulture);
            }
        }

        internal static string NumericConversionOffsetError
        {
            get
            {
                return ResourceManager.GetString("NumericConversionOffsetError", resourceCulture);
            }
        }

        internal static string OperationErrorCastLHS
        {
            get
            {
                return ResourceManager.GetString("OperationErrorCastLHS", resourceCulture);
            }
        }

        internal static string BarcodeC11FEValueText2
        {
            get
            {
                return ResourceManager.GetString("BarcodeC11FEValueText", resourceCulture);
            }
        }

        internal static string CharSetMethodDescription
        {
            get
            {
                return ResourceManager.GetString("CharSetMethodDescription", resourceCulture);
            }
        }

        internal static string ComplexPasswordResultLower
        {
            get
            {
                return ResourceManager.GetString("ComplexPasswordResultLower", resourceCulture);
            }
        }

        internal static string ContainigDataIncomplete
        {
            get
            {
                return ResourceManager.GetString("ContainigDataIncomplete", resourceCulture);
            }
        }

        internal static string ExceedsIncompatible
        {
            get
            {
                return ResourceManager.GetString("ExceedsIncompatible", resourceCulture);
            }
        }

        internal static string ExceptionBarcodePositionZero
        {
            get
            {
                return ResourceManager.GetString("ExceptionBarcodePositionZero", resourceCulture);
            }
        }

        internal static string ExceptionFileIdEncodingOperation
        {
            get
            {
                return ResourceManager.GetString("ExceptionFileIdEncodingOperation", resourceCulture);
            }
        }

        internal static string ExceptionFormatSubtractionErrorMessage
        {
            get
            {
                return ResourceManager.GetString("ExceptionFormatSubtractionErrorMessage", resourceCulture);
            }
        }

        internal static string ExceptionInvalidCharacterRange
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidCharacterRange", resourceCulture);
            }
        }

        internal static string ExceptionInvalidDateTimeOpNode
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidDateTimeOpNode", resourceCulture);
            }
        }

        internal static string ExceptionLimitedCharacterSetOperand
        {
            get
            {
                return ResourceManager.GetString("ExceptionLimitedCharacterSetOperand", resourceCulture);
            }
        }

        internal static string ExceptionNoOperationFormulaEval
        {
            get
            {
                return ResourceManager.GetString("ExceptionNoOperationFormulaEval", resourceCulture);
            }
        }

        internal static string ExceptionSubtractionCorrectLHS
        {
            get
            {
                return ResourceManager.GetString("ExceptionSubtractionCorrectLHS", resourceCulture);
            }
        }

        internal static string ExceptionUnsupportedOpNode
        {
            get
            {
                return ResourceManager.GetString("ExceptionUnsupportedOpNode", resourceCulture);
            }
        }

        internal static string ExpressionEvmIllegalActualParameters
        {
            get
            {
                return ResourceManager.GetString("ExpressionEvmIllegalActualParameters", resourceCulture);
            }
        }

        internal static string NoMatchingExpression
        {
            get
            {
                return ResourceManager.GetString("NoMatchingExpression", resourceCulture);
            }
        }

        internal static string NumericConversionStepError
        {
            get
            {
                return ResourceManager.GetString("NumericConversionStepError", resourceCulture);
            }
        }

        internal static string OperationNotImplemented
        {
            get
            {
                return ResourceManager.GetString("OperationNotImplemented", resourceCulture);
            }
        }

        internal static string CharSetMethodStepDescription
        {
            get
            {
                return ResourceManager.GetString("CharSetMethodStepDescription", resourceCulture);
            }
        }

        internal static string ComplexPasswordMessageLower
        {
            get
            {
                return ResourceManager.GetString("ComplexPasswordMessageLower", resourceCulture);
            }
        }

        internal static string ComplexPasswordResultUpper
        {
            get
            {
                return ResourceManager.GetString("ComplexPasswordResultUpper", resourceCulture);
            }
        }

        internal static string ConversionClientNotAssigned
        {
            get
            {
                return ResourceManager.GetString("ConversionClientNotAssigned", resourceCulture);
            }
        }

        internal static string ErrDocumentSecurityUnsupported
        {
            get
            {
                return ResourceManager.GetString("ErrDocumentSecurityUnsupported", resourceCulture);
            }
        }

        internal static string ErrTooManyEncodingAttempts
        {
            get
            {
                return ResourceManager.GetString("ErrTooManyEncodingAttempts", resourceCulture);
            }
        }

        internal static string ExceptionBarcodePositionNegative
        {
            get
            {
                return ResourceManager.GetString("ExceptionBarcodePositionNegative", resourceCulture);
            }
        }

        internal static string ExceptionFileIdentificationLength
        {
            get
            {
                return ResourceManager.GetString("ExceptionFileIdentificationLength", resourceCulture);
            }
        }

        internal static string ExceptionFormatSubtractionResult
        {
            get
            {
                return ResourceManager.GetString("ExceptionFormatSubtractionResult", resourceCulture);
            }
        }

        internal static string ExceptionInvalidDatabaseNode
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidDatabaseNode", resourceCulture);
            }
        }

        internal static string ExceptionInvalidDateTimeOptype
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidDateTimeOptype", resourceCulture);
            }
        }

        internal static string ExceptionLimitedCharacterSetResult
        {
            get
            {
                return ResourceManager.GetString("ExceptionLimitedCharacterSetResult", resourceCulture);
            }
        }

        internal static string ExceptionNoOperationReferenceEval
        {
            get
            {
                return ResourceManager.GetString("ExceptionNoOperationReferenceEval", resourceCulture);
            }
        }

        internal static string ExceptionSubtractionCorrectRHS
        {
            get
            {
                return ResourceManager.GetString("ExceptionSubtractionCorrectRHS", resourceCulture);
            }
        }

        internal static string ExpressionEvmIllegalNodeNumber
        {
            get
            {
                return ResourceManager.GetString("ExpressionEvmIllegalNodeNumber", resourceCulture);
            }
        }

        internal static string NoResolveInBarcodeNode
        {
            get
            {
                return ResourceManager.GetString("NoResolveInBarcodeNode", resourceCulture);
            }
        }

        internal static string NumericConversionStepZeroError
        {
            get
            {
                return ResourceManager.GetString("NumericConversionStepZeroError", resourceCulture);
            }
        }

        internal static string OperationNotImplementedResolve
        {
            get
            {
                return ResourceManager.GetString("OperationNotImplementedResolve", resourceCulture);
            }
        }

        internal static string CharSetMethodNotDefined
        {
            get
            {
                return ResourceManager.GetString("CharSetMethodNotDefined", resourceCulture);
            }
        }

        internal static string ComplexPasswordMessageUpper
        {
            get
            {
                return ResourceManager.GetString("ComplexPasswordMessageUpper", resourceCulture);
            }
        }

        internal static string ComplexPasswordResultSpecial
        {
            get
            {
                return ResourceManager.GetString("ComplexPasswordResultSpecial", resourceCulture);
            }
        }

        internal static string ConversionEndNotAssigned
        {
            get
            {
                return ResourceManager.GetString("ConversionEndNotAssigned", resourceCulture);
            }
        }

        internal static string ErrPropertyNotInt
        {
            get
            {
                return ResourceManager.GetString("ErrPropertyNotInt", resourceCulture);
            }
        }

        internal static string ExceptionCollectionEmptyColumn
        {
            get
            {
                return ResourceManager.GetString("ExceptionCollectionEmptyColumn", resourceCulture);
            }
        }

        internal static string ExceptionFileIDEmptyDescription
        {
            get
            {
                return ResourceManager.GetString("ExceptionFileIDEmptyDescription", resourceCulture);
            }
        }

        internal static string ExceptionFormNullInstance
        {
            get
            {
                return ResourceManager.GetString("ExceptionFormNullInstance", resourceCulture);
            }
        }

        internal static string ExceptionInvalidCharacterY
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidCharacterY", resourceCulture);
            }
        }

        internal static string ExceptionInvalidEncodingParameter
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidEncodingParameter", resourceCulture);
            }
        }

        internal static string ExceptionInvalidDateTimeOptypeNode
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidDateTimeOptypeNode", resourceCulture);
            }
        }

        internal static string ExceptionLoadingApplicationSettings
        {
            get
            {
                return ResourceManager.GetString("ExceptionLoadingApplicationSettings", resourceCulture);
            }
        }

        internal static string ExceptionNoOperationTransform
        {
            get
            {
                return ResourceManager.GetString("ExceptionNoOperationTransform", resourceCulture);
            }
        }

        internal static string ExceptionValueNodeRHS
        {
            get
            {
                return ResourceManager.GetString("ExceptionValueNodeRHS", resourceCulture);
            }
        }

        internal static string ExpressionEvmIllegalNodeNumberNode
        {
            get
            {
                return ResourceManager.GetString("ExpressionEvmIllegalNodeNumberNode", resourceCulture);
            }
        }

        internal static string NoParentToFindNode
        {
            get
            {
                return ResourceManager.GetString("NoParentToFindNode", resourceCulture);
            }
        }

        internal static string NumericConversionStepZeroErrorMessage
        {
            get
            {
                return ResourceManager.GetString("NumericConversionStepZeroErrorMessage", resourceCulture);
            }
        }

        internal static string OperationNotValidForNode
        {
            get
            {
                return ResourceManager.GetString("OperationNotValidForNode", resourceCulture);
            }
        }

        internal static string CharSetMethodNumeral
        {
            get
            {
                return ResourceManager.GetString("CharSetMethodNumeral", resourceCulture);
            }
        }

        internal static string ConversionStartNotAssigned
        {
            get
            {
                return ResourceManager.GetString("ConversionStartNotAssigned", resourceCulture);
            }
        }

        internal static string ErrEncodingFileInUse
        {
            get
            {
                return ResourceManager.GetString("ErrEncodingFileInUse", resourceCulture);
            }
        }

        internal static string ErrResultNotDateTime
        {
            get
            {
                return ResourceManager.GetString("ErrResultNotDateTime", resourceCulture);
            }
        }

        internal static string ExceptionCollectionEmptyInsert
        {
            get
            {
                return ResourceManager.GetString("ExceptionCollectionEmptyInsert", resourceCulture);
            }
        }

        internal static string ExceptionFileIdentification
        {
            get
            {
                return ResourceManager.GetString("ExceptionFileIdentification", resourceCulture);
            }
        }

        internal static string ExceptionFormValueEmptyRepeater
        {
            get
            {
                return ResourceManager.GetString("ExceptionFormValueEmptyRepeater", resourceCulture);
            }
        }

        internal static string ExceptionInvalidCharacterX
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidCharacterX", resourceCulture);
            }
        }

        internal static string ExceptionInvalidEntryType
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidEntryType", resourceCulture);
            }
        }

        internal static string ExceptionInvalidDateTimeOpTypeValue
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidDateTimeOpTypeValue", resourceCulture);
            }
        }

        internal static string ExceptionLoadingLICFile
        {
            get
            {
                return ResourceManager.GetString("ExceptionLoadingLICFile", resourceCulture);
            }
        }

        internal static string ExceptionNumeralText
        {
            get
            {
                return ResourceManager.GetString("ExceptionNumeralText", resourceCulture);
            }
        }

        internal static string ExceptionUnexpectedAlphaSeq
        {
            get
            {
                return ResourceManager.GetString("ExceptionUnexpectedAlphaSeq", resourceCulture);
            }
        }

        internal static string ExceptionValueNodeLHS
        {
            get
            {
                return ResourceManager.GetString("ExceptionValueNodeLHS", resourceCulture);
            }
        }

        internal static string ExpressionNoQueryResolution
        {
            get
            {
                return ResourceManager.GetString("ExpressionNoQueryResolution", resourceCulture);
            }
        }

        internal static string NotFoundIdentification
        {
            get
            {
                return ResourceManager.GetString("NotFoundIdentification", resourceCulture);
            }
        }

        internal static string NumericConversionStepZeroErrorResult
        {
            get
            {
                return ResourceManager.GetString("NumericConversionStepZeroErrorResult", resourceCulture);
            }
        }

        internal static string OperationNotValidForValue
        {
            get
            {
                return ResourceManager.GetString("OperationNotValidForValue", resourceCulture);
            }
        }

        internal static string CharSetMethodNumeralCollection
        {
            get
            {
                return ResourceManager.GetString("CharSetMethodNumeralCollection", resourceCulture);
            }
        }

        internal static string ConversionStartNotAssignedCollection
        {
            get
            {
                return ResourceManager.GetString("ConversionStartNotAssignedCollection", resourceCulture);
            }
        }

        internal static string ErrEncodingPasswordMismatch
        {
            get
            {
                return ResourceManager.GetString("ErrEncodingPasswordMismatch", resourceCulture);
            }
        }

        internal static string ExceptionArraySegmentationNoResolver
        {
            get
            {
                return ResourceManager.GetString("ExceptionArraySegmentationNoResolver", resourceCulture);
            }
        }

        internal static string ExceptionFileCommandResourceAssembly
        {
            get
            {
                return ResourceManager.GetString("ExceptionFileCommandResourceAssembly", resourceCulture);
            }
        }

        internal static string ExceptionForm
        {
            get
            {
                return ResourceManager.GetString("ExceptionForm", resourceCulture);
            }
        }

        internal static string ExceptionInvalidCharacterYelemnet
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidCharacterYelemnet", resourceCulture);
            }
        }

        internal static string ExceptionInvalidEvalFormat
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidEvalFormat", resourceCulture);
            }
        }

        internal static string ExceptionInvalidDateTimeOperations
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidDateTimeOperations", resourceCulture);
            }
        }

        internal static string ExceptionLoadingTemplate
        {
            get
            {
                return ResourceManager.GetString("ExceptionLoadingTemplate", resourceCulture);
            }
        }

        internal static string ExceptionNumeralFormattingString
        {
            get
            {
                return ResourceManager.GetString("ExceptionNumeralFormattingString", resourceCulture);
            }
        }

        internal static string ExceptionUnexpectedIdentification
        {
            get
            {
                return ResourceManager.GetString("ExceptionUnexpectedIdentification", resourceCulture);
            }
        }

        internal static string ExceptionValueNodeLHSzero
        {
            get
            {
                return ResourceManager.GetString("ExceptionValueNodeLHSzero", resourceCulture);
            }
        }

        internal static string ExpressionTypeMismatch
        {
            get
            {
                return ResourceManager.GetString("ExpressionTypeMismatch", resourceCulture);
            }
        }

        internal static string ExtractFailureEmptyExpression
        {
            get
            {
                return ResourceManager.GetString("ExtractFailureEmptyExpression", resourceCulture);
            }
        }

        internal static string NotFoundIdentificationRoute
        {
            get
            {
                return ResourceManager.GetString("NotFoundIdentificationRoute", resourceCulture);
            }
        }

        internal static string NumericFormatIllegalCharacter
        {
            get
            {
                return ResourceManager.GetString("NumericFormatIllegalCharacter", resourceCulture);
            }
        }

        internal static string OperationTransformNotImplemented
        {
            get
            {
                return ResourceManager.GetString("OperationTransformNotImplemented", resourceCulture);
            }
        }

        internal static string CharSetMethodSeriesBlankParameter
        {
            get
            {
                return ResourceManager.GetString("CharSetMethodSeriesBlankParameter", resourceCulture);
            }
        }

        internal static string ContainingDataNone
        {
            get
            {
                return ResourceManager.GetString("ContainingDataNone", resourceCulture);
            }
        }

        internal static string ErrDateTimeExtractMonth
        {
            get
            {
                return ResourceManager.GetString("ErrDateTimeExtractMonth", resourceCulture);
            }
        }

        internal static string ErrExtractFailure
        {
            get
            {
                return ResourceManager.GetString("ErrExtractFailure", resourceCulture);
            }
        }

        internal static string ErrProjectVersionUnmatching
        {
            get
            {
                return ResourceManager.GetString("ErrProjectVersionUnmatching", resourceCulture);
            }
        }

        internal static string ErrValueMissing
        {
            get
            {
                return ResourceManager.GetString("ErrValueMissing", resourceCulture);
            }
        }

        internal static string ExceptionArraySegmentationNotOpen
        {
            get
            {
                return ResourceManager.GetString("ExceptionArraySegmentationNotOpen", resourceCulture);
            }
        }

        internal static string ExceptionFileCommandResourceContents
        {
            get
            {
                return ResourceManager.GetString("ExceptionFileCommandResourceContents", resourceCulture);
            }
        }

        internal static string ExceptionFormMissingExpressionResolver
        {
            get
            {
                return ResourceManager.GetString("ExceptionFormMissingExpressionResolver", resourceCulture);
            }
        }

        internal static string ExceptionInvalidForwardNodeZeroOffset
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidForwardNodeZeroOffset", resourceCulture);
            }
        }

        internal static string ExceptionInvalidDateTimeOperationType
        {
            get
            {
                return ResourceManager.GetString("ExceptionInvalidDateTimeOperationType", resourceCulture);
            }
        }

        internal static string ExceptionLocalPasswordSourceContext
        {
            get
            {
                return ResourceManager.GetString("ExceptionLocalPasswordSourceContext", resourceCulture);
            }
        }

        internal static string ExceptionNumeralFormattingCase
        {
            get
            {
                return ResourceManager.GetString("ExceptionNumeralFormattingCase", resourceCulture);
            }
        }

        internal static string ExceptionUnhandledExpressionException
        {
            get
            {
                return ResourceManager.GetString("ExceptionUnhandledExpressionException", resourceCulture);
            }
        }

        internal static string ExceptionValueNodeLHSzeroResult
        {
            get
            {
                return ResourceManager.GetString("ExceptionValueNodeLHSzeroResult", resourceCulture);
            }
        }

        internal static string ExtractFailureIdentification
        {
            get
            {
                return ResourceManager.GetString("ExtractFailureIdentification", resourceCulture);
            }
        }
    }
}
