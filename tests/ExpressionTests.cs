using System;
using System.IO;
using System.Xml.Serialization;
using GarbeNo.Common.Util;
using GarbeNo.PDFMergician.Core;
using GarbeNo.PDFMergician.Expressions;
using Xunit;

namespace Tests
{
    public class ExpressionTests
    {
        /// <summary>A node that holds other nodes.</summary>
        public sealed class Folder : MergeNode
        {
            public override bool IsChildTypeAllowed(Type type)
            {
                return true;
            }
        }

        /// <summary>A node that answers the queries Name, Amount and Active.</summary>
        public sealed class Customer : MergeNode
        {
            public override object ResolveQuery(string query, ResolveContext context)
            {
                switch (query)
                {
                    case "Name": return "Ann";
                    case "Amount": return 12.5m;
                    case "Active": return "true";
                }
                return base.ResolveQuery(query, context);
            }
        }

        /// <summary>Root with a customer and, in a sub-folder, the node whose expressions are evaluated.</summary>
        private static MergeNode CreateLetter()
        {
            Folder root = new Folder();
            root.Name = "Root";
            Customer customer = new Customer();
            customer.Name = "Customer";
            root.Children.Add(customer);
            Folder letters = new Folder();
            letters.Name = "Letters";
            root.Children.Add(letters);
            Folder letter = new Folder();
            letter.Name = "Letter";
            letters.Children.Add(letter);
            return letter;
        }

        [Fact]
        public void TextExpressionJoinsLiteralTextAndAnotherNodesValues()
        {
            ComplexTextExpression text = new ComplexTextExpression(CreateLetter(), "Dear {Customer:Name}, you owe {Customer:Amount|0.00} ($[Customer:Name]).");
            Assert.Equal("Dear Ann, you owe " + 12.5m.ToString("0.00") + " (Ann).", text.Evaluate());
        }

        [Fact]
        public void BooleanExpressionCoercesTheReferencedValue()
        {
            MergeNode letter = CreateLetter();
            Assert.True(new BooleanExpression(letter) { Text = "{Customer:Active}" }.Evaluate());
            Assert.False(new BooleanExpression(letter, false).Evaluate());
            Assert.Throws<ExpressionResolverException>(() => new BooleanExpression(letter) { Text = "{Customer:Name}" }.Evaluate());
        }

        [Fact]
        public void UnitExpressionsEvaluateToPointsAndOnlyRelativeOnesTakePercent()
        {
            Unit unit;
            Assert.Equal(36, new UnitExpression(CreateLetter(), "12.7 mm").Evaluate(EvaluationFlags.None, out unit), 6);
            Assert.Equal(Unit.Millimeter, unit);
            Assert.Equal(100, new RelativeUnitExpression(CreateLetter(), "50 %").Evaluate(200), 6);
            Assert.Throws<ExpressionResolverException>(() => new UnitExpression(CreateLetter(), "50 %").Evaluate(EvaluationFlags.None, out unit));
        }

        [Fact]
        public void SyntaxErrorsAndUnknownReferencesFailWithTheLibrarysException()
        {
            MergeNode letter = CreateLetter();
            Assert.Throws<ExpressionResolverException>(() => new ComplexTextExpression(letter, "Dear {Customer:Name").Evaluate());
            Assert.Throws<ExpressionResolverException>(() => new ComplexTextExpression(letter, "Dear Customer:Name}").Evaluate());
            Assert.Throws<ExpressionResolverException>(() => new ComplexTextExpression(letter, "Dear {Nobody:Name}").Evaluate());
            Assert.Throws<ExpressionResolverException>(() => new ComplexTextExpression(letter, "Dear {Customer:Age}").Evaluate());
        }

        [Fact]
        public void PreviewLeavesOutWhatDoesNotResolve()
        {
            string previewed = null;
            new ComplexTextExpression(CreateLetter(), "{Customer:Name}/{Nobody:Name}/{Customer:Age}").Preview(new PreviewContext(delegate(string result) { previewed = result; }));
            Assert.Equal("Ann//", previewed);
        }

        [Fact]
        public void RenamingANodeRewritesTheReferencesToIt()
        {
            MergeNode letter = CreateLetter();
            ComplexTextExpression text = new ComplexTextExpression(letter, "Dear {Customer:Name}, $$5 and {Other:Name}");
            text.RenameNode("Customer", "Client");
            Assert.Equal("Dear {Client:Name}, $$5 and {Other:Name}", text.Text);
        }

        /// <summary>An owner that saves an expression under its base type, as a project file does.</summary>
        public sealed class Owner
        {
            public Expression Value { get; set; }
        }

        [Fact]
        public void ExpressionIsSavedAndLoadedThroughItsText()
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Owner));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, new Owner { Value = new ComplexTextExpression(CreateLetter(), "Dear {Customer:Name}") });
            Owner loaded = (Owner)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.IsType<ComplexTextExpression>(loaded.Value);
            Assert.Equal("Dear {Customer:Name}", loaded.Value.Text);
            Assert.Null(loaded.Value.ExpressionResolver);
        }
    }
}
