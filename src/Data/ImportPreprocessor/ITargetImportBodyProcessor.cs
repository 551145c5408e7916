/*
 * Scans an XML body node against its document, either with one IScanProcessor or with an array of
 * them.
 */
namespace TarTolEditor.Data.ImportPreprocessor
{
    using XRite.Utility;

    public interface ITargetImportBodyProcessor
    {
        void ScanBody(IScanProcessor[] scans, IXmlDocument document, IXmlNode body);
        void ScanBody(IScanProcessor scan, IXmlDocument document, IXmlNode body);
    }
}
