// Stand-in for ATSIICore.ColorLibrary.ColorDataSource(Factory) of the host framework, over the target folder instead of the host's database.
namespace ATSIICore.ColorLibrary
{
    using System;
    using System.Collections;
    using ATSIICore.Data;
    using ATSIICore.Inks;
    using ATSIICore.Targets;
    using ColorBar;
    using XRite.ColorEnumerations;

    /// <summary>
    /// The colour libraries of the host. The members a folder of targets cannot serve (inks, ink definitions,
    /// library management) throw NotSupportedException.
    /// </summary>
    public abstract class ColorDataSource
    {
        public abstract ArrayList ListColorGroupNames();

        public abstract TargetColor LoadTargetColor(string strColorName, string strColorGroupName);

        public abstract int RenameTargetColor(string strColorGroupName, string strColorName, string strNewColorName);

        public abstract bool CanDeleteColor(string strColorGroupName, string strColorName);

        public virtual bool CanDeleteColorGroup(string strColorGroupName) { throw NotSupported(); }

        public virtual int RenameColorGroup(string strCurrentName, string strNewName) { throw NotSupported(); }

        public virtual int AddColor(string strGroupName, Ink ink) { throw NotSupported(); }

        public virtual int AddColorGroup(string strColorGroupName) { throw NotSupported(); }

        public virtual void DeleteColor(string strColorGroupName, string strColorName) { throw NotSupported(); }

        public virtual void DeleteColorGroup(string strColorGroupName) { throw NotSupported(); }

        public virtual ArrayList ListInkNames(string strColorGroupName) { throw NotSupported(); }

        public virtual ArrayList ListTargetColorNames(string strColorGroupName, EPatchType ePatchType) { throw NotSupported(); }

        public virtual Ink LoadInk(string strColorGroupName, string strColorName) { throw NotSupported(); }

        public virtual InkDefinition LoadInkDefinition(string name) { throw NotSupported(); }

        public virtual int StoreInkDefinition(InkDefinition inkDefn) { throw NotSupported(); }

        public virtual bool HasTargetColor(string strColorName, string strColorGroupName) { throw NotSupported(); }

        private static NotSupportedException NotSupported()
        {
            return new NotSupportedException("The target folder keeps targets only.");
        }
    }

    /// <summary>Makes the colour data source of the target libraries.</summary>
    public class ColorDataSourceFactory
    {
        private readonly ITargetDataSource m_targetDataSource;

        /// <param name="targetDataSource">The target libraries (one folder) whose target colours the data source serves.</param>
        public ColorDataSourceFactory(ITargetDataSource targetDataSource)
        {
            m_targetDataSource = targetDataSource;
        }

        protected ColorDataSourceFactory()
        {
        }

        /// <summary>A data source of the target colours. The colours keep their own spectra, illuminant and density status.</summary>
        public virtual ColorDataSource CreateTemplateColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
        {
            return new TargetFolderColorDataSource(m_targetDataSource);
        }
    }
}
