using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using XRite.UI.Scalable.Control;
using XRite.UI.Scalable.Form;

namespace TarTolEditor.UI
{
    /// <summary>
    /// Dialog for picking the kind of target to create.
    /// </summary>
    public class DlgPickTarget : DlgTemplate
    {
        /// <summary>
        /// Each target button carries its ESelectionType in Tag, set by CreateButton, so all seven
        /// share the one click handler OnTargetTypeClick.
        /// </summary>
        private BtnKeyDoubleWidthGray m_btnInk;
        private BtnKeyDoubleWidthGray m_btnPaper;
        private BtnKeyDoubleWidthGray m_btnTwoColorOverprint;
        private BtnKeyDoubleWidthGray m_btnThreeColorOverprint;
        private BtnKeyDoubleWidthGray m_btnGrayBalance1;
        private BtnKeyDoubleWidthGray m_btnGrayBalance2;
        private BtnKeyDoubleWidthGray m_btnGrayBalance3;

        /// <summary>
        /// Stays NOT_SELECTED unless a target button is clicked, so leaving through Cancel keeps it
        /// unchanged.
        /// </summary>
        private ESelectionType m_selectionType = ESelectionType.NOT_SELECTED;

        public DlgPickTarget(bool createPaperEnabled)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates m_btnPaper; before that call the
            // field is null.
            m_btnPaper.Enabled = createPaperEnabled;

            AdjustFormToUsersResolution();
        }

        /// <summary>
        /// The kind of target chosen, NOT_SELECTED when the dialog was cancelled.
        /// </summary>
        public ESelectionType SelectionType
        {
            get
            {
                return m_selectionType;
            }
        }

        private void InitializeComponent()
        {
            ResourceManager resources = new ResourceManager(typeof(DlgPickTarget));
            SuspendLayout();
            m_lblClose.Location = (Point)resources.GetObject("m_lblClose.Location");
            m_btnClose.Location = (Point)resources.GetObject("m_btnClose.Location");
            m_btnCancel.Location = (Point)resources.GetObject("m_btnCancel.Location");
            m_lblCancel.Location = (Point)resources.GetObject("m_lblCancel.Location");
            m_btnInk = CreateButton(resources, "m_btnInk", ESelectionType.INK);
            m_btnPaper = CreateButton(resources, "m_btnPaper", ESelectionType.PAPER);
            m_btnTwoColorOverprint = CreateButton(resources, "m_btnTwoColorOverprint", ESelectionType.TWO_COLOR_OVERPRINT);
            m_btnThreeColorOverprint = CreateButton(resources, "m_btnThreeColorOverprint", ESelectionType.THREE_COLOR_OVERPRINT);
            m_btnGrayBalance1 = CreateButton(resources, "m_btnGrayBalance1", ESelectionType.GRAY_BALANCE_1);
            m_btnGrayBalance2 = CreateButton(resources, "m_btnGrayBalance2", ESelectionType.GRAY_BALANCE_2);
            m_btnGrayBalance3 = CreateButton(resources, "m_btnGrayBalance3", ESelectionType.GRAY_BALANCE_3);
            CancelMode = true;
            CloseMode = false;
            ClientSize = (Size)resources.GetObject("$this.ClientSize");
            Font = (Font)resources.GetObject("$this.Font");
            Name = "DlgPickTarget";
            SizeOfDialog = ClientSize;
            StartPosition = (FormStartPosition)resources.GetObject("$this.StartPosition");
            Text = resources.GetString("$this.Text");
            TitleText = Text;
            ResumeLayout(false);
        }

        private BtnKeyDoubleWidthGray CreateButton(ResourceManager resources, string name, ESelectionType selectionType)
        {
            BtnKeyDoubleWidthGray button = new BtnKeyDoubleWidthGray();
            button.BackColor = Color.FromArgb(205, 205, 205);
            button.Location = (Point)resources.GetObject(name + ".Location");
            button.Name = name;
            button.Size = (Size)resources.GetObject(name + ".Size");
            // Read before the Add below, so each button gets the count of controls already on the
            // form; the ink button, created first, gets the lowest index.
            button.TabIndex = Controls.Count;
            button.Tag = selectionType;
            button.Text = resources.GetString(name + ".Text");
            button.Click += new EventHandler(OnTargetTypeClick);
            Controls.Add(button);
            // Index 0 puts the button at the front of the z-order, above the controls added before
            // it.
            Controls.SetChildIndex(button, 0);
            return button;
        }

        private void OnTargetTypeClick(object sender, EventArgs e)
        {
            m_selectionType = (ESelectionType)((Control)sender).Tag;
            // Setting OK before Close lets the caller tell a pick from a cancel by the dialog
            // result as well as by SelectionType.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
