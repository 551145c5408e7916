// Stand-in for the target colours of the host framework (ATSIICore.Targets: TargetColor, TargetColorNamer, TargetColorUtility).
namespace ATSIICore.Targets
{
    using System;
    using System.Drawing;
    using System.Text;
    using ColorBar;
    using XRite.ColorContainer;
    using XRite.ColorEnumerations;
    using XRite.ColorEnumerations.ColorStructs;

    /// <summary>The standard a target colour belongs to. DefaultStandard is the default value (0); NONE is what the import pre-processor gives old files.</summary>
    public enum EStandardType
    {
        DefaultStandard,
        NONE
    }

    /// <summary>
    /// A named colour of a target library: a solid, a paper, a tint of a solid, or a mixture of solids (overprint,
    /// three-colour overprint, gray balance) whose colour is derived from its parts. The field m_standard is the one
    /// the import pre-processor adds to old files.
    /// </summary>
    [Serializable]
    public class TargetColor : IColorContainer
    {
        private string m_strColorName;
        private string m_strColorGroupName;
        private ColorData m_colorData;
        private EPatchType m_ePatchType;
        private EStandardType m_standard;
        private EDensityResponse m_eDensityResponse;
        private TargetColor[] m_arrParts;
        private int[] m_arrPartTints;

        protected TargetColor()
        {
        }

        private TargetColor(string name, string groupName, ColorData colorData, EPatchType patchType, EStandardType standard, EDensityResponse densityResponse)
        {
            m_strColorName = name;
            m_strColorGroupName = groupName;
            m_colorData = colorData;
            m_ePatchType = patchType;
            m_standard = standard;
            m_eDensityResponse = densityResponse;
        }

        public static TargetColor CreateSolid(string name, string colorGroupName, ColorData colorData)
        {
            return CreateSolid(name, colorGroupName, colorData, EDensityResponse.None);
        }

        public static TargetColor CreateSolid(string name, string colorGroupName, ColorData colorData, EDensityResponse densityResponse)
        {
            return new TargetColor(name, colorGroupName, colorData, EPatchType.Solid, EStandardType.DefaultStandard, densityResponse);
        }

        public static TargetColor CreatePaper(string name, string colorGroupName, ColorData colorData)
        {
            return CreatePaper(name, colorGroupName, colorData, EDensityResponse.None);
        }

        public static TargetColor CreatePaper(string name, string colorGroupName, ColorData colorData, EDensityResponse densityResponse)
        {
            return new TargetColor(name, colorGroupName, colorData, EPatchType.Paper, EStandardType.DefaultStandard, densityResponse);
        }

        /// <summary>A typical coated paper white (Lab 95, 0, -2) when none was measured.</summary>
        public static TargetColor CreateDefaultPaper(EIllumObs illumObs, EDensityStatus densityStatus)
        {
            return CreatePaper("Paper", string.Empty, new ColorData(new CIELABCOORD(95, 0, -2), illumObs, densityStatus));
        }

        public static TargetColor CreateOverprint(string colorGroupName,
            string name1, string groupName1, ColorData colorData1,
            string name2, string groupName2, ColorData colorData2)
        {
            return CreateMixture(EPatchType.Overprint, colorGroupName, new TargetColor[]
                {
                    CreateSolid(name1, groupName1, colorData1),
                    CreateSolid(name2, groupName2, colorData2)
                }, new int[] { 100, 100 });
        }

        public static TargetColor Create3ColorOverprint(string colorGroupName,
            string name1, string groupName1, ColorData colorData1,
            string name2, string groupName2, ColorData colorData2,
            string name3, string groupName3, ColorData colorData3)
        {
            return CreateMixture(EPatchType.ThreeColorOverprint, colorGroupName, new TargetColor[]
                {
                    CreateSolid(name1, groupName1, colorData1),
                    CreateSolid(name2, groupName2, colorData2),
                    CreateSolid(name3, groupName3, colorData3)
                }, new int[] { 100, 100, 100 });
        }

        public static TargetColor CreateGrayBalance(string colorGroupName,
            string name1, string groupName1, ColorData colorData1, int tint1,
            string name2, string groupName2, ColorData colorData2, int tint2,
            string name3, string groupName3, ColorData colorData3, int tint3)
        {
            return CreateGrayBalance(colorGroupName,
                name1, groupName1, colorData1, tint1, EStandardType.DefaultStandard,
                name2, groupName2, colorData2, tint2, EStandardType.DefaultStandard,
                name3, groupName3, colorData3, tint3, EStandardType.DefaultStandard);
        }

