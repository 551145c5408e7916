// Stand-in for the host's name dialog (ATSIICore.IGoodItemNameInformationShower and the host screen behind it).
namespace ATSIICore
{
    using System.Drawing;
    using System.Windows.Forms;
    using LibraryUI;

    /// <summary>Shows a name control and says whether the user confirmed the name.</summary>
    public interface IGoodItemNameInformationShower
    {
        bool Show(INameUserControl nameUserControl);
    }

    /// <summary>
    /// Shows the dialog that holds the name control (DlgNameAndLAB, DlgNameAndMeasureTarget); a control on its own
    /// (UIFactory's, with its done button) is shown in a small window with a Cancel button.
    /// </summary>
    public class GoodItemNameInformationShower : IGoodItemNameInformationShower
    {
        private readonly IWin32Window m_owner;

        /// <param name="owner">The window the dialogs are shown over; may be null.</param>
        public GoodItemNameInformationShower(IWin32Window owner)
        {
            m_owner = owner;
        }

        public bool Show(INameUserControl nameUserControl)
        {
            Control control = (Control)nameUserControl;
            Form form = control.FindForm();
            if (form != null)
            {
                return ShowDialog(form) == DialogResult.OK;
            }
            using (Form window = CreateWindow(control))
            {
                bool confirmed = ShowDialog(window) == DialogResult.OK;
                window.Controls.Remove(control);
                return confirmed;
            }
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
