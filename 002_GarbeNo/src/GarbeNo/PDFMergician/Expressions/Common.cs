/*
 * Evaluation support types: a result listener, a formatting delegate, EvaluationFlags and
 * IExpressionResolver, through which expressions resolve queries, locate named nodes, report data
 * types, preview, log and list assembly references.
 */
using System;
using GarbeNo.PDFMergician.Core;

namespace GarbeNo.PDFMergician.Expressions
{
    public delegate void EvaluatedListener(string result);

    [Flags]
    public enum EvaluationFlags
    {
        None                    = 0x0,

        TallPDFPageNumbers      = 0x1
    }

    /// <summary>
    /// Formatting function for converting text from one form to another.
    /// </summary>
    public delegate string FormatFunction(object value);

    public interface IExpressionResolver
    {
        object ResolveQuery(string query, ResolveContext context);

        /// <summary>
        /// Returns another resolver, so a lookup can continue from the node it found.
        /// </summary>
        IExpressionResolver FindNode(string nodeName, ResolveContext context);

        Type GetDataType(string query);

        void SetDirty();

        void Preview(PreviewContext context);

        NodeName[] GetNodeNames();

        Query[] GetQueries(string nodeName, string query);

        void Log(Severity severity, string text);

        string[] GetAssemblyReferences();
    }
}
