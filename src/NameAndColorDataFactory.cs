/*
 * Picks and prepares the dialog used to name a new target and supply its color. A measuring dialog
 * is used when the device is connected and not density-only: its paper button is shown in
 * Capricorn mode and handheld events are routed to it. In every other case the LAB dialog is used.
 * Both paths copy illuminant/observer and density status from the model and attach the caller's
 * load handler. The Capricorn paper variant requires a connected device, also passes the color
 * data helper and optics type, and throws instead of falling back.
 */
using INameAndColorData = TarTolEditor.UI.INameAndColorData;
using TarTolEditor.Data;
using ATSIICore.Measurement.Capricorn;
using TarTolEditor.UI;

namespace TarTolEditor
{
    public class NameAndColorDataFactory : INameAndColorDataFactory
    {
        private readonly Handheld.IHandheldConnectionStatus m_connectionStatus;
        private readonly Handheld.IHandheldEventHelper m_handheldEventHelper;
        private readonly NameAndColorDataFactoryCreator m_nameAndColorDataFactoryCreator;
        readonly ICapricornColorDataHelper capricornColorDataHelper;
        readonly IInstrumentOpticsType capricornOpticsType;
        readonly ATSIICore.ATS2IniFile _ats2INIFile;
        readonly ATSIICore.Util.InstrumentOptions _instrumentOptions;

        public NameAndColorDataFactory(Handheld.IHandheldConnectionStatus connectionStatus,
              Handheld.IHandheldEventHelper handheldEventHelper,
              NameAndColorDataFactoryCreator nameAndColorDataFactoryCreator,
              ICapricornColorDataHelper capricornColorDataHelper,
              IInstrumentOpticsType opticsType,
              ATSIICore.ATS2IniFile ats2INIFile,
              ATSIICore.Util.InstrumentOptions instrumentOptions)
        {
            m_connectionStatus = connectionStatus;
            capricornOpticsType = opticsType;
            _ats2INIFile = ats2INIFile;
            _instrumentOptions = instrumentOptions;

            this.capricornColorDataHelper = capricornColorDataHelper;
            m_handheldEventHelper = handheldEventHelper;
            m_nameAndColorDataFactoryCreator = nameAndColorDataFactoryCreator;
        }

        public INameAndColorData GetNameAndColorData(LibraryModelTarTol tarTolModel, System.EventHandler loadEventHandler,
              bool isCapricorn)
        {
            INameAndColorData colorMeasureDlg;

            // A connected device that reports density only gets the LAB dialog, exactly as if
            // nothing were connected.
            if (m_connectionStatus.IsDeviceConnected == true && m_connectionStatus.IsDensityOnlyDevice == false)
            {
                colorMeasureDlg = m_nameAndColorDataFactoryCreator.CreateMeasureTarget();
                // The cast requires CreateMeasureTarget to return a DlgNameAndMeasureTarget. An
                // override returning another type would throw InvalidCastException here.
                DlgNameAndMeasureTarget dlgNameAndMeasureTarget = (DlgNameAndMeasureTarget)colorMeasureDlg;

                dlgNameAndMeasureTarget.ShowMeasurePaper = isCapricorn;

                // Hooks the dialog's OnHandheldEvent to handheld input before the dialog is shown.
                // It passes the dialog itself along with the instrument options and INI file.
                m_handheldEventHelper.ConfigureHandheldListener(false,
                    new Handheld.HandheldDelegate(dlgNameAndMeasureTarget.OnHandheldEvent), dlgNameAndMeasureTarget,
                    dlgNameAndMeasureTarget, _instrumentOptions, _ats2INIFile);
            }
            else
            {
                colorMeasureDlg = m_nameAndColorDataFactoryCreator.CreateLAB();
            }

            colorMeasureDlg.SetEllumObsAndDensityStatus(tarTolModel.EIllumObs, tarTolModel.EDensityStatus, isCapricorn);
            // The load handler is added last, so the caller's handler sees a dialog whose status
            // and listeners are already configured.
            colorMeasureDlg.Load += loadEventHandler;
            return colorMeasureDlg;
        }

        public INameAndColorData GetNameAndColorDataForCapricornPaper(LibraryModelTarTol tarTolModel, System.EventHandler loadEventHandler)
        {
            // Only the connection is checked here. Unlike GetNameAndColorData, a density-only
            // device still gets the measuring dialog.
            if (m_connectionStatus.IsDeviceConnected)
            {
                INameAndColorData colorMeasureDlg = m_nameAndColorDataFactoryCreator.CreateMeasureTarget();
                DlgNameAndMeasureTarget dlgNameAndMeasureTarget = (DlgNameAndMeasureTarget)colorMeasureDlg;

                colorMeasureDlg.SetEllumObsAndDensityStatus(tarTolModel.EIllumObs, tarTolModel.EDensityStatus, true);
                dlgNameAndMeasureTarget.SetEllumObsAndDensityStatus(tarTolModel.EIllumObs, tarTolModel.EDensityStatus, true);
                dlgNameAndMeasureTarget.SetCapricornParams(capricornColorDataHelper,
                    capricornOpticsType.InstrumentOpticsType);

                colorMeasureDlg.Load += loadEventHandler;
                return colorMeasureDlg;
            }

            // A disconnected device is an error for paper targets rather than a reason to switch
            // to the LAB dialog.
            throw new System.ApplicationException("Not allowed to create Capricorn Paper target when device not connected.");
        }
    }
}
