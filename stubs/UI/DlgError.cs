// Stand-in for XRite.UI.Control.DlgError of the host framework: a dialog that shows an error and its details.
namespace XRite.UI.Control
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class DlgError : System.Windows.Forms.Form
    {
        public DlgError(Exception exception)
            : this(exception.Message, exception.ToString())
        {
        }

        internal DlgError(string message, string details)
        {
            Text = "Error";
            FormBorderStyle = FormBorderStyle.Sizable;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(520, 300);

            Label lblMessage = new Label();
            lblMessage.Text = message;
            lblMessage.Dock = DockStyle.Top;
            lblMessage.Height = 70;
            lblMessage.Padding = new Padding(8);
            TextBox txtDetails = new TextBox();
            txtDetails.Multiline = true;
            txtDetails.ReadOnly = true;
            txtDetails.ScrollBars = ScrollBars.Both;
            txtDetails.WordWrap = false;
            txtDetails.Text = details ?? string.Empty;
            txtDetails.Dock = DockStyle.Fill;
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            Panel pnlButtons = new Panel();
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 40;
            btnOK.Dock = DockStyle.Right;
            pnlButtons.Controls.Add(btnOK);
            Controls.Add(txtDetails);
            Controls.Add(pnlButtons);
            Controls.Add(lblMessage);
            AcceptButton = btnOK;
        }
    }
}
