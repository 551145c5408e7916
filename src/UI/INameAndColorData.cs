/*
 * A control with a name user control and color data that can fire its edit-box click, take
 * EIllumObs and EDensityStatus settings, and raise Load.
 */
namespace TarTolEditor.UI
{
    using ATSIICore;
    using LibraryUI;
    using System;
    using XRite.ColorEnumerations;

    public interface INameAndColorData
    {
        void FireEditBoxClick();
        ColorData GetColorData();
        void SetEllumObsAndDensityStatus(EIllumObs illumObs, EDensityStatus densityStatus, bool isCapricorn);

        event EventHandler Load;

        INameUserControl NameUserControl { get; }
    }
}
