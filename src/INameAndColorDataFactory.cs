/*
 * Supplies INameAndColorData instances for a LibraryModelTarTol model and a load EventHandler,
 * either with a boolean flag passed in or through a separate paper-specific method.
 */
namespace TarTolEditor
{
    using System;
    using TarTolEditor.Data;
    using TarTolEditor.UI;

    public interface INameAndColorDataFactory
    {
        INameAndColorData GetNameAndColorData(LibraryModelTarTol tarTolModel, EventHandler loadEventHandler, bool isCapricorn);
        INameAndColorData GetNameAndColorDataForCapricornPaper(LibraryModelTarTol tarTolModel, EventHandler loadEventHandler);
    }
}
