namespace TarTolEditor.Data.ImportPreprocessor
{
    using AlraLio.Utility;

    public interface ITargetImportBodyProcessor
    {
        void ScanBody(IScanProcessor[] scans, IXmlDocument document, IXmlNode body);
        void ScanBody(IScanProcessor scan, IXmlDocument document, IXmlNode body);
    }
}
