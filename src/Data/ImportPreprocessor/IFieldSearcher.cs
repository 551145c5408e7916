/*
 * Adds a Found query on a node string to the IScanProcessor contract.
 */
namespace TarTolEditor.Data.ImportPreprocessor
{
    public interface IFieldSearcher : IScanProcessor
    {
        bool Found(string node);
    }
}
