namespace App.Forms.Pickers
{
    /// <summary>
    /// The picker a menu editor is given for choosing its item; the editors only hold it.
    /// </summary>
    public class ItemPicker
    {
    }
}
