// Stand-in for the host framework's Capricorn station button mode (ATSIICore.ICapricornMeasurementMode).
namespace ATSIICore
{
    /// <summary>What the measuring station's button does.</summary>
    public enum EStationButtonMode
    {
        Default,
        MeasurePaper,
        MEASURE_AUTO_PAPER
    }

    public interface ICapricornMeasurementMode
    {
        EStationButtonMode StationButtonMode { get; set; }
    }

    /// <summary>Keeps the station button mode in memory.</summary>
    public class CapricornMeasurementMode : ICapricornMeasurementMode
    {
        private EStationButtonMode m_eStationButtonMode = EStationButtonMode.Default;

        public EStationButtonMode StationButtonMode
        {
            get { return m_eStationButtonMode; }
            set { m_eStationButtonMode = value; }
        }
    }
}
