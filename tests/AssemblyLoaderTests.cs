using System;
using System.Reflection;
using System.Runtime.Serialization;
using Editor.Shell;
using GarbeNo.PDFMergician.Core;
using GarbeNo.PDFMergician.Printing;
using Xunit;

namespace Tests
{
    /// <summary>
    /// AssemblyLoader.Loader is static: the tests that set it share one collection, so they never
    /// run at the same time.
    /// </summary>
    [Collection("AssemblyLoader")]
    public class AssemblyLoaderTests
    {
        /// <summary>
        /// The printer exporter loads the designer's DocumentPrinter through AssemblyLoader; in the
        /// designer, MainForm.OnLoad has set AssemblyLoader.Loader to its LoadAssembly.
        /// </summary>
        [Fact]
        public void PrinterLoadsThroughTheDesignersLoader()
        {
            // The delegate MainForm.OnLoad installs: its own (private) LoadAssembly. The form is
            // not shown, so it is taken uninitialized; LoadAssembly reads only its type.
            MainForm form = (MainForm)FormatterServices.GetUninitializedObject(typeof(MainForm));
            GC.SuppressFinalize(form);
            LoadAssemblyDelegate previous = AssemblyLoader.Loader;
            AssemblyLoader.Loader = (LoadAssemblyDelegate)Delegate.CreateDelegate(typeof(LoadAssemblyDelegate), form, "LoadAssembly");
            try
            {
                // The call PrintingExporter.CreateDocumentPrinter makes.
                Assembly assembly = AssemblyLoader.LoadAssembly(PrintingExporter.DocumentPrinterAssembly);
                IDocumentPrinter printer = (IDocumentPrinter)Activator.CreateInstance(assembly.GetType(PrintingExporter.DocumentPrinterType, true));

                Assert.Same(typeof(MainForm).Assembly, assembly);
                Assert.IsType<DocumentPrinter>(printer);
            }
            finally
            {
                AssemblyLoader.Loader = previous;
            }
        }
    }
}
