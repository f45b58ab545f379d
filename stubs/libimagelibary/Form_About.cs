// Stand-in for the About dialog of the maker's libimagelibary, which can't be had: it shows the
// program's name and version and closes with OK.
namespace libimagelibary.Forms
{
    using System.Drawing;
    using System.Windows.Forms;

    public class Form_About : Form
    {
        private Label labelProduct;
        private Button buttonOK;

        public Form_About()
        {
            this.labelProduct = new Label();
            this.buttonOK = new Button();
            this.labelProduct.AutoSize = true;
            this.labelProduct.Location = new Point(12, 12);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Text = Application.ProductName + " " + Application.ProductVersion;
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(12, 40);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Text = "OK";
            this.AcceptButton = this.buttonOK;
            this.ClientSize = new Size(240, 75);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_About";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
        }
    }
}
