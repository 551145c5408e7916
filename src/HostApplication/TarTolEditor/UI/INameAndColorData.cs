namespace TarTolEditor.UI
{
    using ATSIICore;
    using LibraryUI;
    using System;
    using AlraLio.ColorEnumerations;

    public interface INameAndColorData
    {
        void FireEditBoxClick();
        ColorData GetColorData();
        void SetEllumObsAndDensityStatus(EIllumObs illumObs, EDensityStatus densityStatus, bool isCapricorn);

        event EventHandler Load;

        INameUserControl NameUserControl { get; }
    }
}