        public static TargetColor CreateGrayBalance(string colorGroupName,
            string name1, string groupName1, ColorData colorData1, int tint1, EStandardType standard1,
            string name2, string groupName2, ColorData colorData2, int tint2, EStandardType standard2,
            string name3, string groupName3, ColorData colorData3, int tint3, EStandardType standard3)
        {
            return CreateMixture(EPatchType.GrayBalance, colorGroupName, new TargetColor[]
                {
                    new TargetColor(name1, groupName1, colorData1, EPatchType.Solid, standard1, EDensityResponse.None),
                    new TargetColor(name2, groupName2, colorData2, EPatchType.Solid, standard2, EDensityResponse.None),
                    new TargetColor(name3, groupName3, colorData3, EPatchType.Solid, standard3, EDensityResponse.None)
                }, new int[] { tint1, tint2, tint3 });
        }

        /// <summary>The tint of a solid: its one part is the solid itself.</summary>
        internal static TargetColor CreateTint(TargetColor solid, int tint)
        {
            return CreateMixture(EPatchType.Tint, solid.m_strColorGroupName, new TargetColor[] { solid }, new int[] { tint });
        }

        private static TargetColor CreateMixture(EPatchType patchType, string colorGroupName, TargetColor[] parts, int[] tints)
        {
            string[] names = new string[parts.Length];
            ColorData[] colorData = new ColorData[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                names[i] = parts[i].m_strColorName;
                colorData[i] = parts[i].m_colorData;
            }
            TargetColor mixture = new TargetColor(TargetColorNamer.CreateCombinedColorName(names, tints), colorGroupName,
                ColorData.Combine(colorData, tints), patchType, EStandardType.DefaultStandard, parts[0].m_eDensityResponse);
            mixture.m_arrParts = parts;
            mixture.m_arrPartTints = tints;
            return mixture;
        }

        public string ColorName
        {
            get { return m_strColorName; }
            set { m_strColorName = value; }
        }

        public string ColorGroupName
        {
            get { return m_strColorGroupName; }
            set { m_strColorGroupName = value; }
        }

        public ColorData ColorData
        {
            get { return m_colorData; }
        }

        public EPatchType ColorType
        {
            get { return m_ePatchType; }
        }

        public EStandardType StandardType
        {
            get { return m_standard; }
        }

        /// <summary>The first part of a tint or mixture (the solid it is made of); null for a solid or paper.</summary>
        public TargetColor Color1
        {
            get { return m_arrParts == null ? null : m_arrParts[0]; }
        }

        public Color GetColor()
        {
            return global::Util.ColorUtility.GetDisplayColor(m_colorData);
        }
    }

    public static class TargetColorNamer
    {
        private const int MaxNameLength = 128;
        private const string InvalidCharacters = "\\/:*?\"<>|";

        /// <summary>A name must have visible characters and be usable as a file name.</summary>
        public static bool IsValidColorName(string name)
        {
            if (name == null || name.Trim().Length == 0 || name.Length > MaxNameLength)
            {
                return false;
            }
            foreach (char character in name)
            {
                if (char.IsControl(character) || InvalidCharacters.IndexOf(character) >= 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>"Cyan 25%" for a tint, "Cyan + Magenta" for an overprint, "Cyan 50% + Magenta 40% + Yellow 40%" for a gray balance.</summary>
        public static string CreateCombinedColorName(string[] names, int[] tints)
        {
            StringBuilder combined = new StringBuilder();
            for (int i = 0; i < names.Length; i++)
            {
                if (i > 0)
                {
                    combined.Append(" + ");
                }
                combined.Append(names[i]);
                if (tints[i] != 100)
                {
                    combined.Append(' ').Append(tints[i]).Append('%');
                }
            }
            return combined.ToString();
        }
    }

    public class TargetColorUtility
    {
        public virtual TargetColor CreateSolid(string name, string colorGroupName, ColorData colorData)
        {
            return TargetColor.CreateSolid(name, colorGroupName, colorData);
        }
    }
}
