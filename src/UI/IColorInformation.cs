/*
 * Exposes a color's ColorData together with its name string.
 */
namespace TarTolEditor.UI
{
    using ATSIICore;

    public interface IColorInformation
    {
        ColorData GetColorData();
        string GetColorName();
    }
}
