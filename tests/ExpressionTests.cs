using System;
using System.Collections.Generic;
using System.IO;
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
            ComplexTextExpression text = new ComplexTextExpression(CreateLetter(), "Dear {Customer:Name}, you owe ${Customer:Amount|0.00} ($[Customer:Name]).");
            Assert.Equal("Dear Ann, you owe $" + 12.5m.ToString("0.00") + " (Ann).", text.Evaluate());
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
        public void LoneDollarSignStaysTextAndTheLenientPathCoercesLikeTheStrictOne()
        {
            Assert.Equal("5$ or $5", ((App.Support.LiteralText)App.Support.ExpressionParser2.ParseTemplate("5$ or $5")[0]).Text);
            MergeNode letter = CreateLetter();
            Bindings.DataReference active = new Bindings.DataReference("Customer", "Active", null, App.Support.CoercionTarget.Bool, null);
            Assert.Equal(true, active.EvaluateOrThrow(letter, EvaluationFlags.None, null));
            Assert.Equal(true, active.Evaluate(letter, EvaluationFlags.None, null));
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

        /// <summary>An output document beside the customer, its title referring to the customer.</summary>
        private static OutputDocument CreateDocument(string title)
        {
            MergeNode letter = CreateLetter();
            OutputDocument document = MergeNode.Create<OutputDocument>();
            letter.Children.Add(document);
            document.Title.Text = title;
            return document;
        }

        [Fact]
        public void PreviewOfANodeHandsOnItsExpressionsLeavingOutWhatDoesNotResolve()
        {
            List<string> previewed = new List<string>();
            CreateDocument("{Customer:Name}/{Nobody:Name}/{Customer:Age}").Preview(new PreviewContext(previewed.Add));
            Assert.Contains("Ann//", previewed);
        }

        [Fact]
        public void RenamingANodeRewritesTheReferencesToIt()
        {
            OutputDocument document = CreateDocument("Dear {Customer:Name}, $$5 or $5");
            ((MergeNode)document.FindNode("Customer", null)).Name = "Client";
            Assert.Equal("Dear {Client:Name}, $$5 or $$5", document.Title.Text);
            Assert.Equal("Dear Ann, $5 or $5", document.Title.Evaluate());
        }

        [Fact]
        public void ExpressionIsSavedAndLoadedThroughItsTextInTheProjectFile()
        {
            Project project = ProjectCommands.CreateProject("Main");
            ProjectCommands.GetOutputDocument(project).Title.Text = "Dear {Data:Name}";
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                project.SaveAs(file);
                OutputDocument loaded = ProjectCommands.GetOutputDocument(Project.Load(file));
                Assert.Equal("Dear {Data:Name}", loaded.Title.Text);
                Assert.Same(loaded, loaded.Title.ExpressionResolver);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
