// Stand-in for XRite.UI.Scalable.Form.DlgTemplate of the host framework: the base of its dialogs, with the close (OK) and cancel buttons and their captions, a help button, the title and the dialog size.
namespace XRite.UI.Scalable.Form
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using XRite.UI.Scalable.Control;

    public class DlgTemplate : System.Windows.Forms.Form
    {
        public delegate void OnHelpEvent(object sender, EventArgs e);

        public event OnHelpEvent eOnHelpEvent;

        protected ScalableLabel m_lblClose;
        protected ScalableButton m_btnClose;
        protected ScalableButton m_btnCancel;
        protected ScalableLabel m_lblCancel;
        private readonly ScalableButton m_btnHelp;
        private Size m_sizeOfDialog;

        public DlgTemplate()
        {
            m_btnClose = CreateButton("Close", "m_btnClose");
            m_btnCancel = CreateButton("Cancel", "m_btnCancel");
            m_btnHelp = CreateButton("Help", "m_btnHelp");
            m_lblClose = CreateLabel("m_lblClose");
            m_lblCancel = CreateLabel("m_lblCancel");
            m_btnClose.Click += new EventHandler(OnCloseClick);
            m_btnCancel.Click += new EventHandler(OnCancelClick);
            m_btnHelp.Click += new EventHandler(OnHelpClick);
            m_btnHelp.Visible = false;

            SuspendLayout();
            AutoScaleMode = AutoScaleMode.None;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            BackColor = Color.FromArgb(205, 205, 205);
            SizeOfDialog = new Size(500, 400);
            Controls.Add(m_btnClose);
            Controls.Add(m_lblClose);
            Controls.Add(m_btnCancel);
            Controls.Add(m_lblCancel);
            Controls.Add(m_btnHelp);
            ResumeLayout(false);
        }

        public string TitleText
        {
            get { return Text; }
            set { Text = value; }
        }

        /// Shows the close button, which ends the dialog with OK.
        public bool CloseMode
        {
            get { return m_btnClose.Visible; }
            set { m_btnClose.Visible = value; }
        }

        /// Shows the cancel button, which ends the dialog with Cancel.
        public bool CancelMode
        {
            get { return m_btnCancel.Visible; }
            set { m_btnCancel.Visible = value; }
        }

        public bool ShowHelpButton
        {
            get { return m_btnHelp.Visible; }
            set { m_btnHelp.Visible = value; }
        }

        /// The dialog's client size as designed; the close, cancel and help buttons go to its bottom right.
        public Size SizeOfDialog
        {
            get
            {
                return m_sizeOfDialog;
            }
            set
            {
                m_sizeOfDialog = value;
                ClientSize = value;
                int top = value.Height - m_btnClose.Height - 10;
                m_btnClose.Location = new Point(value.Width - m_btnClose.Width - 10, top);
                m_btnCancel.Location = new Point(m_btnClose.Left - m_btnCancel.Width - 10, top);
                m_btnHelp.Location = new Point(10, top);
            }
        }

        /// Shrinks the dialog (and what it holds) to fit the screen's working area; a dialog that fits stays as designed.
        public void AdjustFormToUsersResolution()
        {
            Screen screen = Screen.PrimaryScreen;
            if (screen == null)
            {
                return;
            }
            Rectangle area = screen.WorkingArea;
            Size size = Size;
            if (area.Width <= 0 || area.Height <= 0 || (size.Width <= area.Width && size.Height <= area.Height))
            {
                return;
            }
            float factor = Math.Min((float)area.Width / size.Width, (float)area.Height / size.Height);
            Scale(new SizeF(factor, factor));
        }

        protected virtual void OnClose(object sender, EventArgs e)
        {
            if (DialogResult == DialogResult.None)
            {
                DialogResult = DialogResult.OK;
            }
            Close();
        }

        protected virtual void OnCancel(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            m_btnClose.Selected = false;
            OnClose(sender, e);
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            m_btnCancel.Selected = false;
            OnCancel(sender, e);
        }

        private void OnHelpClick(object sender, EventArgs e)
        {
            m_btnHelp.Selected = false;
            if (eOnHelpEvent != null)
            {
                eOnHelpEvent(this, e);
            }
        }

        private static ScalableButton CreateButton(string text, string name)
        {
            ScalableButton button = new ScalableButton();
            button.Text = text;
            button.Name = name;
            button.Size = new Size(100, 40);
            return button;
        }

        private static ScalableLabel CreateLabel(string name)
        {
            ScalableLabel label = new ScalableLabel();
            label.Name = name;
            label.AutoSize = true;
            label.Visible = false;
            return label;
        }
    }
}
