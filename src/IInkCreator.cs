/*
 * Builds a Target from a LibraryModelTarTol model, given an EventHandler for load events.
 */
namespace TarTolEditor
{
    using ATSIICore.Targets;
    using System;
    using TarTolEditor.Data;

    public interface IInkCreator
    {
        Target CreateInks(LibraryModelTarTol tarTolModel, EventHandler loadEventHandler);
    }
}
