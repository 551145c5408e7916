// SKELETON (owner: library/data/device helper) - empty declarations; delete each one as the real stand-in is written.
namespace ATSIICore { public class ATS2IniFile { } public interface ICapricornMeasurementMode { } public enum EStationButtonMode { } public interface IGoodItemNameInformationShower { } }
namespace ATSIICore.Library { public class LibraryController { } public interface ITargetLibraryCreatorLauncher { } }
namespace ATSIICore.Library.Model { public class LibraryModel { } }
namespace ATSIICore.Data { public interface ITargetDataSource { } public interface ITargetSerializer<T> { } public class TargetImportLogic { } public interface IEditableTargetDeterminer { } }
namespace ATSIICore.Data.ImportPreprocessor { public interface ITargetImportPreProcessor { } }
namespace ATSIICore.DefaultSettings { public interface IDefaultSettingsDataSource { } }
namespace ATSIICore.ColorLibrary { public class ColorDataSource { } public class ColorDataSourceFactory { } }
namespace ATSIICore.CapricornPaperInfo { public class MeasureCapricornPaperInfoLauncher { } public interface IPaperMeasurementListener { } }
namespace ATSIICore.Measurement.Capricorn { public interface ICapricornColorDataHelper { } public interface IInstrumentOpticsType { } public enum EOpticsType { } public class TCapricornPaperMeasurement { } }
namespace ATSIICore.Measurement.Handheld { public class HandheldDeviceManager { } }
namespace ATSIICore.Util { public class InstrumentOptions { } }
namespace Handheld { public interface IHandheldConnectionStatus { } public interface IHandheldEventHelper { } public delegate bool HandheldDelegate(EventHandheld e); public class EventHandheld { } }
namespace XRite.Utility
{
    public delegate void GenericEventHandler(); public class SynchronizedInvokeHelper { } public class GenericEventHandlerHelper { }
    public interface IXmlDocument { } public interface IXmlNode { } public interface IXmlElement { } public interface IXmlNodeList { } public interface IXmlAttribute { }
    public interface IXmlAttributeCollection { } public interface IXmlFactory { } public interface IXmlWriter { } public interface IStream { } public interface IStreamFactory { }
}
namespace XRite.Utility.IniFile { public class TestingINIFileFactory { } }
