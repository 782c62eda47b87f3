using System;
using System.Drawing;
using System.Windows.Forms;

namespace SysAdminViewer
{
    /// <summary>
    /// The About dialog, which shows the program's name and version.
    /// </summary>
    internal sealed class About : Form
    {
        #region Designer variables
        private Label labelProduct;
        private Button buttonOk;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the dialog and fills in the name and version of the program's assembly.
        /// </summary>
        internal About()
        {
            InitializeComponent();
            this.Text = "About " + Application.ProductName;
            labelProduct.Text = Application.ProductName + Environment.NewLine
                + "Version " + Application.ProductVersion;
        }
        #endregion

        #region Designer Methods
        /// <summary>
        /// Creates and lays out the label and the OK button.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelProduct = new Label();
            this.buttonOk = new Button();
            this.SuspendLayout();

            // labelProduct
            this.labelProduct.Location = new Point(12, 12);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new Size(260, 48);

            // buttonOk
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(197, 70);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(75, 25);
            this.buttonOk.Text = "OK";

            // About
            this.AcceptButton = this.buttonOk;
            this.ClientSize = new Size(284, 107);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
