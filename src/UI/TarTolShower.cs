/*
 * A TargetShower that passes true as its second base argument, exposes the inherited
 * create-another flag, and asks the user for a target type through a modal picker dialog.
 */
namespace TarTolEditor.UI
{
    using ATSIICore;
    using ATSIICore.UI;
    using ATSIICore.Util;
    using System.Windows.Forms;
    using Handheld;

    public class TarTolShower : TargetShower
    {
        public TarTolShower(Control parent, DlgTargetInkEditorFactory dlgTargetInkEditorFactory, DlgTargetPaperEditorFactory dlgTargetPaperEditorFactory, IHandheldEventHelper handheldEventHelper, InstrumentOptions instrumentOptions, ATS2IniFile ats2INIFile) : base(parent, true, dlgTargetInkEditorFactory, dlgTargetPaperEditorFactory, handheldEventHelper, instrumentOptions, ats2INIFile)
        {
        }

        /// <summary>
        /// Read-only view of the inherited m_createAnotherTargetNext flag.
        /// </summary>
        public bool CreateAnotherTargetNext
        {
            get
            {
                return this.m_createAnotherTargetNext;
            }
        }

        /// <summary>
        /// Shows DlgPickTarget modally, with createPaperEnabled passed to its constructor, and
        /// returns its SelectionType once it closes. The using block disposes the dialog even on
        /// the return path.
        /// </summary>
        public virtual ESelectionType PopupPickTargetType(bool createPaperEnabled)
        {
            using (DlgPickTarget dlgPickTarget = new DlgPickTarget(createPaperEnabled))
            {
                dlgPickTarget.ShowDialog();
                return dlgPickTarget.SelectionType;
            }
        }
    }
}
