// Stand-in for the host's target database (ITargetDataSource and the colour data source over it): one folder, a sub-folder per target library and a .tt file per target.
namespace ATSIICore.Data
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Text;
    using ATSIICore.Targets;

    /// <summary>
    /// The target libraries kept in one folder: each sub-folder is a library, each .tt file in it a target named as the
    /// file (characters a file name cannot hold are written as %XX).
    /// </summary>
    public class TargetFolderDataSource : ITargetDataSource
    {
        private const string FILE_EXTENSION = ".tt";
        private readonly string m_strFolder;
        private readonly ITargetSerializer<Target> m_serializer;

        /// <param name="folder">The data folder; made when missing.</param>
        /// <param name="serializer">Writes and reads the .tt files.</param>
        public TargetFolderDataSource(string folder, ITargetSerializer<Target> serializer)
        {
            if (folder == null)
            {
                throw new ArgumentNullException("folder");
            }
            if (serializer == null)
            {
                throw new ArgumentNullException("serializer");
            }
            m_strFolder = folder;
            m_serializer = serializer;
            Directory.CreateDirectory(folder);
        }

        public ArrayList ListTargetLibraryNames()
        {
            ArrayList names = new ArrayList();
            foreach (string directory in Directory.GetDirectories(m_strFolder))
            {
                names.Add(DecodeName(Path.GetFileName(directory)));
            }
            names.Sort(StringComparer.OrdinalIgnoreCase);
            return names;
        }

        public ArrayList ListTargetNames(string strTargetLibraryName)
        {
            ArrayList names = new ArrayList();
            string directory = GetLibraryFolder(strTargetLibraryName);
            if (Directory.Exists(directory))
            {
                foreach (string file in Directory.GetFiles(directory, "*" + FILE_EXTENSION))
                {
                    names.Add(DecodeName(Path.GetFileNameWithoutExtension(file)));
                }
            }
            return names;
        }

        /// <summary>The stored target, or null when the library has none of that name.</summary>
        public Target LoadTarget(string strTargetName, string strTargetLibraryName)
        {
            string file = GetTargetFile(strTargetName, strTargetLibraryName);
            return File.Exists(file) ? m_serializer.Deserialize(file) : null;
        }

        /// <summary>Writes the target into its colour's library, over one of the same name.</summary>
        public void StoreTarget(Target target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            TargetColor targetColor = target.TargetColor;
            Directory.CreateDirectory(GetLibraryFolder(targetColor.ColorGroupName));
            m_serializer.Serialize(target, GetTargetFile(targetColor.ColorName, targetColor.ColorGroupName));
        }

        public void RemoveTarget(string strTargetName, string strTargetLibraryName)
        {
            string file = GetTargetFile(strTargetName, strTargetLibraryName);
            if (!File.Exists(file))
            {
                throw new ApplicationException(string.Format("Target [ {0} ] is not in library [ {1} ].", strTargetName, strTargetLibraryName));
            }
            File.Delete(file);
        }

        private string GetLibraryFolder(string strTargetLibraryName)
        {
            if (string.IsNullOrEmpty(strTargetLibraryName))
            {
                throw new ArgumentException("A target library needs a name.", "strTargetLibraryName");
            }
            return Path.Combine(m_strFolder, EncodeName(strTargetLibraryName));
        }

        private string GetTargetFile(string strTargetName, string strTargetLibraryName)
        {
            if (string.IsNullOrEmpty(strTargetName))
            {
                throw new ArgumentException("A target needs a name.", "strTargetName");
            }
            return Path.Combine(GetLibraryFolder(strTargetLibraryName), EncodeName(strTargetName) + FILE_EXTENSION);
        }

        private static string EncodeName(string name)
        {
            StringBuilder encoded = new StringBuilder();
            foreach (char character in name)
            {
                if (character == '%' || character < ' ' || Array.IndexOf(Path.GetInvalidFileNameChars(), character) >= 0 || "\\/:*?\"<>|".IndexOf(character) >= 0)
                {
                    encoded.AppendFormat("%{0:X2}", (int)character);
                }
                else
                {
                    encoded.Append(character);
                }
            }
            return encoded.ToString();
        }

        private static string DecodeName(string fileName)
        {
            return Uri.UnescapeDataString(fileName);
        }
    }
}

namespace ATSIICore.ColorLibrary
{
    using System;
    using System.Collections;
    using ATSIICore.Data;
    using ATSIICore.Targets;

    /// <summary>The target colours of the target libraries: the libraries are the colour groups.</summary>
    internal class TargetFolderColorDataSource : ColorDataSource
    {
        private readonly ITargetDataSource m_targetDataSource;

        public TargetFolderColorDataSource(ITargetDataSource targetDataSource)
        {
            m_targetDataSource = targetDataSource;
        }

        public override ArrayList ListColorGroupNames()
        {
            return m_targetDataSource.ListTargetLibraryNames();
        }

        public override TargetColor LoadTargetColor(string strColorName, string strColorGroupName)
        {
            return LoadExistingTarget(strColorName, strColorGroupName).TargetColor;
        }

        /// <summary>Stores the target under the new name (its tints renamed with it) and removes the old file.</summary>
        public override int RenameTargetColor(string strColorGroupName, string strColorName, string strNewColorName)
        {
            if (string.Equals(strColorName, strNewColorName, StringComparison.Ordinal))
            {
                return 0;
            }
            Target target = LoadExistingTarget(strColorName, strColorGroupName);
            TargetInk targetInk = target as TargetInk;
            if (targetInk != null)
            {
                foreach (int tintPercentage in targetInk.TintPercentages)
                {
                    TargetColor tintColor = targetInk.GetTintTargetColor(tintPercentage);
                    tintColor.ColorName = TargetColorNamer.CreateCombinedColorName(new string[] { strNewColorName }, new int[] { tintPercentage });
                    tintColor.Color1.ColorName = strNewColorName;
                }
            }
            target.TargetColor.ColorName = strNewColorName;
            m_targetDataSource.StoreTarget(target);
            m_targetDataSource.RemoveTarget(strColorName, strColorGroupName);
            return 0;
        }

        /// <summary>A target colour can go when its target is in the library.</summary>
        public override bool CanDeleteColor(string strColorGroupName, string strColorName)
        {
            return m_targetDataSource.ListTargetNames(strColorGroupName).Contains(strColorName);
        }

        private Target LoadExistingTarget(string strColorName, string strColorGroupName)
        {
            Target target = m_targetDataSource.LoadTarget(strColorName, strColorGroupName);
            if (target == null)
            {
                throw new ApplicationException(string.Format("Target [ {0} ] is not in library [ {1} ].", strColorName, strColorGroupName));
            }
            return target;
        }
    }
}
