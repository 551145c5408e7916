namespace TarTolEditor.UI
{
    using AlraLio.Utility;

    public interface INameAndMeasureTarget : INameAndColorData
    {
        event GenericEventHandler MeasurePaperEvent;
    }
}
