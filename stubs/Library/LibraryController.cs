// Stand-in for ATSIICore.Library.LibraryController of the host framework: joins a library panel's buttons to a controller.
namespace ATSIICore.Library
{
    using System;
    using System.Windows.Forms;
    using ATSIICore.Library.Model;
    using ATSIICore.Util;
    using GenericGUI;
    using LibraryUI;
    using XRite.Help.UI;

    /// <summary>Lets another editor ask for a new paper or solid ink target in a given library.</summary>
    public interface ITargetLibraryCreatorLauncher
    {
        string LaunchPaperCreateSequence(IWin32Window owner, int selectedTargetLibraryIndex);
        string LaunchSolidInkCreateSequence(IWin32Window owner, int selectedTargetLibraryIndex);
    }

    /// <summary>
    /// Wires the panel's editor buttons and item list to the handlers, keeps the buttons enabled as the selection
    /// allows and asks the user for item names.
    /// </summary>
    public abstract class LibraryController
    {
        protected ILibraryUserControl m_userControl;
        protected LibraryModel m_model;
        protected Shower m_shower;
        private readonly IGoodItemNameInformationShower m_goodItemNameInformationShower;
        private int m_iAmountOfItems;

        protected LibraryController(ILibraryUserControl userControl, LibraryModel model, IGoodItemNameInformationShower goodShower,
            Shower shower, HelpEvent helpEvent, ATS2IniFile ats2INIFile, InstrumentOptions instrumentOptions)
        {
            m_userControl = userControl;
            m_model = model;
            m_goodItemNameInformationShower = goodShower;
            m_shower = shower;
            InitializeHandlers();
            ReloadSelectionList();
        }

        /// <summary>The number of items in the list shown (the selection counter's total).</summary>
        public int AmountOfItems
        {
            get { return m_iAmountOfItems; }
            set
            {
                m_iAmountOfItems = value;
                m_userControl.SetItemSelectionNumber(0, Math.Max(value, 0));
            }
        }

        /// <summary>Reloads the list of libraries.</summary>
        public abstract void ReloadSelectionList();

        /// <summary>Reloads the list of libraries and selects the named one.</summary>
        protected abstract void ReloadSelectionList(string strName);

        protected abstract string CreateEventHandler();

        protected abstract void EditEventHandler();

        protected abstract void DeleteEventHandler();

        protected abstract void DuplicateEventHandler();

        protected abstract void RenameEventHandler();

        protected abstract void ImportEventHandler();

        protected abstract void ExportEventHandler();

        protected abstract void ReportEventHandler();

        protected virtual void InitializeHandlers()
        {
            LibraryEventHandler handler = m_userControl.GetLibraryEventHandler();
            handler.eCreateEvent += delegate { CreateEventHandler(); };
            handler.eEditEvent += delegate { EditEventHandler(); };
            handler.eDeleteEvent += delegate { DeleteEventHandler(); };
            handler.eDuplicateEvent += delegate { DuplicateEventHandler(); };
            handler.eRenameEvent += delegate { RenameEventHandler(); };
            handler.eImportEvent += delegate { ImportEventHandler(); };
            handler.eExportEvent += delegate { ExportEventHandler(); };
            handler.eReportEvent += delegate { ReportEventHandler(); };
            handler.eSelectedEvent += new LibraryEventHandler.ItemSelectedEventHandler(ItemSelectedEventHandler);
        }

        /// <summary>An item of the list was selected (-1: none).</summary>
        protected virtual void ItemSelectedEventHandler(int index)
        {
            m_model.ItemListIndex = index;
            m_userControl.SetItemSelectionNumber(index + 1, Math.Max(m_iAmountOfItems, 0));
        }

        /// <summary>Create and Import are always on; the others need a selected item (Delete one that may be removed).</summary>
        protected virtual void RefreshWidgetsEnabled()
        {
            bool isSelected = m_model.IsItemSelectionListSelected;
            m_userControl.CreateEnabled = true;
            m_userControl.ImportEnabled = true;
            m_userControl.EditEnabled = isSelected;
            m_userControl.DuplicateEnabled = isSelected;
            m_userControl.RenameEnabled = isSelected;
            m_userControl.ExportEnabled = isSelected;
            m_userControl.ReportEnabled = isSelected;
            m_userControl.DeleteEnabled = isSelected && m_model.CanRemoveSelectedItem();
        }

        /// <summary>
        /// Shows the name control until the user gives a name the model accepts (true) or cancels (false).
        /// </summary>
        protected virtual bool GetGoodItemNameInformation(INameUserControl nameControl)
        {
            if (m_goodItemNameInformationShower == null)
            {
                return false;
            }
            while (m_goodItemNameInformationShower.Show(nameControl))
            {
                if (!m_model.IsInvalidItemName(nameControl.ItemName))
                {
                    return true;
                }
                m_shower.PopupMessageBox(string.Format("The name [ {0} ] cannot be used: it is empty, has characters that are not allowed or is already used in this library.", nameControl.ItemName));
            }
            return false;
        }
    }
}
