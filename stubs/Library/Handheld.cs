// Stand-in for the handheld instrument of the host (Handheld, ATSIICore.Measurement.Handheld): no real device; a measurement is read from a file of reflectances and delivered as if the instrument's button had been pressed.
namespace Handheld
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using ATSIICore;
    using ATSIICore.Measurement.Handheld;
    using ATSIICore.Util;
    using XRite.ColorEnumerations;
    using XRite.ColorEnumerations.ColorStructs;

    public delegate bool HandheldDelegate(EventHandheld e);

    public interface IHandheldConnectionStatus
    {
        bool IsDeviceConnected { get; }
        bool IsDensityOnlyDevice { get; }
    }

    public interface IHandheldEventHelper
    {
        /// <summary>Sends the instrument's measurements to the listener while the owner dialog is open.</summary>
        void ConfigureHandheldListener(bool bPaperMode, HandheldDelegate listener, Control invoker, IWin32Window owner,
            InstrumentOptions instrumentOptions, ATS2IniFile ats2INIFile);
    }

    /// <summary>A measurement of the instrument.</summary>
    public class EventHandheld
    {
        private readonly HandheldMeasurement m_data;

        public EventHandheld(HandheldMeasurement data)
        {
            m_data = data;
        }

        public HandheldMeasurement Data
        {
            get { return m_data; }
        }
    }

    /// <summary>The spectra of a measurement (reflectance factors 0..1 at 400-700 nm, 10 nm steps) and its densities.</summary>
    public class HandheldMeasurement
    {
        private readonly double[] m_darrRefls;
        private readonly double[] m_darrPolarizedRefls;
        private readonly double[] m_darrD65Refls;
        private readonly DENSITYSTRUCT m_density;

        public HandheldMeasurement(double[] refls, double[] polarizedRefls, double[] d65Refls)
        {
            m_darrRefls = refls;
            m_darrPolarizedRefls = polarizedRefls;
            m_darrD65Refls = d65Refls;
            m_density = new ColorData(refls, EIllumObs.D50_2, EDensityStatus.ISO_STATUS_T).GetDensity();
        }

        public double[] GetReflectanceArray()
        {
            return m_darrRefls;
        }

        /// <summary>Status T densities of the (unpolarized) spectrum.</summary>
        public DENSITYSTRUCT MeasuredDensity
        {
            get { return m_density; }
        }

        public bool IsPolarizedDensity()
        {
            return false;
        }

        public double[] GetPolarizedRefls()
        {
            return m_darrPolarizedRefls;
        }

        public double[] GetD65Refls()
        {
            return m_darrD65Refls;
        }

        /// <summary>
        /// Reads a measurement file: 31 reflectances (400-700 nm), then optionally 31 polarized and 31 UV-included (D65)
        /// ones, separated by spaces, commas, semicolons or new lines; '#' starts a comment. Values are factors (0..1) or,
        /// when any is above 2, percentages. A missing polarized or D65 spectrum is the first one.
        /// </summary>
        public static HandheldMeasurement ReadFile(string fileName)
        {
            System.Collections.Generic.List<double> values = new System.Collections.Generic.List<double>();
            foreach (string line in File.ReadAllLines(fileName))
            {
                int comment = line.IndexOf('#');
                string text = comment < 0 ? line : line.Substring(0, comment);
                foreach (string item in text.Split(new char[] { ' ', '\t', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    values.Add(double.Parse(item, NumberStyles.Float, CultureInfo.InvariantCulture));
                }
            }
            if (values.Count != 31 && values.Count != 62 && values.Count != 93)
            {
                throw new FormatException(string.Format("{0} holds {1} values; a measurement is 31 reflectances (400-700 nm), or 62 or 93 with the polarized and D65 spectra.", fileName, values.Count));
            }
            double scale = values.Exists(delegate(double value) { return value > 2; }) ? 0.01 : 1;
            double[][] spectra = new double[3][];
            for (int i = 0; i < 3; i++)
            {
                int start = values.Count > i * 31 ? i * 31 : 0;
                spectra[i] = new double[31];
                for (int j = 0; j < 31; j++)
                {
                    spectra[i][j] = values[start + j] * scale;
                }
            }
            return new HandheldMeasurement(spectra[0], spectra[1], spectra[2]);
        }
    }

    /// <summary>
    /// The instrument, standing in for a real one: connected when its measurement file exists. A dialog that listens
    /// receives the file's measurement shortly after it is shown, once per dialog; the file is read at that moment.
    /// </summary>
    public class FileHandheldDevice : IHandheldConnectionStatus, IHandheldEventHelper
    {
        private const int MEASUREMENT_DELAY_MS = 700;
        private readonly string m_strMeasurementFile;
        private readonly bool m_bDensityOnly;

        /// <param name="measurementFile">The file of reflectances (see HandheldMeasurement.ReadFile); null: no instrument.</param>
        /// <param name="isDensityOnly">The instrument measures density only.</param>
        public FileHandheldDevice(string measurementFile, bool isDensityOnly)
        {
            m_strMeasurementFile = measurementFile;
            m_bDensityOnly = isDensityOnly;
        }

        public bool IsDeviceConnected
        {
            get { return !string.IsNullOrEmpty(m_strMeasurementFile) && File.Exists(m_strMeasurementFile); }
        }

        public bool IsDensityOnlyDevice
        {
            get { return m_bDensityOnly; }
        }

        public void ConfigureHandheldListener(bool bPaperMode, HandheldDelegate listener, Control invoker, IWin32Window owner,
            InstrumentOptions instrumentOptions, ATS2IniFile ats2INIFile)
        {
            HandheldDeviceManager manager = HandheldDeviceManager.GetInstance();
            manager.AddHandheldListener(listener);
            Timer timer = new Timer();
            timer.Interval = MEASUREMENT_DELAY_MS;
            timer.Tick += delegate
            {
                if (!manager.HasHandheldListener(listener) || invoker.IsDisposed)
                {
                    timer.Dispose();
                    return;
                }
                if (!invoker.IsHandleCreated || !invoker.Visible)
                {
                    return;
                }
                timer.Dispose();
                HandheldMeasurement measurement;
                try
                {
                    measurement = HandheldMeasurement.ReadFile(m_strMeasurementFile);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(invoker, "The instrument's measurement could not be read.\n" + ex.Message, "Instrument",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                listener(new EventHandheld(measurement));
            };
            timer.Start();
        }
    }
}

namespace ATSIICore.Measurement.Handheld
{
    using System.Collections.Generic;
    using global::Handheld;

    /// <summary>Keeps the listeners of the instrument's measurements.</summary>
    public class HandheldDeviceManager
    {
        private static readonly HandheldDeviceManager s_instance = new HandheldDeviceManager();
        private readonly List<HandheldDelegate> m_listeners = new List<HandheldDelegate>();

        private HandheldDeviceManager()
        {
        }

        public static HandheldDeviceManager GetInstance()
        {
            return s_instance;
        }

        public void AddHandheldListener(HandheldDelegate listener)
        {
            m_listeners.Add(listener);
        }

        /// <summary>Removes a listener (an equal delegate: same method of the same object).</summary>
        public void RemoveHandheldListener(HandheldDelegate listener)
        {
            m_listeners.Remove(listener);
        }

        public bool HasHandheldListener(HandheldDelegate listener)
        {
            return m_listeners.Contains(listener);
        }
    }
}
