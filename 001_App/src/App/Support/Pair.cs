/*
 * Holds two or three values fixed at construction. Triple extends Pair, so it can be passed
 * wherever a Pair of the same first two types is expected, and its third value is reachable only
 * through GetThird.
 */
namespace App.Support
{
    /// <summary>
    /// Holds two values
    /// </summary>
    internal class Pair<TFirst, TSecond>
    {
        private readonly TFirst first;
        private readonly TSecond second;

        internal Pair(TFirst first, TSecond second)
        {
            this.first = first;
            this.second = second;
        }

        internal TFirst GetFirst()
        {
            return first;
        }

        internal TSecond GetSecond()
        {
            return second;
        }
    }

    /// <summary>
    /// Holds three values
    /// </summary>
    internal sealed class Triple<TFirst, TSecond, TThird> : Pair<TFirst, TSecond>
    {
        private readonly TThird third;

        internal Triple(TFirst first, TSecond second, TThird third)
            : base(first, second)
        {
            this.third = third;
        }

        internal TThird GetThird()
        {
            return third;
        }
    }
}
