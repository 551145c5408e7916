// Stand-in for ATSIICore.Library.Model.LibraryModel of the host framework: the item list and its selection.
namespace ATSIICore.Library.Model
{
    using System;
    using System.Collections;

    /// <summary>
    /// A library of named items, one of which may be selected (ItemListIndex, -1 when none).
    /// </summary>
    public abstract class LibraryModel
    {
        private int m_iItemListIndex = -1;

        public abstract string GetFileFilterString(bool bForImport);

        public abstract void RenameLibraryItem(string strCurrentName, string strNewName);

        public abstract bool CanRemoveLibraryItem(string strName);

        public abstract ArrayList GetItemNames();

        public abstract void ReloadItemNames();

        public abstract string GetLibraryType();

        public abstract void RemoveLibraryItem(string strName);

        public virtual int ItemListIndex
        {
            get { return m_iItemListIndex; }
            set { m_iItemListIndex = value; }
        }

        public virtual bool IsItemSelectionListSelected
        {
            get { return ItemListIndex >= 0; }
        }

        public virtual void UnSelectListIndex()
        {
            ItemListIndex = -1;
        }

        /// <summary>True for an empty name or one that another item of the library already has.</summary>
        public virtual bool IsInvalidItemName(string strName)
        {
            if (strName == null || strName.Trim().Length == 0)
            {
                return true;
            }
            return IndexOfName(strName) > -1;
        }

        /// <summary>The index of the name in GetItemNames() (ignoring case), or -1.</summary>
        public virtual int GetItemInLibraryIndex(string strName)
        {
            return strName == null ? -1 : IndexOfName(strName);
        }

        private int IndexOfName(string strName)
        {
            ArrayList names = GetItemNames();
            for (int i = 0; i < names.Count; i++)
            {
                if (string.Equals((string)names[i], strName, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        public virtual void RenameSelectedItem(string strNewName)
        {
            if (strNewName == null)
            {
                throw new ArgumentNullException("strNewName");
            }
            RenameLibraryItem(GetSelectedItemName(), strNewName);
            ReloadItemNames();
        }

        public virtual bool CanRemoveSelectedItem()
        {
            return IsItemSelectionListSelected && CanRemoveLibraryItem(GetSelectedItemName());
        }

        public virtual void RemoveSelectedItem()
        {
            RemoveLibraryItem(GetSelectedItemName());
            ReloadItemNames();
            UnSelectListIndex();
        }

        private string GetSelectedItemName()
        {
            if (!IsItemSelectionListSelected)
            {
                throw new ApplicationException("No item is selected.");
            }
            return (string)GetItemNames()[ItemListIndex];
        }
    }
}
