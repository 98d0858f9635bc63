/*
 * Event-handler delegates pairing an object sender with typed event arguments, plus IByteSink,
 * which takes single values, whole arrays or array ranges and has a Finish call.
 */
namespace Barcodes
{
    public delegate void DataHandler(object sender, DataEventArgs e);

    public delegate void ProgressHandler(object sender, ProgressEventArgs e);

    public interface IByteSink
    {
        void Finish();

        void Write(int value);

        void Write(byte[] value);

        void WriteRange(byte[] buffer, int offset, int count);
    }

    public delegate void ActionHandler(object sender, ActionEventArgs e);
}
