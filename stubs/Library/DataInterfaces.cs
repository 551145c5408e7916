// Stand-in for the data-source contracts of the host framework (ATSIICore.Data, .Data.ImportPreprocessor, .DefaultSettings).
namespace ATSIICore.Data
{
    using System.Collections;
    using ATSIICore.Targets;

    /// <summary>The targets of the target libraries.</summary>
    public interface ITargetDataSource
    {
        ArrayList ListTargetLibraryNames();
        ArrayList ListTargetNames(string strTargetLibraryName);
        Target LoadTarget(string strTargetName, string strTargetLibraryName);
        void StoreTarget(Target target);
        void RemoveTarget(string strTargetName, string strTargetLibraryName);
    }

    /// <summary>Writes an object to a file and reads it back.</summary>
    public interface ITargetSerializer<T>
    {
        void Serialize(T target, string fileName);
        T Deserialize(string fileName);
    }
}

namespace ATSIICore.Data.ImportPreprocessor
{
    using XRite.Utility;

    /// <summary>Reads a target file and returns its content, mended where it is out of date.</summary>
    public interface ITargetImportPreProcessor
    {
        IStream GetProcessedStream(string fName);
    }
}

namespace ATSIICore.DefaultSettings
{
    using ATSIICore.Targets;

    /// <summary>The user's default settings.</summary>
    public interface IDefaultSettingsDataSource
    {
        GrayBalanceTintValues LoadDefaultGrayBalancePercents(EGrayBalanceType eGrayBalanceType);
    }
}
