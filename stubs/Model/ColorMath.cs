// Stand-in for the colour maths of the host framework (XRite.ColorMath.ColorLib, Util.ColorUtility, XRite.ColorContainer).
namespace XRite.ColorMath
{
    using System;
    using XRite.ColorEnumerations;
    using XRite.ColorEnumerations.ColorStructs;

    public static class ColorLib
    {
        public static CIELCHCOORD CIELabToCIELCh(ref CIELABCOORD lab)
        {
            CIELCHCOORD lch = new CIELCHCOORD();
            lch.C = Math.Sqrt(lab.a * lab.a + lab.b * lab.b);
            double h = Math.Atan2(lab.b, lab.a) * 180.0 / Math.PI;
            lch.h = h < 0 ? h + 360.0 : h;
            return lch;
        }
    }

    /// <summary>
    /// Colorimetry and densitometry on reflectance factors (0..1) at 400-700 nm in 10 nm steps (31 values).
    /// </summary>
    internal static class Colorimetry
    {
        internal const int SpectrumLength = 31;

        // CIE 1931 2 degree colour-matching functions, 400-700 nm.
        private static readonly double[] s_xBar =
        {
            0.01431, 0.04351, 0.13438, 0.2839, 0.34828, 0.3362, 0.2908, 0.19536, 0.09564, 0.03201, 0.0049,
            0.0093, 0.06327, 0.1655, 0.2904, 0.4334499, 0.5945, 0.7621, 0.9163, 1.0263, 1.0622,
            1.0026, 0.8544499, 0.6424, 0.4479, 0.2835, 0.1649, 0.0874, 0.04677, 0.0227, 0.01135916
        };
        private static readonly double[] s_yBar =
        {
            0.000396, 0.00121, 0.004, 0.0116, 0.023, 0.038, 0.06, 0.09098, 0.13902, 0.20802, 0.323,
            0.503, 0.71, 0.862, 0.954, 0.9949501, 0.995, 0.952, 0.87, 0.757, 0.631,
            0.503, 0.381, 0.265, 0.175, 0.107, 0.061, 0.032, 0.017, 0.00821, 0.004102
        };
        private static readonly double[] s_zBar =
        {
            0.06785001, 0.2074, 0.6456, 1.3856, 1.74706, 1.77211, 1.6692, 1.28764, 0.8129501, 0.46518, 0.272,
            0.1582, 0.07824999, 0.04216, 0.0203, 0.008749999, 0.0039, 0.0021, 0.001650001, 0.0011, 0.0008,
            0.00034, 0.00019, 0.00005, 0.00002, 0, 0, 0, 0, 0, 0
        };

        // CIE illuminant D50 (from the daylight components S0, S1, S2), 400-700 nm.
        private static readonly double[] s_d50 =
        {
            49.31, 56.51, 60.03, 57.82, 74.82, 87.25, 90.61, 91.37, 95.11, 91.96, 95.72,
            96.61, 97.13, 102.10, 100.75, 102.32, 100.00, 97.73, 98.92, 93.50, 97.69,
            99.27, 99.04, 95.72, 98.86, 95.67, 98.19, 103.00, 99.13, 87.38, 91.60
        };

