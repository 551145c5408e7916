using System;
using System.Collections;
using ATSIICore;
using ATSIICore.ColorLibrary;
using ATSIICore.DefaultSettings;
using ATSIICore.Library.Model;
using ATSIICore.Targets;
using XRite.ColorEnumerations;
using XRite.Localization;
using XRite.Utility;
using ColorBar;
using ATSIICore.Data;
using ATSIICore.Inks;
using XRite.Utility.Rhino;
using ATSIICore.TargetTolerance;
using System.Drawing;
using NUnit.Framework;
using Rhino.Mocks;

namespace TarTolEditor.Data
{
	/// <summary>
	/// Provides access to the underlying color libraries data.
	/// It also contains a copy of the retrieved data such as color right now.
	/// </summary>
	public class LibraryModelTarTol : LibraryModel
	{
		/// <summary> Handle to the color library data. </summary>
		private readonly ColorDataSource m_ColorDataSource;

		/// <summary>
		/// Handle to a target library.
		/// </summary>
		private readonly ITargetDataSource m_TargetDataSource;

        /// <summary>
        /// Handle to the default settings data source.
        /// </summary>
        private readonly IDefaultSettingsDataSource m_DefaultSettingsDataSource;

		/// <summary>
		/// The list of target colors as they correspond to the ColorLibraryInformation item
		/// that is currently selected.
		/// </summary>
		private readonly ArrayList m_arrTargetColors;

        /// <summary>
        /// This holds the same TargetColor instances as m_arrTargetColors and is rebuilt alongside
        /// it in ReloadTargetColors.
        /// </summary>
        private readonly ArrayList m_arrSolidTargetColors;

		/// <summary>
		/// The names of the color groups in the target library.
		/// </summary>
		private ArrayList m_arrTargetColorGroupNames;
        /// <summary>
        /// This is -1 when no group is selected; otherwise it is an index into
        /// m_arrTargetColorGroupNames.
        /// </summary>
        private int m_iSelectedLibraryIndex;
		/// <summary>
		/// The illuminant/observer pair in use.
		/// </summary>
		private readonly EIllumObs m_eIllumObs;
        private readonly EDensityStatus m_eDensityStatus;
        private readonly ITargetSerializer<Target> m_targetSerializer;
        private readonly DefaultTargetGenerator _defaultTargetGenerator;

        /// <summary>
        /// This protected constructor was provided to allow Rhino.Mocks to mock this class
        /// used in conjunction with a mock for ColorDataSourceFactory, which allows us to
        /// not connect with the database in unit testing.
        /// </summary>
        protected LibraryModelTarTol() {}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="factory">A ColorDataSourceFactory to assist in getting a template ColorDataSource that contains only targets.</param>
        /// <param name="targetDataSource">A target data source, to manipulate targets in the target library.</param>
        /// <param name="defaultSettingsDataSource">A default settings data source, to persist settings.</param>
        /// <param name="illumObs">Illuminate/Observer to use.</param>
        /// <param name="densityStatus">Density standard to use.</param>
        /// <param name="targetSerializer">A target serializer to help store the targets to file</param>
        /// <param name="defaultTargetGenerator">A default target generator to generate default targets.</param>
        /// <param name="applicationType">Our application type.  Used to determine which libraries to keep hidden.</param>
		public LibraryModelTarTol(ColorDataSourceFactory factory, ITargetDataSource targetDataSource, IDefaultSettingsDataSource defaultSettingsDataSource, EIllumObs illumObs, EDensityStatus densityStatus, ITargetSerializer<Target> targetSerializer, DefaultTargetGenerator defaultTargetGenerator, EApplicationType applicationType)
		{	
			// The color data source is created once, from the same illuminant/observer and density
			// values stored below. Later changes to those settings need a new model.
			m_ColorDataSource = factory.CreateTemplateColorDataSource(illumObs, densityStatus, applicationType);
			m_TargetDataSource = targetDataSource;

            m_DefaultSettingsDataSource = defaultSettingsDataSource;

			m_eIllumObs = illumObs;
			m_eDensityStatus = densityStatus;
            m_targetSerializer = targetSerializer;
            _defaultTargetGenerator = defaultTargetGenerator;
			m_arrTargetColors = new ArrayList();
            m_arrSolidTargetColors = new ArrayList();
			m_arrTargetColorGroupNames = new ArrayList();
            // An int field starts at 0, which IsColorGroupNameSelected would report as a
            // selection. Setting -1 here makes a new model start with no group selected.
            SelectedLibraryIndex = -1;     
		}

		/// <summary>
		/// Returns a string to use to filter the extensions of files
		/// that can be imported or exported or shown in the Open file dialog
		/// </summary>
		/// <returns></returns>
		public override string GetFileFilterString(bool bForImport)
		{
			// This is a file dialog filter: the text before '|' is shown to the user, and the
			// pattern after it selects *.tt files. The same filter is returned for import and
			// export.
			return ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("LibraryModelTarTol.Target Tolerance files") + " (*.tt)|*.tt";
		}

		#region property EIllumObs
		/// <summary>
		/// Returns the currently selected illuminant/observer pair.  
		/// </summary>
		public virtual EIllumObs  EIllumObs
		{
			get { return m_eIllumObs; }
		}
		#endregion

		#region property EDensityStatus
		/// <summary>
		/// Returns the currently selected density standard.
		/// </summary>
		public virtual EDensityStatus EDensityStatus
		{
			get { return m_eDensityStatus; }
		}
		#endregion

		/// <summary>
		/// Returns the list of solid target colors that can be referenced in a gray balance
		/// target of only solids.
		/// </summary>
		/// <returns></returns>
		public virtual ArrayList GetSolidTargetColorListForCurrentLibrary()
		{
			return m_arrSolidTargetColors;
		}

        /// <summary>
        /// Retrieves the gray balance percents stored in preferences for this application
        /// </summary>
        /// <returns></returns>
        public virtual GrayBalanceTintValues LoadDefaultGrayBalancePercents( EGrayBalanceType grayBalanceType)
        {
            return m_DefaultSettingsDataSource.LoadDefaultGrayBalancePercents(grayBalanceType);
        }

        /// <summary>
        /// Returns the currently selected TargetColor Group name.
        /// </summary>
        /// <returns></returns>
        public virtual string GetSelectedColorGroupName()
        {
            // Every member that works on the selected group goes through here, so all of them fail
            // the same way when nothing is selected.
            if (!IsColorGroupNameSelected())
                throw new System.ApplicationException(ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("LibraryModelTarTol.No Color Group name is selected"));

            // The index is checked against -1 only. ReloadColorGroupNames must have run first,
            // otherwise the list is empty and the indexer throws for any index of 0 or more.
            return (string) GetColorGroupItemNames()[SelectedLibraryIndex];
        }

