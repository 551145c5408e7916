// Stand-in for XRite.Localization.ResourceBundle of the host framework: the localized strings of a plug-in.
namespace XRite.Localization
{
    using System.Resources;

    public abstract class ResourceBundle
    {
        private ResourceManager m_resourceManager;
        private bool m_bResourcesMissing;

        protected ResourceBundle()
        {
        }

        /// Base name of the subclass's .resources (e.g. "TarTolEditor.TarTolEditorStrings").
        protected abstract string GetResXStringLocation();

        /// The string stored under the key in the subclass's resources. A key that is not there
        /// gives its own English text: the key without its "ClassName." prefix.
        public string GetString(string key)
        {
            string value = null;
            if (!m_bResourcesMissing)
            {
                try
                {
                    if (m_resourceManager == null)
                    {
                        m_resourceManager = new ResourceManager(GetResXStringLocation(), GetType().Assembly);
                    }
                    value = m_resourceManager.GetString(key);
                }
                catch (MissingManifestResourceException)
                {
                    m_bResourcesMissing = true;
                }
            }
            return value ?? GetDefaultText(key);
        }

        private static string GetDefaultText(string key)
        {
            if (key == null)
            {
                return string.Empty;
            }
            int dot = key.IndexOf('.');
            if (dot > 0 && key.Substring(0, dot).IndexOf(' ') < 0 && dot < key.Length - 1)
            {
                return key.Substring(dot + 1);
            }
            return key;
        }
    }
}
