/*
 * Base for data references: each one supplies its text syntax, and node renaming is refused by
 * default.
 */
namespace Bindings
{
    internal abstract class DataReferenceBase
    {
        internal abstract string Syntax { get; }

        internal virtual bool RenameNode(string oldName, string newName)
        {
            return false;
        }
    }
}