        /// <summary>
        /// Returns a flag indicating whether a library is selected, but does not return the name of the library.
        /// </summary>
        /// <returns>Returns true iff item did not equal -1</returns>
        public virtual bool IsColorGroupNameSelected()
        {
            return SelectedLibraryIndex != -1;
        }

        /// <summary>
        /// Returns true iff the name given is not valid for Familys or uses invalid name characters
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public override bool IsInvalidItemName(string name)
        {
            // The base checks run first, and a name they reject is never passed to the color name
            // rules.
            if (base.IsInvalidItemName(name))
                return true;

            return IsInvalidColorName(name);
        }

        /// <summary>
        /// Returns true iff the name given isn't valid as a color name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public virtual bool IsInvalidColorName(string name)
        {
            return (!TargetColorNamer.IsValidColorName(name));
        }
        #region property SelectedLibraryIndex
        /// <summary>
        /// Gets or sets the index of the selected target tolerance library.
        /// </summary>
        /// <returns>The zero-based index of the color library selected in GetColorGroupItemNames(), which can be -1 if nothing is selected.</returns>
        public int SelectedLibraryIndex
        {
            get { return m_iSelectedLibraryIndex; }
            set 
            {
                // No range check is made here; any value is accepted. Only -1 is treated as "no
                // selection" by IsColorGroupNameSelected.
                m_iSelectedLibraryIndex = value; 
            }
        }
        #endregion

		/// <summary>
		/// Reloads the target colors in the selected target library.
		/// </summary>
        /// <param name="index">Refers to an index into the searchable list of color library names</param>
		public virtual void ReloadTargetColors(int index)
		{
            // The index must be stored before anything else, because GetSelectedColorGroupName
            // reads it. With -1 that call throws an ApplicationException, and with an index past
            // the end of the group name list the ArrayList indexer throws.
            SelectedLibraryIndex = index;
			// Both lists are cleared rather than replaced, so references already handed out by
			// GetTargetColors and GetSolidTargetColorListForCurrentLibrary see the new contents.
			// If a load throws part way through, they are left holding only the colors loaded so
			// far.
			m_arrTargetColors.Clear();
            m_arrSolidTargetColors.Clear();
			ArrayList arrColorNames = m_TargetDataSource.ListTargetNames(GetSelectedColorGroupName());
            // The sort runs on the list the data source returned, so that list is reordered in
            // place. The targets are then loaded alphabetically rather than in storage order. With
            // the mock's names S1, S2, P1, O1, O2, O3, 3O1, G1 the load order becomes 3O1, G1, O1,
            // O2, O3, P1, S1, S2.
            arrColorNames.Sort();
			foreach (string strTargetToleranceName in arrColorNames)
			{
				// The group name is looked up again on every pass. It cannot change during the
				// loop because nothing in it writes SelectedLibraryIndex.
				TargetColor currentTarget = m_ColorDataSource.LoadTargetColor(strTargetToleranceName, GetSelectedColorGroupName());
				m_arrTargetColors.Add(currentTarget);
                // Only solid colors go into the second list, so it is always a subset of
                // m_arrTargetColors and keeps the same relative order.
                if (currentTarget.ColorType == EPatchType.pSOLID)
                    m_arrSolidTargetColors.Add( currentTarget );
			}
		}

		/// <summary>
		/// When a Target is selected in the searchable list of Targets
		/// this routine will return the selected target.
		/// </summary>
		/// <returns>Returns the Target object associated with the Target Name selected in the Target Name list.
		/// </returns>
		public virtual TargetColor GetSelectedTargetColor()
		{
			if ( ! IsItemSelectionListSelected )
				throw new System.ApplicationException( ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString( "LibraryModelTarTol.Nothing is selected in the Color list" ) );

			// ItemListIndex indexes this list directly. The item names shown to the user must
			// therefore come from GetItemNames, whose order matches m_arrTargetColors, so that the
			// two indices line up.
			return (TargetColor)m_arrTargetColors[ ItemListIndex ];
		}

		/// <summary>
		/// When a Target is selected in the searchable list of Targets
		/// this routine will return the selected target.
		/// </summary>
		/// <returns>Returns the Target object associated with the Target Name selected in the Target Name list.
		/// </returns>
		public virtual Target GetSelectedTarget()
		{
			TargetColor	targetColor = GetSelectedTargetColor();
			// The target is looked up by the name and group stored on the TargetColor itself, not
			// by SelectedLibraryIndex. This call does not need a group selection.
			return m_TargetDataSource.LoadTarget(targetColor.ColorName, targetColor.ColorGroupName);
		}

		/// <summary>
		/// Renames the given Target.  This will not refresh the list of Targets in the library.
		/// </summary>
		/// <param name="strCurrentName"></param>
		/// <param name="strNewName"></param>
		public override void RenameLibraryItem(string strCurrentName, string strNewName)
		{
			// The arguments go in the order group, current name, new name. The cached TargetColor
			// keeps its old name until ReloadTargetColors runs again.
			m_ColorDataSource.RenameTargetColor(GetSelectedColorGroupName(), strCurrentName, strNewName);
		}

		/// <summary>
		/// This method is used to determine whether or not the given color name
		/// can be removed.
		/// </summary>
		/// <param name="strName"></param>
		/// <returns></returns>
		public override bool CanRemoveLibraryItem(string strName)
		{
			String strLibraryName = GetSelectedColorGroupName();

			return m_ColorDataSource.CanDeleteColor(strLibraryName, strName);
		}

        /// <summary>
        /// Persists a target to our internal target data source.
        /// </summary>
        /// <param name="target">Target to persist</param>
        public virtual void StoreTarget(Target target)
        {
            if (target == null)
            {
                throw new ArgumentNullException("target");
            }
            // The null check keeps a null from reaching the data source;
            // testStoreTarget_nullTarget expects this exception.
            m_TargetDataSource.StoreTarget(target);
        }

		/// <summary>
		/// Returns the names of the target colors in the selected library.
		/// </summary>
		/// <returns></returns>
		public override ArrayList GetItemNames()
		{
			// A new list is built on each call, so callers may change it freely. Its order follows
			// m_arrTargetColors, which is what ItemListIndex refers to.
			ArrayList arrItemNames = new ArrayList();
			foreach ( TargetColor target in GetTargetColors() )
				arrItemNames.Add( target.ColorName );
			return arrItemNames;
		}

		/// <summary>
		/// Do nothing
		/// </summary>
		public override void ReloadItemNames()
		{

		}

		/// <summary>
		/// List of the target colors currently in the library that is selected.
		/// </summary>
		/// <returns></returns>
		public virtual ArrayList GetTargetColors()
		{
			return m_arrTargetColors;
		}

