namespace App.Layout
{
    using System.Collections.Generic;
    using System;
    using System.Reflection;
    using GarbeNo.PDFMergician.Core;
    using App.Strings;

    /// <summary>Utility class used to clone objects.</summary>
    /// <remarks>
    /// This class can clone objects that have a protected copy constructor. It does not clone
    /// objects that only provide a public clone of copy constructor. The reason is that it is
    /// necessary to shield the internal behavior of what is going on during cloning from the application.
    /// 
    /// It caches constructor info objects internally.
    /// </remarks>
    internal sealed class ObjectCloner<T>
    {
        /// <summary>Cache of ConstructorInfo objects for cloning.</summary>
        private readonly Dictionary<Type, ConstructorInfo> constructorCache = new Dictionary<Type, ConstructorInfo>();

        /// <summary>
        /// Clones an object turning it into a new instance. The object's class
        /// must provide a protected copy constructor in order to facilitate cloning.
        /// </summary>
        /// <param name="source">The object to clone.</param>
        public T Clone(T source)
        {
            // A null source is returned as default(T) rather than throwing.
            if (source == null)
            {
                return default(T);
            }

            try
            {
                ConstructorInfo ci = GetCopyConstructor(source.GetType());
                // The copy constructor receives the source itself. The new object has the source's
                // runtime type, which may be a subclass of T.
                return (T)ci.Invoke(new object[] { source });
            }
            catch (TargetInvocationException te)
            {
                // The reflection wrapper is unwrapped, so the message and inner exception name the
                // real cause and the type being cloned.
                throw new CloneException(String.Format(StringTable.GetString(1622650246), source.GetType().FullName, te.InnerException.Message),
                    te.InnerException);
            }
        }

        /// <summary>Gets the copy constructor for the specified type.</summary>
        /// <param name="type">The type whose copy constructor should be obtained.</param>
        /// <returns>The copy constructor.</returns>
        private ConstructorInfo GetCopyConstructor(Type type)
        {
            // Obtain the constructor, using the cache if possible
            ConstructorInfo ci;
            // Entries are kept per runtime type, so every subclass gets its own cached
            // constructor.
            if (constructorCache.TryGetValue(type, out ci))
            {
                return ci;
            }

            // Obtain a copy constructor
            ci = type.GetConstructor(
                BindingFlags.NonPublic | BindingFlags.Instance,
                null,
                new Type[] { type },
                null);
            // Only non-public instance constructors that take exactly the runtime type are found.
            // A public copy constructor is not used.
            if (ci == null)
            {
                throw new MergeException(StringDecryptor2.DecryptString(1622650253) + type.FullName);
            }
            
            // Add to cache
            constructorCache.Add(type, ci);
            return ci;
        }
    }
}
