// Stand-in for the host's default-settings store (IDefaultSettingsDataSource): a small settings file in the data folder.
namespace ATSIICore.DefaultSettings
{
    using System;
    using System.IO;
    using ATSIICore.Targets;

    /// <summary>
    /// Reads the default settings from a text file of "key=value" lines, for example "GrayBalance1=50,40,40" (the
    /// cyan, magenta and yellow tint percentages of a gray-balance target). A missing file or key gives the defaults.
    /// </summary>
    public class DefaultSettingsFile : IDefaultSettingsDataSource
    {
        public const string FILE_NAME = "DefaultSettings.ini";
        private readonly string m_strFileName;

        /// <param name="dataFolder">The data folder that holds DefaultSettings.ini (it need not exist).</param>
        public DefaultSettingsFile(string dataFolder)
        {
            m_strFileName = Path.Combine(dataFolder, FILE_NAME);
        }

        public GrayBalanceTintValues LoadDefaultGrayBalancePercents(EGrayBalanceType eGrayBalanceType)
        {
            int[] percents = ReadPercents(eGrayBalanceType.ToString());
            if (percents == null)
            {
                percents = GetDefaultGrayBalancePercents(eGrayBalanceType);
            }
            return new GrayBalanceTintValues(percents[0], percents[1], percents[2]);
        }

        /// <summary>The usual gray-balance patches: three-quarter, mid and quarter tones (ISO 12647-2).</summary>
        private static int[] GetDefaultGrayBalancePercents(EGrayBalanceType eGrayBalanceType)
        {
            switch (eGrayBalanceType)
            {
                case EGrayBalanceType.GrayBalance2:
                    return new int[] { 25, 19, 19 };
                case EGrayBalanceType.GrayBalance3:
                    return new int[] { 75, 66, 66 };
                default:
                    return new int[] { 50, 40, 40 };
            }
        }

        /// <summary>The three percentages (0-100) given for the key, or null when there is no such line.</summary>
        private int[] ReadPercents(string key)
        {
            if (!File.Exists(m_strFileName))
            {
                return null;
            }
            foreach (string line in File.ReadAllLines(m_strFileName))
            {
                int equals = line.IndexOf('=');
                if (equals < 0 || !string.Equals(line.Substring(0, equals).Trim(), key, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                string[] values = line.Substring(equals + 1).Split(',');
                int[] percents = new int[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    if (!int.TryParse(values[i].Trim(), out percents[i]) || percents[i] < 0 || percents[i] > 100)
                    {
                        percents = null;
                        break;
                    }
                }
                if (percents == null || percents.Length != 3)
                {
                    throw new FormatException(string.Format("{0}: \"{1}\" needs three percentages from 0 to 100.", m_strFileName, line));
                }
                return percents;
            }
            return null;
        }
    }
}