		/// <summary>
		/// Reloads the list of color library names through the data source
		/// </summary>
		public virtual void ReloadColorGroupNames()
		{
			// The field is replaced, not refilled. A list obtained earlier from
			// GetColorGroupItemNames keeps the old names, and SelectedLibraryIndex is not adjusted
			// to the new list.
			m_arrTargetColorGroupNames = m_ColorDataSource.ListColorGroupNames();
		}

		/// <summary>
		/// These are the names of the color libraries that are in the target library.
		/// </summary>
		/// <returns></returns>
		public virtual ArrayList GetColorGroupItemNames()
		{
			return m_arrTargetColorGroupNames;
		}

		/// <summary>
		/// Returns the index of the color group name given.
		/// </summary>
		/// <param name="strName"></param>
		/// <returns></returns>
		public virtual int GetColorGroupItemIndex(string strName)
		{
			ArrayList items = GetColorGroupItemNames();

			// This uses object.Equals on each stored name, which for strings is an ordinal,
			// case-sensitive comparison. The first match wins when a name occurs twice.
			for (int index=0; index<items.Count; index++)
				if (items[index].Equals(strName))
					return index;

			// This is the same value SelectedLibraryIndex uses for "nothing selected", so the
			// result can be assigned to it directly.
			return -1;
		}

		/// <summary>
		/// Returns the type of library that this model represents.
		/// </summary>
		/// <returns></returns>
		public override string GetLibraryType()
		{
			return ResourceBundleTarTolEditor.GetResourceBundleTarTolEditor().GetString("LibraryModelTarTol.Target");
		}

		/// <summary>
		/// Removes the Target Tolerance information for the given Target from the database.
		/// </summary>
		/// <param name="name"></param>
		public override void RemoveLibraryItem(string name)
		{
            // The null check comes before GetSelectedColorGroupName, so a null name gives
            // ArgumentNullException even when no group is selected. testRemoveLibraryItem_null
            // depends on this order.
            if (name == null)
                throw new ArgumentNullException("name");
            m_TargetDataSource.RemoveTarget(name, GetSelectedColorGroupName());
		}

		/// <summary>
		/// This method writes the target object to the given file name.
		/// </summary>
		/// <param name="target"></param>
		/// <param name="fileName"></param>
		public virtual void WriteTarget(Target target, string fileName)
		{
            // No argument checks are made here; whatever the serializer does with a null target or
            // file name applies.
            m_targetSerializer.Serialize(target, fileName);
		}

		/// <summary>
		/// This method takes a file name, and returns a Target object corresponding
		/// to that file.
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public virtual Target GetTarget(string fileName)
		{
            return m_targetSerializer.Deserialize(fileName);
		}

