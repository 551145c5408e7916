// Stand-in for the host framework's import rules (ATSIICore.Data.TargetImportLogic) and editing rules (IEditableTargetDeterminer).
namespace ATSIICore.Data
{
    using System;
    using System.Collections.Generic;
    using ATSIICore.Targets;

    /// <summary>What an imported target file must be.</summary>
    public class TargetImportLogic
    {
        /// <summary>Only ink and paper targets may be imported (the others refer to colours of their own library).</summary>
        public virtual bool IsTargetTypeSupported(Target target)
        {
            return target.TargetType == ETargetType.Ink || target.TargetType == ETargetType.Paper;
        }

        /// <summary>Moves every colour of the target (and the solid its tints are made of) into the library.</summary>
        public virtual void SetLibraryNameOnTarget(Target target, string strLibraryName)
        {
            foreach (TargetColor targetColor in target.GetTargetColors())
            {
                targetColor.ColorGroupName = strLibraryName;
                if (targetColor.Color1 != null)
                {
                    targetColor.Color1.ColorGroupName = strLibraryName;
                }
            }
        }

        public virtual bool IsValidTargetName(string strName)
        {
            return TargetColorNamer.IsValidColorName(strName);
        }
    }

    /// <summary>Which attributes of a target of a given standard the user may edit.</summary>
    public interface IEditableTargetDeterminer
    {
        List<EAttributeType> GetEditableTargets(EStandardType standardType);
        List<EAttributeType> GetEditableActionTolerances(EStandardType standardType);
        List<EAttributeType> GetEditableControlTolerances(EStandardType standardType);
        bool IsUpdateScanAllowed(EStandardType standardType);
    }

    /// <summary>
    /// The user owns every target here (the default standard, or none for old files): all its targets and tolerances
    /// are editable and its scan may be updated.
    /// </summary>
    public class EditableTargetDeterminer : IEditableTargetDeterminer
    {
        public List<EAttributeType> GetEditableTargets(EStandardType standardType)
        {
            return GetAllAttributeTypes();
        }

        public List<EAttributeType> GetEditableActionTolerances(EStandardType standardType)
        {
            return GetAllAttributeTypes();
        }

        public List<EAttributeType> GetEditableControlTolerances(EStandardType standardType)
        {
            return GetAllAttributeTypes();
        }

        public bool IsUpdateScanAllowed(EStandardType standardType)
        {
            return true;
        }

        private static List<EAttributeType> GetAllAttributeTypes()
        {
            return new List<EAttributeType>((EAttributeType[])Enum.GetValues(typeof(EAttributeType)));
        }
    }
}
