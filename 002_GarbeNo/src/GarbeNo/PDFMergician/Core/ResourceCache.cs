using System;
using System.Collections.Generic;

using App.Layout;

namespace GarbeNo.PDFMergician.Core
{
	/// <summary>
	/// Resources read from files, kept by the file's full path together with the file's time of
	/// last change: a changed file is read again. The most recently used entries are kept first.
	/// </summary>
	/// <typeparam name="T">The resource type.</typeparam>
	public class ResourceCache<T>
	{
		private readonly List<TaggedCacheEntry<string, T, long>> entries = new List<TaggedCacheEntry<string, T, long>>();
		private readonly bool copyOnRead;
		private readonly int capacity;

		/// <summary>
		/// Constructs a cache.
		/// </summary>
		/// <param name="copyOnRead">True when readers get a clone of a cloneable resource.</param>
		/// <param name="capacity">The number of resources kept; 0 keeps all.</param>
		public ResourceCache(bool copyOnRead, int capacity)
		{
			this.copyOnRead = copyOnRead;
			this.capacity = capacity;
		}

		/// <summary>
		/// Gets the resource of <paramref name="key"/> read when the file had the time
		/// <paramref name="modified"/>.
		/// </summary>
		/// <returns>False when there is none, or only one of another time.</returns>
		public virtual bool TryGetValue(string key, long modified, out T value)
		{
			int index = IndexOf(key);
			if (index >= 0 && entries[index].Key == modified)
			{
				TaggedCacheEntry<string, T, long> entry = entries[index];
				entries.RemoveAt(index);
				entries.Insert(0, entry);
				value = Read(entry.Value);
				return true;
			}
			value = default(T);
			return false;
		}

		/// <summary>
		/// Keeps the resource of <paramref name="key"/>, in place of one kept before; when the cache
		/// is full the least recently used resource is dropped.
		/// </summary>
		public virtual void Add(string key, long modified, T value)
		{
			int index = IndexOf(key);
			if (index >= 0)
			{
				entries.RemoveAt(index);
			}
			else if (capacity > 0 && entries.Count >= capacity)
			{
				entries.RemoveAt(entries.Count - 1);
			}
			entries.Insert(0, TupleFactory.MakeTriple(key, value, modified));
		}

		private int IndexOf(string key)
		{
			for (int i = 0; i < entries.Count; i++)
			{
				if (string.Equals(((CacheEntry<string, T>)entries[i]).Key, key, StringComparison.OrdinalIgnoreCase))
				{
					return i;
				}
			}
			return -1;
		}

		private T Read(T value)
		{
			ICloneable cloneable = value as ICloneable;
			return copyOnRead && cloneable != null ? (T)cloneable.Clone() : value;
		}
	}

	/// <summary>
	/// A <see cref="ResourceCache{T}"/> that several threads may use at once.
	/// </summary>
	public class SynchronizedResourceCache<T> : ResourceCache<T>
	{
		private readonly object sync = new object();

		/// <summary>
		/// Constructs a cache that keeps all resources and hands out clones of cloneable ones.
		/// </summary>
		public SynchronizedResourceCache()
			: this(true, 0)
		{
		}

		public SynchronizedResourceCache(bool copyOnRead, int capacity)
			: base(copyOnRead, capacity)
		{
		}

		public override bool TryGetValue(string key, long modified, out T value)
		{
			lock (sync)
			{
				return base.TryGetValue(key, modified, out value);
			}
		}

		public override void Add(string key, long modified, T value)
		{
			lock (sync)
			{
				base.Add(key, modified, value);
			}
		}
	}
}
