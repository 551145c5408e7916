// Stand-in for LibraryUI.LibraryEventHandler of the host framework: the events of a library panel's editor buttons.
namespace LibraryUI
{
    using System;

    public class LibraryEventHandler
    {
        public delegate void ItemSelectedEventHandler(int index);

        public event EventHandler eCreateEvent;
        public event EventHandler eEditEvent;
        public event EventHandler eDeleteEvent;
        public event EventHandler eDuplicateEvent;
        public event EventHandler eRenameEvent;
        public event EventHandler eImportEvent;
        public event EventHandler eExportEvent;
        public event EventHandler eReportEvent;
        public event ItemSelectedEventHandler eSelectedEvent;

        public void FireCreateEvent() { Fire(eCreateEvent); }
        public void FireEditEvent() { Fire(eEditEvent); }
        public void FireDeleteEvent() { Fire(eDeleteEvent); }
        public void FireDuplicateEvent() { Fire(eDuplicateEvent); }
        public void FireRenameEvent() { Fire(eRenameEvent); }
        public void FireImportEvent() { Fire(eImportEvent); }
        public void FireExportEvent() { Fire(eExportEvent); }
        public void FireReportEvent() { Fire(eReportEvent); }

        public void FireSelectedEvent(int index)
        {
            if (eSelectedEvent != null)
            {
                eSelectedEvent(index);
            }
        }

        private void Fire(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
