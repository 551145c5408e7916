// Stand-in for the host framework's ini-file settings: XRite.Utility.IniFile factories, ATSIICore.ATS2IniFile and ATSIICore.Util.InstrumentOptions.
namespace XRite.Utility.IniFile
{
    /// <summary>Source of the ini files that the settings classes read. The plug-in only passes the settings through.</summary>
    public interface IINIFileFactory
    {
    }

    /// <summary>An in-memory ini-file factory (no file on disk).</summary>
    public class TestingINIFileFactory : IINIFileFactory
    {
    }
}

namespace ATSIICore
{
    using XRite.Utility.IniFile;

    /// <summary>The host's ATS2.ini settings; the plug-in passes it to the shower and the handheld helper.</summary>
    public class ATS2IniFile
    {
        public ATS2IniFile(IINIFileFactory iniFileFactory)
        {
        }

        protected ATS2IniFile()
        {
        }
    }
}

namespace ATSIICore.Util
{
    using XRite.Utility.IniFile;

    /// <summary>The host's instrument options; the plug-in passes them to the shower and the handheld helper.</summary>
    public class InstrumentOptions
    {
        public InstrumentOptions(IINIFileFactory iniFileFactory)
        {
        }

        protected InstrumentOptions()
        {
        }
    }
}
