/*
 * Declares a single parameterless SetDirty member for implementers to provide.
 */
namespace App.Layout
{
    internal interface IDirtyable
    {
        void SetDirty();
    }
}
