// Stand-in for the Capricorn measuring station of the host (ATSIICore.CapricornPaperInfo, ATSIICore.Measurement.Capricorn): no real station; a paper measurement is read from the same kind of file as the handheld's.
namespace ATSIICore.Measurement.Capricorn
{
    public enum EOpticsType
    {
        Spot
    }

    public interface IInstrumentOpticsType
    {
        EOpticsType InstrumentOpticsType { get; }
    }

    /// <summary>The optics of the station's instrument, as the host's settings give it.</summary>
    public class CapricornOpticsType : IInstrumentOpticsType
    {
        private readonly EOpticsType m_eOpticsType;

        public CapricornOpticsType(EOpticsType opticsType)
        {
            m_eOpticsType = opticsType;
        }

        public EOpticsType InstrumentOpticsType
        {
            get { return m_eOpticsType; }
        }
    }

    /// <summary>A paper measured by the station: its spectra (reflectance factors 0..1, 400-700 nm).</summary>
    public class TCapricornPaperMeasurement
    {
        private readonly double[] m_darrRefls;
        private readonly double[] m_darrPolarizedRefls;
        private readonly double[] m_darrD65Refls;

        public TCapricornPaperMeasurement(double[] refls, double[] polarizedRefls, double[] d65Refls)
        {
            m_darrRefls = refls;
            m_darrPolarizedRefls = polarizedRefls;
            m_darrD65Refls = d65Refls;
        }

        public double[] Refls
        {
            get { return m_darrRefls; }
        }

        public double[] PolarizedRefls
        {
            get { return m_darrPolarizedRefls; }
        }

        public double[] D65Refls
        {
            get { return m_darrD65Refls; }
        }
    }

    public interface ICapricornColorDataHelper
    {
        ColorData CreateColorDataFromPaperMeasurement(TCapricornPaperMeasurement measurement, XRite.ColorEnumerations.EIllumObs illumObs,
            XRite.ColorEnumerations.EDensityStatus densityStatus, EOpticsType opticsType);
    }

    /// <summary>Makes the colour data of a paper measurement from its spectra (the optics do not change them here).</summary>
    public class CapricornColorDataHelper : ICapricornColorDataHelper
    {
        public ColorData CreateColorDataFromPaperMeasurement(TCapricornPaperMeasurement measurement, XRite.ColorEnumerations.EIllumObs illumObs,
            XRite.ColorEnumerations.EDensityStatus densityStatus, EOpticsType opticsType)
        {
            return new ColorData(measurement.Refls, measurement.PolarizedRefls, measurement.D65Refls, illumObs, densityStatus);
        }
    }
}

namespace ATSIICore.CapricornPaperInfo
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using ATSIICore.Measurement.Capricorn;
    using Handheld;
    using XRite.ColorEnumerations;
    using XRite.ColorEnumerations.ColorStructs;

    public delegate void PaperMeasurementHandler(TCapricornPaperMeasurement measurement);

    /// <summary>Tells of the papers the station measures.</summary>
    public interface IPaperMeasurementListener
    {
        event PaperMeasurementHandler PaperMeasurementCompleted;
    }

    /// <summary>
    /// The station's paper measurements, standing in for a real station: the measurement file is the paper on the
    /// station. Measuring in the background delivers it once, shortly after the dialog that listens is shown.
    /// </summary>
    public class MeasureCapricornPaperInfoLauncher
    {
        private const int MEASUREMENT_DELAY_MS = 700;
        private readonly string m_strMeasurementFile;
        private Timer m_timer;

        /// <param name="measurementFile">The file of reflectances (see Handheld.HandheldMeasurement.ReadFile).</param>
        public MeasureCapricornPaperInfoLauncher(string measurementFile)
        {
            m_strMeasurementFile = measurementFile;
        }

        protected MeasureCapricornPaperInfoLauncher()
        {
        }

        /// <summary>The host's paper-information tool: measures the paper the press prints on and says what it found.</summary>
        public virtual void Launch()
        {
            string message;
            MessageBoxIcon icon = MessageBoxIcon.Information;
            try
            {
                CIELABCOORD lab = new ColorData(ReadMeasurement().Refls, EIllumObs.D50_2, EDensityStatus.ISO_STATUS_T).GetLab();
                message = string.Format("Paper information measured: L* {0:F2}  a* {1:F2}  b* {2:F2}", lab.L, lab.a, lab.b);
            }
            catch (Exception ex)
            {
                message = "The paper could not be measured.\n" + ex.Message;
                icon = MessageBoxIcon.Error;
            }
            MessageBox.Show(message, "Paper Information", MessageBoxButtons.OK, icon);
        }

        public virtual IPaperMeasurementListener HandlePaperMeasurementsInBackground()
        {
            DisableBackgroundPaperMeasurements();
            PaperMeasurementListener listener = new PaperMeasurementListener();
            m_timer = new Timer();
            m_timer.Interval = MEASUREMENT_DELAY_MS;
            m_timer.Tick += delegate
            {
                if (!listener.HasHandlers)
                {
                    return;
                }
                DisableBackgroundPaperMeasurements();
                TCapricornPaperMeasurement measurement;
                try
                {
                    measurement = ReadMeasurement();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("The paper could not be measured.\n" + ex.Message, "Paper Measurement", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                listener.Fire(measurement);
            };
            m_timer.Start();
            return listener;
        }

        public virtual void DisableBackgroundPaperMeasurements()
        {
            if (m_timer != null)
            {
                m_timer.Dispose();
                m_timer = null;
            }
        }

        private TCapricornPaperMeasurement ReadMeasurement()
        {
            if (string.IsNullOrEmpty(m_strMeasurementFile) || !File.Exists(m_strMeasurementFile))
            {
                throw new ApplicationException("No paper is on the measuring station (no measurement file).");
            }
            HandheldMeasurement measurement = HandheldMeasurement.ReadFile(m_strMeasurementFile);
            return new TCapricornPaperMeasurement(measurement.GetReflectanceArray(), measurement.GetPolarizedRefls(), measurement.GetD65Refls());
        }

        private class PaperMeasurementListener : IPaperMeasurementListener
        {
            public event PaperMeasurementHandler PaperMeasurementCompleted;

            public bool HasHandlers
            {
                get { return PaperMeasurementCompleted != null; }
            }

            public void Fire(TCapricornPaperMeasurement measurement)
            {
                PaperMeasurementHandler handler = PaperMeasurementCompleted;
                if (handler != null)
                {
                    handler(measurement);
                }
            }
        }
    }
}
