// Stand-in for XRite.UI.Scalable.Control.Editor of the host framework: the library editor's button bar (create, edit, delete, duplicate, rename, import, export, report) and its "n of m" selection counter.
namespace XRite.UI.Scalable.Control.Editor
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using LibraryUI;
    using XRite.UI.Scalable;
    using XRite.UI.Scalable.Control;

    public class PnlEditorButtons : ScalablePanel
    {
        private const int BUTTON_GAP = 4;

        private readonly LibraryEventHandler m_libraryEventHandler = new LibraryEventHandler();
        private readonly ScalableButton m_btnCreate;
        private readonly ScalableButton m_btnEdit;
        private readonly ScalableButton m_btnDelete;
        private readonly ScalableButton m_btnDuplicate;
        private readonly ScalableButton m_btnRename;
        private readonly ScalableButton m_btnImport;
        private readonly ScalableButton m_btnExport;
        private readonly ScalableButton m_btnReport;
        private readonly ScalableButton[] m_buttons;
        private readonly List<ScalableButton> m_hiddenButtons = new List<ScalableButton>();

        public PnlEditorButtons()
        {
            m_btnCreate = CreateButton("Create", delegate { m_libraryEventHandler.FireCreateEvent(); });
            m_btnEdit = CreateButton("Edit", delegate { m_libraryEventHandler.FireEditEvent(); });
            m_btnDelete = CreateButton("Delete", delegate { m_libraryEventHandler.FireDeleteEvent(); });
            m_btnDuplicate = CreateButton("Duplicate", delegate { m_libraryEventHandler.FireDuplicateEvent(); });
            m_btnRename = CreateButton("Rename", delegate { m_libraryEventHandler.FireRenameEvent(); });
            m_btnImport = CreateButton("Import", delegate { m_libraryEventHandler.FireImportEvent(); });
            m_btnExport = CreateButton("Export", delegate { m_libraryEventHandler.FireExportEvent(); });
            m_btnReport = CreateButton("Report", delegate { m_libraryEventHandler.FireReportEvent(); });
            m_buttons = new ScalableButton[] { m_btnCreate, m_btnEdit, m_btnDelete, m_btnDuplicate, m_btnRename, m_btnImport, m_btnExport, m_btnReport };
            Controls.AddRange(m_buttons);
            Size = new Size(120, 8 * 40);
        }

        public LibraryEventHandler GetLibraryEventHandler()
        {
            return m_libraryEventHandler;
        }

        public bool CreateEnabled { set { m_btnCreate.Enabled = value; } }
        public bool EditEnabled { set { m_btnEdit.Enabled = value; } }
        public bool DeleteEnabled { set { m_btnDelete.Enabled = value; } }
        public bool DuplicateEnabled { set { m_btnDuplicate.Enabled = value; } }
        public bool RenameEnabled { set { m_btnRename.Enabled = value; } }
        public bool ImportEnabled { set { m_btnImport.Enabled = value; } }
        public bool ExportEnabled { set { m_btnExport.Enabled = value; } }
        public bool ReportEnabled { set { m_btnReport.Enabled = value; } }

        public bool CreateVisible { set { SetButtonVisible(m_btnCreate, value); } }
        public bool EditVisible { set { SetButtonVisible(m_btnEdit, value); } }
        public bool DeleteVisible { set { SetButtonVisible(m_btnDelete, value); } }
        public bool DuplicateVisible { set { SetButtonVisible(m_btnDuplicate, value); } }
        public bool RenameVisible { set { SetButtonVisible(m_btnRename, value); } }
        public bool ImportVisible { set { SetButtonVisible(m_btnImport, value); } }
        public bool ExportVisible { set { SetButtonVisible(m_btnExport, value); } }
        public bool ReportVisible { set { SetButtonVisible(m_btnReport, value); } }

        public bool CreateSelected { set { m_btnCreate.Selected = value; } }
        public bool EditSelected { set { m_btnEdit.Selected = value; } }
        public bool DeleteSelected { set { m_btnDelete.Selected = value; } }
        public bool DuplicateSelected { set { m_btnDuplicate.Selected = value; } }
        public bool RenameSelected { set { m_btnRename.Selected = value; } }
        public bool ImportSelected { set { m_btnImport.Selected = value; } }
        public bool ExportSelected { set { m_btnExport.Selected = value; } }
        public bool ReportSelected { set { m_btnReport.Selected = value; } }

        private ScalableButton CreateButton(string text, EventHandler onClick)
        {
            ScalableButton button = new ScalableButton();
            button.Text = text;
            button.Name = "m_btn" + text;
            button.Click += onClick;
            return button;
        }

        private void SetButtonVisible(ScalableButton button, bool visible)
        {
            button.Visible = visible;
            m_hiddenButtons.Remove(button);
            if (!visible)
            {
                m_hiddenButtons.Add(button);
            }
            PerformLayout();
        }

        /// Lays the visible buttons out in one column (a tall panel) or one row (a wide panel).
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (m_buttons == null)
            {
                return;
            }
            int count = m_buttons.Length - m_hiddenButtons.Count;
            if (count == 0)
            {
                return;
            }
            Rectangle area = DisplayRectangle;
            area.Inflate(-BUTTON_GAP, -BUTTON_GAP);
            bool vertical = area.Height >= area.Width;
            int length = vertical ? area.Height : area.Width;
            int step = Math.Max(1, (length + BUTTON_GAP) / count);
            int size = Math.Max(1, step - BUTTON_GAP);
            if (vertical)
            {
                size = Math.Min(size, 48);
                step = size + BUTTON_GAP;
            }
            int position = 0;
            foreach (ScalableButton button in m_buttons)
            {
                if (m_hiddenButtons.Contains(button))
                {
                    continue;
                }
                button.Bounds = vertical
                    ? new Rectangle(area.X, area.Y + position, area.Width, size)
                    : new Rectangle(area.X + position, area.Y, size, area.Height);
                position += step;
            }
        }
    }

    public class PnlEditorsCurrentSelection : ScalablePanel
    {
        private readonly Label m_lblSelection;

        public PnlEditorsCurrentSelection()
        {
            m_lblSelection = new Label();
            m_lblSelection.Dock = DockStyle.Fill;
            m_lblSelection.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(m_lblSelection);
            Size = new Size(120, 30);
            SetItemSelectionNumber(0, 0);
        }

        public void SetItemSelectionNumber(int iCurrentNumber, int iTotalNumber)
        {
            m_lblSelection.Text = string.Format("{0} of {1}", iCurrentNumber, iTotalNumber);
        }
    }
}
