/*
 * Supporting types for bidirectional text plus small edit and callback contracts: BidiCell records
 * one character with its level, BidiCode and ControlKind, and BidiControls names the Unicode
 * directional formatting characters such text may contain.
 */
namespace App.Scripts
{
    internal enum BidiCode
    {
        Code00 = 0,
        Code01 = 1,
        Code02 = 2,
        Code03 = 3,
        Code04 = 4,
        Code05 = 5,
        Code06 = 6,
        Code07 = 7,
        Code08 = 8,
        Code09 = 9,
        Code10 = 10,
        Code11 = 11,
        Code12 = 12,
        Code13 = 13,
        Code14 = 14,
        Code15 = 15,
        Code16 = 16,
        Code17 = 17,
        Code18 = 18
    }

    public interface IEditSession
    {
        void Commit();

        void Rollback();
    }

    public interface IEditable
    {
        IEditSession BeginEdit();
    }

    /// <summary>
    /// Handles the run of items from index start up to and including the index passed as count.
    /// </summary>
    internal delegate void ItemHandler<TItem, TData>(TItem[] items, int start, int count, TData data);

    /// <summary>
    /// Under the Unicode bidirectional algorithm, each embedding or override character opens a
    /// level that PopDirectional closes, while the two marks only carry a strong direction.
    /// </summary>
    internal static class BidiControls
    {
        public const char RightToLeftMark = '\u200F';
        public const char RightToLeftEmbedding = '\u202B';
        public const char RightToLeftOverride = '\u202E';
        public const char LeftToRightMark = '\u200E';
        public const char LeftToRightEmbedding = '\u202A';
        public const char LeftToRightOverride = '\u202D';
        public const char PopDirectional = '\u202C';
    }

    internal enum ControlKind
    {
        Normal = 0,
        Embedded = 1,
        Override = 2
    }

    /// <summary>
    /// This is a delegate despite its interface-style name, so any method or lambda with this
    /// signature can be passed.
    /// </summary>
    internal delegate bool IEqualityTest<T>(T x, T y);

    internal struct TaggedBox<T> where T : class
    {
        public byte Flag;
        public T Payload;
    }

    internal struct BidiCell
    {
        public char Character;
        public byte Level;
        public BidiCode Kind;
        public ControlKind Control;
    }
}
