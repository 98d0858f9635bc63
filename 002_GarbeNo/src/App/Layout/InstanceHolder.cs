namespace App.Layout
{
    using System;
    using GarbeNo.PDFMergician.Core;

    /// <summary>Used to create static and thread-static singletons.</summary>
    /// <remarks>
    /// This class implements the Singleton design pattern.
    /// See http://msdn.microsoft.com/en-us/library/ff650316.aspx.
    /// Classes created using this generic class may be instantiated anywhere,
    /// whether in static or instance methods. However, such instances will
    /// nevertheless be shared, using the singleton design pattern.
    /// </remarks>
    /// <typeparam name="T">
    /// The type of the class being turned into a singleton. Instances of the
    /// singleton are always instantiated by calling T's default constructor,
    /// which must be accessible in order for the singleton to be created.
    /// </typeparam>
    /// <threadsafety static="true" instance="true" />
    internal sealed class InstanceHolder<T> where T : new()
    {
        /// <summary>
        /// Created once when the type is initialised. It is shared by every caller that does not
        /// take the thread-static path below.
        /// </summary>
        private static readonly T sharedInstance = new T();

        /// <summary>
        /// Each thread has its own copy of this field, and it starts as null on every thread.
        /// </summary>
        [ThreadStatic]
        private static T threadInstance;

        internal static T Instance
        {
            get
            {
                // If the PDF Merician instance uses thread-static caching, or if
                // the PDF Merician API is being used from an ASP.NET context, we will
                // have to insert a thread-static singleton. The reason for making
                // this choice for ASP.NET is because while ASP.NET executes calls in
                // the same thread, different webpages may share the same threads.
                // Therefore, calls from ASP.NET will use a thread-static singleton.
                if (CachingPolicy.UseThreadStatic || System.Web.HttpContext.Current != null)
                {
                    // No lock is needed here because only the current thread can see this field.
                    // Each thread creates its instance on first use.
                    if (threadInstance == null)
                    {
                        threadInstance = new T();
                    }
                    return threadInstance;
                }

                return sharedInstance;
            }
        }
    }
}
