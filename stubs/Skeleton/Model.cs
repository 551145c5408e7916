// SKELETON (owner: model helper) - empty declarations; delete each one as the real stand-in is written.
namespace ATSIICore { public class ColorData { } public static class ATSIIConstants { } public enum EApplicationType { } }
namespace ATSIICore.Targets
{
    public class TargetColor { } public class Target { } public class TargetInk : Target { } public class TargetPaper : Target { }
    public class TargetOverprint : Target { } public class Target3ColorOverprint : Target { } public class TargetGrayBalance : Target { }
    public enum ETargetType { } public enum EStandardType { } public enum EAttributeType { } public enum EDeltaECalculation { } public enum EGrayBalanceType { }
    public static class TargetColorNamer { } public interface IValidPrintContrast { } public class DefaultValidPrintContrast { }
    public class TargetColorUtility { } public class DefaultTargetGenerator { }
}
namespace ATSIICore.DefaultSettings { public class GrayBalanceTintValues { } }
namespace ATSIICore.Inks { public class Ink { } public class InkDefinition { } }
namespace ATSIICore.TargetTolerance { public class TarTolData { } public class TarTolTargetCalculator { } }
namespace ColorBar { public enum EPatchType { } }
namespace XRite.ColorEnumerations { public enum EIllumObs { } public enum EDensityStatus { } public enum EDensityResponse { } }
namespace XRite.ColorEnumerations.ColorStructs { public struct CIELABCOORD { } public struct CIELCHCOORD { } public struct DENSITYSTRUCT { } }
namespace XRite.ColorMath { public static class ColorLib { } }
namespace XRite.ColorContainer { public interface IColorContainer { } }
namespace Util { public static class ColorUtility { } }
namespace ATSIICore.Utilities { public class UtilitiesPlaceholder { } }
