using System.Text;
using System.Windows.Forms;
using System.Drawing;

namespace App.Forms.Wrappers
{
    /// <summary>
    /// Control that displays as - 
    /// </summary>
    public class SeparatorLine : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        /// 
        private System.ComponentModel.Container components = null;

        public SeparatorLine()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code


        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = App.Resources.StringDecoder.GetString(2041806261);
            this.Size = new System.Drawing.Size(424, 32);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SeparatorLine_Paint);
        }

        #endregion

        /// <summary>
        /// A grey line with a light grey line one pixel below and to the right gives an etched
        /// look.
        /// </summary>
        private void SeparatorLine_Paint(object sender, PaintEventArgs e)
        {
            Pen pen = new Pen(Color.Gray);
            e.Graphics.DrawLine(pen, 0, 0, this.Width - 1, 0);
            pen.Color = Color.LightGray;
            e.Graphics.DrawLine(pen, 1, 1, this.Width, 1);
        }
    }
}
