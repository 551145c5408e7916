// Stand-in for the targets of the host framework (ATSIICore.Targets: Target and its kinds, DefaultTargetGenerator; inks, tolerances, gray-balance settings).
namespace ATSIICore.Targets
{
    using System;

    public enum ETargetType
    {
        Ink,
        Paper,
        Overprint,
        ThreeColorOverprint,
        GrayBalance
    }

    public enum EAttributeType
    {
        Hue
    }

    public enum EDeltaECalculation
    {
        Off,
        One,
        DE_CMC
    }

    public enum EGrayBalanceType
    {
        GrayBalance1,
        GrayBalance2,
        GrayBalance3,
        C50Y40K10
    }

    public interface IValidPrintContrast
    {
        bool IsValidPrintContrast(int tint);
    }

    /// <summary>Print contrast is read on a three-quarter tone: tints of 70 to 90 percent qualify.</summary>
    public class DefaultValidPrintContrast : IValidPrintContrast
    {
        public bool IsValidPrintContrast(int tint)
        {
            return tint >= 70 && tint <= 90;
        }
    }

    /// <summary>A target: a target colour and how colour differences to it are judged.</summary>
    [Serializable]
    public abstract class Target
    {
        private TargetColor m_targetColor;
        private EDeltaECalculation m_eDeltaECalculation;

        protected Target()
        {
        }

        protected Target(TargetColor targetColor, EDeltaECalculation deltaECalculation)
        {
            if (targetColor == null)
            {
                throw new ArgumentNullException("targetColor");
            }
            m_targetColor = targetColor;
            m_eDeltaECalculation = deltaECalculation;
        }

        public static TargetInk CreateTargetInk(TargetColor targetColor, int[] tintPercentages, EDeltaECalculation deltaECalculation, IValidPrintContrast validPrintContrast)
        {
            return new TargetInk(targetColor, tintPercentages, deltaECalculation, validPrintContrast);
        }

        public static TargetPaper CreateTargetPaper(TargetColor targetColor, EDeltaECalculation deltaECalculation)
        {
            return new TargetPaper(targetColor, deltaECalculation);
        }

        public static TargetOverprint CreateTargetOverprint(TargetColor targetColor, EDeltaECalculation deltaECalculation)
        {
            return new TargetOverprint(targetColor, deltaECalculation);
        }

        public static Target3ColorOverprint CreateTarget3ColorOverprint(TargetColor targetColor, EDeltaECalculation deltaECalculation)
        {
            return new Target3ColorOverprint(targetColor, deltaECalculation);
        }

        public static TargetGrayBalance CreateTargetGrayBalance(TargetColor targetColor, EDeltaECalculation deltaECalculation)
        {
            return new TargetGrayBalance(targetColor, deltaECalculation);
        }

        public TargetColor TargetColor
        {
            get { return m_targetColor; }
        }

        public abstract ETargetType TargetType { get; }

        /// <summary>Every colour of the target, its own target colour first.</summary>
        public virtual TargetColor[] GetTargetColors()
        {
            return new TargetColor[] { m_targetColor };
        }
    }

    /// <summary>An ink target: the solid and its tints, each tint a target colour of its own.</summary>
    [Serializable]
    public class TargetInk : Target
    {
        private int[] m_arrTintPercentages;
        private TargetColor[] m_arrTintColors;
        private int m_iPrintContrastTint;

        protected TargetInk()
        {
        }

        internal TargetInk(TargetColor targetColor, int[] tintPercentages, EDeltaECalculation deltaECalculation, IValidPrintContrast validPrintContrast)
            : base(targetColor, deltaECalculation)
        {
            m_arrTintPercentages = (int[])tintPercentages.Clone();
            m_arrTintColors = new TargetColor[m_arrTintPercentages.Length];
            for (int i = 0; i < m_arrTintPercentages.Length; i++)
            {
                m_arrTintColors[i] = TargetColor.CreateTint(targetColor, m_arrTintPercentages[i]);
                // The print contrast is read on the highest tint that qualifies (0: none does).
                if (validPrintContrast.IsValidPrintContrast(m_arrTintPercentages[i]) && m_arrTintPercentages[i] > m_iPrintContrastTint)
                {
                    m_iPrintContrastTint = m_arrTintPercentages[i];
                }
            }
        }

        public override ETargetType TargetType
        {
            get { return ETargetType.Ink; }
        }

        public int[] TintPercentages
        {
            get { return (int[])m_arrTintPercentages.Clone(); }
        }