        /// <summary>
        /// Indicates whether or not the target is already defined!
        /// </summary>
        /// <param name="strTargetName"></param>
        /// <param name="strGroupName"></param>
        /// <returns></returns>
        public bool IsInvalidTargetName(string strTargetName, string strGroupName)
        {
            try
            {                
                // A found target means the name is already taken, so true here means "cannot be
                // used". Any exception from the lookup is swallowed and treated as "not defined".
                return m_TargetDataSource.LoadTarget(strTargetName, strGroupName) != null ? true : false;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        #region Default target generation
        /// <summary>
        /// Generates a default TargetInk for the specified TargetColor
        /// </summary>
        /// <param name="targetColor">TargetColor used to construct the specified TargetInk.</param>
        /// <returns>Default TargetInk based on the TargetColor.</returns>
        public virtual TargetInk GenerateDefaultTargetInkForTargetColor(TargetColor targetColor)
        {
            return _defaultTargetGenerator.GenerateDefaultTargetInkForTargetColor(targetColor);
        }
        /// <summary>
        /// Generates a default TargetPaper for the specified TargetColor
        /// </summary>
        /// <param name="targetColor">TargetColor used to construct the specified TargetPaper.</param>
        /// <returns>Default TargetPaper based on the TargetColor.</returns>
        public virtual TargetPaper GenerateDefaultTargetPaperForTargetColor(TargetColor targetColor)
        {
            return _defaultTargetGenerator.GenerateDefaultTargetPaperForTargetColor(targetColor);
        }
        /// <summary>
        /// Generates a default TargetOverprint for the specified TargetColor
        /// </summary>
        /// <param name="targetColor">TargetColor used to construct the specified TargetOverprint.</param>
        /// <returns>Default TargetOverprint based on the TargetColor.</returns>
        public virtual TargetOverprint GenerateDefaultTargetOverprintForTargetColor(TargetColor targetColor)
        {
            return _defaultTargetGenerator.GenerateDefaultTargetOverprintForTargetColor(targetColor);
        }
        /// <summary>
        /// Generates a default Target3ColorOverprint for the specified TargetColor
        /// </summary>
        /// <param name="targetColor">TargetColor used to construct the specified Target3ColorOverprint.</param>
        /// <returns>Default Target3ColorOverprint based on the TargetColor.</returns>
        public virtual Target3ColorOverprint GenerateDefaultTarget3ColorOverprintForTargetColor(TargetColor targetColor)
        {
            return _defaultTargetGenerator.GenerateDefaultTarget3ColorOverprintForTargetColor(targetColor);
        }
        /// <summary>
        /// Generates a default TargetGrayBalance for the specified TargetColor
        /// </summary>
        /// <param name="targetColor">TargetColor used to construct the specified TargetGrayBalance.</param>
        /// <returns>Default TargetGrayBalance based on the TargetColor.</returns>
        public virtual TargetGrayBalance GenerateDefaultTargetGrayBalanceForTargetColor(TargetColor targetColor)
        {
            return _defaultTargetGenerator.GenerateDefaultTargetGrayBalanceForTargetColor(targetColor);
        }
        #endregion

        #region Unit testing
        /// <summary>
        /// Tests the LibraryModelTarTol class, using mocks.
        /// </summary>
        [TestFixture]
        public class LibraryModelTarTolTest : MockTestClass
        {
            public ColorDataSourceMock m_colorDataSourceMock;
            public TargetDataSourceMock m_TargetDataSourceMock;
            public DefaultSettingsDataSourceMock m_DefaultSettingsDataSourceMock;
            private ITargetSerializer<Target> _targetSerializerMock;
            private DefaultTargetGenerator _defaultTargetGeneratorMock;
            public LibraryModelTarTol m_model;
            private IValidPrintContrast _validPrintContrast;

            /// <summary>
		    /// Create a new TargetLibraryModel to test with
		    /// </summary>
            protected override void SetupImpl()
            {
                m_colorDataSourceMock = new ColorDataSourceMock();
                m_TargetDataSourceMock = new TargetDataSourceMock();
                m_DefaultSettingsDataSourceMock = new DefaultSettingsDataSourceMock();
                _targetSerializerMock = Mocks.CreateMock<ITargetSerializer<Target>>();
                _defaultTargetGeneratorMock = Mocks.CreateMock<DefaultTargetGenerator>();

                m_model = new LibraryModelTarTol(new ColorDataSourceFactoryMock(m_colorDataSourceMock), m_TargetDataSourceMock, m_DefaultSettingsDataSourceMock, 
                    EIllumObs.D50_2, EDensityStatus.S1, _targetSerializerMock, _defaultTargetGeneratorMock, EApplicationType.Spectro);
                _validPrintContrast = new DefaultValidPrintContrast();
            }

            #region ColorDataSourceFactoryMock class
            /// <summary>
            /// Provides a way to get our mocked ColorDataSource instance into our test object.
            /// </summary>
            public class ColorDataSourceFactoryMock : ColorDataSourceFactory
            {
                /// <summary>
                /// A reference to the ColorDataSource to return if requested
                /// </summary>
                public ColorDataSource m_source;

                /// <summary>
                /// Constructor.
                /// </summary>
                /// <param name="source">The ColorDataSource to return if requested</param>
                public ColorDataSourceFactoryMock(ColorDataSource source)
                {
                    m_source = source;
                }

                /// <summary>
                /// Overriden so that we can return 'mocked' object in place of the real object.
                /// </summary>
                /// <param name="illumObs">The illuminant/observer pair for the returned data.</param>
                /// <param name="densityStatus">The desnity status for the returned data.</param>
                /// <param name="applicationType">The application type of the calling program.</param>
                /// <returns>The ColorDataSource that the constructor of this mock was given.</returns>
                public override ColorDataSource CreateTemplateColorDataSource(EIllumObs illumObs, EDensityStatus densityStatus, EApplicationType applicationType)
                {
                    return m_source;
                }
            }
            #endregion

            #region ColorDataSourceMock class
            /// <summary>
            /// A Mock class allowing the color data source to be tested.
            /// </summary>
            public class ColorDataSourceMock : ColorDataSource
            {
                /// <summary>
                /// List of color group names.
                /// </summary>
                public ArrayList  m_colorGroupNames;

                /// <summary>
                /// Output of RenameTargetColor mock.
                /// </summary>
                public string m_strRenameTargetColorColorGroupName;

                /// <summary>
                /// Output of RenameTargetColor method.
                /// </summary>
                public string m_strRenameTargetColorColorName;

                /// <summary>
                /// Output of RenameTargetColor method.
                /// </summary>
                public string m_strRenameTargetColorNewColorName;

                /// <summary>
                /// List of target color names.
                /// </summary>
                public ArrayList  m_arrLoadTargetColorNames = new ArrayList();

                /// <summary>
                /// List of target color group names.
                /// </summary>
                public ArrayList  m_arrLoadTargetColorGroupNames = new ArrayList();

                /// <summary>
                /// List of target color objects.
                /// </summary>
                public ArrayList  m_arrLoadTargetColorTargetColors = new ArrayList();

                /// <summary>
                /// Saves the target color index.
                /// </summary>
                private int		m_iLoadTargetColorIndex;

                /// <summary>
                /// Constructor.
                /// </summary>
                public ColorDataSourceMock()
                {
                    m_colorGroupNames = new ArrayList();
                    // The names and their order are asserted by testReloadColorGroupNames. Index 1
                    // ("Group B") is what testReloadTargetColors selects.
                    m_colorGroupNames.Add("Group A");
                    m_colorGroupNames.Add("Group B");
                    m_colorGroupNames.Add("Group C");
                }

                /// <summary>
                /// Returns the list of color group names.  this being the mockups one.
                /// </summary>
                /// <returns></returns>
                public override ArrayList ListColorGroupNames() { return m_colorGroupNames; }

                /// <summary>
                /// Indicates whether the color can be deleted.
                /// </summary>
                /// <param name="strColorGroupName"></param>
                /// <param name="strColorName"></param>
                /// <returns></returns>
                public override bool CanDeleteColor(string strColorGroupName, string strColorName)
                {
                    return true;
                }

                /// <summary>
                /// Indicates whether or not a color group can be deleted.
                /// </summary>
                /// <param name="strColorGroupName"></param>
                /// <returns></returns>
                public override bool CanDeleteColorGroup(string strColorGroupName) { return false; }

                /// <summary>
                /// Renames the target color.
                /// </summary>
                /// <param name="strColorGroupName"></param>
                /// <param name="strColorName"></param>
                /// <param name="strNewColorName"></param>
                /// <returns></returns>
                public override int RenameTargetColor(string strColorGroupName, string strColorName, string strNewColorName)
                {
                    m_strRenameTargetColorColorGroupName = strColorGroupName;
                    m_strRenameTargetColorColorName = strColorName;
                    m_strRenameTargetColorNewColorName = strNewColorName;
                    return -1;
                }

                /// <summary>
                /// A dummy method.
                /// </summary>
                /// <param name="strCurrentName"></param>
                /// <param name="strNewName"></param>
                /// <returns></returns>
                public override int RenameColorGroup(string strCurrentName, string strNewName) { return -1; }

                /// <summary>
                /// A dummy method.
                /// </summary>
                /// <param name="strGroupName"></param>
                /// <param name="ink"></param>
                /// <returns></returns>
                public override int AddColor(string strGroupName, Ink ink) { return 0; }

                /// <summary>
                /// A dummy method.
                /// </summary>
                /// <param name="strColorGroupName"></param>
                /// <returns></returns>
                public override int AddColorGroup(string strColorGroupName) { return 0; }

                /// <summary>
                /// Deletes the given color.
                /// </summary>
                /// <param name="strColorGroupName"></param>
                /// <param name="strColorName"></param>
                public override void DeleteColor(string strColorGroupName, string strColorName) { return; }

                /// <summary>
                /// Deletes the given color group.
                /// </summary>
                /// <param name="strColorGroupName"></param>
                public override void DeleteColorGroup(string strColorGroupName) { return; }

                /// <summary>
                /// Lists all of the ink names in the given library.
                /// </summary>
                /// <param name="strColorGroupName"></param>
                /// <returns></returns>
                public override ArrayList ListInkNames(string strColorGroupName) { return null; }

                /// <summary>
                /// Lists the target colors in the requested color group.
                /// </summary>
                /// <param name="strColorGroupName"></param>
                /// <param name="ePatchType"></param>
                /// <returns></returns>
                public override ArrayList ListTargetColorNames(string strColorGroupName, EPatchType ePatchType) { return null; }

                /// <summary>
                /// Pretend to load the given ink.
                /// </summary>
                /// <param name="strColorGroupName"></param>
                /// <param name="strColorName"></param>
                /// <returns></returns>
                public override Ink LoadInk(string strColorGroupName, string strColorName) { return null; }

                /// <summary>
                /// Loads the ink information for the given ink.
                /// </summary>
                /// <param name="name"></param>
                /// <returns></returns>
                public override InkDefinition LoadInkDefinition(string name) { return null; }

                /// <summary>
                /// Loads the target tolerance information fo the given target tolerance
                /// </summary>
                /// <param name="strColorName"></param>
                /// <param name="strColorGroupName"></param>
                /// <returns></returns>
                public override TargetColor LoadTargetColor(string strColorName, string strColorGroupName)
                {
                    m_arrLoadTargetColorNames.Add(strColorName);
                    m_arrLoadTargetColorGroupNames.Add(strColorGroupName);
                    try
                    {
                        // Colors are handed out in the order they were added, whatever name is
                        // asked for. Once the list is used up, the indexer throws and every
                        // further call returns null.
                        return m_arrLoadTargetColorTargetColors[m_iLoadTargetColorIndex++] as TargetColor;
                    }
                    catch
                    {
                        // This will make it return null when we get past the number of items
                        // in the list sent in!
                        m_iLoadTargetColorIndex ++;
                        return null;
                    }
                }

                /// <summary>
                /// Pretend to store the ink definition.
                /// </summary>
                /// <param name="inkDefn"></param>
                /// <returns></returns>
                public override int StoreInkDefinition(InkDefinition inkDefn) { return 0; }

                /// <summary>
                /// Returns whether this library has the given target
                /// </summary>
                /// <param name="strColorName"></param>
                /// <param name="strColorGroupName"></param>
                /// <returns></returns>
                public override bool HasTargetColor(string strColorName, string strColorGroupName) { return true; }
            }
            #endregion

            #region DefaultSettingsDataSourceMock class
            /// <summary>
            /// Mock class for the  DefaultSettingsDataSource class.
            /// Implements the IDefaultSettings interface.
            /// </summary>
            public class DefaultSettingsDataSourceMock : IDefaultSettingsDataSource
            {
                public TarTolData m_LoadDefaultTargetToleranceTarTolData = new TarTolData(1, 2, 3);
                public int[] m_arrLoadDefaultTintPercents = new int[] { 25, 50, 75 };

                /// <summary>
                /// Mock method.  Returns -1 as the default print contrast.
                /// </summary>
                /// <returns></returns>
                public int GetDefaultPrintContrast()
                {
                    return -1;
                }

                /// <summary>
                /// This method uses the data source if given to get a gray balance percent settings.
                /// </summary>
                /// <param name="eGrayBalanceType"></param>
                /// <returns></returns>
                public GrayBalanceTintValues LoadDefaultGrayBalancePercents(EGrayBalanceType eGrayBalanceType)
                {
                    // The type is recorded so the test can check that the model passes it through
                    // unchanged.
                    m_LoadDefaultGrayBalancePercentsEGrayBalanceType = eGrayBalanceType;
                    return m_LoadDefaultGrayBalancePercentsGrayBalanceTintValues;
                }

                /// <summary>
                /// currently stized value of the delta e calculation flag.
                /// </summary>
                public EDeltaECalculation m_eDeltaECalculation;

                // public for testing purposes
                public GrayBalanceTintValues m_LoadDefaultGrayBalancePercentsGrayBalanceTintValues;
                public EGrayBalanceType m_LoadDefaultGrayBalancePercentsEGrayBalanceType;

                /// <summary>
                /// Flag saying whether or not the delta e calc for tar tols is on or off.
                /// </summary>
                public EDeltaECalculation DefaultDeltaECalculation
                {
                    get
                    {
                        return m_eDeltaECalculation;
                    }
                    set
                    {
                        m_eDeltaECalculation = value;
                    }
                }


                /// <summary>
                /// Returns the preset target tolerance data.
                /// </summary>
                /// <param name="eAttributeType"></param>
                /// <param name="ePatchType"></param>
                /// <returns></returns>
                public TarTolData LoadDefaultTargetTolerance(EAttributeType eAttributeType, EPatchType ePatchType)
                {
                    return m_LoadDefaultTargetToleranceTarTolData;
                }

                /// <summary>
                /// stores the given tint percentages to preferences
                /// </summary>
                /// <param name="arrPercents"></param>
                public void StoreDefaultTintPercents(int[] arrPercents)
                {
                    // Does nothing since there is no test class variables to test this on.
                }

                /// <summary>
                /// Hijacks the setting so unit test can verify if the input is valid.
                /// </summary>
                /// <returns>Given data</returns>
                public int[] LoadDefaultTintPercents()
                {
                    return m_arrLoadDefaultTintPercents;
                }

                /// <summary>
                /// stores the given target tolerance values 
                /// </summary>
                /// <param name="tarTolData"></param>
                /// <param name="eAttributeType"></param>
                /// <param name="ePatchType"></param>
                public void StoreDefaultTargetTolerance(TarTolData tarTolData, EAttributeType eAttributeType, EPatchType ePatchType)
                {
                    // Does nothing
                }

                /// <summary>
                /// Stores the given gray balance settings to preferences.
                /// </summary>
                /// <param name="tGrayBalanceTintValues"></param>
                /// <param name="eGrayBalanceType"></param>
                public void StoreDefaultGrayBalancePercents(GrayBalanceTintValues tGrayBalanceTintValues, EGrayBalanceType eGrayBalanceType)
                {
                    // Does nothing since the test cannot verify this information.
                }
            }
            #endregion

            #region TargetDataSourceMock class
            /// <summary>
            /// TargetDataSource mock implementation to be used for testing.
            /// </summary>
            public class TargetDataSourceMock : ITargetDataSource
            {
                /// <summary>
                /// List of target color names.
                /// </summary>
                public ArrayList m_arrTargetColorNames;

                /// <summary>
                /// Output from the LoadTarget method.
                /// </summary>
                public string m_LoadTargetTargetName;

                /// <summary>
                /// Output from the LoadTarget method.
                /// </summary>
                public string m_LoadTargetTargetLibraryName;

                /// <summary>
                /// Track the input object.
                /// </summary>
                public Target m_LoadTargetTarget;

                /// <summary>
                /// Output of the StoreTarget method.
                /// </summary>
                public Target m_StoreTargetTarget;

                /// <summary>
                /// Output of the RemoveTarget method.
                /// </summary>
                public string m_strRemoveTargetTargetName;

                /// <summary>
                /// Output of the RemoveTarget method.
                /// </summary>
                public string m_strRemoveTargetTargetLibraryName;

                /// <summary>
                /// Output of the ListTargetNames method.
                /// </summary>
                public string m_strTargetLibraryName;

                /// <summary>
                /// Constructor.
                /// </summary>
                public TargetDataSourceMock()
                {
                    m_arrTargetColorNames = new ArrayList();
                    // These names are deliberately unsorted, so testReloadTargetColors can see the
                    // model sort them.
                    m_arrTargetColorNames.Add("S1");
                    m_arrTargetColorNames.Add("S2");
                    m_arrTargetColorNames.Add("P1");
                    m_arrTargetColorNames.Add("O1");
                    m_arrTargetColorNames.Add("O2");
                    m_arrTargetColorNames.Add("O3");
                    m_arrTargetColorNames.Add("3O1");
                    m_arrTargetColorNames.Add("G1");
                }

                /// <summary>
                /// Mock method.
                /// </summary>
                /// <param name="strTargetName"></param>
                /// <param name="strTargetLibraryName"></param>
                /// <returns></returns>
                public Target LoadTarget(string strTargetName, string strTargetLibraryName)
                {
                    m_LoadTargetTargetName = strTargetName;
                    m_LoadTargetTargetLibraryName = strTargetLibraryName;
                    return m_LoadTargetTarget;
                }

                /// <summary>
                /// Mock method.
                /// </summary>
                /// <returns></returns>

                public ArrayList ListTargetLibraryNames()
                {
                    return null;
                }

                /// <summary>
                /// Mock method.
                /// </summary>
                /// <param name="target"></param>
                public void StoreTarget(Target target)
                {
                    m_StoreTargetTarget = target;
                }

                /// <summary>
                /// Mock method.
                /// </summary>
                /// <param name="strTargetName"></param>
                /// <param name="strTargetLibraryName"></param>
                public void RemoveTarget(string strTargetName, string strTargetLibraryName)
                {
                    m_strRemoveTargetTargetName = strTargetName;
                    m_strRemoveTargetTargetLibraryName = strTargetLibraryName;
                }

                /// <summary>
                /// Mock method.
                /// </summary>
                /// <param name="strTargetLibraryName"></param>
                /// <returns></returns>
                public ArrayList ListInkTargetNames(string strTargetLibraryName)
                {
                    return null;
                }

                /// <summary>
                /// Mock method.
                /// </summary>
                /// <param name="strTargetLibraryName"></param>
                /// <returns></returns>
                public System.Collections.ArrayList ListTargetNames(string strTargetLibraryName)
                {
                    m_strTargetLibraryName = strTargetLibraryName;
                    // The field itself is returned, not a copy, so the model's in-place sort shows
                    // up in m_arrTargetColorNames.
                    return m_arrTargetColorNames;
                }
            }
            #endregion

            /// <summary>
            /// Asserts that the constructor operates as expected.
            /// </summary>
            [Test] public void testConstructor()
            {
                m_model = new LibraryModelTarTol(new ColorDataSourceFactoryMock(m_colorDataSourceMock), m_TargetDataSourceMock, m_DefaultSettingsDataSourceMock, EIllumObs.D50_2, EDensityStatus.S1, _targetSerializerMock, _defaultTargetGeneratorMock, EApplicationType.Spectro);
                // The test class is nested inside the model, so it can read the model's private
                // fields directly.
                Assert.AreSame(m_colorDataSourceMock, m_model.m_ColorDataSource);
                Assert.AreSame(m_TargetDataSourceMock, m_model.m_TargetDataSource);
                Assert.AreEqual(0, m_model.m_arrTargetColorGroupNames.Count);
                Assert.AreEqual(0, m_model.m_arrTargetColors.Count);
                Assert.AreEqual(0, m_model.m_arrSolidTargetColors.Count);
                Assert.AreEqual(-1, m_model.m_iSelectedLibraryIndex);
            }

            /// <summary>
            /// Asserts that the GetSolidTargetColorListForCurrentLibrary() method returns what is expected of it.
            /// </summary>
            [Test] public void testGetSolidTargetColorListForCurrentLibrary()
            {
                Assert.AreSame(m_model.m_arrSolidTargetColors, m_model.GetSolidTargetColorListForCurrentLibrary());
            }

            /// <summary>
            /// Asserts that the ReloadColorGroupNames() method operates correctly.
            /// </summary>
            [Test] public void testReloadColorGroupNames()
            {
                m_model.ReloadColorGroupNames();
                Assert.AreEqual(3, m_model.m_arrTargetColorGroupNames.Count);
                Assert.AreEqual("Group A", m_model.m_arrTargetColorGroupNames[0]);
                Assert.AreEqual("Group B", m_model.m_arrTargetColorGroupNames[1]);
                Assert.AreEqual("Group C", m_model.m_arrTargetColorGroupNames[2]);
            }

            /// <summary>
            /// Asserts that the GetColorGroupItemNames() method operates correctly.
            /// </summary>
            [Test]
            public void testGetColorGroupItemNames()
            {
                Assert.AreSame(m_model.m_arrTargetColorGroupNames, m_model.GetColorGroupItemNames());
            }

            /// <summary>
            /// Asserts that the GetTargetColors() method operates correctly.
            /// </summary>
            [Test]
            public void testGetTargetColors()
            {
                Assert.AreSame(m_model.m_arrTargetColors, m_model.GetTargetColors());
            }

            [Test]
            [ExpectedException(typeof(ApplicationException))]
            public void testGetSelectedTarget_nothingSelected()
            {
                // The model from SetupImpl has no item selected, so this call must throw the
                // ApplicationException.
                m_model.GetSelectedTarget();
            }

            [Test]
            public void testGetSelectedTarget()
            {
                TargetColor targetColor = TargetColor.CreateSolid("name", "group", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS), ATSIIConstants.EDENSITYRESPONSE);
                m_model.m_arrTargetColors.Add(targetColor);
                // Only the item selection is set. GetSelectedTarget takes the group from the
                // TargetColor, so no group selection is needed.
                m_model.ItemListIndex = 0;
                m_TargetDataSourceMock.m_LoadTargetTarget = Target.CreateTargetInk(targetColor, new int[]{}, EDeltaECalculation.Off, _validPrintContrast);
                Target retVal = m_model.GetSelectedTarget();
                Assert.AreEqual(targetColor.ColorName, m_TargetDataSourceMock.m_LoadTargetTargetName);
                Assert.AreEqual(targetColor.ColorGroupName, m_TargetDataSourceMock.m_LoadTargetTargetLibraryName);
                Assert.AreSame(m_TargetDataSourceMock.m_LoadTargetTarget, retVal);
            }

            [Test]
            [ExpectedException(typeof(ApplicationException))]
            public void testGetSelectedTargetColor_nothingSelected()
            {
                m_model.GetSelectedTargetColor();
            }

            [Test]
            public void testGetSelectedTargetColor()
            {
                TargetColor targetColor = TargetColor.CreateSolid("name", "group", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS), ATSIIConstants.EDENSITYRESPONSE);
                m_model.m_arrTargetColors.Add(targetColor);
                m_model.ItemListIndex = 0;
                Assert.AreSame(targetColor, m_model.GetSelectedTargetColor());

            }



            [Test]
            public void testRenameSelectedItem_Null()
            {
                TargetColor targetColor = TargetColor.CreateSolid("name", "group", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS), ATSIIConstants.EDENSITYRESPONSE);
                m_model.m_arrTargetColors.Add(targetColor);
                m_model.ItemListIndex = 0;
                try
                {
                    // Only ArgumentNullException satisfies this test; any other exception
                    // propagates out of the catch and fails it.
                    m_model.RenameSelectedItem(null);
                    Assert.Fail("Should have thrown");
                }
                catch (ArgumentNullException) {
                }
            }

