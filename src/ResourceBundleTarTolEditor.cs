/*
 * Supplies one shared ResourceBundle for the editor. The override points the XRite.Localization
 * base at the TarTolEditorStrings resources, and the private constructor leaves the static getter
 * as the only way to obtain the bundle.
 */
using XRite.Localization;

namespace TarTolEditor
{
    /// <summary>
    /// Summary description for ResourceBundleTarTol.
    /// </summary>
    public class ResourceBundleTarTolEditor : ResourceBundle
    {
        private static ResourceBundleTarTolEditor m_resourceBundle;
        private const string RESX_LOCATION = "TarTolEditor.TarTolEditorStrings";

        private ResourceBundleTarTolEditor()
        {
        }

        internal static ResourceBundle GetResourceBundleTarTolEditor()
        {
            // The bundle is built on the first call, and every later call returns that same
            // instance.
            if ( m_resourceBundle == null )
            {
                m_resourceBundle = new ResourceBundleTarTolEditor();
            }
            return m_resourceBundle;
        }

        protected override string GetResXStringLocation()
        {
            return RESX_LOCATION;
        }
    }
}
