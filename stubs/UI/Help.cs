// Stand-in for the host framework's help (XRite.Help.UI.HelpEvent, ATSIICore.Help.HelpHelper): the host's help viewer is not to be had, so a help request names the help page that the host would open.
namespace XRite.Help.UI
{
    using System;
    using System.Windows.Forms;

    public class HelpEvent
    {
        private Control m_owner;
        private string m_strHelpFile;

        public HelpEvent()
        {
        }

        internal HelpEvent(Control owner, string helpFile)
        {
            m_owner = owner;
            m_strHelpFile = helpFile;
        }

        public void DisplayHelpDialog(object sender, EventArgs e)
        {
            string message = string.IsNullOrEmpty(m_strHelpFile)
                ? "No help page is available here."
                : "Help page: " + m_strHelpFile + "\n\nThe help viewer of the host program is not available.";
            if (m_owner != null && !m_owner.IsDisposed)
            {
                MessageBox.Show(m_owner, message, "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(message, "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}

namespace ATSIICore.Help
{
    using System;
    using System.Windows.Forms;
    using XRite.Help.UI;

    public static class HelpHelper
    {
        public static HelpEvent CreateHelpEvent(Type type, Control owner, string helpFile)
        {
            return new HelpEvent(owner, helpFile);
        }
    }
}
