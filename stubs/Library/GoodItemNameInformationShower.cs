// Stand-in for the host's name dialog (ATSIICore.IGoodItemNameInformationShower and the host screen behind it).
namespace ATSIICore
{
    using System.Drawing;
    using System.Windows.Forms;
    using ATSIICore.Library.Model;
    using LibraryUI;

    /// <summary>Shows a name control and says whether the user confirmed the name.</summary>
    public interface IGoodItemNameInformationShower
    {
        bool Show(INameUserControl nameUserControl);
    }

    /// <summary>
    /// Shows the dialog that holds the name control (DlgNameAndLAB, DlgNameAndMeasureTarget); a control on its own
    /// (UIFactory's, with its done button) is shown in a small window with a Cancel button. The dialog comes back
    /// until the name is one the library model accepts, or the user cancels.
    /// </summary>
    public class GoodItemNameInformationShower : IGoodItemNameInformationShower
    {
        private readonly IWin32Window m_owner;
        private readonly LibraryModel m_model;

        /// <param name="owner">The window the dialogs are shown over; may be null.</param>
        /// <param name="model">The library whose IsInvalidItemName judges the names.</param>
        public GoodItemNameInformationShower(IWin32Window owner, LibraryModel model)
        {
            m_owner = owner;
            m_model = model;
        }

        public bool Show(INameUserControl nameUserControl)
        {
            Control control = (Control)nameUserControl;
            Form form = control.FindForm();
            if (form != null)
            {
                return ShowUntilGoodName(form, nameUserControl);
            }
            using (Form window = CreateWindow(control))
            {
                bool confirmed = ShowUntilGoodName(window, nameUserControl);
                window.Controls.Remove(control);
                return confirmed;
            }
        }

        private bool ShowUntilGoodName(Form form, INameUserControl nameUserControl)
        {
            while (ShowDialog(form) == DialogResult.OK)
            {
                if (!m_model.IsInvalidItemName(nameUserControl.ItemName))
                {
                    return true;
                }
                string message = string.Format("The name [ {0} ] cannot be used: it is empty, has characters that are not allowed or is already used in this library.", nameUserControl.ItemName);
                if (m_owner != null)
                {
                    MessageBox.Show(m_owner, message, "Target Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show(message, "Target Editor", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return false;
        }

        private DialogResult ShowDialog(Form form)
        {
            return m_owner != null ? form.ShowDialog(m_owner) : form.ShowDialog();
        }

        private static Form CreateWindow(Control control)
        {
            Form window = new Form();
            window.Text = "Target Editor";
            window.FormBorderStyle = FormBorderStyle.FixedDialog;
            window.StartPosition = FormStartPosition.CenterParent;
            window.MinimizeBox = false;
            window.MaximizeBox = false;
            window.ShowInTaskbar = false;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Size = new Size(100, 36);
            control.Location = new Point(0, 0);
            window.ClientSize = new Size(control.Width, control.Height + cancel.Height + 12);
            cancel.Location = new Point(6, control.Height + 6);
            window.Controls.Add(control);
            window.Controls.Add(cancel);
            window.CancelButton = cancel;
            window.Shown += delegate { control.Focus(); };
            return window;
        }
    }
}
