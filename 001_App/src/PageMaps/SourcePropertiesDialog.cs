using System.Drawing;
using System.Windows.Forms;
using GarbeNo.PDFMergician.Core;

namespace PageMaps
{
    /// <summary>
    /// Shows every property of a data source in a grid and lets the user change them.
    /// </summary>
    public class SourcePropertiesDialog : Form
    {
        private PropertyGrid propertyGrid;
        private App.Forms.Options.ActionButton closeButton;

        public SourcePropertiesDialog()
        {
            propertyGrid = new PropertyGrid();
            closeButton = new App.Forms.Options.ActionButton();
            SuspendLayout();
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.Name = "propertyGrid";
            propertyGrid.ToolbarVisible = false;
            closeButton.Dock = DockStyle.Bottom;
            closeButton.DialogResult = DialogResult.OK;
            closeButton.Name = "closeButton";
            closeButton.Text = "OK";
            AcceptButton = closeButton;
            CancelButton = closeButton;
            ClientSize = new Size(360, 400);
            Controls.Add(propertyGrid);
            Controls.Add(closeButton);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Name = "SourcePropertiesDialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Data source";
            ResumeLayout(false);
        }

        /// <summary>
        /// Shows the dialog for <paramref name="source"/>; changes are written into the source as
        /// they are made. Nothing is shown for a null source.
        /// </summary>
        public void EditSource(DataSource source)
        {
            if (source == null)
            {
                return;
            }
            propertyGrid.SelectedObject = source;
            ShowDialog();
        }
    }
}