        // ISO 5-3 spectral products (linear, peak 100), 400-700 nm: Status T red, green, blue; Status E blue; ISO visual.
        private static readonly double[] s_statusTRed =
        {
            0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
            0.06, 0.45, 29.99, 100.00, 84.92, 54.95, 25.00, 10.00, 5.00, 1.50, 0.50, 0.30, 0.15, 0.05
        };
        private static readonly double[] s_statusTGreen =
        {
            0, 0, 0, 0, 0, 0, 0, 0,
            1.00, 5.00, 27.99, 68.08, 92.04, 100.00, 87.90, 66.07, 41.98, 21.98, 8.99, 2.50, 0.70, 0.09, 0.01,
            0, 0, 0, 0, 0, 0, 0, 0
        };
        private static readonly double[] s_statusTBlue =
        {
            6.00, 16.98, 39.99, 59.98, 82.04, 93.97, 100.00, 97.05, 84.92, 65.01, 39.99, 17.99, 5.00, 0.20, 0.04,
            0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0
        };
        private static readonly double[] s_statusEBlue =
        {
            13.00, 29.99, 59.98, 82.04, 100.00, 90.99, 76.03, 46.99, 17.99, 6.00, 0.80, 0.05, 0.01,
            0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0
        };
        private static readonly double[] s_isoVisual =
        {
            0.01, 0.02, 0.08, 0.28, 0.65, 1.23, 2.22, 3.82, 6.58, 10.99, 18.88,
            32.58, 50.35, 66.83, 80.35, 90.57, 97.50, 100.00, 97.50, 90.36, 79.80,
            67.14, 53.83, 39.17, 27.10, 17.30, 10.30, 5.61, 3.09, 1.54, 0.80
        };

        // Reference white of the spectral computation (a perfect reflector under D50, 2 degree, 400-700 nm).
        internal static readonly double[] WhiteXYZ = ReflsToXYZ(Fill(1.0));

        // Standard D50 white used to go from Lab to the display colour.
        private static readonly double[] s_d50White = { 96.422, 100.0, 82.521 };

        // CIE XYZ (D50) to linear sRGB, Bradford-adapted to D65.
        private static readonly double[,] s_xyzD50ToSrgb =
        {
            { 3.1338561, -1.6168667, -0.4906146 },
            { -0.9787684, 1.9161415, 0.0334540 },
            { 0.0719453, -0.2289914, 1.4052427 }
        };

        private const double MinReflectance = 1e-5;

        internal static double[] Fill(double value)
        {
            double[] values = new double[SpectrumLength];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = value;
            }
            return values;
        }

        internal static void CheckSpectrum(double[] refls, string name)
        {
            if (refls == null)
            {
                throw new ArgumentNullException(name);
            }
            if (refls.Length != SpectrumLength)
            {
                throw new ArgumentException("Expected 31 reflectance values (400-700 nm in 10 nm steps), got " + refls.Length, name);
            }
        }

        internal static double[] ReflsToXYZ(double[] refls)
        {
            double x = 0, y = 0, z = 0, norm = 0;
            for (int i = 0; i < SpectrumLength; i++)
            {
                double power = s_d50[i] * refls[i];
                x += power * s_xBar[i];
                y += power * s_yBar[i];
                z += power * s_zBar[i];
                norm += s_d50[i] * s_yBar[i];
            }
            double k = 100.0 / norm;
            return new double[] { k * x, k * y, k * z };
        }

        internal static CIELABCOORD XYZToLab(double[] xyz, double[] white)
        {
            double fx = LabF(xyz[0] / white[0]);
            double fy = LabF(xyz[1] / white[1]);
            double fz = LabF(xyz[2] / white[2]);
            return new CIELABCOORD(116.0 * fy - 16.0, 500.0 * (fx - fy), 200.0 * (fy - fz));
        }

        internal static double[] LabToXYZ(CIELABCOORD lab, double[] white)
        {
            double fy = (lab.L + 16.0) / 116.0;
            double fx = fy + lab.a / 500.0;
            double fz = fy - lab.b / 200.0;
            return new double[] { white[0] * LabFInverse(fx), white[1] * LabFInverse(fy), white[2] * LabFInverse(fz) };
        }

        private static double LabF(double t)
        {
            const double delta = 6.0 / 29.0;
            return t > delta * delta * delta ? Math.Pow(t, 1.0 / 3.0) : t / (3.0 * delta * delta) + 4.0 / 29.0;
        }

        private static double LabFInverse(double f)
        {
            const double delta = 6.0 / 29.0;
            return f > delta ? f * f * f : 3.0 * delta * delta * (f - 4.0 / 29.0);
        }

