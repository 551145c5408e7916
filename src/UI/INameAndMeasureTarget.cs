/*
 * An INameAndColorData that also raises MeasurePaperEvent through a GenericEventHandler.
 */
namespace TarTolEditor.UI
{
    using XRite.Utility;

    public interface INameAndMeasureTarget : INameAndColorData
    {
        event GenericEventHandler MeasurePaperEvent;
    }
}
