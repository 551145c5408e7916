/*
 * Connects a library panel to a LibraryModelTarTol model and turns each panel action (create,
 * edit, duplicate, rename, delete, import, export) into dialogs shown through the shower, changes
 * to the model, and a final list refresh. The shared state is the model's selected library index
 * and its item list index. Most handlers read that selection first and end in
 * LibrarySelectedEvent, which reloads the colour list and reselects an item. RefreshWidgetsEnabled
 * then narrows which buttons stay enabled. Creation runs CreateEventHandler or CreateTarget, then
 * CreateTargetByType, then EditTarget, and repeats while the ink editor asks for another target.
 * The nested NUnit fixture drives the controller with recording subclasses and Rhino and NMock
 * mocks instead of real UI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.CapricornPaperInfo;
using ATSIICore.Data;
using ATSIICore.Library;
using ATSIICore.Library.Model;
using ATSIICore.Targets;
using ATSIICore.Util;
using GenericGUI;
using NUnit.Framework;
using NMock;
using Rhino.Mocks;
using TarTolEditor.Data;
using TarTolEditor.UI;
using XRite.Help.UI;
using XRite.Utility;
using LibraryUI;

namespace TarTolEditor
{
    /// <summary>
    /// This controller attaches the Library UI to the tartol library model
    /// and class.  This class is reponsible for passing events to and from the
    /// UI to and from the tartol library model and library classes.
    /// 
    /// Note: This class owns the tartol library user control from the caller,
    ///       LibraryController owns the tartol library model.  This means
    ///       that the dispose will be invoked on this class, but not the
    ///       tartol library model class.  Therefor, this class should not
    ///       dispose the tartol library model by calling LibraryController.Dispose().
    /// </summary>
    public class LibraryControllerTarTol : ATSIICore.Library.LibraryController, ATSIICore.Library.ITargetLibraryCreatorLauncher
    {
        private readonly GenericGUI.ShowerWaitDialog m_reportShower;
        /// <summary>
        /// Read on every call, never cached, so paper creation follows whether the device is
        /// connected at the moment the user acts; it feeds both IsCreatePaperEnabled and the PAPER
        /// branch of CreateTargetByType.
        /// </summary>
        private readonly Handheld.IHandheldConnectionStatus m_connectionStatus;
        /// <summary>
        /// This and the collaborators below are stored without null checks; the fixture's
        /// controller subclasses pass null for several of them, which only works while the code
        /// paths that use those collaborators are not reached.
        /// </summary>
        private readonly IInkCreator m_inkCreator;
        /// <summary>
        /// Builds the name-and-colour dialogs for both paper creation paths; each dialog gets
        /// NameAndColorDataLoad as its load handler.
        /// </summary>
        private readonly INameAndColorDataFactory m_nameAndColorDataFactory;
        /// <summary>
        /// Creates the name-entry controls used by duplicate, rename and import-rename; the
        /// three-argument and four-argument overloads are told apart in the tests.
        /// </summary>
        private readonly UIFactory _uiFactory;
        /// <summary>
        /// Checks imported targets: whether their type is supported, which library name they get,
        /// and whether their name is valid.
        /// </summary>
        private readonly TargetImportLogic _targetImportLogic;
        /// <summary>
        /// Given a target colour's standard type, returns the attribute lists each editor may
        /// change and whether update scans are allowed; EditTarget asks it once for each list and,
        /// for inks and non-isCapricorn papers, once more for the update-scan flag.
        /// </summary>
        private readonly IEditableTargetDeterminer editableTargetDeterminer;
        private readonly MeasureCapricornPaperInfoLauncher measureCapricornPaperInfoLauncher;
        /// <summary>
        /// Its StationButtonMode is switched to MeasurePaper only for the duration of
        /// CreateCapricornPaperTarget and restored in that method's finally block.
        /// </summary>
        private readonly ICapricornMeasurementMode measurementMode;
        /// <summary>
        /// Fixed at construction; together with _isDensityOnly and the live connection state it
        /// decides how paper is created and whether the type picker offers paper at all.
        /// </summary>
        private readonly bool isCapricorn;
        private readonly bool _isDensityOnly;

        /// <summary>
        /// The base initializer runs before this body, so the base class is already built when the
        /// two null checks run; reportShower is checked first, so with both null the exception
        /// names reportShower.
        /// </summary>
        public LibraryControllerTarTol(ILibraryUserControl userControl,
            LibraryModel model,
            IGoodItemNameInformationShower goodShower,
            Shower shower,
            HelpEvent helpEvent,
            GenericGUI.ShowerWaitDialog reportShower,
            Handheld.IHandheldConnectionStatus connectionStatus,
            IInkCreator inkCreator,
            INameAndColorDataFactory nameAndColorDataFactory,
            UIFactory uiFactory,
            TargetImportLogic targetImportLogic,
            IEditableTargetDeterminer editableTargetDeterminer,
            MeasureCapricornPaperInfoLauncher measureCapricornPaperInfoLauncher,
            ICapricornMeasurementMode measurementMode,
            bool isCapricorn,
            bool isDensityOnly,
            ATS2IniFile ats2INIFile,
            InstrumentOptions instrumentOptions)
            : base(userControl, model, goodShower, shower, helpEvent, ats2INIFile, instrumentOptions)
        {
            if (reportShower == null)
            {
                throw new ArgumentNullException("reportShower");
            }
            if (connectionStatus == null)
            {
                throw new ArgumentNullException("connectionStatus");
            }
            // Only the two checked references are guaranteed non-null from here on; the rest are
            // copied as given.
            m_reportShower = reportShower;
            m_connectionStatus = connectionStatus;
            m_inkCreator = inkCreator;
            m_nameAndColorDataFactory = nameAndColorDataFactory;
            _uiFactory = uiFactory;
            _targetImportLogic = targetImportLogic;
            this.editableTargetDeterminer = editableTargetDeterminer;
            this.measureCapricornPaperInfoLauncher = measureCapricornPaperInfoLauncher;
            this.measurementMode = measurementMode;
            this.isCapricorn = isCapricorn;
            _isDensityOnly = isDensityOnly;
        }

        /// <summary>
        /// Adds the library-selection subscription on top of the base wiring; the cast needs the
        /// user control to be a PnlTarTolLibrary and throws InvalidCastException otherwise, and
        /// each library chosen in the panel then reloads its target colours through
        /// LibrarySelectedEvent.
        /// </summary>
        protected override void InitializeHandlers()
        {
            base.InitializeHandlers();
            ((PnlTarTolLibrary)m_userControl).eLibrarySelectedEvent += new PnlTarTolLibrary.LibrarySelectedEventHandler(LibrarySelectedEvent);
        }

        /// <summary>
        /// Reloads the library (colour group) names into the panel; with an empty result it also
        /// clears the item list, drops the model's item selection and refreshes widgets so no item
        /// button acts on a stale selection.
        /// </summary>
        public override void ReloadSelectionList()
        {
            LibraryModelTarTol tarTolModel = (LibraryModelTarTol)m_model;
            // Must run before GetColorGroupItemNames so the list read next is current; the
            // fixture's model mock returns only what the last reload copied.
            tarTolModel.ReloadColorGroupNames();
            PnlTarTolLibrary panel = (PnlTarTolLibrary)m_userControl;
            ArrayList colorGroupNames = tarTolModel.GetColorGroupItemNames();
            panel.ReloadLibrarySelectionList(colorGroupNames);
            // A non-empty list leaves the item list and selection as they were; only the empty
            // case resets them.
            if (colorGroupNames.Count == 0)
            {
                panel.ClearSelectionList();
                m_model.UnSelectListIndex();
                RefreshWidgetsEnabled();
            }
        }

        /// <summary>
        /// Same reload, but asks the panel to select the library called strName; in the fixture,
        /// names ["Name1","Name2"] with "Name2" give index 1. There is no empty-list handling here.
        /// </summary>
        protected override void ReloadSelectionList(string strName)
        {
            LibraryModelTarTol tarTolModel = (LibraryModelTarTol)m_model;
            tarTolModel.ReloadColorGroupNames();
            ((PnlTarTolLibrary)m_userControl).ReloadLibrarySelectionList(tarTolModel.GetColorGroupItemNames(), tarTolModel.GetColorGroupItemIndex(strName));
        }

        /// <summary>
        /// The base handler runs first so the new item index is in place before
        /// RefreshWidgetsEnabled applies the colour-type rules to it.
        /// </summary>
        protected override void ItemSelectedEventHandler(int index)
        {
            base.ItemSelectedEventHandler(index);
            RefreshWidgetsEnabled();
        }

        /// <summary>
        /// Load handler given to the ink creator and the name-and-colour dialogs; sender must
        /// implement INameAndColorData or the cast throws, and loading fires the dialog's edit-box
        /// click.
        /// </summary>
        private static void NameAndColorDataLoad(object sender, EventArgs e)
        {
            ((INameAndColorData)sender).FireEditBoxClick();
        }

        /// <summary>
        /// ITargetLibraryCreatorLauncher entry point: creates a paper target in library
        /// selectedTargetLibraryIndex with owner as dialog parent and returns its name or an empty
        /// string; it goes straight to PAPER, so IsCreatePaperEnabled, which only feeds the type
        /// picker, is not consulted.
        /// </summary>
        public string LaunchPaperCreateSequence(IWin32Window owner, int selectedTargetLibraryIndex)
        {
            return CreateTarget(owner, selectedTargetLibraryIndex, ESelectionType.PAPER);
        }

        /// <summary>
        /// Same as the paper launcher but for solid inks; the ink creator may keep offering "create
        /// another" through the loop in CreateTarget.
        /// </summary>
        public string LaunchSolidInkCreateSequence(IWin32Window owner, int selectedTargetLibraryIndex)
        {
            return CreateTarget(owner, selectedTargetLibraryIndex, ESelectionType.INK);
        }

        /// <summary>
        /// Needs a LibraryModelTarTol with a colour group selected, else returns an empty string.
        /// The type is picked once, then targets of that type are created and edited in a loop
        /// while the ink editor asks for another. target holds only the last attempt, so cancelling
        /// a follow-up creation returns an empty string even if earlier targets were stored. Any
        /// exception is shown and an empty string returned.
        /// </summary>
        protected override string CreateEventHandler()
        {
            try
            {
                LibraryModelTarTol tarTolModel = m_model as LibraryModelTarTol;
                if (tarTolModel != null && tarTolModel.IsColorGroupNameSelected())
                {
                    Target target;
                    // The shower must be a TarTolShower; IsCreatePaperEnabled tells the picker
                    // whether paper may be chosen.
                    ESelectionType selectionType = ((TarTolShower)m_shower).PopupPickTargetType(IsCreatePaperEnabled());
                    bool createAnother;
                    do
                    {
                        createAnother = false;
                        target = CreateTargetByType(selectionType, tarTolModel);
                        if (target != null)
                        {
                            // Only the ink editor can set this, so for any other type the loop
                            // runs once.
                            createAnother = EditTarget(target, true);
                        }
                    } while (createAnother);

                    if (target != null)
                    {
                        // The name comes from the first entry of the target's own GetTargetColors
                        // list.
                        return target.GetTargetColors()[0].ColorName;
                    }
                }
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Creates a target of a fixed type in a library the caller names, with dialogs parented to
        /// owner. The model is switched to that library for the creation and switched back
        /// afterwards. Example: the panel shows library 2 and the caller passes 5; duplicate-name
        /// checks and overprint colour lists use library 5, then the finally block sets index 2
        /// again and reloads its list.
        /// </summary>
        private string CreateTarget(IWin32Window owner, int selectedTargetLibraryIndex, ESelectionType targetType)
        {
            try
            {
                LibraryModelTarTol tarTolModel = m_model as LibraryModelTarTol;
                if (tarTolModel != null && tarTolModel.IsColorGroupNameSelected())
                {
                    // Saved before ReloadTargetColors so the panel can be put back on the library
                    // the user was viewing.
                    int previousLibraryIndex = tarTolModel.SelectedLibraryIndex;
                    tarTolModel.ReloadTargetColors(selectedTargetLibraryIndex);
                    IWin32Window previousParent = m_shower.Parent;
                    // While creation runs, dialogs popped by the shower are parented to the
                    // caller's window rather than the library panel's.
                    m_shower.Parent = owner;

                    Target target;
                    bool createAnother;
                    try
                    {
                        do
                        {
                            createAnother = false;
                            target = CreateTargetByType(targetType, tarTolModel);
                            if (target != null)
                            {
                                createAnother = EditTarget(target, true);
                            }
                        } while (createAnother);
                    }
                    finally
                    {
                        // Runs even when creation throws, so the library index, the item list and
                        // the shower parent are restored before the outer catch shows the error.
                        tarTolModel.SelectedLibraryIndex = previousLibraryIndex;
                        // With a null name, the reselected item is whatever
                        // GetItemInLibraryIndex(null) yields, or the first item when that is
                        // negative.
                        LibrarySelectedEvent(previousLibraryIndex);
                        m_shower.Parent = previousParent;
                    }

                    if (target != null)
                    {
                        // Returns the main target colour's name, which EditTarget also used to
                        // reselect the new item.
                        return target.TargetColor.ColorName;
                    }
                }
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Paper is withheld only when isCapricorn, density-only and connected are all true.
        /// Example: isCapricorn true, density-only true, not connected gives true, and the PAPER
        /// branch then uses CreateIntelliTraxPaperTarget.
        /// </summary>
        private bool IsCreatePaperEnabled()
        {
            if (isCapricorn && _isDensityOnly && m_connectionStatus.IsDeviceConnected)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a new target that has not been stored, or null on cancel, on a name clash, for
        /// NOT_SELECTED, or for any selection type without a case here; storing is left to
        /// EditTarget.
        /// </summary>
        private Target CreateTargetByType(ESelectionType selectionType, LibraryModelTarTol tarTolModel)
        {
            Target target = null;
            switch (selectionType)
            {
                case ESelectionType.INK:
                    // The ink creator runs its own dialogs; a null result ends the caller's loop.
                    target = m_inkCreator.CreateInks(tarTolModel, new EventHandler(NameAndColorDataLoad));
                    break;

                case ESelectionType.PAPER:
                    // Example: isCapricorn true, connected, not density-only selects the measuring
                    // path; flip any one of the three and the dialog-only path is used.
                    if (isCapricorn && m_connectionStatus.IsDeviceConnected && !_isDensityOnly)
                    {
                        target = CreateCapricornPaperTarget(tarTolModel);
                    }
                    else
                    {
                        target = CreateIntelliTraxPaperTarget(tarTolModel);
                    }
                    break;

                case ESelectionType.TWO_COLOR_OVERPRINT:
                    {
                        // The dialog edits the logic object, which starts from the solid target
                        // colours of the model's current library; in CreateTarget that is the
                        // library loaded for the caller.
                        CreateOverprintBusinessLogic logic = new CreateOverprintBusinessLogic(tarTolModel.GetSolidTargetColorListForCurrentLibrary());
                        DlgCreateOverprint dialog = new DlgCreateOverprint();
                        dialog.SetModel(logic);
                        // Any result other than OK gives null, which also ends the create-another
                        // loop.
                        if (m_shower.PopupDialogAndBlock(dialog) != DialogResult.OK)
                        {
                            return null;
                        }
                        TargetColor targetColor = logic.GetTargetColor();
                        // A clash with an existing item name shows the "already exists" message
                        // and gives null, so nothing is created.
                        if (m_model.IsInvalidItemName(targetColor.ColorName))
                        {
                            m_shower.PopupMessageBox(string.Format(ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("LibraryControllerTarTol.Target named [ {0} ] already exists.  This target cannot be created"), targetColor.ColorName));
                            return null;
                        }
                        // Builds a default overprint target around the chosen colour; it is saved
                        // only if the editor later returns OK.
                        target = tarTolModel.GenerateDefaultTargetOverprintForTargetColor(targetColor);
                        break;
                    }

                case ESelectionType.THREE_COLOR_OVERPRINT:
                    {
                        // Same flow as the two-colour case, using the three-colour logic and
                        // dialog subclasses.
                        CreateOverprintBusinessLogic logic = new Create3ColorOverprintBusinessLogic(tarTolModel.GetSolidTargetColorListForCurrentLibrary());
                        DlgCreateOverprint dialog = new DlgCreate3ColorOverprint();
                        dialog.SetModel(logic);
                        if (m_shower.PopupDialogAndBlock(dialog) != DialogResult.OK)
                        {
                            return null;
                        }
                        TargetColor targetColor = logic.GetTargetColor();
                        if (m_model.IsInvalidItemName(targetColor.ColorName))
                        {
                            m_shower.PopupMessageBox(string.Format(ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("LibraryControllerTarTol.Target named [ {0} ] already exists.  This target cannot be created"), targetColor.ColorName));
                            return null;
                        }
                        target = tarTolModel.GenerateDefaultTarget3ColorOverprintForTargetColor(targetColor);
                        break;
                    }

                case ESelectionType.GRAY_BALANCE_1:
                    {
                        // The three gray-balance cases differ only in which EGrayBalanceType
                        // default percentages are loaded; all reuse the three-colour dialog and
                        // the same generator.
                        CreateOverprintBusinessLogic logic = new CreateGrayBalanceBusinessLogic(tarTolModel.GetSolidTargetColorListForCurrentLibrary(), tarTolModel.LoadDefaultGrayBalancePercents(EGrayBalanceType.GrayBalance1));
                        DlgCreateOverprint dialog = new DlgCreate3ColorOverprint();
                        dialog.SetModel(logic);
                        if (m_shower.PopupDialogAndBlock(dialog) != DialogResult.OK)
                        {
                            return null;
                        }
                        TargetColor targetColor = logic.GetTargetColor();
                        if (m_model.IsInvalidItemName(targetColor.ColorName))
                        {
                            m_shower.PopupMessageBox(string.Format(ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("LibraryControllerTarTol.Target named [ {0} ] already exists.  This target cannot be created"), targetColor.ColorName));
                            return null;
                        }
                        target = tarTolModel.GenerateDefaultTargetGrayBalanceForTargetColor(targetColor);
                        break;
                    }

                case ESelectionType.GRAY_BALANCE_2:
                    {
                        // Second gray-balance variant; apart from the percentages it behaves
                        // exactly like GRAY_BALANCE_1.
                        CreateOverprintBusinessLogic logic = new CreateGrayBalanceBusinessLogic(tarTolModel.GetSolidTargetColorListForCurrentLibrary(), tarTolModel.LoadDefaultGrayBalancePercents(EGrayBalanceType.GrayBalance2));
                        DlgCreateOverprint dialog = new DlgCreate3ColorOverprint();
                        dialog.SetModel(logic);
                        if (m_shower.PopupDialogAndBlock(dialog) != DialogResult.OK)
                        {
                            return null;
                        }
                        TargetColor targetColor = logic.GetTargetColor();
                        if (m_model.IsInvalidItemName(targetColor.ColorName))
                        {
                            m_shower.PopupMessageBox(string.Format(ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("LibraryControllerTarTol.Target named [ {0} ] already exists.  This target cannot be created"), targetColor.ColorName));
                            return null;
                        }
                        target = tarTolModel.GenerateDefaultTargetGrayBalanceForTargetColor(targetColor);
                        break;
                    }

                case ESelectionType.GRAY_BALANCE_3:
                    {
                        // Third gray-balance variant; apart from the percentages it behaves
                        // exactly like GRAY_BALANCE_1.
                        CreateOverprintBusinessLogic logic = new CreateGrayBalanceBusinessLogic(tarTolModel.GetSolidTargetColorListForCurrentLibrary(), tarTolModel.LoadDefaultGrayBalancePercents(EGrayBalanceType.GrayBalance3));
                        DlgCreateOverprint dialog = new DlgCreate3ColorOverprint();
                        dialog.SetModel(logic);
                        if (m_shower.PopupDialogAndBlock(dialog) != DialogResult.OK)
                        {
                            return null;
                        }
                        TargetColor targetColor = logic.GetTargetColor();
                        if (m_model.IsInvalidItemName(targetColor.ColorName))
                        {
                            m_shower.PopupMessageBox(string.Format(ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("LibraryControllerTarTol.Target named [ {0} ] already exists.  This target cannot be created"), targetColor.ColorName));
                            return null;
                        }
                        target = tarTolModel.GenerateDefaultTargetGrayBalanceForTargetColor(targetColor);
                        break;
                    }

                // The picker closed without a choice, so there is nothing to create.
                case ESelectionType.NOT_SELECTED:
                    return null;
            }
            // Any selection type not listed above leaves target null.
            return target;
        }

        /// <summary>
        /// The locals start at defaults before the try so the finally block can tell how far setup
        /// got. Order matters: the station button is switched to paper measuring, background
        /// measurement is started, and the dialog is subscribed to its results. The user then names
        /// the paper. The finally block unsubscribes, stops background measurement and restores the
        /// button mode on every exit, including exceptions.
        /// </summary>
        private Target CreateCapricornPaperTarget(LibraryModelTarTol tarTolModel)
        {
            EStationButtonMode previousMode = EStationButtonMode.Default;
            IPaperMeasurementListener paperMeasurementListener = null;
            INameAndColorData dialog = null;
            try
            {
                // Read before changing so the exact previous mode can be restored.
                previousMode = measurementMode.StationButtonMode;
                measurementMode.StationButtonMode = EStationButtonMode.MeasurePaper;
                // Returns the listener whose PaperMeasurementCompleted event delivers measurements
                // while the dialog is open.
                paperMeasurementListener = measureCapricornPaperInfoLauncher.HandlePaperMeasurementsInBackground();
                dialog = m_nameAndColorDataFactory.GetNameAndColorDataForCapricornPaper(tarTolModel, new EventHandler(NameAndColorDataLoad));
                // The factory's dialog must be a DlgNameAndMeasureTarget for this cast;
                // measurements then update the dialog's colour data.
                paperMeasurementListener.PaperMeasurementCompleted += ((DlgNameAndMeasureTarget)dialog).OnCapricornPaperMeasurement;
                INameUserControl nameControl = dialog.NameUserControl;
                // The base class's GetGoodItemNameInformation decides whether the user gave an
                // acceptable name; false means nothing is created.
                if (GetGoodItemNameInformation(nameControl))
                {
                    // The paper colour takes the entered name, the selected colour group and
                    // whatever colour data the dialog holds, measured or not.
                    TargetColor paperColor = TargetColor.CreatePaper(nameControl.ItemName, tarTolModel.GetSelectedColorGroupName(), dialog.GetColorData());
                    return tarTolModel.GenerateDefaultTargetPaperForTargetColor(paperColor);
                }
                return null;
            }
            finally
            {
                // Removal needs the dialog instance that was subscribed, so it is skipped when the
                // dialog was never created.
                if (dialog != null)
                {
                    RemoveCapricornPaperMeasurementListeners(paperMeasurementListener, dialog);
                }
                if (isCapricorn)
                {
                    measurementMode.StationButtonMode = previousMode;
                }
            }
        }

        /// <summary>
        /// Dialog-only paper creation: no station button or background measurement changes; naming
        /// and paper construction match the measuring path.
        /// </summary>
        private Target CreateIntelliTraxPaperTarget(LibraryModelTarTol tarTolModel)
        {
            INameAndColorData dialog = m_nameAndColorDataFactory.GetNameAndColorData(tarTolModel, new EventHandler(NameAndColorDataLoad), false);
            INameUserControl nameControl = dialog.NameUserControl;
            if (GetGoodItemNameInformation(nameControl))
            {
                TargetColor paperColor = TargetColor.CreatePaper(nameControl.ItemName, tarTolModel.GetSelectedColorGroupName(), dialog.GetColorData());
                return tarTolModel.GenerateDefaultTargetPaperForTargetColor(paperColor);
            }
            return null;
        }

        /// <summary>
        /// The -= only removes the handler if it is bound to the same dialog instance that was
        /// added, because delegate equality compares target and method.
        /// </summary>
        private void RemoveCapricornPaperMeasurementListeners(IPaperMeasurementListener paperMeasurementListener, INameAndColorData dialog)
        {
            paperMeasurementListener.PaperMeasurementCompleted -= ((DlgNameAndMeasureTarget)dialog).OnCapricornPaperMeasurement;
            measureCapricornPaperInfoLauncher.DisableBackgroundPaperMeasurements();
        }

        /// <summary>
        /// Needs a selected item. The colour is looked up by ItemListIndex in GetTargetColors, so
        /// that list must be in panel order. Example from the fixture: index 1 in [Paper, Solid1,
        /// Solid2] names Solid1 in library Default in the confirmation. Yes removes it and reloads
        /// the same library with no name to reselect; No changes nothing. Errors are shown.
        /// </summary>
        protected override void DeleteEventHandler()
        {
            try
            {
                LibraryModelTarTol tarTolModel = m_model as LibraryModelTarTol;
                if (tarTolModel != null && m_model.IsItemSelectionListSelected)
                {
                    TargetColor targetColor = (TargetColor)tarTolModel.GetTargetColors()[m_model.ItemListIndex];
                    XRite.Localization.ResourceBundle resources = ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor();
                    string message = string.Format(resources.GetString("LibraryControllerTarTol.{0} [ {1} ] in library [ {2} ] will be permanently deleted."), m_model.GetLibraryType(), targetColor.ColorName, targetColor.ColorGroupName)
                        + "\n" + resources.GetString("LibraryControllerTarTol.Are you sure you want to delete this target?");
                    if (m_shower.PopupYesNoMessageBox(message, resources.GetString("LibraryControllerTarTol.Delete Confirmation")))
                    {
                        m_model.RemoveSelectedItem();
                        LibrarySelectedEvent(tarTolModel.SelectedLibraryIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Virtual so the fixture can replace it. Editable lists are fetched per standard type,
        /// then the editor for the target's type is shown. On OK the target is stored only if some
        /// list is non-empty, and the list is always reloaded with the target's name selected. An
        /// unmatched target type leaves result at Cancel, so nothing happens. Returns whether the
        /// ink editor asked to create another target.
        /// </summary>
        protected virtual bool EditTarget(Target target, bool allowSaveAndCreateAnother)
        {
            DialogResult result = DialogResult.Cancel;
            TarTolShower shower = (TarTolShower)m_shower;
            bool createAnotherTargetNext = false;
            List<EAttributeType> editableTargetTypes = editableTargetDeterminer.GetEditableTargets(target.TargetColor.StandardType);
            List<EAttributeType> editableActionToleranceTypes = editableTargetDeterminer.GetEditableActionTolerances(target.TargetColor.StandardType);
            List<EAttributeType> editableControlToleranceTypes = editableTargetDeterminer.GetEditableControlTolerances(target.TargetColor.StandardType);
            // If all three lists are empty the editors can change nothing, and storing is skipped
            // below.
            bool isAnythingEditable = IsAnythingEditable(editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);

            switch (target.TargetType)
            {
                case ETargetType.Ink:
                    result = shower.PopupTargetInkEditor((TargetInk)target, editableTargetDeterminer.IsUpdateScanAllowed(target.TargetColor.StandardType), allowSaveAndCreateAnother, editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                    // Read after the ink editor closes whatever its result, so a cancelled editor
                    // can still ask for another target.
                    createAnotherTargetNext = shower.CreateAnotherTargetNext;
                    break;
                case ETargetType.Paper:
                    // The paper editor's allow-LAB argument is the inverse of this: a paper with
                    // D65 reflectances gets false, as testEditTargetPaper_withD65Refls asserts.
                    bool isD65ReflsAvailable = target.TargetColor.ColorData.IsD65ReflsAvailable();
                    result = shower.PopupTargetPaperEditor((TargetPaper)target, !isD65ReflsAvailable, IsUpdateScanAllowedForPaper(target), editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                    break;
                case ETargetType.Overprint:
                    result = shower.PopupTargetOverprintEditor((TargetOverprint)target, editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                    break;
                case ETargetType.ThreeColorOverprint:
                    result = shower.PopupTarget3ColorOverprintEditor((Target3ColorOverprint)target, editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                    break;
                case ETargetType.GrayBalance:
                    result = shower.PopupTargetGrayBalanceEditor((TargetGrayBalance)target, editableTargetTypes, editableActionToleranceTypes, editableControlToleranceTypes);
                    break;
            }

            // Example: with all three lists empty (testEditTargetInk_noEditableTargets)
            // StoreTarget is not called, yet the list is still reloaded with the target's name.
            if (result == DialogResult.OK)
            {
                LibraryModelTarTol tarTolModel = (LibraryModelTarTol)m_model;
                if (isAnythingEditable)
                {
                    tarTolModel.StoreTarget(target);
                }
                LibrarySelectedEvent(tarTolModel.SelectedLibraryIndex, target.TargetColor.ColorName);
            }
            // Returned regardless of result, so callers' loops depend only on the ink editor's
            // choice.
            return createAnotherTargetNext;
        }

        /// <summary>
        /// With isCapricorn set, paper update scans are off whatever the determiner says; otherwise
        /// its answer for the standard type is used. The fixture's isCapricorn false with the stub
        /// returning true gives true.
        /// </summary>
        private bool IsUpdateScanAllowedForPaper(Target target)
        {
            if (isCapricorn)
            {
                return false;
            }
            return editableTargetDeterminer.IsUpdateScanAllowed(target.TargetColor.StandardType);
        }

        /// <summary>
        /// Edits the selected target without the create-another option; EditTarget's return value
        /// is ignored and any exception is shown.
        /// </summary>
        protected override void EditEventHandler()
        {
            try
            {
                if (m_model.IsItemSelectionListSelected)
                {
                    EditTarget(((LibraryModelTarTol)m_model).GetSelectedTarget(), false);
                }
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
            }
        }

        /// <summary>
        /// Fetches the selected target and sends it through the naming and editing flow under a
        /// "Duplicate" title formatted with the library type; on error it shows the message and
        /// reloads the library to resync the list.
        /// </summary>
        protected override void DuplicateEventHandler()
        {
            try
            {
                if (m_model.IsItemSelectionListSelected)
                {
                    Target target = ((LibraryModelTarTol)m_model).GetSelectedTarget();
                    FindNameAndSaveTarget(target, string.Format(ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("LibraryControllerTarTol.Duplicate"), m_model.GetLibraryType()));
                }
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
                LibrarySelectedEvent(((LibraryModelTarTol)m_model).SelectedLibraryIndex);
            }
        }

        /// <summary>
        /// Shared by duplicate and the import "No, rename" path. The name control is prefilled with
        /// the current name. On acceptance the target object is renamed in place, including every
        /// ink tint, and then edited without the create-another option. EditTarget stores it if the
        /// editor returns OK and something is editable. If the name step is refused, nothing
        /// changes.
        /// </summary>
        private void FindNameAndSaveTarget(Target target, string strDlgTitle)
        {
            INameUserControl nameControl = _uiFactory.CreateNameUserControl(strDlgTitle, target.TargetColor.ColorName, true);
            if (GetGoodItemNameInformation(nameControl))
            {
                TargetInk targetInk = target as TargetInk;
                string newName = nameControl.ItemName;
                if (targetInk != null)
                {
                    // Example: newName "GoodName" with tints 25, 50 and 75 gives each tint the
                    // name CreateCombinedColorName(["GoodName"], [p]) and a Color1 named
                    // "GoodName", as testDuplicateEventHandler checks.
                    foreach (int tintPercentage in targetInk.TintPercentages)
                    {
                        TargetColor tintColor = targetInk.GetTintTargetColor(tintPercentage);
                        tintColor.ColorName = TargetColorNamer.CreateCombinedColorName(new string[] { newName }, new int[] { tintPercentage });
                        tintColor.Color1.ColorName = newName;
                    }
                }
                // Renamed after the tints so the whole ink carries the new name before the editor
                // opens.
                target.TargetColor.ColorName = newName;
                EditTarget(target, false);
            }
        }

        /// <summary>
        /// The current name comes from GetItemNames at ItemListIndex, and the four-argument factory
        /// overload is used with a "Finish" label. On acceptance the model renames the item and the
        /// list is reloaded selecting the new name. Errors are shown and the library reloaded
        /// without a name.
        /// </summary>
        protected override void RenameEventHandler()
        {
            try
            {
                if (m_model.IsItemSelectionListSelected)
                {
                    XRite.Localization.ResourceBundle resources = ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor();
                    INameUserControl nameControl = _uiFactory.CreateNameUserControl(
                        string.Format(resources.GetString("LibraryControllerTarTol.Rename"), m_model.GetLibraryType()),
                        m_model.GetItemNames()[m_model.ItemListIndex] as string,
                        true,
                        resources.GetString("Finish"));
                    if (GetGoodItemNameInformation(nameControl))
                    {
                        string newName = nameControl.ItemName;
                        m_model.RenameSelectedItem(newName);
                        LibrarySelectedEvent(((LibraryModelTarTol)m_model).SelectedLibraryIndex, newName);
                    }
                }
            }
            catch (Exception ex)
            {
                m_shower.PopupErrorMessageBox(ex);
                LibrarySelectedEvent(((LibraryModelTarTol)m_model).SelectedLibraryIndex);
            }
        }

        /// <summary>
        /// Reports every problem by throwing ApplicationException, which ImportEventHandler shows
        /// for that file only. The library name is set to the selected colour group before the name
        /// is validated and checked for a clash, so both checks see the import's destination. On a
        /// clash, Yes overwrites, No renames through FindNameAndSaveTarget, and Cancel skips the
        /// file.
        /// </summary>
        private void ImportXML(string fName, string strSelectedColorGroup)
        {
            LibraryModelTarTol tarTolModel = (LibraryModelTarTol)m_model;
            XRite.Localization.ResourceBundle resources = ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor();
            Target target = tarTolModel.GetTarget(fName);
            if (target == null)
            {
                throw new ApplicationException(resources.GetString("LibraryControllerTarTol.No target found in file"));
            }
            if (!_targetImportLogic.IsTargetTypeSupported(target))
            {
                throw new ApplicationException(resources.GetString("Only imports of Inks and Paper are allowed."));
            }
            _targetImportLogic.SetLibraryNameOnTarget(target, strSelectedColorGroup);
            if (!_targetImportLogic.IsValidTargetName(target.TargetColor.ColorName))
            {
                throw new ApplicationException(string.Format(resources.GetString("Invalid import file.  Error on target name [{0}]"), target.TargetColor.ColorName));
            }

            // A true result here is treated as "this library already has a target of that name".
            if (tarTolModel.IsInvalidTargetName(target.TargetColor.ColorName, target.TargetColor.ColorGroupName))
            {
                DialogResult result = m_shower.PopupYesNoCancelMessageBox(
                    string.Format(resources.GetString("LibraryControllerTarTol.Target already exists in library [ {0} ] named [ {1} ]. Overwrite it?"), target.TargetColor.ColorGroupName, target.TargetColor.ColorName),
                    resources.GetString("LibraryControllerTarTol.Overwrite Target"));
                if (result == DialogResult.No)
                {
                    FindNameAndSaveTarget(target, string.Format(resources.GetString("LibraryControllerTarTol.Rename"), m_model.GetLibraryType()));
                }
                else if (result == DialogResult.Yes)
                {
                    tarTolModel.StoreTarget(target);
                    LibrarySelectedEvent(tarTolModel.SelectedLibraryIndex, target.TargetColor.ColorName);
                }
            }
            else
            {
                tarTolModel.StoreTarget(target);
                LibrarySelectedEvent(tarTolModel.SelectedLibraryIndex, target.TargetColor.ColorName);
            }
        }

        /// <summary>
        /// True if any list is non-empty; example: sizes 0, 0 and 1 give true, and 0, 0 and 0 give
        /// false.
        /// </summary>
        private static bool IsAnythingEditable(ICollection<EAttributeType> targetTypes, ICollection<EAttributeType> actionToleranceTypes, ICollection<EAttributeType> controlToleranceTypes)
        {
            return targetTypes.Count > 0 || actionToleranceTypes.Count > 0 || controlToleranceTypes.Count > 0;
        }

        /// <summary>
        /// A null result means the dialog was cancelled. The selected colour group is read once, so
        /// every file goes to the same library. Each file has its own try block, so one bad file is
        /// reported and the rest still import.
        /// </summary>
        protected override void ImportEventHandler()
        {
            string[] fileNames = m_shower.PopupImportFilesDialog(m_model.GetFileFilterString(true), m_model.GetLibraryType(), "ColorLibrary");
            if (fileNames != null)
            {
                string selectedColorGroup = ((LibraryModelTarTol)m_model).GetSelectedColorGroupName();
                for (int i = 0; i < fileNames.Length; i++)
                {
                    try
                    {
                        ImportXML(fileNames[i], selectedColorGroup);
                    }
                    catch (Exception ex)
                    {
                        // The message joins the localized "could not import" text with the file
                        // name, a line break and the exception message; the stack trace goes as
                        // the second argument.
                        m_shower.PopupErrorMessageBox(string.Format(ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("LibraryControllerTarTol.Could not import [ {0} ]"), fileNames[i]) + "\r\n" + ex.Message, ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Needs a selection; the colour name is the suggested file name and a null result means
        /// cancel. After writing, the list is reloaded with the same item selected; on failure the
        /// error is shown and the library reloaded without a name.
        /// </summary>
        protected override void ExportEventHandler()
        {
            if (m_model.IsItemSelectionListSelected)
            {
                LibraryModelTarTol tarTolModel = (LibraryModelTarTol)m_model;
                Target target = tarTolModel.GetSelectedTarget();
                string fileName = m_shower.PopupExportFileDialogWithDefaultFileName(m_model.GetFileFilterString(false), target.TargetColor.ColorName);
                if (fileName != null)
                {
                    try
                    {
                        tarTolModel.WriteTarget(target, fileName);
                        LibrarySelectedEvent(tarTolModel.SelectedLibraryIndex, target.TargetColor.ColorName);
                    }
                    catch (Exception ex)
                    {
                        m_shower.PopupErrorMessageBox(ex);
                        LibrarySelectedEvent(tarTolModel.SelectedLibraryIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Reports only that no reporting tool exists; nothing else happens.
        /// </summary>
        protected override void ReportEventHandler()
        {
            m_shower.PopupMessageBox(ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("LibraryControllerTarTol.There is currently no reporting tool"));
        }

        /// <summary>
        /// Central refresh used after nearly every change. The hourglass is shown only when the
        /// parent is visible but always hidden in the finally block. The item selection is cleared
        /// before the name lookup so no stale index survives the reload. Example: a name that is
        /// not found (-1) selects the first item; the fixture's model mock always returns -1, so an
        /// empty list leaves AmountOfItems at 0.
        /// </summary>
        protected virtual void LibrarySelectedEvent(int iSelectedLibraryIndex, string strColorName)
        {
            try
            {
                if (m_shower.IsParentVisible())
                {
                    m_shower.HourglassVisible = true;
                }
                LibraryModelTarTol tarTolModel = (LibraryModelTarTol)m_model;
                tarTolModel.ReloadTargetColors(iSelectedLibraryIndex);
                m_model.UnSelectListIndex();
                int colorIndex = m_model.GetItemInLibraryIndex(strColorName);
                ArrayList targetColors = tarTolModel.GetTargetColors();
                AmountOfItems = targetColors.Count;
                if (colorIndex > -1)
                {
                    m_userControl.ReloadSelectionList(targetColors, colorIndex);
                }
                else
                {
                    m_userControl.ReloadSelectionList(targetColors, 0);
                }
                RefreshWidgetsEnabled();
            }
            finally
            {
                m_shower.HourglassVisible = false;
            }
        }

        /// <summary>
        /// Passes no colour name; the fixture overrides both overloads separately, so overriding
        /// the two-argument one does not catch calls made through this one in those subclasses.
        /// </summary>
        protected virtual void LibrarySelectedEvent(int iSelectedLibraryIndex)
        {
            LibrarySelectedEvent(iSelectedLibraryIndex, null);
        }

        /// <summary>
        /// The base sets the general state first; this override only turns widgets off, never on.
        /// Rename, Duplicate and Export are disabled for colour types other than Solid and Paper,
        /// which covers overprint, three-colour and gray balance in the fixture. Create and Import
        /// are disabled while no colour group is selected.
        /// </summary>
        protected override void RefreshWidgetsEnabled()
        {
            base.RefreshWidgetsEnabled();
            LibraryModelTarTol tarTolModel = (LibraryModelTarTol)m_model;
            if (m_model.IsItemSelectionListSelected)
            {
                TargetColor targetColor = tarTolModel.GetSelectedTargetColor();
                if (targetColor.ColorType != ColorBar.EPatchType.Solid && targetColor.ColorType != ColorBar.EPatchType.Paper)
                {
                    m_userControl.RenameEnabled = false;
                    m_userControl.DuplicateEnabled = false;
                    m_userControl.ExportEnabled = false;
                }
            }
            if (!tarTolModel.IsColorGroupNameSelected())
            {
                m_userControl.CreateEnabled = false;
                m_userControl.ImportEnabled = false;
            }
        }

        /// <summary>
        /// Each test gets fresh mocks through SetupImpl; the shared m_controller is built with
        /// isCapricorn and isDensityOnly both false, so paper tests follow the non-isCapricorn
        /// rules.
        /// </summary>
        [TestFixture]
        public class LibraryControllerTarTolTest : XRite.Utility.Rhino.MockTestClass
        {
            public LibraryControllerTarTol.LibraryControllerTarTolTest.PnlTarTolLibraryMock m_pnlMock;
            public LibraryControllerTarTol.LibraryControllerTarTolTest.LibraryModelTarTolMock m_modelMock;
            public LibraryControllerTarTol.LibraryControllerTarTolTest.TarTolShowerMock m_showerMock;
            public LibraryControllerTarTol.LibraryControllerTarTolTest.ReportShowerMock m_reportShowerMock;
            public LibraryControllerTarTol.LibraryControllerTarTolTest.HelpEventMock m_helpEventMock;
            public IValidPrintContrast m_validPrintContrast;
            public LibraryControllerTarTol.LibraryControllerTarTolTest.IHandheldConnectionStatusMock m_connectionStatus;
            /// <summary>
            /// NMock DynamicMock fields are handed to the controller through MockInstance; the
            /// Rhino mocks are made with Mocks.CreateMock from the base class.
            /// </summary>
            private DynamicMock m_handheldEventHelperMock;
            private DynamicMock m_inkCreatorMock;
            private DynamicMock m_nameAndColorDataFactoryMock;
            private DynamicMock m_goodShowerMock;
            private UIFactory _uiFactoryMock;
            public LibraryControllerTarTol m_controller;
            private INameUserControl _nameUserControlMock;
            private TargetImportLogic _targetImportLogicMock;
            private EditableTargetDeterminerMock editableTargetDeterminerStub;
            private MeasureCapricornPaperInfoLauncher measureCapricornPaperInfoLauncherMock;
            private ICapricornMeasurementMode measurementModeMock;
            private ATS2IniFile m_ats2IniFile;
            private InstrumentOptions m_instrumentOptions;

            public LibraryControllerTarTolTest()
                : base()
            { }

            /// <summary>
            /// The ATS2IniFile and InstrumentOptions share one testing INI factory, and the same
            /// instances go to the shower mock and the controller.
            /// </summary>
            protected override void SetupImpl()
            {
                XRite.Utility.IniFile.TestingINIFileFactory testingINIFileFactory = new XRite.Utility.IniFile.TestingINIFileFactory();
                m_ats2IniFile = new ATS2IniFile(testingINIFileFactory);
                m_instrumentOptions = new InstrumentOptions(testingINIFileFactory);
                m_pnlMock = new PnlTarTolLibraryMock();
                m_modelMock = new LibraryModelTarTolMock();
                m_showerMock = new TarTolShowerMock(m_instrumentOptions, m_ats2IniFile);
                m_helpEventMock = new HelpEventMock();
                m_reportShowerMock = new ReportShowerMock();
                m_validPrintContrast = new ValidPrintContrastMock();
                m_connectionStatus = new IHandheldConnectionStatusMock();
                m_handheldEventHelperMock = new DynamicMock(typeof(Handheld.IHandheldEventHelper));
                m_inkCreatorMock = new DynamicMock(typeof(IInkCreator));
                m_nameAndColorDataFactoryMock = new DynamicMock(typeof(INameAndColorDataFactory));
                m_goodShowerMock = new DynamicMock(typeof(IGoodItemNameInformationShower));
                _uiFactoryMock = Mocks.CreateMock<UIFactory>();
                _targetImportLogicMock = Mocks.CreateMock<TargetImportLogic>();
                editableTargetDeterminerStub = new EditableTargetDeterminerMock();
                measureCapricornPaperInfoLauncherMock = Mocks.CreateMock<MeasureCapricornPaperInfoLauncher>();
                measurementModeMock = Mocks.CreateMock<ICapricornMeasurementMode>();
                m_controller = new LibraryControllerTarTol(m_pnlMock,
                        m_modelMock,
                        (IGoodItemNameInformationShower)m_goodShowerMock.MockInstance,
                        m_showerMock,
                        m_helpEventMock,
                        m_reportShowerMock,
                        m_connectionStatus,
                        (IInkCreator)m_inkCreatorMock.MockInstance,
                        (INameAndColorDataFactory)m_nameAndColorDataFactoryMock.MockInstance,
                        _uiFactoryMock,
                        _targetImportLogicMock,
                        editableTargetDeterminerStub,
                        measureCapricornPaperInfoLauncherMock,
                        measurementModeMock,
                        false,
                        false,
                        m_ats2IniFile,
                        m_instrumentOptions);
                // Made after the controller and returned by the factory expectations that
                // SetUpRenameToGoodName records.
                _nameUserControlMock = Mocks.CreateMock<INameUserControl>(); 
            }

            /// <summary>
            /// Checks that the expectations set on the NMock handheld event helper were met.
            /// </summary>
            [TearDown]
            public void TearDown()
            {
                m_handheldEventHelperMock.Verify();
            }

            /// <summary>
            /// With reportShower null the first explicit check throws ArgumentNullException, which
            /// the attribute expects.
            /// </summary>
            [ExpectedException(typeof(ArgumentNullException))]
            [Test]
            public void testConstructor_nullReportShower()
            {
                /* Method under test */
                LibraryControllerTarTol controller = new LibraryControllerTarTol(m_pnlMock, m_modelMock,
                    null, m_showerMock, m_helpEventMock,
                    null, new IHandheldConnectionStatusMock(),
                    (IInkCreator)m_inkCreatorMock.MockInstance,
                    (INameAndColorDataFactory)m_nameAndColorDataFactoryMock.MockInstance,
                    _uiFactoryMock,
                    _targetImportLogicMock,
                    editableTargetDeterminerStub,
                    measureCapricornPaperInfoLauncherMock,
                    measurementModeMock,
                    false,
                    false,
                    m_ats2IniFile,
                    m_instrumentOptions);
            }

            /// <summary>
            /// reportShower is present here, so it is the second check, on connectionStatus, that
            /// throws.
            /// </summary>
            [ExpectedException(typeof(ArgumentNullException))]
            [Test]
            public void testConstructor_nullConnectionStatus()
            {
                /* Method under test */
                LibraryControllerTarTol controller = new LibraryControllerTarTol(m_pnlMock, m_modelMock,
                    null, m_showerMock, m_helpEventMock,
                    m_reportShowerMock, null,
                    (IInkCreator)m_inkCreatorMock.MockInstance,
                    (INameAndColorDataFactory)m_nameAndColorDataFactoryMock.MockInstance,
                    _uiFactoryMock,
                    _targetImportLogicMock,
                    editableTargetDeterminerStub,
                    measureCapricornPaperInfoLauncherMock,
                    measurementModeMock,
                    false,
                    false,
                    m_ats2IniFile,
                    m_instrumentOptions);
            }

            /// <summary>
            /// IsDeviceConnectedResult defaults to false, and the stored report shower must be the
            /// same instance that was passed in.
            /// </summary>
            [Test]
            public void testConstructor()
            {
                Assert.IsFalse(m_controller.m_connectionStatus.IsDeviceConnected);
                Assert.AreSame(m_reportShowerMock, m_controller.m_reportShower);
            }

            /// <summary>
            /// An empty library list must reach the panel as the same instance, which the model
            /// mock hands through ReloadColorGroupNames.
            /// </summary>
            [Test]
            public void testReloadSelectionList()
            {
                /* Setup */
                ArrayList array = new ArrayList();
                m_modelMock.m_ColorGroupItemNames = array;

                /* Confirm initial state */
                Assert.AreEqual(0, m_pnlMock.ReloadLibrarySelectionListParam.Count);

                /* Method under test */
                m_controller.ReloadSelectionList();

                Assert.AreSame(array, m_pnlMock.ReloadLibrarySelectionListParam);
            }

            /// <summary>
            /// Selecting "Name2" from ["Name1","Name2"] must give panel index 1.
            /// </summary>
            [Test]
            public void testReloadSelectionList_WithGroupName()
            {
                /* Setup */
                ArrayList array = new ArrayList();
                array.Add("Name1");
                array.Add("Name2");
                m_modelMock.m_ColorGroupItemNames = array;

                /* Confirm initial state */
                Assert.AreEqual(0, m_pnlMock.ReloadLibrarySelectionListParam.Count);

                /* Method under test */
                m_controller.ReloadSelectionList("Name2");
                Assert.AreSame(array, m_pnlMock.ReloadLibrarySelectionListParam);
                Assert.AreEqual(1, m_pnlMock.ReloadLibrarySelectionListIndexToSelectParam);
            }

            /// <summary>
            /// Create and Import start false, so the true assertions show that the refresh
            /// re-enabled them with a colour group selected; AmountOfItems moves from -1 to 0
            /// because the target colour list is empty.
            /// </summary>
            [Test]
            public void testLibrarySelectedEvent()
            {
                /* Setup */
                ArrayList array = new ArrayList();
                m_modelMock.m_arrTargetColors = array;
                m_controller.AmountOfItems = -1;
                m_modelMock.m_IsColorGroupNameSelected = true;
                m_pnlMock.CreateEnabled = false;
                m_pnlMock.ImportEnabled = false;

                /* Confirm initial state */
                Assert.IsNull(m_pnlMock.ReloadSelectionListList);

                /* Method under test */
                m_modelMock.m_bUnSelectListIndexCalled = false;
                m_controller.LibrarySelectedEvent(3);
                Assert.IsTrue(m_modelMock.m_bUnSelectListIndexCalled);
                Assert.IsTrue(m_modelMock.m_bReloadTargetColorsCalled);
                Assert.AreEqual(3, m_modelMock.m_iReloadTargetColors);
                Assert.AreSame(array, m_pnlMock.ReloadSelectionListList);
                Assert.IsTrue(m_pnlMock.CreateEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bImportEnabled);
                Assert.AreEqual(0, m_controller.AmountOfItems);
            }

            /// <summary>
            /// Every widget starts false; a selected solid must leave all eight enabled after the
            /// item-selection refresh.
            /// </summary>
            [Test]
            public void testItemSelectedEventHandler_updatesWidgets()
            {
                /* Preconditions */
                m_pnlMock.CreateEnabled = false;
                m_pnlMock.ImportEnabled = false;
                m_pnlMock.EditEnabled = false;
                m_pnlMock.DuplicateEnabled = false;
                m_pnlMock.DeleteEnabled = false;
                m_pnlMock.ReportEnabled = false;
                m_pnlMock.ExportEnabled = false;
                m_pnlMock.RenameEnabled = false;
                m_modelMock.m_bIsItemSelectionListSelected = true;
                m_modelMock.m_IsColorGroupNameSelected = true;
                m_modelMock.m_GetSelectedTargetColorTargetColor = TargetColor.CreateSolid("solid", "color", new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T));

                /* Testing Method */
                m_controller.ItemSelectedEventHandler(1);

                /* Testing results */
                Assert.IsTrue(m_pnlMock.CreateEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bImportEnabled);
                Assert.IsTrue(m_pnlMock.EditEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bDuplicateEnabled);
                Assert.IsTrue(m_pnlMock.DeleteEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bReportEnabled);
                Assert.IsTrue(m_pnlMock.m_bExportEnabled);
                Assert.IsTrue(m_pnlMock.m_bRenameEnabled);

                /* More setup */
                m_modelMock.m_GetSelectedTargetColorTargetColor = TargetColor.CreateOverprint("group", "name1", "group", new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T), "name2", "group", new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T));

                /* Testing Method */
                m_controller.ItemSelectedEventHandler(1);

                /* Testing results */
                Assert.IsTrue(m_pnlMock.CreateEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bImportEnabled);
                Assert.IsTrue(m_pnlMock.EditEnabledValue);
                Assert.IsFalse(m_pnlMock.m_bDuplicateEnabled);
                Assert.IsTrue(m_pnlMock.DeleteEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bReportEnabled);
                Assert.IsFalse(m_pnlMock.m_bExportEnabled);
                Assert.IsFalse(m_pnlMock.m_bRenameEnabled);

                /* More setup */
                m_modelMock.m_GetSelectedTargetColorTargetColor = TargetColor.CreateDefaultPaper(XRite.ColorEnumerations.EIllumObs.D50_UV, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T);

                /* Testing Method */
                m_controller.ItemSelectedEventHandler(1);

                /* Testing results */
                Assert.IsTrue(m_pnlMock.CreateEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bImportEnabled);
                Assert.IsTrue(m_pnlMock.EditEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bDuplicateEnabled);
                Assert.IsTrue(m_pnlMock.DeleteEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bReportEnabled);
                Assert.IsTrue(m_pnlMock.m_bExportEnabled);
                Assert.IsTrue(m_pnlMock.m_bRenameEnabled);

                /* More setup */
                m_modelMock.m_GetSelectedTargetColorTargetColor = TargetColor.Create3ColorOverprint("group", "name1", "group", new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T), "name2", "group", new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T), "name3", "group", new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T));

                /* Testing Method */
                m_controller.ItemSelectedEventHandler(1);

                /* Testing results */
                Assert.IsTrue(m_pnlMock.CreateEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bImportEnabled);
                Assert.IsTrue(m_pnlMock.EditEnabledValue);
                Assert.IsFalse(m_pnlMock.m_bDuplicateEnabled);
                Assert.IsTrue(m_pnlMock.DeleteEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bReportEnabled);
                Assert.IsFalse(m_pnlMock.m_bExportEnabled);
                Assert.IsFalse(m_pnlMock.m_bRenameEnabled);

                /* More setup */
                m_modelMock.m_GetSelectedTargetColorTargetColor = TargetColor.CreateGrayBalance("group", "name1", "group", new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T), 50, "name2", "group", new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T), 40, "name3", "group", new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T), 10);

                /* Testing Method */
                m_controller.ItemSelectedEventHandler(1);

                /* Testing results */
                Assert.IsTrue(m_pnlMock.CreateEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bImportEnabled);
                Assert.IsTrue(m_pnlMock.EditEnabledValue);
                Assert.IsFalse(m_pnlMock.m_bDuplicateEnabled);
                Assert.IsTrue(m_pnlMock.DeleteEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bReportEnabled);
                Assert.IsFalse(m_pnlMock.m_bExportEnabled);
                Assert.IsFalse(m_pnlMock.m_bRenameEnabled);
            }

            /// <summary>
            /// With no item selected, all item actions stay off; only the colour-group flag decides
            /// Create and Import.
            /// </summary>
            [Test]
            public void testRefreshWidgetsEnabled()
            {
                /* Preconditions - false and true not used because they are
                 * the return value defaults.*/
                m_modelMock.m_bIsItemSelectionListSelected = false;
                m_pnlMock.CreateEnabled = false;
                m_pnlMock.ImportEnabled = false;
                m_pnlMock.EditEnabled = false;
                m_pnlMock.DuplicateEnabled = false;
                m_pnlMock.DeleteEnabled = false;
                m_pnlMock.ReportEnabled = false;
                m_pnlMock.ExportEnabled = false;
                m_pnlMock.RenameEnabled = false;
                m_modelMock.m_IsColorGroupNameSelected = true;

                /* Testing Method */
                m_controller.RefreshWidgetsEnabled();

                /* Testing results */
                Assert.IsTrue(m_pnlMock.CreateEnabledValue);
                Assert.IsTrue(m_pnlMock.m_bImportEnabled);
                Assert.IsFalse(m_pnlMock.EditEnabledValue);
                Assert.IsFalse(m_pnlMock.m_bDuplicateEnabled);
                Assert.IsFalse(m_pnlMock.DeleteEnabledValue);
                Assert.IsFalse(m_pnlMock.m_bReportEnabled);
                Assert.IsFalse(m_pnlMock.m_bExportEnabled);
                Assert.IsFalse(m_pnlMock.m_bRenameEnabled);

                /* More setup */
                m_modelMock.m_IsColorGroupNameSelected = false;

                /* Testing Method */
                m_controller.RefreshWidgetsEnabled();

                /* Testing results */
                Assert.IsFalse(m_pnlMock.CreateEnabledValue);
                Assert.IsFalse(m_pnlMock.m_bImportEnabled);
                Assert.IsFalse(m_pnlMock.EditEnabledValue);
                Assert.IsFalse(m_pnlMock.m_bDuplicateEnabled);
                Assert.IsFalse(m_pnlMock.DeleteEnabledValue);
                Assert.IsFalse(m_pnlMock.m_bReportEnabled);
                Assert.IsFalse(m_pnlMock.m_bExportEnabled);
                Assert.IsFalse(m_pnlMock.m_bRenameEnabled);
            }

            /// <summary>
            /// Index 1 picks Solid1 from the model mock's three colours; a Yes answer must lead to
            /// RemoveSelectedItem.
            /// </summary>
            [Test]
            public void testDelete_userSaysYes()
            {
                /* Set up preconditions for the test */
                m_modelMock.m_bIsItemSelectionListSelected = true;
                m_modelMock.m_iSelectedIndex = 1;
                m_showerMock.m_bYesNoResult = true;

                /* Testing Method */
                m_controller.DeleteEventHandler();

                /* Testing results */
                Assert.IsTrue(m_showerMock.m_bPopupYesNoMessageBoxCalled);
                Assert.IsTrue(m_modelMock.m_bRemoveSelectedItemCalled);
            }

            /// <summary>
            /// A No answer still shows the prompt but must not remove anything.
            /// </summary>
            [Test]
            public void testDelete_userSaysNo()
            {
                /* Set up preconditions for the test */
                m_modelMock.m_bIsItemSelectionListSelected = true;
                m_modelMock.m_iSelectedIndex = 1;
                m_showerMock.m_bYesNoResult = false;

                /* Testing Method */
                m_controller.DeleteEventHandler();

                /* Testing results */
                Assert.IsTrue(m_showerMock.m_bPopupYesNoMessageBoxCalled);
                Assert.IsFalse(m_modelMock.m_bRemoveSelectedItemCalled);
            }

            /// <summary>
            /// With no selection the handler returns before prompting.
            /// </summary>
            [Test]
            public void testDelete_noCBSelected()
            {
                /* Set up preconditions for the test */
                m_modelMock.m_bIsItemSelectionListSelected = false;

                /* Testing Method */
                m_controller.DeleteEventHandler();

                /* Testing results */
                Assert.IsFalse(m_modelMock.m_bRemoveSelectedItemCalled);
                Assert.IsFalse(m_showerMock.m_bPopupYesNoMessageBoxCalled);
            }

            /// <summary>
            /// The recording subclass replaces name entry, and the four-argument factory
            /// expectation matches RenameEventHandler's call with the "Finish" label;
            /// ReplayAndVerify then runs the handler against the recorded expectations.
            /// </summary>
            [Test]
            public void testRenameEventHandler()
            {
                /* Set up controller so we have access to GetGoodItemNameInformaitonResult*/
                LibraryControllerTarTolMock controller = new LibraryControllerTarTolMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, _uiFactoryMock, _targetImportLogicMock, m_ats2IniFile, m_instrumentOptions);

                /* Preconditions */
                m_modelMock.m_bIsItemSelectionListSelected = true;
                m_modelMock.m_arrItemNames = new ArrayList();
                m_modelMock.m_arrItemNames.Add("CurrentName");
                SetUpRenameToGoodName(controller, true);

                ReplayAndVerify(delegate()
                {
                    /*Method under test*/
                    controller.RenameEventHandler();
                });

                /* Test results */
                Assert.IsTrue(m_modelMock.m_bRenameSelectedTargetColorCalled);
                Assert.AreEqual(m_modelMock.m_strRenameSelectedTargetColorNewName, "GoodName");
                Assert.IsTrue(controller.LibrarySelectedEventCalleWithColorName);
            }

            /// <summary>
            /// No expectation is recorded because the handler must return before touching the
            /// factory.
            /// </summary>
            [Test]
            public void testRenameEventHandler_NotSelected()
            {
                /* Set up controller so we have access to GetGoodItemNameInformaitonResult*/
                LibraryControllerTarTolMock controller = new LibraryControllerTarTolMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, _uiFactoryMock, _targetImportLogicMock, m_ats2IniFile, m_instrumentOptions);

                /* Preconditions */
                m_modelMock.m_bIsItemSelectionListSelected = false;
                m_modelMock.m_arrItemNames = new ArrayList();
                m_modelMock.m_arrItemNames.Add("CurrentName");

                /*Method under test*/
                controller.RenameEventHandler();

                /* Test results */
                Assert.IsFalse(m_modelMock.m_bRenameSelectedTargetColorCalled);
                Assert.IsFalse(controller.LibrarySelectedEventCalleWithColorName);
            }

            /// <summary>
            /// The rename throws, so the catch calls the one-argument LibrarySelectedEvent, which
            /// in this subclass does not set the with-name flag; the error box must get the same
            /// exception object.
            /// </summary>
            [Test]
            public void testRenameEventHandler_BadTargetColor()
            {
                /* Set up controller so we have access to GetGoodItemNameInformaitonResult*/
                LibraryControllerTarTolMock controller = new LibraryControllerTarTolMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, _uiFactoryMock, _targetImportLogicMock, m_ats2IniFile, m_instrumentOptions);

                /* Preconditions */
                m_modelMock.m_bIsItemSelectionListSelected = true;
                m_modelMock.m_arrItemNames = new ArrayList();
                m_modelMock.m_arrItemNames.Add("CurrentName");
                SetUpRenameToGoodName(controller, true);
                m_modelMock.m_RenameSelectedTargetColorEx = new Exception("gotcha");

                ReplayAndVerify(delegate()
                {
                    /*Method under test*/
                    controller.RenameEventHandler();
                });

                /* Test results */
                Assert.IsTrue(m_modelMock.m_bRenameSelectedTargetColorCalled);
                Assert.IsFalse(controller.LibrarySelectedEventCalleWithColorName);
                Assert.AreSame(m_modelMock.m_RenameSelectedTargetColorEx, m_showerMock.m_exPopupErrorMessageBox);
            }

            /// <summary>
            /// Records the factory call with argument constraints in place of the null literals,
            /// matching the three-argument or four-argument overload. PropertyBehavior makes
            /// ItemName act as a plain get/set property, so the name written by the overridden
            /// GetGoodItemNameInformation can be read back.
            /// </summary>
            private void SetUpRenameToGoodName(LibraryControllerTarTolMock controller, bool expectSetDoneButtonText)
            {
                if (expectSetDoneButtonText)
                {
                    Expect.Call(_uiFactoryMock.CreateNameUserControl(null, null, true, null))
                        .Return(_nameUserControlMock)
                        .Constraints(Rhino.Mocks.Constraints.Is.NotNull(), Rhino.Mocks.Constraints.Is.NotNull(), Rhino.Mocks.Constraints.Is.Equal(true), Rhino.Mocks.Constraints.Is.NotNull());
                }
                else
                {
                    Expect.Call(_uiFactoryMock.CreateNameUserControl(null, null, true))
                        .Return(_nameUserControlMock)
                        .Constraints(Rhino.Mocks.Constraints.Is.NotNull(), Rhino.Mocks.Constraints.Is.NotNull(), Rhino.Mocks.Constraints.Is.Equal(true));
                }

                controller.GetGoodItemNameInformationItemName = "GoodName";
                controller.GetGoodItemNameInformationResult = true;

                _nameUserControlMock.ItemName = "GoodName";
                LastCall
                    .PropertyBehavior();
            }

            /// <summary>
            /// With name entry refused, neither a rename nor a reload with a name may happen.
            /// </summary>
            [Test]
            public void testRenameEventHandler_CancelName()
            {
                /* Set up controller so we have access to GetGoodItemNameInformaitonResult*/
                LibraryControllerTarTolMock controller = new LibraryControllerTarTolMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, _uiFactoryMock, _targetImportLogicMock, m_ats2IniFile, m_instrumentOptions);

                /* Preconditions */
                m_modelMock.m_bIsItemSelectionListSelected = true;
                controller.GetGoodItemNameInformationItemName = "GoodName";
                controller.GetGoodItemNameInformationResult = false;
                m_modelMock.m_arrItemNames = new ArrayList();
                m_modelMock.m_arrItemNames.Add("CurrentName");

                /*Method under test*/
                controller.RenameEventHandler();

                /* Test results */
                Assert.IsFalse(m_modelMock.m_bRenameSelectedTargetColorCalled);
                Assert.IsFalse(controller.LibrarySelectedEventCalleWithColorName);
            }

            /// <summary>
            /// The three-argument expectation matches FindNameAndSaveTarget. The ink with tints 25,
            /// 50 and 75 must come out renamed throughout and reach EditTarget as the same object.
            /// </summary>
            [Test]
            public void testDuplicateEventHandler()
            {
                /* Set up controller so we have access to GetGoodItemNameInformaitonResult*/
                LibraryControllerTarTolMock controller = new LibraryControllerTarTolMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, _uiFactoryMock, _targetImportLogicMock, m_ats2IniFile, m_instrumentOptions);

                /* Preconditions */
                m_modelMock.m_bIsItemSelectionListSelected = true;
                SetUpRenameToGoodName(controller, false);
                Target ink = Target.CreateTargetInk(
                        TargetColor.CreateSolid("Cyan", "Default", new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T), XRite.ColorEnumerations.EDensityResponse.Murakami),
                        new int[] { 25, 50, 75 },
                        EDeltaECalculation.DE_CMC, m_validPrintContrast);
                m_modelMock.m_GetSelectedTargetTarget = ink;

                ReplayAndVerify(delegate()
                {
                    /*Method under test*/
                    controller.DuplicateEventHandler();
                });

                /* Test results */
                Assert.IsTrue(m_modelMock.m_bGetSelectedTargetCalled);
                Assert.IsTrue(controller.EditTargetCalled);
                Assert.AreSame(ink, controller.EditTargetTarget);
                Assert.AreEqual(ink.TargetColor.ColorName, "GoodName");
                Assert.AreEqual(((TargetInk)ink).GetTintTargetColor(25).ColorName,
                    TargetColorNamer.CreateCombinedColorName(new string[] { "GoodName" },
                    new int[] { 25 }));
                Assert.AreEqual(((TargetInk)ink).GetTintTargetColor(50).ColorName,
                    TargetColorNamer.CreateCombinedColorName(new string[] { "GoodName" },
                    new int[] { 50 }));
                Assert.AreEqual(((TargetInk)ink).GetTintTargetColor(75).ColorName,
                    TargetColorNamer.CreateCombinedColorName(new string[] { "GoodName" },
                    new int[] { 75 }));
                Assert.AreEqual(((TargetInk)ink).GetTintTargetColor(25).Color1.ColorName, "GoodName");
                Assert.AreEqual(((TargetInk)ink).GetTintTargetColor(50).Color1.ColorName, "GoodName");
                Assert.AreEqual(((TargetInk)ink).GetTintTargetColor(75).Color1.ColorName, "GoodName");
            }

            /// <summary>
            /// Without a selection, GetSelectedTarget is never called.
            /// </summary>
            [Test]
            public void testDuplicateEventHandler_NotSelected()
            {
                /* Set up controller so we have access to GetGoodItemNameInformaitonResult*/
                LibraryControllerTarTolMock controller = new LibraryControllerTarTolMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, _uiFactoryMock, _targetImportLogicMock, m_ats2IniFile, m_instrumentOptions);

                /* Preconditions */
                m_modelMock.m_bIsItemSelectionListSelected = false;

                /* Method under test */
                controller.DuplicateEventHandler();

                /* Test results */
                Assert.IsFalse(m_modelMock.m_bGetSelectedTargetCalled);
                Assert.IsFalse(controller.LibrarySelectedEventCalleWithColorName);
            }

            /// <summary>
            /// GetSelectedTarget throws; the handler must show that exception and not reload with a
            /// name.
            /// </summary>
            [Test]
            public void testDuplicateEventHandler_BadTarget()
            {
                /* Set up controller so we have access to GetGoodItemNameInformaitonResult*/
                LibraryControllerTarTolMock controller = new LibraryControllerTarTolMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, _uiFactoryMock, _targetImportLogicMock, m_ats2IniFile, m_instrumentOptions);

                /* Preconditions */
                m_modelMock.m_bIsItemSelectionListSelected = true;
                controller.GetGoodItemNameInformationItemName = "GoodName";
                controller.GetGoodItemNameInformationResult = true;
                m_modelMock.m_exGetSelectedTarget = new Exception("gotcha");

                /* Method under test */
                controller.DuplicateEventHandler();

                /* Test results */
                Assert.IsTrue(m_modelMock.m_bGetSelectedTargetCalled);
                Assert.IsFalse(controller.LibrarySelectedEventCalleWithColorName);
                Assert.AreSame(m_modelMock.m_exGetSelectedTarget, m_showerMock.m_exPopupErrorMessageBox);
            }

            /// <summary>
            /// The target is fetched, but a refused name stops the flow before any reload with a
            /// name.
            /// </summary>
            [Test]
            public void testDuplicateEventHandler_CancelName()
            {
                /* Set up controller so we have access to GetGoodItemNameInformaitonResult*/
                LibraryControllerTarTolMock controller = new LibraryControllerTarTolMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, _uiFactoryMock, _targetImportLogicMock, m_ats2IniFile, m_instrumentOptions);

                /* Preconditions */
                m_modelMock.m_bIsItemSelectionListSelected = true;
                controller.GetGoodItemNameInformationItemName = "GoodName";
                controller.GetGoodItemNameInformationResult = false;

                /* Method under test */
                controller.DuplicateEventHandler();

                /* Test results */
                Assert.IsTrue(m_modelMock.m_bGetSelectedTargetCalled);
                Assert.IsFalse(controller.LibrarySelectedEventCalleWithColorName);
            }

            /// <summary>
            /// EditEventHandler must pass the selected target to EditTarget without raising an
            /// error box.
            /// </summary>
            [Test]
            public void testEditEventHandler()
            {
                /* Set up controller so we have access to GetGoodItemNameInformaitonResult*/
                LibraryControllerTarTolMock controller = new LibraryControllerTarTolMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, _uiFactoryMock, _targetImportLogicMock, m_ats2IniFile, m_instrumentOptions);

                /* Preconditions */
                m_modelMock.m_bIsItemSelectionListSelected = true;
                TargetColor tc = TargetColor.CreateDefaultPaper(XRite.ColorEnumerations.EIllumObs.D50_UV, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T);
                EDeltaECalculation sldButtonType = EDeltaECalculation.DE_CMC;
                m_modelMock.m_GetSelectedTargetTarget = Target.CreateTargetPaper(tc, sldButtonType);

                /* Method under test */
                controller.EditEventHandler();

                /* Test results */
                Assert.IsTrue(controller.EditTargetCalled);
                Assert.AreSame(m_modelMock.m_GetSelectedTargetTarget, controller.EditTargetTarget);
                Assert.IsFalse(m_showerMock.m_bPopupErrorMessageBoxCalled);
            }

            /// <summary>
            /// With no selection, EditTarget is never reached.
            /// </summary>
            [Test]
            public void testEditEventHandler_NothingSelected()
            {
                /* Set up controller so we have access to GetGoodItemNameInformaitonResult*/
                LibraryControllerTarTolMock controller = new LibraryControllerTarTolMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, _uiFactoryMock, _targetImportLogicMock, m_ats2IniFile, m_instrumentOptions);

                /* Preconditions */
                m_modelMock.m_bIsItemSelectionListSelected = false;
                TargetColor tc = TargetColor.CreateDefaultPaper(XRite.ColorEnumerations.EIllumObs.D50_UV, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T);
                EDeltaECalculation sldButtonType = EDeltaECalculation.DE_CMC;
                m_modelMock.m_GetSelectedTargetTarget = Target.CreateTargetPaper(tc, sldButtonType);

                /* Method under test */
                controller.EditEventHandler();

                /* Test results */
                Assert.IsFalse(controller.EditTargetCalled);
                Assert.IsNull(controller.EditTargetTarget);
                Assert.IsFalse(m_showerMock.m_bPopupErrorMessageBoxCalled);
            }

            /// <summary>
            /// The override throws before recording the target, so EditTargetTarget stays null, and
            /// the handler must show the error.
            /// </summary>
            [Test]
            public void testEditEventHandler_Exception()
            {
                /* Set up controller so we have access to GetGoodItemNameInformaitonResult*/
                LibraryControllerTarTolMock controller = new LibraryControllerTarTolMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, _uiFactoryMock, _targetImportLogicMock, m_ats2IniFile, m_instrumentOptions);

                /* Preconditions */
                m_modelMock.m_bIsItemSelectionListSelected = true;
                TargetColor tc = TargetColor.CreateDefaultPaper(XRite.ColorEnumerations.EIllumObs.D50_UV, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T);
                EDeltaECalculation sldButtonType = EDeltaECalculation.DE_CMC;
                m_modelMock.m_GetSelectedTargetTarget = Target.CreateTargetPaper(tc, sldButtonType);
                controller.EditTargetException = new Exception("Gotcha");

                /* Method under test */
                controller.EditEventHandler();

                /* Test results */
                Assert.IsTrue(controller.EditTargetCalled);
                Assert.IsNull(controller.EditTargetTarget);
                Assert.IsTrue(m_showerMock.m_bPopupErrorMessageBoxCalled);
            }

            /// <summary>
            /// Adding Hue makes something editable, so the ink is stored; the determiner's flags
            /// and lists must reach the editor unchanged, and each lookup gets DefaultStandard.
            /// </summary>
            [Test]
            public void testEditTargetInk()
            {
                /* Preconditions */
                editableTargetDeterminerStub.m_IsUpdateScanAllowed_result = true;
                editableTargetDeterminerStub.m_GetEditableTargets_result.Add(EAttributeType.Hue);

                LibraryControllerTarTolEditTargetMock controller = new LibraryControllerTarTolEditTargetMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, editableTargetDeterminerStub,
                    m_ats2IniFile, m_instrumentOptions);
                Target target = Target.CreateTargetInk(
                    TargetColor.CreateSolid("Cyan", "Default",
                        new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2,
                            XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T),
                        XRite.ColorEnumerations.EDensityResponse.Murakami),
                    new int[] { 25, 50, 75 },
                    EDeltaECalculation.DE_CMC, m_validPrintContrast);

                /* Method under test*/
                controller.EditTarget(target, true);

                /* Test results */
                Assert.IsTrue(m_showerMock.m_bPopupTargetInkCalled);
                Assert.AreEqual(editableTargetDeterminerStub.m_IsUpdateScanAllowed_result,
                    m_showerMock.m_PopupTargetInkEditorAllowUpdateScan);
                Assert.IsTrue(m_showerMock.m_PopupTargetInkEditorAllowSaveAndCreateAnother);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableTargets_result,
                    m_showerMock.m_PopupTargetInkEditorEditableTargetTypes);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableActionTolerances_result,
                    m_showerMock.m_PopupTargetInkEditorEditableActionToleranceTypes);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableControlTolerances_result,
                    m_showerMock.m_PopupTargetInkEditorEditableControlToleranceTypes);
                Assert.AreSame(target, m_showerMock.m_PopupTargetInkEditorTarget);

                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableControlTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableActionTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableTargets_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_IsUpdateScanAllowed_standardTypeIn);


                Assert.AreSame(target, m_modelMock.m_StoreTargetTarget);
                Assert.IsTrue(controller.m_bLibrarySelectedEventCalled_WithColorName);
            }

            /// <summary>
            /// All three lists are empty, so storing is skipped while the reload with the name
            /// still happens.
            /// </summary>
            [Test]
            public void testEditTargetInk_noEditableTargets()
            {
                /* Preconditions */
                editableTargetDeterminerStub.m_IsUpdateScanAllowed_result = true;

                LibraryControllerTarTolEditTargetMock controller = new LibraryControllerTarTolEditTargetMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, editableTargetDeterminerStub, m_ats2IniFile
                    , m_instrumentOptions);
                Target target = Target.CreateTargetInk(
                    TargetColor.CreateSolid("Cyan", "Default",
                        new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2,
                            XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T),
                        XRite.ColorEnumerations.EDensityResponse.Murakami),
                    new int[] { 25, 50, 75 },
                    EDeltaECalculation.DE_CMC, m_validPrintContrast);

                /* Method under test*/
                controller.EditTarget(target, true);

                /* Test results */
                Assert.IsTrue(m_showerMock.m_bPopupTargetInkCalled);
                Assert.AreEqual(editableTargetDeterminerStub.m_IsUpdateScanAllowed_result,
                    m_showerMock.m_PopupTargetInkEditorAllowUpdateScan);
                Assert.IsTrue(m_showerMock.m_PopupTargetInkEditorAllowSaveAndCreateAnother);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableTargets_result,
                    m_showerMock.m_PopupTargetInkEditorEditableTargetTypes);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableActionTolerances_result,
                    m_showerMock.m_PopupTargetInkEditorEditableActionToleranceTypes);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableControlTolerances_result,
                    m_showerMock.m_PopupTargetInkEditorEditableControlToleranceTypes);
                Assert.AreSame(target, m_showerMock.m_PopupTargetInkEditorTarget);

                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableControlTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableActionTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableTargets_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_IsUpdateScanAllowed_standardTypeIn);


                Assert.AreSame(null, m_modelMock.m_StoreTargetTarget);
                Assert.IsTrue(controller.m_bLibrarySelectedEventCalled_WithColorName);
            }

            /// <summary>
            /// A false update-scan answer must reach the ink editor as false; storing still happens
            /// because Hue is editable.
            /// </summary>
            [Test]
            public void testEditTargetInk_UpdateScanNotAllowed()
            {
                editableTargetDeterminerStub.m_IsUpdateScanAllowed_result = false;
                editableTargetDeterminerStub.m_GetEditableTargets_result.Add(EAttributeType.Hue);

                LibraryControllerTarTolEditTargetMock controller = new LibraryControllerTarTolEditTargetMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, editableTargetDeterminerStub, m_ats2IniFile
                    , m_instrumentOptions);
                Target target = Target.CreateTargetInk(
                    TargetColor.CreateSolid("Cyan", "Default",
                        new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2,
                            XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T),
                        XRite.ColorEnumerations.EDensityResponse.Murakami),
                    new int[] { 25, 50, 75 },
                    EDeltaECalculation.DE_CMC, m_validPrintContrast);

                /* Method under test*/
                controller.EditTarget(target, true);

                /* Test results */
                Assert.IsTrue(m_showerMock.m_bPopupTargetInkCalled);
                Assert.AreEqual(editableTargetDeterminerStub.m_IsUpdateScanAllowed_result,
                    m_showerMock.m_PopupTargetInkEditorAllowUpdateScan);
                Assert.IsTrue(m_showerMock.m_PopupTargetInkEditorAllowSaveAndCreateAnother);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableTargets_result,
                    m_showerMock.m_PopupTargetInkEditorEditableTargetTypes);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableActionTolerances_result,
                    m_showerMock.m_PopupTargetInkEditorEditableActionToleranceTypes);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableControlTolerances_result,
                    m_showerMock.m_PopupTargetInkEditorEditableControlToleranceTypes);
                Assert.AreSame(target, m_showerMock.m_PopupTargetInkEditorTarget);

                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableControlTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard, 
                    editableTargetDeterminerStub.m_GetEditableActionTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard, 
                    editableTargetDeterminerStub.m_GetEditableTargets_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard, 
                    editableTargetDeterminerStub.m_IsUpdateScanAllowed_standardTypeIn);


                Assert.AreSame(target, m_modelMock.m_StoreTargetTarget);
                Assert.IsTrue(controller.m_bLibrarySelectedEventCalled_WithColorName);
            }

            /// <summary>
            /// The default paper's allow-LAB argument must be true, and update scan is true because
            /// isCapricorn is false and the stub answers true.
            /// </summary>
            [Test]
            public void testEditTargetPaper()
            {
                /* Preconditions */
                editableTargetDeterminerStub.m_IsUpdateScanAllowed_result = true;
                editableTargetDeterminerStub.m_GetEditableTargets_result.Add(EAttributeType.Hue);

                LibraryControllerTarTolEditTargetMock controller = new LibraryControllerTarTolEditTargetMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, editableTargetDeterminerStub, m_ats2IniFile,
                    m_instrumentOptions);
                Target target = Target.CreateTargetPaper(
                    TargetColor.CreateDefaultPaper(
                        XRite.ColorEnumerations.EIllumObs.D50_UV,
                        XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T),
                    EDeltaECalculation.DE_CMC);


                /* Method under test*/
                controller.EditTarget(target, true);

                /* Test results */
                Assert.IsTrue(m_showerMock.m_bPopupTargetPaperCalled);
                Assert.IsTrue(m_showerMock.m_PopupTargetPaperEditorAllowLAB);
                Assert.IsTrue(m_showerMock.m_PopupTargetPaperEditorAllowUpdateScan);
                Assert.AreSame(target, m_showerMock.m_PopupTargetPaperEditorTarget);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableTargets_result,
                    m_showerMock.m_PopupTargetPaperEditorEditableTargetTypes);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableActionTolerances_result,
                    m_showerMock.m_PopupTargetPaperEditorEditableActionToleranceTypes);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableControlTolerances_result,
                    m_showerMock.m_PopupTargetPaperEditorEditableControlToleranceTypes);

                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableControlTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableActionTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableTargets_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_IsUpdateScanAllowed_standardTypeIn);

                Assert.AreSame(target, m_modelMock.m_StoreTargetTarget);
                Assert.IsTrue(controller.m_bLibrarySelectedEventCalled_WithColorName);
            }

            /// <summary>
            /// Colour data built with the three-array constructor makes IsD65ReflsAvailable true in
            /// this test, so allow-LAB must be false.
            /// </summary>
            [Test]
            public void testEditTargetPaper_withD65Refls()
            {
                /* Preconditions */
                editableTargetDeterminerStub.m_IsUpdateScanAllowed_result = true;
                editableTargetDeterminerStub.m_GetEditableTargets_result.Add(EAttributeType.Hue);

                LibraryControllerTarTolEditTargetMock controller = new LibraryControllerTarTolEditTargetMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, editableTargetDeterminerStub, m_ats2IniFile, m_instrumentOptions
                    );
                ColorData colorData = new ColorData(new double[31], new double[31], new double[31],
                    XRite.ColorEnumerations.EIllumObs.D50_UV, XRite.ColorEnumerations.EDensityStatus.None);
                Target target = Target.CreateTargetPaper(
                    TargetColor.CreatePaper("name", "group_name", colorData,
                        XRite.ColorEnumerations.EDensityResponse.None),
                    EDeltaECalculation.DE_CMC);

                /* Method under test*/
                controller.EditTarget(target, true);

                /* Test results */
                Assert.IsTrue(m_showerMock.m_bPopupTargetPaperCalled);
                Assert.IsFalse(m_showerMock.m_PopupTargetPaperEditorAllowLAB);
                Assert.IsTrue(m_showerMock.m_PopupTargetPaperEditorAllowUpdateScan);
                Assert.AreSame(target, m_showerMock.m_PopupTargetPaperEditorTarget);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableTargets_result,
                    m_showerMock.m_PopupTargetPaperEditorEditableTargetTypes);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableActionTolerances_result,
                    m_showerMock.m_PopupTargetPaperEditorEditableActionToleranceTypes);
                Assert.AreEqual(editableTargetDeterminerStub.m_GetEditableControlTolerances_result,
                    m_showerMock.m_PopupTargetPaperEditorEditableControlToleranceTypes);

                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableControlTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableActionTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableTargets_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_IsUpdateScanAllowed_standardTypeIn);

                Assert.AreSame(target, m_modelMock.m_StoreTargetTarget);
                Assert.IsTrue(controller.m_bLibrarySelectedEventCalled_WithColorName);
            }



            /// <summary>
            /// The overprint editor receives the target; the determiner lookups and storing behave
            /// as for ink.
            /// </summary>
            [Test]
            public void testEditTargetOverprint()
            {
                /* Preconditions */
                editableTargetDeterminerStub.m_IsUpdateScanAllowed_result = true;
                editableTargetDeterminerStub.m_GetEditableTargets_result.Add(EAttributeType.Hue);

                LibraryControllerTarTolEditTargetMock controller = new LibraryControllerTarTolEditTargetMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, editableTargetDeterminerStub, m_ats2IniFile
                    , m_instrumentOptions);
                Target target = Target.CreateTargetOverprint(
                    TargetColor.CreateOverprint(
                        "",
                        "",
                        "",
                        new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2,
                            XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T),
                        "",
                        "",
                        new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2,
                            XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T)),
                    EDeltaECalculation.DE_CMC);

                /* Method under test*/
                controller.EditTarget(target, true);

                /* Test results */
                Assert.IsTrue(m_showerMock.m_bPopupTargetOverprintCalled);
                Assert.AreSame(target, m_showerMock.m_PopupTargetOverprintEditorTarget);

                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableControlTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableActionTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableTargets_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_IsUpdateScanAllowed_standardTypeIn);

                Assert.AreSame(target, m_modelMock.m_StoreTargetTarget);
                Assert.IsTrue(controller.m_bLibrarySelectedEventCalled_WithColorName);
            }

            /// <summary>
            /// Same checks for the three-colour overprint editor.
            /// </summary>
            [Test]
            public void testEditTarget3ColorOverprint()
            {
                /* Preconditions */
                editableTargetDeterminerStub.m_IsUpdateScanAllowed_result = true;
                editableTargetDeterminerStub.m_GetEditableTargets_result.Add(EAttributeType.Hue);

                LibraryControllerTarTolEditTargetMock controller = new LibraryControllerTarTolEditTargetMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, editableTargetDeterminerStub, m_ats2IniFile
                    , m_instrumentOptions);
                Target target = Target.CreateTarget3ColorOverprint(
                    TargetColor.Create3ColorOverprint(
                        "",
                        "",
                        "",
                        new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2,
                            XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T),
                        "",
                        "",
                        new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2,
                            XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T),
                        "",
                        "",
                        new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2,
                            XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T)),
                    EDeltaECalculation.DE_CMC);

                /* Method under test*/
                controller.EditTarget(target, true);

                /* Test results */
                Assert.IsTrue(m_showerMock.m_bPopupTarget3ColorOverprintCalled);
                Assert.AreSame(target, m_showerMock.m_PopupTarget3ColorOverprintEditorTarget);
                
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableControlTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableActionTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableTargets_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_IsUpdateScanAllowed_standardTypeIn);

                Assert.AreSame(target, m_modelMock.m_StoreTargetTarget);
                Assert.IsTrue(controller.m_bLibrarySelectedEventCalled_WithColorName);
            }

            /// <summary>
            /// Same checks for the gray-balance editor.
            /// </summary>
            [Test]
            public void testEditTargetGrayBalance()
            {
                /* Preconditions */
                editableTargetDeterminerStub.m_IsUpdateScanAllowed_result = true;
                editableTargetDeterminerStub.m_GetEditableTargets_result.Add(EAttributeType.Hue);

                LibraryControllerTarTolEditTargetMock controller = new LibraryControllerTarTolEditTargetMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, editableTargetDeterminerStub, m_ats2IniFile
                    , m_instrumentOptions);
                Target target = Target.CreateTargetGrayBalance(
                    TargetColor.CreateGrayBalance(
                        "",
                        "",
                        "",
                        new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2,
                            XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T),
                        100,
                        "",
                        "",
                        new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2,
                            XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T),
                        50,
                        "",
                        "",
                        new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2,
                            XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T),24),
                    EDeltaECalculation.DE_CMC);

                /* Method under test*/
                controller.EditTarget(target, true);

                /* Test results */
                Assert.IsTrue(m_showerMock.m_bPopupTargetGrayBalanceCalled);
                Assert.AreSame(target, m_showerMock.m_PopupTargetGrayBalanceEditorTarget);

                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableControlTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableActionTolerances_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_GetEditableTargets_standardTypeIn);
                Assert.AreEqual(EStandardType.DefaultStandard,
                    editableTargetDeterminerStub.m_IsUpdateScanAllowed_standardTypeIn);

                Assert.AreSame(target, m_modelMock.m_StoreTargetTarget);
                Assert.IsTrue(controller.m_bLibrarySelectedEventCalled_WithColorName);
            }

            /// <summary>
            /// Abort is not OK, so nothing is stored and no reload with a name happens.
            /// </summary>
            [Test]
            public void testEditTarget_Cancel()
            {
                /* Set up controller under test */
                LibraryControllerTarTolEditTargetMock controller = new LibraryControllerTarTolEditTargetMock(m_pnlMock,
                    m_modelMock, m_showerMock, m_helpEventMock, m_reportShowerMock, editableTargetDeterminerStub, m_ats2IniFile
                    , m_instrumentOptions);

                Target target = Target.CreateTargetPaper(
                    TargetColor.CreateDefaultPaper(
                        XRite.ColorEnumerations.EIllumObs.D50_UV,
                        XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T),
                    EDeltaECalculation.DE_CMC);

                m_showerMock.m_PopupTargetPaperEditorDialogResult = DialogResult.Abort;

                /* Method under test*/
                controller.EditTarget(target, true);

                /* Test results */
                Assert.IsTrue(m_showerMock.m_bPopupTargetPaperCalled);
                Assert.AreSame(target, m_showerMock.m_PopupTargetPaperEditorTarget);
                Assert.IsNull(m_modelMock.m_StoreTargetTarget);
                Assert.IsFalse(controller.m_bLibrarySelectedEventCalled_WithColorName);
            }

            /// <summary>
            /// The export dialog must get the model's export filter and the colour name "Cyan" as
            /// the suggested file name.
            /// </summary>
            [Test]
            public void testExportEventHandler()
            {
                /* preconditions */
                TargetColor color = TargetColor.CreateSolid("Cyan", "Default",
                    new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, 
                    XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T), XRite.ColorEnumerations.EDensityResponse.Murakami);

                m_showerMock.m_exportFName = "bogusFileName";

                m_modelMock.m_bIsItemSelectionListSelected = true;
                m_modelMock.m_GetSelectedTargetColorTargetColor = color;
                m_modelMock.m_GetSelectedTargetTarget = Target.CreateTargetInk(color,
                    new int[] { 25, 50, 75 },
                    EDeltaECalculation.DE_CMC, m_validPrintContrast);

                /* Method under test */
                m_controller.ExportEventHandler();

                /* Test results */
                Assert.AreEqual(m_modelMock.GetFileFilterString(false), m_showerMock.m_exportFileFilter);
                Assert.AreEqual("Cyan", m_showerMock.m_exportDefaultFileName);
            }

            /// <summary>
            /// A non-empty list must not clear the panel; clearing that same list object and
            /// reloading must clear the panel, drop the selection and leave the item widgets
            /// disabled.
            /// </summary>
            [Test]
            public void test_NoColorGroupsClearsColorList()
            {
                /* reset state */
                m_modelMock.m_bUnSelectListIndexCalled = false;

                /* testing */
                ArrayList array = new ArrayList();
                array.Add("Name2");
                m_modelMock.m_ColorGroupItemNames = array;
                m_pnlMock.ClearSelectionListCalled = false;
                m_controller.ReloadSelectionList();
                Assert.AreSame(array, m_pnlMock.ReloadLibrarySelectionListParam);
                Assert.IsFalse(m_pnlMock.ClearSelectionListCalled);

                /* testing empty list */
                array.Clear();
                m_controller.ReloadSelectionList();
                Assert.AreSame(array, m_pnlMock.ReloadLibrarySelectionListParam);
                Assert.IsTrue(m_pnlMock.ClearSelectionListCalled);
                Assert.IsTrue(m_modelMock.m_bUnSelectListIndexCalled);
                Assert.IsFalse(m_pnlMock.EditEnabledValue);
                Assert.IsFalse(m_pnlMock.m_bDuplicateEnabled);
                Assert.IsFalse(m_pnlMock.DeleteEnabledValue);
                Assert.IsFalse(m_pnlMock.m_bExportEnabled);
                Assert.IsFalse(m_pnlMock.m_bRenameEnabled);
            }

            /// <summary>
            /// An empty HelpEvent subclass, enough to satisfy the constructors.
            /// </summary>
            public class HelpEventMock : HelpEvent
            {
            }

            /// <summary>
            /// Records every HourglassVisible write in order and answers IsParentVisible from a
            /// field.
            /// </summary>
            public class ShowerMock : Shower
            {
                public bool ParentVisibleResult;

                public override bool HourglassVisible
                {
                    set
                    {
                        HourglassVisibleCalls.Add(value);
                    }
                }
                public override bool IsParentVisible()
                {
                    return ParentVisibleResult;
                }

                public ArrayList HourglassVisibleCalls = new ArrayList();
            }

            /// <summary>
            /// Connection state comes from a public field that defaults to false;
            /// IsDensityOnlyDevice always answers false.
            /// </summary>
            public class IHandheldConnectionStatusMock : Handheld.IHandheldConnectionStatus
            {
                public bool IsDeviceConnectedResult;

                public bool IsDeviceConnected
                {
                    get { return IsDeviceConnectedResult; }
                }

                public bool IsDensityOnlyDevice
                {
                    get { return false; }
                }
            }

            /// <summary>
            /// Passes null for goodShower, the ink creator, the dialog factory, the determiner and
            /// the measurement parts; the overrides below keep the tested handlers from reaching
            /// them.
            /// </summary>
            public class LibraryControllerTarTolMock : LibraryControllerTarTol
            {
                public LibraryControllerTarTolMock(LibraryUI.ILibraryUserControl userControl, LibraryModel model,
                    Shower shower,
                    HelpEvent helpEvent, GenericGUI.ShowerWaitDialog reportShower,
                    UIFactory uiFactory,
                    TargetImportLogic targetImportLogic,
                    ATS2IniFile ats2INIFile,
                    InstrumentOptions instrumentOptions):
                    base(userControl, model, null, shower, helpEvent, reportShower,
                    new IHandheldConnectionStatusMock(),
                    null,
                    null,
                    uiFactory,
                    targetImportLogic,
                    null,
                    null,
                    null,
                    false,
                    false,
                    ats2INIFile,
                    instrumentOptions)
                {
                }

                public string GetGoodItemNameInformationItemName = "";

                public bool GetGoodItemNameInformationCalled;
                public bool GetGoodItemNameInformationResult;
                /// <summary>
                /// Skips the naming dialog: writes the configured name into the control and returns
                /// the configured answer.
                /// </summary>
                protected override bool GetGoodItemNameInformation(INameUserControl nameControl)
                {
                    nameControl.ItemName = GetGoodItemNameInformationItemName;
                    GetGoodItemNameInformationCalled = true;
                    return GetGoodItemNameInformationResult;
                }

                public bool LibrarySelectedEventCalled;
                /// <summary>
                /// Records the call without forwarding to the two-argument overload, so the two
                /// flags tell which overload the controller used.
                /// </summary>
                protected override void LibrarySelectedEvent(int iSelectedLibraryIndex)
                {
                    LibrarySelectedEventCalled = true;
                }

                public bool LibrarySelectedEventCalleWithColorName;
                protected override void LibrarySelectedEvent(int iSelectedLibraryIndex, string strColorName)
                {
                    LibrarySelectedEventCalleWithColorName = true;
                }

                public bool EditTargetCalled;
                public Target EditTargetTarget;
                public bool EditTargetAllowSaveAndCreateAnother;
                public System.Exception EditTargetException;

                /// <summary>
                /// Throws the configured exception before recording the target, and always returns
                /// false so creation loops end.
                /// </summary>
                protected override bool EditTarget(Target target, bool allowSaveAndCreateAnother)
                {
                    this.EditTargetCalled = true;
                    if (this.EditTargetException != null)
                    {
                        throw this.EditTargetException;
                    }
                    this.EditTargetTarget = target;
                    this.EditTargetAllowSaveAndCreateAnother = allowSaveAndCreateAnother;
                    return false;
                }
            }

            /// <summary>
            /// Records what the controller hands the panel; the Enabled properties only capture the
            /// last value written.
            /// </summary>
            public class PnlTarTolLibraryMock : PnlTarTolLibrary
            {
                public ArrayList ReloadLibrarySelectionListParam;
                public int ReloadLibrarySelectionListIndexToSelectParam;
                public ArrayList ReloadSelectionListList;
                public bool ClearSelectionListCalled;
                public bool CreateEnabledValue;
                public bool DeleteEnabledValue;
                public bool EditEnabledValue;
                public bool m_bDuplicateEnabled;
                public bool m_bRenameEnabled;
                public bool m_bImportEnabled;
                public bool m_bExportEnabled;
                public bool m_bReportEnabled;

                public override void ReloadLibrarySelectionList(System.Collections.ArrayList list)
                {
                    this.ReloadLibrarySelectionListParam = list;
                }

                /// <summary>
                /// Forwards to the one-argument overload so the list is recorded on either path,
                /// then records the index.
                /// </summary>
                public override void ReloadLibrarySelectionList(System.Collections.ArrayList list, int iIndexToSelect)
                {
                    this.ReloadLibrarySelectionList(list);
                    this.ReloadLibrarySelectionListIndexToSelectParam = iIndexToSelect;
                }

                /// <summary>
                /// Records the item list; the index to select is not kept.
                /// </summary>
                public override void ReloadSelectionList(System.Collections.ArrayList list, int iIndexToSelect)
                {
                    this.ReloadSelectionListList = list;
                }

                public override void ClearSelectionList()
                {
                    ClearSelectionListCalled = true;
                }

                public override bool CreateEnabled
                {
                    set
                    {
                        CreateEnabledValue = value;
                    }
                }

                public override bool DeleteEnabled
                {
                    set
                    {
                        DeleteEnabledValue = value;
                    }
                }

                public override bool EditEnabled
                {
                    set
                    {
                        EditEnabledValue = value;
                    }
                }

                public override bool DuplicateEnabled
                {
                    set
                    {
                        this.m_bDuplicateEnabled = value;
                    }
                }

                public override bool RenameEnabled
                {
                    set
                    {
                        this.m_bRenameEnabled = value;
                    }
                }

                public override bool ImportEnabled
                {
                    set
                    {
                        this.m_bImportEnabled = value;
                    }
                }

                public override bool ExportEnabled
                {
                    set
                    {
                        this.m_bExportEnabled = value;
                    }
                }

                public override bool ReportEnabled
                {
                    set
                    {
                        this.m_bReportEnabled = value;
                    }
                }
            }

            /// <summary>
            /// Overrides just enough of the model for the controller's handlers; the members that
            /// are not overridden use the real LibraryModelTarTol code.
            /// </summary>
            public class LibraryModelTarTolMock : LibraryModelTarTol
            {
                // Artifact for GetItemInLibraryIndex
                public string m_strGetItemInLibrary;

                public System.Exception m_RenameSelectedTargetColorEx;
                public bool m_bRenameSelectedTargetColorCalled;
                public string m_strRenameSelectedTargetColorNewName;

                public override string GetFileFilterString(bool bForImport)
                {
                    return "LibraryModelTarTol.Target Tolerance files (*.tt)|*.tt";
                }

                public override bool IsInvalidColorName(string name)
                {
                    return false;
                }

                public override System.Collections.ArrayList GetColorGroupItemNames()
                {
                    return m_ReloadedColorGroupNames;
                }

                public override bool CanRemoveSelectedItem()
                {
                    return true;
                }

                /// <summary>
                /// Always -1, so LibrarySelectedEvent always falls back to index 0 in these tests.
                /// </summary>
                public override int GetItemInLibraryIndex(string name)
                {
                    m_strGetItemInLibrary = name;
                    return -1;
                }

                /// <summary>
                /// Records the call and throws the configured exception before storing the new
                /// name, so a failed rename leaves the name field unset.
                /// </summary>
                public override void RenameSelectedItem(string strNewName)
                {
                    m_bRenameSelectedTargetColorCalled = true;
                    if (m_RenameSelectedTargetColorEx != null)
                    {
                        throw m_RenameSelectedTargetColorEx;
                    }
                    m_strRenameSelectedTargetColorNewName = strNewName;
                }

                public int m_iSelectedIndex;
                public override int ItemListIndex
                {
                    get
                    {
                        return m_iSelectedIndex;
                    }
                    set
                    {
                        m_iSelectedIndex = value;
                    }
                }

                public ArrayList m_ReloadedColorGroupNames;
                /// <summary>
                /// Copies the reference, so the controller sees a test's list only after calling
                /// ReloadColorGroupNames, and AreSame checks pass.
                /// </summary>
                public override void ReloadColorGroupNames()
                {
                    m_ReloadedColorGroupNames = m_ColorGroupItemNames;
                }

                public bool m_bUnSelectListIndexCalled;

                public override void UnSelectListIndex()
                {
                    m_bUnSelectListIndexCalled = true;
                }

                public bool m_bIsItemSelectionListSelected;
                public override bool IsItemSelectionListSelected
                {
                    get { return m_bIsItemSelectionListSelected; }
                }

                public bool m_IsColorGroupNameSelected;
                public override bool IsColorGroupNameSelected()
                {
                    return m_IsColorGroupNameSelected;
                }

                public bool m_bRemoveSelectedItemCalled;
                public override void RemoveSelectedItem()
                {
                    m_bRemoveSelectedItemCalled = true;
                }

                public ArrayList m_ColorGroupItemNames = new ArrayList();

                /// <summary>
                /// Three colours in a fixed order; index 0 is Paper and index 1 is Solid1, which
                /// the delete tests rely on.
                /// </summary>
                public LibraryModelTarTolMock()
                {
                    m_arrTargetColors = new ArrayList();
                    m_arrTargetColors.Add(TargetColor.CreatePaper("Paper", "Default", new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T), XRite.ColorEnumerations.EDensityResponse.Murakami));
                    m_arrTargetColors.Add(TargetColor.CreateSolid("Solid1", "Default", new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T), XRite.ColorEnumerations.EDensityResponse.Murakami));
                    m_arrTargetColors.Add(TargetColor.CreateSolid("Solid2", "Default", new ColorData(new double[31], XRite.ColorEnumerations.EIllumObs.D50_2, XRite.ColorEnumerations.EDensityStatus.ISO_STATUS_T), XRite.ColorEnumerations.EDensityResponse.Murakami));
                }

                public int m_iReloadTargetColors;
                public bool m_bReloadTargetColorsCalled;
                /// <summary>
                /// Records the library index but leaves m_arrTargetColors unchanged.
                /// </summary>
                public override void ReloadTargetColors(int index)
                {
                    m_bReloadTargetColorsCalled = true;
                    m_iReloadTargetColors = index;
                }

                public ArrayList m_arrTargetColors;
                public override System.Collections.ArrayList GetTargetColors()
                {
                    return m_arrTargetColors;
                }

                public ArrayList m_arrItemNames;
                public override System.Collections.ArrayList GetItemNames()
                {
                    return m_arrItemNames;
                }

                public System.Exception m_exGetSelectedTarget;
                public bool m_bGetSelectedTargetCalled;
                public Target m_GetSelectedTargetTarget;
                /// <summary>
                /// Records the call, throws the configured exception if one is set, and otherwise
                /// returns the configured target.
                /// </summary>
                public override Target GetSelectedTarget()
                {
                    m_bGetSelectedTargetCalled = true;
                    if (m_exGetSelectedTarget != null)
                    {
                        throw m_exGetSelectedTarget;
                    }
                    return m_GetSelectedTargetTarget;
                }

                public bool m_bStoreTargetCalled;
                public Target m_StoreTargetTarget;
                /// <summary>
                /// Keeps the last stored target so the tests can check whether saving happened;
                /// null means never stored.
                /// </summary>
                public override void StoreTarget(Target target)
                {
                    m_bStoreTargetCalled = true;
                    m_StoreTargetTarget = target;
                }

                public TargetColor m_GetSelectedTargetColorTargetColor;
                public override TargetColor GetSelectedTargetColor()
                {
                    return m_GetSelectedTargetColorTargetColor;
                }

                public string m_strSelectedColorGroupName;
                /// <summary>
                /// Uses the real model's answer unless a test sets a group name.
                /// </summary>
                public override string GetSelectedColorGroupName()
                {
                    if (m_strSelectedColorGroupName == null)
                    {
                        return base.GetSelectedColorGroupName();
                    }
                    return m_strSelectedColorGroupName;
                }
            }

            /// <summary>
            /// Always reports an invalid print contrast.
            /// </summary>
            public class ValidPrintContrastMock : IValidPrintContrast
            {
                public bool IsValidPrintContrast(int iTint) { return false; }
            }

            public class TarTolTargetCalculatorMock : ATSIICore.TargetTolerance.TarTolTargetCalculator
            {
                public TarTolTargetCalculatorMock() { }
            }

            /// <summary>
            /// Each editor popup records its arguments and returns a configurable result that
            /// defaults to OK, so EditTarget stores targets unless a test changes it.
            /// </summary>
            public class TarTolShowerMock : TarTolEditor.UI.TarTolShower
            {
                public bool m_bPopupTargetInkCalled;
                public Target m_PopupTargetInkEditorTarget;
                public bool m_PopupTargetInkEditorAllowUpdateScan;
                public bool m_PopupTargetInkEditorAllowSaveAndCreateAnother;
                public List<EAttributeType> m_PopupTargetInkEditorEditableTargetTypes;
                public List<EAttributeType> m_PopupTargetInkEditorEditableActionToleranceTypes;
                public List<EAttributeType> m_PopupTargetInkEditorEditableControlToleranceTypes;
                public System.Windows.Forms.DialogResult m_PopupTargetInkEditorDialogResult = DialogResult.OK;
                
                public bool m_bPopupTargetPaperCalled;
                public Target m_PopupTargetPaperEditorTarget;
                public bool m_PopupTargetPaperEditorAllowLAB;
                public bool m_PopupTargetPaperEditorAllowUpdateScan;
                public List<EAttributeType> m_PopupTargetPaperEditorEditableTargetTypes;
                public List<EAttributeType> m_PopupTargetPaperEditorEditableActionToleranceTypes;
                public List<EAttributeType> m_PopupTargetPaperEditorEditableControlToleranceTypes;
                public System.Windows.Forms.DialogResult m_PopupTargetPaperEditorDialogResult = DialogResult.OK;

                public bool m_bPopupTargetOverprintCalled;
                public Target m_PopupTargetOverprintEditorTarget;
                public System.Windows.Forms.DialogResult m_PopupTargetOverprintEditorDialogResult = DialogResult.OK;

                public bool m_bPopupTarget3ColorOverprintCalled;
                public Target m_PopupTarget3ColorOverprintEditorTarget;
                public System.Windows.Forms.DialogResult m_PopupTarget3ColorOverprintEditorDialogResult = DialogResult.OK;
                
                public bool m_bPopupTargetGrayBalanceCalled;
                public Target m_PopupTargetGrayBalanceEditorTarget;
                public System.Windows.Forms.DialogResult m_PopupTargetGrayBalanceEditorDialogResult = DialogResult.OK;

                public bool m_bYesNoResult;
                public bool m_bPopupYesNoMessageBoxCalled;
                public bool m_bPopupErrorMessageBoxCalled;
                public System.Exception m_exPopupErrorMessageBox;
                public string m_message;
                public bool m_bPopupMessageBoxCalled;
                public DialogResult m_bYesNoCancelResult;
                public bool m_bPopupYesNoCancelMessageBoxCalled;
                public string m_exportFName;
                public string m_exportFileFilter;
                public string m_exportDefaultFileName;
                public string m_importFName;
                public string m_importFileFilter;
                public string m_importLibraryType;
                public string m_importDirectory;
                
                /// <summary>
                /// The base shower gets null for its first four arguments and the shared option
                /// objects for the rest.
                /// </summary>
                public TarTolShowerMock(InstrumentOptions instrumentOptions, ATS2IniFile ats2INIFile) : base(null, null, null, null, instrumentOptions, ats2INIFile)
                {
                }

                public override DialogResult PopupTargetInkEditor(TargetInk targetInk, bool bAllowUpdateScan, bool allowSaveAndCreateAnother, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
                {
                    m_bPopupTargetInkCalled = true;
                    m_PopupTargetInkEditorTarget = targetInk;
                    m_PopupTargetInkEditorAllowUpdateScan = bAllowUpdateScan;
                    m_PopupTargetInkEditorAllowSaveAndCreateAnother = allowSaveAndCreateAnother;
                    m_PopupTargetInkEditorEditableTargetTypes = editableTargetTypes;
                    m_PopupTargetInkEditorEditableActionToleranceTypes = editableActionToleranceTypes;
                    m_PopupTargetInkEditorEditableControlToleranceTypes = editableControlToleranceTypes;
                    return m_PopupTargetInkEditorDialogResult;
                }

                public override DialogResult PopupTargetPaperEditor(TargetPaper targetPaper, bool bAllowLAB, bool bAllowUpateScan, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
                {
                    m_bPopupTargetPaperCalled = true;
                    m_PopupTargetPaperEditorTarget = targetPaper;
                    m_PopupTargetPaperEditorAllowLAB = bAllowLAB;
                    m_PopupTargetPaperEditorAllowUpdateScan = bAllowUpateScan;
                    m_PopupTargetPaperEditorEditableTargetTypes = editableTargetTypes;
                    m_PopupTargetPaperEditorEditableActionToleranceTypes = editableActionToleranceTypes;
                    m_PopupTargetPaperEditorEditableControlToleranceTypes = editableControlToleranceTypes;
                    return m_PopupTargetPaperEditorDialogResult;
                }

                public override DialogResult PopupTargetOverprintEditor(TargetOverprint targetOverprint, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
                {
                    m_bPopupTargetOverprintCalled = true;
                    m_PopupTargetOverprintEditorTarget = targetOverprint;
                    return m_PopupTargetOverprintEditorDialogResult;
                }

                public override DialogResult PopupTarget3ColorOverprintEditor(Target3ColorOverprint target3ColorOverprint, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
                {
                    m_bPopupTarget3ColorOverprintCalled = true;
                    m_PopupTarget3ColorOverprintEditorTarget = target3ColorOverprint;
                    return m_PopupTarget3ColorOverprintEditorDialogResult;
                }

                public override DialogResult PopupTargetGrayBalanceEditor(TargetGrayBalance targetGrayBalance, List<EAttributeType> editableTargetTypes, List<EAttributeType> editableActionToleranceTypes, List<EAttributeType> editableControlToleranceTypes)
                {
                    m_bPopupTargetGrayBalanceCalled = true;
                    m_PopupTargetGrayBalanceEditorTarget = targetGrayBalance;
                    return m_PopupTargetGrayBalanceEditorDialogResult;
                }

                public override bool PopupYesNoMessageBox(string message, string title)
                {
                    m_bPopupYesNoMessageBoxCalled = true;
                    return m_bYesNoResult;
                }

                public override void PopupErrorMessageBox(Exception ex)
                {
                    m_bPopupErrorMessageBoxCalled = true;
                    m_exPopupErrorMessageBox = ex;
                }

                public override void PopupMessageBox(string message)
                {
                    m_bPopupMessageBoxCalled = true;
                    m_message = message;
                }

                public override DialogResult PopupYesNoCancelMessageBox(string message, string title)
                {
                    m_bPopupYesNoCancelMessageBoxCalled = true;
                    return m_bYesNoCancelResult;
                }

                public override string PopupExportFileDialogWithDefaultFileName(string fileFilter, string strDefaultFileName)
                {
                    m_exportFileFilter = fileFilter;
                    m_exportDefaultFileName = strDefaultFileName;
                    return m_exportFName;
                }

                /// <summary>
                /// Always returns a one-element array holding m_importFName, so the import loop
                /// runs once even when that field is null.
                /// </summary>
                public override string[] PopupImportFilesDialog(string fileFilter, string libraryType, string importDirectory)
                {
                    m_importFileFilter = fileFilter;
                    m_importLibraryType = libraryType;
                    m_importDirectory = importDirectory;
                    return new string[] { m_importFName };
                }
            }

            /// <summary>
            /// Runs the long task directly on the calling thread and records that the wait dialog
            /// was requested.
            /// </summary>
            public class ReportShowerMock : GenericGUI.ShowerWaitDialog
            {
                public bool m_ShowWaitDialogCalled;

                public ReportShowerMock()
                    : base(null)
                {
                }

                public override void ShowWaitDialog(GenericGUI.ILongTask longTask, object obj, string strTitle)
                {
                    m_ShowWaitDialogCalled = true;
                    longTask.DoTask(obj);
                }
            }

            /// <summary>
            /// Records the standard type of every call and returns the same list instances each
            /// time, so a test that adds to a list before EditTarget changes what the editors
            /// receive.
            /// </summary>
            public class EditableTargetDeterminerMock : IEditableTargetDeterminer
            {
                public List<EAttributeType> m_GetEditableTargets_result = new List<EAttributeType>();
                public EStandardType m_GetEditableTargets_standardTypeIn;
                public List<EAttributeType> m_GetEditableActionTolerances_result = new List<EAttributeType>();
                public EStandardType m_GetEditableActionTolerances_standardTypeIn;
                public List<EAttributeType> m_GetEditableControlTolerances_result = new List<EAttributeType>();
                public EStandardType m_GetEditableControlTolerances_standardTypeIn;
                public bool m_IsUpdateScanAllowed_result;
                public EStandardType m_IsUpdateScanAllowed_standardTypeIn;
                
                public List<EAttributeType> GetEditableTargets(EStandardType standardType)
                {
                    m_GetEditableTargets_standardTypeIn = standardType;
                    return m_GetEditableTargets_result;
                }

                public List<EAttributeType> GetEditableActionTolerances(EStandardType standardType)
                {
                    m_GetEditableActionTolerances_standardTypeIn = standardType;
                    return m_GetEditableActionTolerances_result;
                }

                public List<EAttributeType> GetEditableControlTolerances(EStandardType standardType)
                {
                    m_GetEditableControlTolerances_standardTypeIn = standardType;
                    return m_GetEditableControlTolerances_result;
                }

                public bool IsUpdateScanAllowed(EStandardType standardType)
                {
                    m_IsUpdateScanAllowed_standardTypeIn = standardType;
                    return m_IsUpdateScanAllowed_result;
                }
            }

            /// <summary>
            /// Keeps the real EditTarget but overrides the two-argument LibrarySelectedEvent, so
            /// edits can be observed without reloading the list; most other collaborators are null.
            /// </summary>
            public class LibraryControllerTarTolEditTargetMock : TarTolEditor.LibraryControllerTarTol
            {
                public LibraryControllerTarTolEditTargetMock(LibraryUI.ILibraryUserControl userControl, LibraryModel model,
                    Shower shower, HelpEvent helpEvent, GenericGUI.ShowerWaitDialog reportShower, IEditableTargetDeterminer editableTargetDeterminer,
                    ATS2IniFile ats2INIFile, InstrumentOptions instrumentOptions) :
                    base(userControl,
                        model,
                        null,
                        shower,
                        helpEvent,
                        reportShower,
                        new IHandheldConnectionStatusMock(),
                        null,
                        null,
                        null,
                        null,
                        editableTargetDeterminer,
                        null,
                        null, false, false,
                        ats2INIFile,
                        instrumentOptions)
                {
                }

                public bool m_bLibrarySelectedEventCalled_WithColorName;

                protected override void LibrarySelectedEvent(int iSelectedLibraryIndex, string strColorName)
                {
                    m_bLibrarySelectedEventCalled_WithColorName = true;
                }
            }
        }
    }
}