            [Test] public void testRenameSelectedItem()
            {
                TargetColor targetColor = TargetColor.CreateSolid( "name", "group", new ColorData( new double[31],  ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ), ATSIIConstants.EDENSITYRESPONSE );
                m_model.m_arrTargetColors.Add( targetColor );
                m_model.ItemListIndex = 0;
                // RenameLibraryItem reads the selected group name, so both the index and a
                // matching entry in the group list must be set up before renaming.
                m_model.SelectedLibraryIndex = 0;
                m_model.m_arrTargetColorGroupNames.Add( "group" );
                m_model.RenameSelectedItem( "NewName" );
                Assert.AreEqual( "name", m_colorDataSourceMock.m_strRenameTargetColorColorName );
                Assert.AreEqual( "group", m_colorDataSourceMock.m_strRenameTargetColorColorGroupName );
                Assert.AreEqual( "NewName",  m_colorDataSourceMock.m_strRenameTargetColorNewColorName );
            }

            [Test]
            /// <summary>
            /// Asserts that the ReloadTargetColors does as it should.
            /// </summary>
            public void testReloadTargetColors()
            {
                // Load the lists with the color groups
                m_model.ReloadColorGroupNames();

                TargetColor solidTargetColor1 = TargetColor.CreateSolid( "S1", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ) );
                TargetColor solidTargetColor2 = TargetColor.CreateSolid( "S2", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ) );
                TargetColor paperTargetColor = TargetColor.CreatePaper( "P1", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ) );
                TargetColor overprintTargetColor = TargetColor.CreateOverprint( "Group B", "S1", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ), "S2", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ) );
                TargetColor overprintTargetColor2 = TargetColor.CreateOverprint( "Group B", "S1", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ), "S2", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ) );
                TargetColor overprintTargetColor3 = TargetColor.CreateOverprint( "Group B", "S1", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ), "S2", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ) );	
                TargetColor overprintTargetColor4 = TargetColor.Create3ColorOverprint( "Group B", "S1", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ), "S2", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ), "S3", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ) );
                TargetColor grayBalanceTargetColor = TargetColor.CreateGrayBalance( "Group B", "S1", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ), 50, "S2", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS  ), 40, "S3", "Group B", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS ), 10 );	

                m_colorDataSourceMock.m_arrLoadTargetColorTargetColors.Add( solidTargetColor1 );
                m_colorDataSourceMock.m_arrLoadTargetColorTargetColors.Add( solidTargetColor2 );
                m_colorDataSourceMock.m_arrLoadTargetColorTargetColors.Add( paperTargetColor );
                m_colorDataSourceMock.m_arrLoadTargetColorTargetColors.Add( overprintTargetColor );
                m_colorDataSourceMock.m_arrLoadTargetColorTargetColors.Add( overprintTargetColor2 );
                m_colorDataSourceMock.m_arrLoadTargetColorTargetColors.Add( overprintTargetColor3 );
                m_colorDataSourceMock.m_arrLoadTargetColorTargetColors.Add( overprintTargetColor4 );
                m_colorDataSourceMock.m_arrLoadTargetColorTargetColors.Add( grayBalanceTargetColor );

                // Index 1 selects "Group B" from the mock's group names, which
                // ReloadColorGroupNames loaded above.
                m_model.ReloadTargetColors( 1 );
                Assert.AreEqual( 1, m_model.m_iSelectedLibraryIndex );
                Assert.AreEqual( "Group B", m_TargetDataSourceMock.m_strTargetLibraryName );
                Assert.AreEqual( 8, m_model.m_arrTargetColors.Count );
                Assert.AreEqual( 8, m_colorDataSourceMock.m_arrLoadTargetColorGroupNames.Count );
                Assert.AreEqual( 8, m_colorDataSourceMock.m_arrLoadTargetColorNames.Count );
                foreach ( string s in m_colorDataSourceMock.m_arrLoadTargetColorGroupNames )
                {
                    Assert.AreEqual( "Group B", s );
                }
                // These asserts check the mock's own list, which only changed because
                // ReloadTargetColors sorted it in place.
                Assert.AreEqual( "3O1", m_TargetDataSourceMock.m_arrTargetColorNames[0] );
                Assert.AreEqual( "G1", m_TargetDataSourceMock.m_arrTargetColorNames[1] );
                Assert.AreEqual( "O1", m_TargetDataSourceMock.m_arrTargetColorNames[2] );
                Assert.AreEqual( "O2", m_TargetDataSourceMock.m_arrTargetColorNames[3] );
                Assert.AreEqual( "O3", m_TargetDataSourceMock.m_arrTargetColorNames[4] );
                Assert.AreEqual( "P1", m_TargetDataSourceMock.m_arrTargetColorNames[5] );
                Assert.AreEqual( "S1", m_TargetDataSourceMock.m_arrTargetColorNames[6] );
                Assert.AreEqual( "S2", m_TargetDataSourceMock.m_arrTargetColorNames[7] );
                // The mock returns colors in the order they were added, so the two solids are the
                // first two colors loaded. They must keep their relative order in the solid list.
                Assert.AreEqual(2, m_model.m_arrSolidTargetColors.Count);
                Assert.AreSame(solidTargetColor1, m_model.m_arrSolidTargetColors[0]);
                Assert.AreSame(solidTargetColor2, m_model.m_arrSolidTargetColors[1]);
            }
            /// <summary>
            /// Asserts that the IsColorGroupNameSelected() method operates correctly.
            /// </summary>
            [Test]
            public void testIsColorGroupNameSelected()
            {
                // Only -1 means "nothing selected"; index 0 already counts as a selection.
                m_model.m_iSelectedLibraryIndex = -1;
                Assert.IsFalse(m_model.IsColorGroupNameSelected());
                m_model.m_iSelectedLibraryIndex = 0;
                Assert.IsTrue(m_model.IsColorGroupNameSelected());
            }

            /// <summary>
            /// Asserts that the RemoveLibraryItem() method operates correctly.
            /// </summary>
            [Test]
            public void testRemoveLibraryItem()
            {
                m_model.m_arrTargetColorGroupNames = new ArrayList();
                m_model.m_arrTargetColorGroupNames.Add("Group A");
                m_model.m_arrTargetColorGroupNames.Add("Group B");
                m_model.m_arrTargetColorGroupNames.Add("Group C");
                m_model.m_iSelectedLibraryIndex = 1;
                // With index 1 selected, the removal is expected to go to "Group B".
                m_model.RemoveLibraryItem("name");
                Assert.AreEqual(m_TargetDataSourceMock.m_strRemoveTargetTargetName, "name");
                Assert.AreEqual(m_TargetDataSourceMock.m_strRemoveTargetTargetLibraryName, "Group B");
            }

            /// <summary>
            /// Asserts that the RemoveLibraryItem() method throws when given a null name.
            /// </summary>
            [Test, ExpectedException(typeof(ArgumentNullException))]
            public void testRemoveLibraryItem_null()
            {
                m_model.RemoveLibraryItem(null);
            }

            /// <summary>
            /// Asserts that the StoreTarget() method operates correctly.
            /// </summary>
            [Test]
            public void testStoreTarget()
            {
                Target target = Target.CreateTargetInk(TargetColor.CreateSolid("name", "group", new ColorData(new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS), ATSIIConstants.EDENSITYRESPONSE), new int[]{}, EDeltaECalculation.Off, _validPrintContrast);
                m_model.StoreTarget(target);
                Assert.AreSame(m_TargetDataSourceMock.m_StoreTargetTarget, target);
            }

            /// <summary>
            /// Asserts that the StoreTarget() method throws when given a null target.
            /// </summary>
            [Test][ExpectedException(typeof(ArgumentNullException))]
            public void testStoreTarget_nullTarget()
            {
                m_model.StoreTarget(null);
            }

            /// <summary>
            /// Asserts that the GetLibraryType() method operates correctly.
            /// </summary>
            [Test]
            public void testGetLibraryType()
            {
                Assert.AreEqual("Target", m_model.GetLibraryType());
            }

            /// <summary>
            /// Asserts that the GetItemNames() method gets the correct item names out.
            /// </summary>
            [Test]
            public void testGetItemNames()
            {
                TargetColor tc1 = TargetColor.CreateSolid("name1", "group", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS), ATSIIConstants.EDENSITYRESPONSE);
                TargetColor tc2 = TargetColor.CreateSolid("name2", "group", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS), ATSIIConstants.EDENSITYRESPONSE);
                TargetColor tc3 = TargetColor.CreateSolid("name3", "group", new ColorData( new double[31], ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS), ATSIIConstants.EDENSITYRESPONSE);
                m_model.m_arrTargetColors.Add(tc1);
                m_model.m_arrTargetColors.Add(tc2);
                m_model.m_arrTargetColors.Add(tc3);
                ArrayList retVal = m_model.GetItemNames();
                Assert.AreEqual(3, retVal.Count);
                Assert.AreEqual("name1", retVal[0]);
                Assert.AreEqual("name2", retVal[1]);
                Assert.AreEqual("name3", retVal[2]);
            }


            /// <summary>
            /// Asserts that the selected library index can be set and retrieved
            /// with the expected results.
            /// </summary>
            [Test]
            public void testSelectedLibraryIndex()
            {
                // Setting 5 with an empty group list shows that the property does no range
                // checking.
                m_model.m_iSelectedLibraryIndex = 5;
                Assert.AreEqual(5, m_model.SelectedLibraryIndex);

                m_model.SelectedLibraryIndex = 2;
                Assert.AreEqual(2, m_model.m_iSelectedLibraryIndex);
                Assert.AreEqual(2, m_model.SelectedLibraryIndex);
            }

            /// <summary>
            /// Asserts that the LoadDefaultGrayBalancePercents() method does what it
            /// is required to do.
            /// </summary>
            [Test]
            public void testLoadDefaultGrayBalancePercents()
            {
                // The values only need to come back unchanged; the model does not inspect them.
                m_DefaultSettingsDataSourceMock.m_LoadDefaultGrayBalancePercentsGrayBalanceTintValues = new GrayBalanceTintValues(100, 50, 25);
                Assert.AreEqual( m_DefaultSettingsDataSourceMock.m_LoadDefaultGrayBalancePercentsGrayBalanceTintValues, m_model.LoadDefaultGrayBalancePercents(EGrayBalanceType.C50Y40K10));
                Assert.AreEqual(EGrayBalanceType.C50Y40K10, m_DefaultSettingsDataSourceMock.m_LoadDefaultGrayBalancePercentsEGrayBalanceType);
            }

            /// <summary>
            /// Asserts that the GetColorGroupItemIndex() method operates correctly.
            /// </summary>
            [Test]
            public void testGetColorGroupItemIndex()
            {
                m_model.m_arrTargetColorGroupNames = new ArrayList();
                m_model.m_arrTargetColorGroupNames.Add("Group A");
                m_model.m_arrTargetColorGroupNames.Add("Group B");
                m_model.m_arrTargetColorGroupNames.Add("Group C");
                Assert.AreEqual(0, m_model.GetColorGroupItemIndex("Group A"));
                Assert.AreEqual(1, m_model.GetColorGroupItemIndex("Group B"));
                Assert.AreEqual(2, m_model.GetColorGroupItemIndex("Group C"));
                // A name that is not in the list gives -1, the same value as "nothing selected".
                Assert.AreEqual(-1, m_model.GetColorGroupItemIndex("Group D"));
            }

			/// <summary>
			/// Test the WriteTarget function
			/// </summary>
			[Test] public void Test_WriteTarget() 
			{
                TargetInk target = Target.CreateTargetInk(TargetColor.CreateSolid("peter", "griffin", new ColorData(new double[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 
                                                                                                                                  0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 
																			                                                      0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 
																			                                                      0}, 
                                                                                                                  ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS), 
                                                                                            ATSIIConstants.EDENSITYRESPONSE),
                    new int[] { 12, 33, 75, 90}, EDeltaECalculation.One, _validPrintContrast);

                // In record mode this call sets up an expectation on the mock rather than running
                // anything. Verification fails unless WriteTarget makes exactly this call with the
                // same target and file name.
                _targetSerializerMock.Serialize(target, "some file name");

                ReplayAndVerify(() =>
                {
					m_model.WriteTarget(target, "some file name");
                });

			}

			/// <summary>
			/// Tests the GetTarget function
			/// </summary>
			[Test] public void Test_GetTarget() 
			{
			    TargetInk target = Target.CreateTargetInk(TargetColor.CreateSolid("peter", "griffin", new ColorData(new double[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 
                                                                                                                                  0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 
																			                                                      0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 
																			                                                      0}, 
                                                                                                                  ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS), 
                                                                                            ATSIIConstants.EDENSITYRESPONSE),
                    new int[] { 12, 33, 75, 90}, EDeltaECalculation.One, _validPrintContrast);

			    // The mock returns this instance only for this file name. AreSame then proves the
			    // model hands back the serializer's object without copying it.
			    Expect.Call(_targetSerializerMock.Deserialize("some file name")).Return(target);

                ReplayAndVerify(() =>
                {
                    Assert.AreSame(target, m_model.GetTarget("some file name"));
                });

			}
        }
        #endregion

	}
}
