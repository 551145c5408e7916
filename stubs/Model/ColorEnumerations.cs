// Stand-in for the colour enumerations and structures of the host framework (XRite.ColorEnumerations, ColorBar, ATSIICore constants).
namespace XRite.ColorEnumerations
{
    /// <summary>Illuminant / observer pair. Both are D50 with the 2 degree observer; D50_UV uses the UV-included (D65) spectra when a measurement has them.</summary>
    public enum EIllumObs
    {
        D50_2,
        D50_UV
    }

    /// <summary>Density status. ISO_STATUS_T and S1 use the ISO 5-3 Status T responses, DIN the Status E ones (close to DIN 16536); None gives no density.</summary>
    public enum EDensityStatus
    {
        None,
        ISO_STATUS_T,
        DIN,
        S1
    }

    public enum EDensityResponse
    {
        None,
        Murakami
    }
}

namespace XRite.ColorEnumerations.ColorStructs
{
    using System;

    [Serializable]
    public struct CIELABCOORD
    {
        public double L;
        public double a;
        public double b;

        public CIELABCOORD(double l, double a, double b)
        {
            L = l;
            this.a = a;
            this.b = b;
        }
    }

    [Serializable]
    public struct CIELCHCOORD
    {
        public double C;
        public double h;
    }

    [Serializable]
    public struct DENSITYSTRUCT
    {
        public double v;
        public double c;
        public double m;
        public double y;
    }
}

namespace ColorBar
{
    /// <summary>Kind of colour patch. pSOLID is the older name of Solid (same value).</summary>
    public enum EPatchType
    {
        Solid,
        pSOLID = Solid,
        Paper,
        Tint,
        Overprint,
        ThreeColorOverprint,
        GrayBalance
    }
}

namespace ATSIICore
{
    using XRite.ColorEnumerations;

    public enum EApplicationType
    {
        Spectro
    }

    /// <summary>The measurement conditions the application uses by default.</summary>
    public static class ATSIIConstants
    {
        public const EIllumObs ILLUMOBS = EIllumObs.D50_2;
        public const EDensityStatus EDENSITYSTATUS = EDensityStatus.ISO_STATUS_T;
        public const EDensityResponse EDENSITYRESPONSE = EDensityResponse.None;
    }
}

namespace ATSIICore.Utilities
{
    /// <summary>No type that src/ names lives here (InkCreator.cs only has the using); this keeps the namespace in existence.</summary>
    public static class UtilitiesPlaceholder
    {
    }
}
