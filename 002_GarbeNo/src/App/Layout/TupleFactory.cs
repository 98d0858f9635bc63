/*
 * Generic helpers that build two- and three-value cache entries, so callers can let the compiler
 * infer the type arguments.
 */
namespace App.Layout
{
	internal sealed class TupleFactory
	{
		internal static CacheEntry<TFirst, TSecond> MakePair<TFirst, TSecond>(TFirst first, TSecond second)
		{
			return new CacheEntry<TFirst, TSecond>(first, second);
		}

		internal static TaggedCacheEntry<TFirst, TSecond, TThird> MakeTriple<TFirst, TSecond, TThird>(TFirst first, TSecond second, TThird third)
		{
			return new TaggedCacheEntry<TFirst, TSecond, TThird>(first, second, third);
		}
	}
}
