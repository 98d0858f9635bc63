/*
 * Event delegates and small contracts: ITextCodec encodes and decodes strings, IValidator checks a
 * string, and IMatchSource raises Match with itself as the typed source and can be reset.
 */
using Barcodes;

namespace RandomCore
{
    public delegate void ArgumentHandler(object sender, ValueEventArgs e);

    public delegate void ChangeHandler(object sender, ValueEventArgs e);

    public interface ITextCodec
    {
        string Encode(string value);

        string Decode(string value);
    }

    public delegate void MatchHandler(IMatchSource source, object data);

    public interface IMatchSource
    {
        void Reset();

        event MatchHandler Match;
    }

    public delegate void ResultHandler(object sender, DataEventArgs e);

    public interface IValidator
    {
        bool IsValid(string value);
    }
}
