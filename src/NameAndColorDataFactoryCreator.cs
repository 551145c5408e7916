/*
 * Creates new instances of the two dialog kinds. Both methods are virtual, so a subclass can give
 * the factory other objects.
 */
using INameAndColorData = TarTolEditor.UI.INameAndColorData;
using TarTolEditor.UI;

namespace TarTolEditor
{
    public class NameAndColorDataFactoryCreator
    {

        public virtual INameAndColorData CreateMeasureTarget()
        {
            return new DlgNameAndMeasureTarget();
        }

        public virtual INameAndColorData CreateLAB()
        {
            return new DlgNameAndLAB();
        }
    }
}