        public TargetColor GetTintTargetColor(int tintPercentage)
        {
            int index = Array.IndexOf(m_arrTintPercentages, tintPercentage);
            if (index < 0)
            {
                throw new ArgumentException("The ink target has no " + tintPercentage + "% tint", "tintPercentage");
            }
            return m_arrTintColors[index];
        }

        public override TargetColor[] GetTargetColors()
        {
            TargetColor[] colors = new TargetColor[m_arrTintColors.Length + 1];
            colors[0] = TargetColor;
            m_arrTintColors.CopyTo(colors, 1);
            return colors;
        }
    }

    [Serializable]
    public class TargetPaper : Target
    {
        internal TargetPaper(TargetColor targetColor, EDeltaECalculation deltaECalculation)
            : base(targetColor, deltaECalculation)
        {
        }

        public override ETargetType TargetType
        {
            get { return ETargetType.Paper; }
        }
    }

    [Serializable]
    public class TargetOverprint : Target
    {
        internal TargetOverprint(TargetColor targetColor, EDeltaECalculation deltaECalculation)
            : base(targetColor, deltaECalculation)
        {
        }

        public override ETargetType TargetType
        {
            get { return ETargetType.Overprint; }
        }
    }

    [Serializable]
    public class Target3ColorOverprint : Target
    {
        internal Target3ColorOverprint(TargetColor targetColor, EDeltaECalculation deltaECalculation)
            : base(targetColor, deltaECalculation)
        {
        }

        public override ETargetType TargetType
        {
            get { return ETargetType.ThreeColorOverprint; }
        }
    }

    [Serializable]
    public class TargetGrayBalance : Target
    {
        internal TargetGrayBalance(TargetColor targetColor, EDeltaECalculation deltaECalculation)
            : base(targetColor, deltaECalculation)
        {
        }

        public override ETargetType TargetType
        {
            get { return ETargetType.GrayBalance; }
        }
    }

    /// <summary>Makes the target that a new target colour starts with.</summary>
    public class DefaultTargetGenerator
    {
        private static readonly int[] s_arrDefaultTintPercentages = { 25, 50, 75 };
        private const EDeltaECalculation DefaultDeltaECalculation = EDeltaECalculation.One;

        public virtual TargetInk GenerateDefaultTargetInkForTargetColor(TargetColor targetColor)
        {
            return Target.CreateTargetInk(targetColor, s_arrDefaultTintPercentages, DefaultDeltaECalculation, new DefaultValidPrintContrast());
        }

        public virtual TargetPaper GenerateDefaultTargetPaperForTargetColor(TargetColor targetColor)
        {
            return Target.CreateTargetPaper(targetColor, DefaultDeltaECalculation);
        }

        public virtual TargetOverprint GenerateDefaultTargetOverprintForTargetColor(TargetColor targetColor)
        {
            return Target.CreateTargetOverprint(targetColor, DefaultDeltaECalculation);
        }

        public virtual Target3ColorOverprint GenerateDefaultTarget3ColorOverprintForTargetColor(TargetColor targetColor)
        {
            return Target.CreateTarget3ColorOverprint(targetColor, DefaultDeltaECalculation);
        }

        public virtual TargetGrayBalance GenerateDefaultTargetGrayBalanceForTargetColor(TargetColor targetColor)
        {
            return Target.CreateTargetGrayBalance(targetColor, DefaultDeltaECalculation);
        }
    }
}

namespace ATSIICore.DefaultSettings
{
    using System;

    /// <summary>The three tint percentages of a gray-balance target.</summary>
    [Serializable]
    public class GrayBalanceTintValues
    {
        private readonly int m_iTintPercentage1;
        private readonly int m_iTintPercentage2;
        private readonly int m_iTintPercentage3;

        public GrayBalanceTintValues(int tintPercentage1, int tintPercentage2, int tintPercentage3)
        {
            m_iTintPercentage1 = tintPercentage1;
            m_iTintPercentage2 = tintPercentage2;
            m_iTintPercentage3 = tintPercentage3;
        }

        public int ITintPercentage1
        {
            get { return m_iTintPercentage1; }
        }

        public int ITintPercentage2
        {
            get { return m_iTintPercentage2; }
        }

        public int ITintPercentage3
        {
            get { return m_iTintPercentage3; }
        }
    }
}

namespace ATSIICore.Inks
{
    using System;

    [Serializable]
    public class Ink
    {
    }

    [Serializable]
    public class InkDefinition
    {
    }
}

namespace ATSIICore.TargetTolerance
{
    using System;

    /// <summary>A default tolerance: its three limits.</summary>
    [Serializable]
    public class TarTolData
    {
        public TarTolData(int value1, int value2, int value3)
        {
        }
    }

    public class TarTolTargetCalculator
    {
    }
}
