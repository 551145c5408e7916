// Stand-in for ATSIICore.ColorData of the host framework: a colour as Lab, reflectance spectra and densities.
namespace ATSIICore
{
    using System;
    using XRite.ColorEnumerations;
    using XRite.ColorEnumerations.ColorStructs;
    using XRite.ColorMath;

    /// <summary>
    /// A measured or entered colour. Spectra are reflectance factors (0..1, a perfect white is 1) at 400-700 nm in
    /// 10 nm steps (31 values). Lab and densities are computed from the input when it is made.
    /// The field names m_darrD65Refls and m_darrPolarizedRefls are those the import pre-processor adds to old files.
    /// </summary>
    [Serializable]
    public class ColorData
    {
        private double[] m_darrRefls;
        private double[] m_darrPolarizedRefls;
        private double[] m_darrD65Refls;
        private CIELABCOORD m_lab;
        private DENSITYSTRUCT m_density;
        private EIllumObs m_eIllumObs;
        private EDensityStatus m_eDensityStatus;
        private bool m_bPolarizedDensity;

        protected ColorData()
        {
        }

        public ColorData(CIELABCOORD lab, EIllumObs illumObs, EDensityStatus densityStatus)
        {
            m_lab = lab;
            m_eIllumObs = illumObs;
            m_eDensityStatus = densityStatus;
            m_density = Colorimetry.LabToDensity(lab, densityStatus);
        }

        public ColorData(double[] refls, EIllumObs illumObs, EDensityStatus densityStatus)
            : this(refls, null, null, illumObs, densityStatus)
        {
        }

        public ColorData(double[] refls, double[] polarizedRefls, double[] d65Refls, EIllumObs illumObs, EDensityStatus densityStatus)
        {
            Colorimetry.CheckSpectrum(refls, "refls");
            if (polarizedRefls != null)
            {
                Colorimetry.CheckSpectrum(polarizedRefls, "polarizedRefls");
            }
            if (d65Refls != null)
            {
                Colorimetry.CheckSpectrum(d65Refls, "d65Refls");
            }
            m_darrRefls = (double[])refls.Clone();
            m_darrPolarizedRefls = polarizedRefls == null ? null : (double[])polarizedRefls.Clone();
            m_darrD65Refls = d65Refls == null ? null : (double[])d65Refls.Clone();
            m_eIllumObs = illumObs;
            m_eDensityStatus = densityStatus;
            // D50_UV takes the UV-included (D65) spectrum when there is one.
            double[] labRefls = illumObs == EIllumObs.D50_UV && m_darrD65Refls != null ? m_darrD65Refls : m_darrRefls;
            m_lab = Colorimetry.XYZToLab(Colorimetry.ReflsToXYZ(labRefls), Colorimetry.WhiteXYZ);
            m_density = Colorimetry.ReflsToDensity(m_darrRefls, densityStatus);
        }

        /// <summary>A measurement whose densities come from the instrument (v, c, m, y), polarized or not.</summary>
        public ColorData(double[] refls, double v, double c, double m, double y, EIllumObs illumObs, EDensityStatus densityStatus, bool isPolarized)
            : this(refls, null, null, illumObs, densityStatus)
        {
            m_density.v = v;
            m_density.c = c;
            m_density.m = m;
            m_density.y = y;
            m_bPolarizedDensity = isPolarized;
        }

        public CIELABCOORD GetLab()
        {
            return m_lab;
        }

        public DENSITYSTRUCT GetDensity()
        {
            return m_density;
        }

        public bool IsD65ReflsAvailable()
        {
            return m_darrD65Refls != null;
        }

        // Tints and overprints: each part is screened to its tint on white (Murray-Davies, R' = 1 - t(1 - R)) and the parts multiply (ideal subtractive mixing); without spectra the same rule acts on X/Xn, Y/Yn, Z/Zn.
        internal static ColorData Combine(ColorData[] parts, int[] tints)
        {
            bool spectral = true, polarized = true, d65 = true;
            foreach (ColorData part in parts)
            {
                spectral &= part.m_darrRefls != null;
                polarized &= part.m_darrPolarizedRefls != null;
                d65 &= part.m_darrD65Refls != null;
            }
            EIllumObs illumObs = parts[0].m_eIllumObs;
            EDensityStatus densityStatus = parts[0].m_eDensityStatus;
            if (spectral)
            {
                return new ColorData(
                    Mix(parts, tints, delegate(ColorData part) { return part.m_darrRefls; }),
                    polarized ? Mix(parts, tints, delegate(ColorData part) { return part.m_darrPolarizedRefls; }) : null,
                    d65 ? Mix(parts, tints, delegate(ColorData part) { return part.m_darrD65Refls; }) : null,
                    illumObs, densityStatus);
            }
            return new ColorData(
                Colorimetry.XYZToLab(Mix(parts, tints, delegate(ColorData part) { return part.GetRelativeXYZ(); }), new double[] { 1.0, 1.0, 1.0 }),
                illumObs, densityStatus);
        }

        private double[] GetRelativeXYZ()
        {
            double[] xyz = Colorimetry.LabToXYZ(m_lab, Colorimetry.WhiteXYZ);
            for (int i = 0; i < xyz.Length; i++)
            {
                xyz[i] /= Colorimetry.WhiteXYZ[i];
            }
            return xyz;
        }

        private static double[] Mix(ColorData[] parts, int[] tints, Func<ColorData, double[]> values)
        {
            double[] result = null;
            for (int p = 0; p < parts.Length; p++)
            {
                double[] part = values(parts[p]);
                double coverage = tints[p] / 100.0;
                if (result == null)
                {
                    result = new double[part.Length];
                    for (int i = 0; i < result.Length; i++)
                    {
                        result[i] = 1.0;
                    }
                }
                for (int i = 0; i < result.Length; i++)
                {
                    result[i] *= 1.0 - coverage * (1.0 - part[i]);
                }
            }
            return result;
        }
    }
}