        /// <summary>Status densities: D = -log10(sum(R * P) / sum(P)) over the filter's spectral product P.</summary>
        internal static DENSITYSTRUCT ReflsToDensity(double[] refls, EDensityStatus status)
        {
            DENSITYSTRUCT density = new DENSITYSTRUCT();
            if (status == EDensityStatus.None)
            {
                return density;
            }
            density.v = Density(refls, s_isoVisual);
            density.c = Density(refls, s_statusTRed);
            density.m = Density(refls, s_statusTGreen);
            density.y = Density(refls, status == EDensityStatus.DIN ? s_statusEBlue : s_statusTBlue);
            return density;
        }

        private static double Density(double[] refls, double[] product)
        {
            double sum = 0, norm = 0;
            for (int i = 0; i < SpectrumLength; i++)
            {
                sum += refls[i] * product[i];
                norm += product[i];
            }
            return -Math.Log10(Math.Max(sum / norm, MinReflectance));
        }

        /// <summary>Without spectra, densities are estimated from Lab: the linear sRGB channels stand for the red, green and blue filters, Y for visual.</summary>
        internal static DENSITYSTRUCT LabToDensity(CIELABCOORD lab, EDensityStatus status)
        {
            DENSITYSTRUCT density = new DENSITYSTRUCT();
            if (status == EDensityStatus.None)
            {
                return density;
            }
            double[] rgb = LabToLinearRgb(lab);
            density.v = -Math.Log10(Math.Max(LabToXYZ(lab, WhiteXYZ)[1] / 100.0, MinReflectance));
            density.c = -Math.Log10(Math.Min(Math.Max(rgb[0], MinReflectance), 1.0));
            density.m = -Math.Log10(Math.Min(Math.Max(rgb[1], MinReflectance), 1.0));
            density.y = -Math.Log10(Math.Min(Math.Max(rgb[2], MinReflectance), 1.0));
            return density;
        }

        private static double[] LabToLinearRgb(CIELABCOORD lab)
        {
            double[] xyz = LabToXYZ(lab, s_d50White);
            double[] rgb = new double[3];
            for (int i = 0; i < 3; i++)
            {
                rgb[i] = (s_xyzD50ToSrgb[i, 0] * xyz[0] + s_xyzD50ToSrgb[i, 1] * xyz[1] + s_xyzD50ToSrgb[i, 2] * xyz[2]) / 100.0;
            }
            return rgb;
        }

        internal static System.Drawing.Color LabToDisplayColor(CIELABCOORD lab)
        {
            double[] rgb = LabToLinearRgb(lab);
            int[] channels = new int[3];
            for (int i = 0; i < 3; i++)
            {
                double linear = Math.Min(Math.Max(rgb[i], 0.0), 1.0);
                double encoded = linear <= 0.0031308 ? 12.92 * linear : 1.055 * Math.Pow(linear, 1.0 / 2.4) - 0.055;
                channels[i] = (int)Math.Round(255.0 * encoded);
            }
            return System.Drawing.Color.FromArgb(channels[0], channels[1], channels[2]);
        }
    }
}

namespace XRite.ColorContainer
{
    using System.Drawing;

    /// <summary>Something that can be shown as a colour swatch with a name (list boxes, ink wells).</summary>
    public interface IColorContainer
    {
        Color GetColor();

        string ColorName { get; }
    }
}

namespace Util
{
    using System.Drawing;
    using ATSIICore;
    using XRite.ColorEnumerations;
    using XRite.ColorEnumerations.ColorStructs;
    using XRite.ColorMath;

    public static class ColorUtility
    {
        /// <summary>The sRGB colour that shows the colour data on screen.</summary>
        public static Color GetDisplayColor(ColorData colorData)
        {
            return Colorimetry.LabToDisplayColor(colorData.GetLab());
        }

        /// <summary>The sRGB colour of a Lab value; every supported illuminant / observer pair is D50 / 2 degree.</summary>
        public static Color GetDisplayColor(CIELABCOORD lab, EIllumObs illumObs)
        {
            return Colorimetry.LabToDisplayColor(lab);
        }
    }
}
