using System.Windows.Forms;
using App.Forms.Editors;
using App.Forms.Wrappers;
using GarbeNo.PDFMergician.Core;

namespace FieldEditorControls
{
	partial class GridPanel
	{
		private ExpressionBinder reasonBinder;
		private ExpressionBinder locationBinder;
		private ExpressionBinder contactBinder;
		private ExpressionBinder keyStoreBinder;
		private ExpressionBinder passwordBinder;
		private ExpressionBinder signBinder;

		/// <summary>
		/// Shows the signing settings of the signature; an edit writes the setting's expression. A
		/// null signature empties and disables the editors.
		/// </summary>
		internal void SetField(Signature signature)
		{
			reasonBinder.Expression = signature == null ? null : signature.Reason;
			locationBinder.Expression = signature == null ? null : signature.Location;
			contactBinder.Expression = signature == null ? null : signature.ContactInfo;
			keyStoreBinder.Expression = signature == null ? null : signature.KeyStore;
			passwordBinder.Expression = signature == null ? null : signature.KeyStorePassword;
			signBinder.Expression = signature == null ? null : signature.Sign;
		}

		private void InitializeComponent()
		{
			this.table = new TableLayoutPanel();
			this.headerLabel = new Label();
			this.label1 = new CaptionLabel();
			this.label2 = new CaptionLabel();
			this.label3 = new CaptionLabel();
			this.label4 = new CaptionLabel();
			this.label5 = new CaptionLabel();
			this.label6 = new CaptionLabel();
			this.editor1 = new CaptionEditor();
			this.editor2 = new CaptionEditor();
			this.editor3 = new CaptionEditor();
			this.editor4 = new CaptionEditor();
			this.editor5 = new CaptionEditor();
			this.editor6 = new CaptionEditor();
			this.editor7 = new CaptionEditor();
			this.table.SuspendLayout();
			this.SuspendLayout();
			// 
			// table
			// 
			this.table.AutoSize = true;
			this.table.ColumnCount = 2;
			this.table.ColumnStyles.Add(new ColumnStyle());
			this.table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.table.Controls.Add(this.headerLabel, 0, 0);
			this.table.SetColumnSpan(this.headerLabel, 2);
			this.table.Controls.Add(this.label1, 0, 1);
			this.table.Controls.Add(this.label2, 0, 2);
			this.table.Controls.Add(this.label3, 0, 3);
			this.table.Controls.Add(this.label4, 0, 4);
			this.table.Controls.Add(this.label5, 0, 5);
			this.table.Controls.Add(this.label6, 0, 6);
			this.table.Controls.Add(this.editor1, 1, 1);
			this.table.Controls.Add(this.editor2, 1, 2);
			this.table.Controls.Add(this.editor3, 1, 3);
			this.table.Controls.Add(this.editor4, 1, 4);
			this.table.Controls.Add(this.editor5, 1, 5);
			this.table.Controls.Add(this.editor6, 1, 6);
			this.table.Controls.Add(this.editor7, 1, 7);
			this.table.Dock = DockStyle.Top;
			this.table.Name = "table";
			this.table.RowCount = 8;
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.RowStyles.Add(new RowStyle());
			this.table.Size = new System.Drawing.Size(360, 200);
			this.table.TabIndex = 0;
			// 
			// headerLabel
			// 
			this.headerLabel.AutoSize = true;
			this.headerLabel.Name = "headerLabel";
			this.headerLabel.TabIndex = 0;
			// 
			// label1
			// 
			this.label1.Name = "label1";
			this.label1.Text = "Reason";
			// 
			// label2
			// 
			this.label2.Name = "label2";
			this.label2.Text = "Location";
			// 
			// label3
			// 
			this.label3.Name = "label3";
			this.label3.Text = "Contact";
			// 
			// label4
			// 
			this.label4.Name = "label4";
			this.label4.Text = "Certificate";
			// 
			// label5
			// 
			this.label5.Name = "label5";
			this.label5.Text = "Password";
			// 
			// label6
			// 
			this.label6.Name = "label6";
			this.label6.Text = "Sign";
			// 
			// editor1
			// 
			this.editor1.Dock = DockStyle.Fill;
			this.editor1.Name = "editor1";
			this.editor1.TabIndex = 1;
			// 
			// editor2
			// 
			this.editor2.Dock = DockStyle.Fill;
			this.editor2.Name = "editor2";
			this.editor2.TabIndex = 2;
			// 
			// editor3
			// 
			this.editor3.Dock = DockStyle.Fill;
			this.editor3.Name = "editor3";
			this.editor3.TabIndex = 3;
			// 
			// editor4
			// 
			this.editor4.Dock = DockStyle.Fill;
			this.editor4.Name = "editor4";
			this.editor4.TabIndex = 4;
			// 
			// editor5
			// 
			this.editor5.Dock = DockStyle.Fill;
			this.editor5.Name = "editor5";
			this.editor5.TabIndex = 5;
			// 
			// editor6
			// 
			this.editor6.Dock = DockStyle.Fill;
			this.editor6.Name = "editor6";
			this.editor6.TabIndex = 6;
			// 
			// editor7
			// 
			this.editor7.Dock = DockStyle.Fill;
			this.editor7.Name = "editor7";
			this.editor7.TabIndex = 7;
			this.editor7.Visible = false;
			this.reasonBinder = new ExpressionBinder(this.editor1);
			this.locationBinder = new ExpressionBinder(this.editor2);
			this.contactBinder = new ExpressionBinder(this.editor3);
			this.keyStoreBinder = new ExpressionBinder(this.editor4);
			this.passwordBinder = new ExpressionBinder(this.editor5);
			this.signBinder = new ExpressionBinder(this.editor6);
			// 
			// GridPanel
			// 
			this.Controls.Add(this.table);
			this.Name = "GridPanel";
			this.Size = new System.Drawing.Size(360, 200);
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
