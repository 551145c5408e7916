// Stand-in for GenericGUI's Shower, ShowerWaitDialog and ILongTask of the host framework: message boxes, file dialogs and modal dialogs over a parent window, and a wait window shown while a long task runs.
namespace GenericGUI
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Threading;
    using System.Windows.Forms;
    using XRite.UI.Control;

    public class Shower
    {
        private const string MESSAGE_CAPTION = "Target Editor";

        public Shower()
        {
        }

        public IWin32Window Parent { get; set; }

        public virtual bool IsParentVisible()
        {
            Control parent = Parent as Control;
            return parent != null && !parent.IsDisposed && parent.Visible;
        }

        /// Shows the wait cursor over the parent; without a parent window there is nothing to change.
        public virtual bool HourglassVisible
        {
            set
            {
                Control parent = Parent as Control;
                if (parent != null && !parent.IsDisposed)
                {
                    parent.UseWaitCursor = value;
                }
            }
        }

        public virtual void PopupMessageBox(string message)
        {
            ShowMessageBox(message, MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public virtual bool PopupYesNoMessageBox(string message, string title)
        {
            return ShowMessageBox(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public virtual DialogResult PopupYesNoCancelMessageBox(string message, string title)
        {
            return ShowMessageBox(message, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public virtual void PopupErrorMessageBox(Exception exception)
        {
            ShowMessageBox(exception.Message, MESSAGE_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void PopupErrorMessageBox(string message, string details)
        {
            using (DlgError dialog = new DlgError(message, details))
            {
                PopupDialogAndBlock(dialog);
            }
        }

        /// Shows the form modally over the parent and returns how it was closed.
        public DialogResult PopupDialogAndBlock(System.Windows.Forms.Form form)
        {
            return Parent != null ? form.ShowDialog(Parent) : form.ShowDialog();
        }

        /// Lets the user pick files to import; null when cancelled. A relative directory is looked for under the
        /// current directory.
        public virtual string[] PopupImportFilesDialog(string fileFilter, string libraryType, string directory)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.Filter = fileFilter;
                dialog.Title = "Import " + libraryType;
                dialog.CheckFileExists = true;
                if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
                {
                    dialog.InitialDirectory = Path.GetFullPath(directory);
                }
                return ShowFileDialog(dialog) == DialogResult.OK ? dialog.FileNames : null;
            }
        }

        /// Lets the user pick the file to export to, proposing the default name; null when cancelled.
        public virtual string PopupExportFileDialogWithDefaultFileName(string fileFilter, string defaultFileName)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = fileFilter;
                dialog.FileName = defaultFileName;
                dialog.OverwritePrompt = true;
                dialog.Title = "Export";
                return ShowFileDialog(dialog) == DialogResult.OK ? dialog.FileName : null;
            }
        }

        private DialogResult ShowFileDialog(FileDialog dialog)
        {
            return Parent != null ? dialog.ShowDialog(Parent) : dialog.ShowDialog();
        }

        private DialogResult ShowMessageBox(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Parent != null
                ? MessageBox.Show(Parent, message, title, buttons, icon)
                : MessageBox.Show(message, title, buttons, icon);
        }
    }

    public interface ILongTask
    {
        void DoTask(object obj);
    }

    public class ShowerWaitDialog
    {
        private readonly IWin32Window m_parent;

        public ShowerWaitDialog(IWin32Window parent)
        {
            m_parent = parent;
        }

        /// Runs the task on a worker thread while a small wait window shows the title; the task's exception is
        /// rethrown here.
        public virtual void ShowWaitDialog(ILongTask longTask, object obj, string title)
        {
            Exception taskException = null;
            using (System.Windows.Forms.Form waitWindow = new System.Windows.Forms.Form())
            {
                waitWindow.Text = title;
                waitWindow.FormBorderStyle = FormBorderStyle.FixedDialog;
                waitWindow.ControlBox = false;
                waitWindow.ShowInTaskbar = false;
                waitWindow.StartPosition = m_parent != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
                waitWindow.ClientSize = new Size(300, 70);
                Label label = new Label();
                label.Text = "Please wait...";
                label.Dock = DockStyle.Fill;
                label.TextAlign = ContentAlignment.MiddleCenter;
                waitWindow.Controls.Add(label);
                waitWindow.Shown += delegate
                {
                    Thread worker = new Thread(delegate()
                    {
                        try
                        {
                            longTask.DoTask(obj);
                        }
                        catch (Exception ex)
                        {
                            taskException = ex;
                        }
                        waitWindow.BeginInvoke(new MethodInvoker(waitWindow.Close));
                    });
                    worker.IsBackground = true;
                    worker.Start();
                };
                if (m_parent != null)
                {
                    waitWindow.ShowDialog(m_parent);
                }
                else
                {
                    waitWindow.ShowDialog();
                }
            }
            if (taskException != null)
            {
                ExceptionDispatchInfo.Capture(taskException).Throw();
            }
        }
    }
}
