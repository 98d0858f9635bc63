/*
 * Abstract expression whose text is turned into Visual Basic source and compiled at runtime.
 * CreateEvaluatorMethodSource parses the text, resolves each data reference through the resolver,
 * numbers distinct references and builds the evaluator source around them; CompileToType compiles
 * such source in memory and wraps a type from the result in an EvaluatorActivator. Evaluation is
 * delegated to DoEvaluate with the return type, while simplification and renames reparse the
 * current Text each time.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Microsoft.VisualBasic;
using App.Strings;
using App.Support;
using Bindings;
using GarbeNo.PDFMergician.Core;
using GarbeNo.PDFMergician.Shared;

namespace GarbeNo.PDFMergician.Expressions
{
    public abstract class VBExpression<T> : Expression<T>, IVBExpression
    {
        #region constants

        private const string EvaluatorClassName = "Evaluator";
        private const string BaseEvaluatorClassName = "GarbeNo.PDFMergician.Expressions.EvaluatorBase";
        private const string EvaluateMethodName = "Eval";
        private const string VariableName = "var";

        #endregion

        #region static members

        /// <summary>
        /// Static fields of a generic class exist per closed type, so VBExpression&lt;string&gt;
        /// and VBExpression&lt;int&gt; each get their own cache.
        /// </summary>
        static readonly EvaluatorCache evaluatorCache;
        static readonly AssemblyResolver assemblyResolver;

        #endregion

        #region members

        Dictionary<EvaluatorKey, List<DataReference>> evaluators;
        List<DataReference> arrExpressions;
        
        #endregion

        #region constructors

        public VBExpression(IExpressionResolver resolver)
            : base(resolver)
        {

        }

        public VBExpression(IExpressionResolver resolver, string text)
            : base(resolver, text)
        {

        }
        
        public VBExpression(IExpressionResolver resolver, T value)
            : base(resolver, value)
        {

        }

        public VBExpression(IExpressionResolver resolver, VBExpression<T> source)
            : base(resolver, source)
        {
            
        }

        public VBExpression()
        {
        }
        #endregion

        #region static constructors

        static VBExpression()
        {
            evaluatorCache = new EvaluatorCache();
            assemblyResolver = AssemblyResolver.Instance;
        }

        /// <summary>
        /// Returns the evaluator source and, through arrExpressions, the distinct data references
        /// in order of first use; each reference's index in that list is the number used inside the
        /// source.
        /// </summary>
        static string CreateEvaluatorMethodSource(IExpressionResolver resolver, EvaluationFlags context,
            string expression, out List<DataReference> arrExpressions)
        {
            StringBuilder sbExpressions = new StringBuilder();
            arrExpressions = new List<DataReference>();

            StringBuilder sb = new StringBuilder();
            // Each part is handled either as a DataReference or as LiteralText.
            DataReferenceBase[] parts = ExpressionParser2.ParseWithQuotes(expression);
            foreach (DataReferenceBase part in parts)
            {
                DataReference ei = part as DataReference;
                if (ei != null)
                {
                    // A reference whose NodeId resolves to no node aborts the build with
                    // ExpressionResolverException, with the NodeId formatted into the message.
                    IExpressionResolver node = resolver.FindNode(ei.NodeId, new ResolveContext(null, context, false));
                    if (node == null)
                        throw new ExpressionResolverException(String.Format(StringDecoder.DecodeString(1622650324), ei.NodeId));

                    // List.IndexOf compares with Equals, so repeats share one index: references A,
                    // B, A get 0, 1, 0 and only two declarations.
                    int index = arrExpressions.IndexOf(ei);
                    if (index == -1)
                    {
                        arrExpressions.Add(ei);
                        index = arrExpressions.Count - 1;
                        // The separator goes only between declarations, never before the first.
                        if (sbExpressions.Length > 0)
                            sbExpressions.Append(StringDecoder.DecodeString(1622650325));
                        sbExpressions.Append(StringDecoder4.GetString(1622650330));
                        sbExpressions.Append(StringDecoder.DecodeString(1622650326));
                        sbExpressions.Append(index);
                        sbExpressions.Append(StringLookup.GetString(1622650327));
                    }
                    // Every occurrence, new or repeated, writes the prefix plus its index into the
                    // body.
                    sb.Append(StringDecryptor2.DecryptString(1622650343) + index);
                }
                else
                {
                    LiteralText textPart = part as LiteralText;
                    sb.Append(textPart.Text);
                }
            }

            // The replacement runs on the finished body, so literal text is affected too.
            sb = sb.Replace(Environment.NewLine, StringDecryptor.DecodeString(1622650337));

            sb = sb.Replace(StringDecoder5.Decode(1622650326), PathStrings.GetString(1622650342));

            // create the source code parts
            StringBuilder src = new StringBuilder();
            // Every source piece is followed by Environment.NewLine; the formatted lines below
            // insert the declaration list and then the body.
            src.Append(StringDecoder4.GetString(1622650331) + Environment.NewLine);
            src.Append(StringDecoder2.Decode(1622650327) + Environment.NewLine);
            src.Append(StringLookup.GetString(1622650312) + Environment.NewLine);
            src.Append(StringDecoder5.Decode(1622650327) + Environment.NewLine);

            src.AppendFormat(StringDecoder3.DecodeString(1622650325) + Environment.NewLine,
                StringTable.GetString(1622650317));
            src.AppendFormat(StringDecoder2.Decode(1622650312) + Environment.NewLine, StringDecoder5.Decode(1622650312));
            src.AppendFormat(StringDecryptor.DecodeString(1622650312) + Environment.NewLine,
                StringDecoder4.GetString(1622650332), sbExpressions.ToString());
            src.AppendFormat(StringDecoder2.Decode(1622650313) + Environment.NewLine, sb.ToString());

            src.Append(StringDecryptor.DecodeString(1622650313) + Environment.NewLine);
            src.Append(PathStrings.GetString(1622650343) + Environment.NewLine);
            
            // done
            return src.ToString();
        }

        /// <summary>
        /// Compiles in memory at warning level 4 without treating warnings as errors, so only
        /// compile errors fail.
        /// </summary>
        private static EvaluatorActivator CompileToType(string source, string caption, string[] references)
        {
            System.CodeDom.Compiler.CodeDomProvider code = new Microsoft.VisualBasic.VBCodeProvider();
            System.CodeDom.Compiler.CompilerParameters parameters = new System.CodeDom.Compiler.CompilerParameters();
            System.CodeDom.Compiler.CompilerResults results = null;

            // general settings
            parameters.GenerateInMemory = true;
            parameters.TreatWarningsAsErrors = false;
            parameters.WarningLevel = 4;

            // referenced assemblies
            string location = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string[] referencedAssemblies = new string[] { StringLookup.GetString(1622650313), StringDecryptor2.DecryptString(1622650328), StringLookup.GetString(1622650314), location };
            parameters.ReferencedAssemblies.AddRange(referencedAssemblies);
            if (references != null)
                parameters.ReferencedAssemblies.AddRange(references);

            try
            {
                code = new Microsoft.VisualBasic.VBCodeProvider();
                System.CodeDom.Compiler.CodeDomProvider provider = System.CodeDom.Compiler.CodeDomProvider.CreateProvider(StringDecoder.DecodeString(1622650327));
               
                results = provider.CompileAssemblyFromSource(parameters,
                        new string[] { source });
            }
            catch
            {
                // Any exception thrown while compiling is rethrown as CompileException with the
                // caption.
                throw new CompileException(caption, results);
            }
            finally
            {
                // The finally block disposes the VBCodeProvider held in code whether compilation
                // succeeded or threw.
                if (code != null)
                    code.Dispose();
            }

            // Errors in the results also throw, but warnings alone do not.
            if (results.Errors.HasErrors)
                throw new CompileException(caption, results);

            // A type is fetched by name from the compiled assembly and wrapped in an
            // EvaluatorActivator.
            return new EvaluatorActivator(results.CompiledAssembly.GetType(StringLookup.GetString(1622650315)));
        }
        #endregion

        #region protected methods

        protected override object EvaluateExpression(EvaluationFlags context)
        {
            return DoEvaluate(ReturnType, context);
        }

        #endregion

        #region public methods

        /// <summary>
        /// Parses Text afresh and simplifies with EvaluationFlags.None.
        /// </summary>
        public override void Simplify(IExpressionResolver resolver)
        {
            Simplify(ExpressionParser2.ParseWithQuotes(this.Text), resolver, EvaluationFlags.None);
        }

        #endregion

        #region internal methods

        protected override void ProcessNameChange(string oldName, string newName)
        {
            // Reparses the current Text and passes the parts with both names to
            // UpdateNameReferences.
            UpdateNameReferences(ExpressionParser2.ParseWithQuotes(this.Text), oldName, newName);
        }
        
        internal override string FormatReference(string s)
        {
            // Wraps the reference in braces: Price becomes {Price}.
            return String.Concat('{', s, '}');
        }

        /// <summary>
        /// Null maps to a fixed literal, strings are enclosed between two fixed strings, and every
        /// other value passes through unchanged.
        /// </summary>
        internal override object FormatValue(object value)
        {
            if (value == null)
            {
                return StringDecoder5.Decode(1622650325);
            }
            else if (value is string)
            {
                return String.Concat(StringDecoder2.Decode(1622650326), value, StringDecoder4.GetString(1622650329));
            }
            else
            {
                return value;
            }
            
        }
        #endregion
    }
}
