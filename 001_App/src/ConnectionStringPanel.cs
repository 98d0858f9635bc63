using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarbeNo.PDFMergician.Core;

namespace DataSourceControls
{
	/// <summary>
	/// Edits the connection string of an OLE DB source.
	/// </summary>
	public class ConnectionStringPanel : App.Controls.ObservableControl
	{
		private Label connectionLabel;
		private App.Forms.Editors.CaptionEditor connectionEditor;
		private OleDbDataSource dataSource;

		public ConnectionStringPanel()
		{
			connectionLabel = new Label();
			connectionEditor = new App.Forms.Editors.CaptionEditor();
			SuspendLayout();
			connectionLabel.AutoSize = true;
			connectionLabel.Location = new System.Drawing.Point(3, 6);
			connectionLabel.Name = "connectionLabel";
			connectionLabel.Text = "Connection string:";
			connectionEditor.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			connectionEditor.Location = new System.Drawing.Point(110, 3);
			connectionEditor.Name = "connectionEditor";
			connectionEditor.Size = new System.Drawing.Size(250, 20);
			connectionEditor.Closing += new CancelEventHandler(OnConnectionClosing);
			Controls.Add(connectionLabel);
			Controls.Add(connectionEditor);
			Name = "ConnectionStringPanel";
			Size = new System.Drawing.Size(366, 28);
			ResumeLayout(false);
		}

		/// <summary>
		/// Gets or sets the source whose connection string is edited.
		/// </summary>
		[Browsable(false)]
		public OleDbDataSource DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				connectionEditor.Text = dataSource == null ? string.Empty : dataSource.ConnectionString;
				connectionEditor.Enabled = dataSource != null;
			}
		}

		/// <summary>
		/// True once a connection string is given.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return dataSource != null && !string.IsNullOrEmpty(dataSource.ConnectionString); }
		}

		private void OnConnectionClosing(object sender, CancelEventArgs e)
		{
			if (dataSource != null && dataSource.ConnectionString != connectionEditor.Text)
			{
				dataSource.ConnectionString = connectionEditor.Text;
				OnChanged();
			}
		}
	}
}
