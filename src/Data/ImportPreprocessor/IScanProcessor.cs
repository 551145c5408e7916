/*
 * A per-node XML step that is initialized, matched by name, applied to a node and its document,
 * and flagged for recursion.
 */
namespace TarTolEditor.Data.ImportPreprocessor
{
    using XRite.Utility;

    public interface IScanProcessor
    {
        void Initialize();
        bool Match(string name);
        bool Process(IXmlNode item, IXmlDocument document);

        bool Recurse { get; }
    }
}
