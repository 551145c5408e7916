// Stand-in for the host program's target editors (ATSIICore.UI.TargetShower and its editor factories): one plain dialog shows the target's name, library, kind and Lab values, with OK / Cancel and, for inks, "Save and create another".
namespace ATSIICore.UI
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using ATSIICore.Targets;
    using ATSIICore.Util;
    using GenericGUI;
    using Handheld;
    using XRite.ColorEnumerations.ColorStructs;
    using XRite.UI.Scalable.Control;
    using XRite.UI.Scalable.Form;

    public class DlgTargetInkEditorFactory
    {
    }

    public class DlgTargetPaperEditorFactory
    {
    }

    public class TargetShower : Shower
    {
        protected bool m_createAnotherTargetNext;

        public TargetShower(Control parent, bool modal, DlgTargetInkEditorFactory dlgTargetInkEditorFactory, DlgTargetPaperEditorFactory dlgTargetPaperEditorFactory,
            IHandheldEventHelper handheldEventHelper, InstrumentOptions instrumentOptions, ATS2IniFile ats2INIFile)
        {
            Parent = parent;
        }

        public virtual DialogResult PopupTargetInkEditor(TargetInk targetInk, bool allowUpdateScan, bool allowSaveAndCreateAnother, List<EAttributeType> editableTargetTypes,
            List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
        {
            m_createAnotherTargetNext = false;
            using (DlgTargetEditor dialog = new DlgTargetEditor(targetInk, "Ink", allowSaveAndCreateAnother))
            {
                DialogResult result = PopupDialogAndBlock(dialog);
                m_createAnotherTargetNext = result == DialogResult.OK && dialog.CreateAnotherTargetNext;
                return result;
            }
        }

        public virtual DialogResult PopupTargetPaperEditor(TargetPaper targetPaper, bool allowLAB, bool allowUpdateScan, List<EAttributeType> editableTargetTypes,
            List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
        {
            return PopupTargetEditor(targetPaper, "Paper");
        }

        public virtual DialogResult PopupTargetOverprintEditor(TargetOverprint targetOverprint, List<EAttributeType> editableTargetTypes,
            List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
        {
            return PopupTargetEditor(targetOverprint, "Two-colour overprint");
        }

        public virtual DialogResult PopupTarget3ColorOverprintEditor(Target3ColorOverprint target3ColorOverprint, List<EAttributeType> editableTargetTypes,
            List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
        {
            return PopupTargetEditor(target3ColorOverprint, "Three-colour overprint");
        }

        public virtual DialogResult PopupTargetGrayBalanceEditor(TargetGrayBalance targetGrayBalance, List<EAttributeType> editableTargetTypes,
            List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
        {
            return PopupTargetEditor(targetGrayBalance, "Gray balance");
        }

        private DialogResult PopupTargetEditor(Target target, string kind)
        {
            using (DlgTargetEditor dialog = new DlgTargetEditor(target, kind, false))
            {
                return PopupDialogAndBlock(dialog);
            }
        }

        /// The plain target editor: what the target is, and its colours with their Lab values.
        private sealed class DlgTargetEditor : DlgTemplate
        {
            private readonly ScalableButton m_btnSaveAndCreateAnother;

            public DlgTargetEditor(Target target, string kind, bool allowSaveAndCreateAnother)
            {
                TargetColor targetColor = target.TargetColor;
                TitleText = "TARGET EDITOR";
                SizeOfDialog = new Size(560, 420);
                CloseMode = true;
                CancelMode = true;
                ShowHelpButton = false;
                m_btnClose.Text = "OK";

                BtnInkWell inkWell = new BtnInkWell();
                inkWell.AllowSelection = false;
                inkWell.InkColor = targetColor.GetColor();
                inkWell.Bounds = new Rectangle(16, 16, 90, 90);
                inkWell.TabStop = false;

                Label lblDescription = new Label();
                lblDescription.Bounds = new Rectangle(124, 16, 420, 90);
                lblDescription.Font = new Font(FontFamily.GenericSansSerif, 10f);
                lblDescription.Text = "Name:  " + targetColor.ColorName + "\nLibrary:  " + targetColor.ColorGroupName + "\nKind:  " + kind;

                ListView lvColors = new ListView();
                lvColors.View = View.Details;
                lvColors.FullRowSelect = true;
                lvColors.HeaderStyle = ColumnHeaderStyle.Nonclickable;
                lvColors.Bounds = new Rectangle(16, 120, 528, 220);
                lvColors.Columns.Add("Colour", 240);
                lvColors.Columns.Add("L*", 90, HorizontalAlignment.Right);
                lvColors.Columns.Add("a*", 90, HorizontalAlignment.Right);
                lvColors.Columns.Add("b*", 90, HorizontalAlignment.Right);
                foreach (TargetColor color in target.GetTargetColors())
                {
                    ListViewItem item = new ListViewItem(color.ColorName);
                    if (color.ColorData != null)
                    {
                        CIELABCOORD lab = color.ColorData.GetLab();
                        item.SubItems.Add(lab.L.ToString("F2"));
                        item.SubItems.Add(lab.a.ToString("F2"));
                        item.SubItems.Add(lab.b.ToString("F2"));
                    }
                    lvColors.Items.Add(item);
                }

                m_btnSaveAndCreateAnother = new ScalableButton();
                m_btnSaveAndCreateAnother.Text = "Save and create another";
                m_btnSaveAndCreateAnother.Size = new Size(200, m_btnClose.Height);
                m_btnSaveAndCreateAnother.Location = new Point(16, m_btnClose.Top);
                m_btnSaveAndCreateAnother.Visible = allowSaveAndCreateAnother;
                m_btnSaveAndCreateAnother.Click += new EventHandler(OnSaveAndCreateAnother);

                Controls.Add(inkWell);
                Controls.Add(lblDescription);
                Controls.Add(lvColors);
                Controls.Add(m_btnSaveAndCreateAnother);
            }

            public bool CreateAnotherTargetNext { get; private set; }

            private void OnSaveAndCreateAnother(object sender, EventArgs e)
            {
                m_btnSaveAndCreateAnother.Selected = false;
                CreateAnotherTargetNext = true;
                OnClose(sender, e);
            }
        }
    }
}
