using System.Windows.Forms;

namespace App.Input
{
	/// <summary>
	/// The keys the design surface answers: Escape ends placing a new field, Ctrl+Z and Ctrl+Y
	/// ask for undo and redo.
	/// </summary>
	public static class SurfaceKeys
	{
		public static bool IsCancel(Keys keyData)
		{
			return keyData == Keys.Escape;
		}

		public static bool IsUndo(Keys keyData)
		{
			return keyData == (Keys.Control | Keys.Z);
		}

		public static bool IsRedo(Keys keyData)
		{
			return keyData == (Keys.Control | Keys.Y);
		}
	}
}
