// Stand-in for the LibraryUI user controls of the host framework: the library panel's interface, the item-name control (a text box, with a title and a done button when it is made by UIFactory) and its factory.
namespace LibraryUI
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using XRite.UI.Scalable;
    using XRite.UI.Scalable.Control;

    public interface ILibraryUserControl
    {
        bool CreateEnabled { set; }
        bool EditEnabled { set; }
        bool DeleteEnabled { set; }
        bool DuplicateEnabled { set; }
        bool RenameEnabled { set; }
        bool ImportEnabled { set; }
        bool ExportEnabled { set; }
        bool ReportEnabled { set; }

        void SetItemSelectionNumber(int iCurrentNumber, int iTotalNumber);

        LibraryEventHandler GetLibraryEventHandler();

        void ReloadSelectionList(ArrayList list, int iIndexToSelect);
    }

    public interface INameUserControl
    {
        string ItemName { get; set; }
    }

    public class NameUserControl : ScalablePanel, INameUserControl
    {
        private readonly Label m_lblTitle;
        private readonly TextBox m_txtItemName;
        private readonly ScalableButton m_btnDone;

        public NameUserControl()
        {
            m_lblTitle = new Label();
            m_lblTitle.Dock = DockStyle.Top;
            m_lblTitle.Height = 28;
            m_lblTitle.TextAlign = ContentAlignment.MiddleLeft;
            m_lblTitle.Font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold);
            m_lblTitle.Visible = false;
            m_txtItemName = new TextBox();
            m_txtItemName.Dock = DockStyle.Top;
            m_txtItemName.Font = new Font(FontFamily.GenericSansSerif, 12f);
            m_txtItemName.KeyDown += new KeyEventHandler(OnItemNameKeyDown);
            m_btnDone = new ScalableButton();
            m_btnDone.Text = "OK";
            m_btnDone.Size = new Size(100, 36);
            m_btnDone.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            m_btnDone.Visible = false;
            m_btnDone.Click += new EventHandler(OnDoneClick);
            Controls.Add(m_btnDone);
            Controls.Add(m_txtItemName);
            Controls.Add(m_lblTitle);
            Padding = new Padding(6);
            Size = new Size(360, 80);
        }

        public string ItemName
        {
            get { return m_txtItemName.Text; }
            set { m_txtItemName.Text = value ?? string.Empty; }
        }

        public bool ItemNameTextBoxEnabled
        {
            set { m_txtItemName.Enabled = value; }
        }

        /// The dialog has just opened: the name box takes the focus, its text selected for typing over.
        public void FireEditBoxClick()
        {
            m_txtItemName.Focus();
            m_txtItemName.SelectAll();
        }

        /// Shows a title above the name box and a done button that closes the dialog holding the control with OK.
        internal void ShowAsNameDialog(string title, string doneButtonText)
        {
            m_lblTitle.Text = title ?? string.Empty;
            m_lblTitle.Visible = m_lblTitle.Text.Length > 0;
            m_btnDone.Text = string.IsNullOrEmpty(doneButtonText) ? "OK" : doneButtonText;
            m_btnDone.Visible = true;
            Size = new Size(360, 130);
            m_btnDone.Location = new Point(ClientSize.Width - m_btnDone.Width - 6, ClientSize.Height - m_btnDone.Height - 6);
        }

        private void OnItemNameKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && m_btnDone.Visible)
            {
                e.SuppressKeyPress = true;
                OnDoneClick(sender, e);
            }
        }

        private void OnDoneClick(object sender, EventArgs e)
        {
            m_btnDone.Selected = false;
            Form form = FindForm();
            if (form != null)
            {
                form.DialogResult = DialogResult.OK;
                form.Close();
            }
        }
    }

    public class UIFactory
    {
        public virtual INameUserControl CreateNameUserControl(string title, string currentName, bool itemNameTextBoxEnabled)
        {
            return CreateNameUserControl(title, currentName, itemNameTextBoxEnabled, null);
        }

        public virtual INameUserControl CreateNameUserControl(string title, string currentName, bool itemNameTextBoxEnabled, string doneButtonText)
        {
            NameUserControl nameUserControl = new NameUserControl();
            nameUserControl.ItemName = currentName;
            nameUserControl.ItemNameTextBoxEnabled = itemNameTextBoxEnabled;
            nameUserControl.ShowAsNameDialog(title, doneButtonText);
            return nameUserControl;
        }
    }
}
