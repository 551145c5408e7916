/*
 * Builds a new target ink from a name-and-color dialog supplied by the factory. CreateInks
 * subscribes the dialog's paper-measure event while the dialog is shown and unsubscribes it
 * afterwards. If the user confirms, it makes a solid color from the entered name, the model's
 * selected group and the dialog's color data, then has the model generate a default ink for it.
 * Pressing the paper-measure button switches the station button mode to automatic paper
 * measurement only for that launch.
 */
using ATSIICore;
using ATSIICore.Targets;
using INameAndColorData = TarTolEditor.UI.INameAndColorData;
using TarTolEditor.Data;
using ATSIICore.CapricornPaperInfo;
using ATSIICore.Utilities;

namespace TarTolEditor
{
    public class InkCreator : IInkCreator
    {
        readonly INameAndColorDataFactory m_NameAndColorDataFactory;
        readonly IGoodItemNameInformationShower m_goodItemNameInformationShower;
        readonly TargetColorUtility m_targetColorUtility;
        /// <summary>
        /// Passed on to the factory so the dialog knows the mode, and also one of the conditions
        /// for hooking the paper-measure event.
        /// </summary>
        readonly bool isCapricorn;
        readonly Handheld.IHandheldConnectionStatus connectionStatus;
        readonly ATSIICore.ICapricornMeasurementMode measurementMode;
        readonly MeasureCapricornPaperInfoLauncher measureCapricornPaperInfoLauncher;

        public InkCreator(
            INameAndColorDataFactory nameAndColorDataFactory,
            IGoodItemNameInformationShower goodItemNameInformationShower,
            TargetColorUtility targetColorUtility,
            bool isCapricorn, Handheld.IHandheldConnectionStatus connectionStatus,
            ATSIICore.ICapricornMeasurementMode measurementMode,
            MeasureCapricornPaperInfoLauncher measureCapricornPaperInfoLauncher)
        {
            m_NameAndColorDataFactory = nameAndColorDataFactory;
            m_goodItemNameInformationShower = goodItemNameInformationShower;
            m_targetColorUtility = targetColorUtility;
            this.isCapricorn = isCapricorn;
            this.connectionStatus = connectionStatus;
            this.measurementMode = measurementMode;
            this.measureCapricornPaperInfoLauncher = measureCapricornPaperInfoLauncher;
        }

        /// <summary>
        /// Returns null when the user cancels, otherwise the model's default ink for a new solid
        /// color. Both branches detach the handler, so no subscription outlives the dialog.
        /// </summary>
        public Target CreateInks(LibraryModelTarTol tarTolModel, System.EventHandler loadEventHandler)
        {
            Target target;

            INameAndColorData colorMeasureDlg =
                m_NameAndColorDataFactory.GetNameAndColorData(tarTolModel, loadEventHandler, isCapricorn);
            LibraryUI.INameUserControl goodNamedItem = colorMeasureDlg.NameUserControl;

            AttachMeasureDialogEvents(colorMeasureDlg);
            // A true result from Show is treated as confirmation. A false result is treated as
            // cancellation.
            if (m_goodItemNameInformationShower.Show(goodNamedItem))
            {
                DetachMeasureDialogEvents(colorMeasureDlg);
                // The name comes from the dialog's name control and the group from the model's
                // current selection. The values come from whatever the dialog measured or had
                // entered.
                TargetColor color = m_targetColorUtility.CreateSolid(goodNamedItem.ItemName,
                                                                     tarTolModel.GetSelectedColorGroupName(), colorMeasureDlg.GetColorData());
                target = tarTolModel.GenerateDefaultTargetInkForTargetColor(color);
            }
            else
            {
                DetachMeasureDialogEvents(colorMeasureDlg);
                return null; //the user cancelled the addition
            }
            return target;
        }


        /// <summary>
        /// Subscribes only when Capricorn mode is on, a device is connected, and the dialog
        /// implements INameAndMeasureTarget. A LAB dialog never gets the handler.
        /// </summary>
        private void AttachMeasureDialogEvents(INameAndColorData nameAndMeasureDlg)
        {
            if ((isCapricorn) && (connectionStatus.IsDeviceConnected) && (nameAndMeasureDlg is TarTolEditor.UI.INameAndMeasureTarget))
            {
                ((TarTolEditor.UI.INameAndMeasureTarget)nameAndMeasureDlg).MeasurePaperEvent += OnMeasurePaperButtonPressed;
            }
        }

        private void DetachMeasureDialogEvents(INameAndColorData nameAndMeasureDlg)
        {
            if ((isCapricorn) && (connectionStatus.IsDeviceConnected) && (nameAndMeasureDlg is TarTolEditor.UI.INameAndMeasureTarget))
            {
                ((TarTolEditor.UI.INameAndMeasureTarget)nameAndMeasureDlg).MeasurePaperEvent -= OnMeasurePaperButtonPressed;
            }
        }

        /// <summary>
        /// Saves the current button mode and forces MEASURE_AUTO_PAPER for the launch. The finally
        /// block restores the saved mode even if Launch throws, so later station presses do not
        /// stay in paper mode.
        /// </summary>
        private void OnMeasurePaperButtonPressed()
        {
            EStationButtonMode buttonMode = measurementMode.StationButtonMode;
            try
            {
                measurementMode.StationButtonMode = ATSIICore.EStationButtonMode.MEASURE_AUTO_PAPER;
                measureCapricornPaperInfoLauncher.Launch();
            }
            finally
            {
                measurementMode.StationButtonMode = buttonMode;
            }
        }
    }
}
