// Stand-in for the event and thread helpers of the host framework's XRite.Utility.
namespace XRite.Utility
{
    using System.ComponentModel;
    using System.Windows.Forms;

    public delegate void GenericEventHandler();

    public static class GenericEventHandlerHelper
    {
        public static void FireEvent(GenericEventHandler handler)
        {
            if (handler != null)
            {
                handler();
            }
        }
    }

    public static class SynchronizedInvokeHelper
    {
        /// <summary>Runs the method on the thread that created the target (at once when already there).</summary>
        public static void ExecuteOnCreateThread(ISynchronizeInvoke target, MethodInvoker method)
        {
            if (target.InvokeRequired)
            {
                target.Invoke(method, null);
            }
            else
            {
                method();
            }
        }
    }
}
