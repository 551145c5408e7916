// The start: a small host program that does the host's part of loading the TarTolEditor plug-in, and no more.
namespace TarTolEditorExample
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using ATSIICore;
    using ATSIICore.CapricornPaperInfo;
    using ATSIICore.ColorLibrary;
    using ATSIICore.Data;
    using ATSIICore.DefaultSettings;
    using ATSIICore.Measurement.Capricorn;
    using ATSIICore.Targets;
    using ATSIICore.UI;
    using ATSIICore.Util;
    using GenericGUI;
    using Handheld;
    using LibraryUI;
    using TarTolEditor;
    using TarTolEditor.Data;
    using TarTolEditor.Data.ImportPreprocessor;
    using TarTolEditor.UI;
    using XRite.Help.UI;
    using XRite.Utility;
    using XRite.Utility.IniFile;

    /// <summary>
    /// Builds the whole library window in one pass: it reads the arguments, then builds the data
    /// side, then the settings and device side, then the controller, and finally runs the message
    /// loop.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Printed to standard error when an argument is unknown or when an option that needs a
        /// value has none.
        /// </summary>
        private const string USAGE = "TarTolEditorExample.exe [--data FOLDER] [--measurement FILE] [--capricorn] [--density-only]";

        /// <summary>
        /// Windows Forms controls and dialogs need a single-threaded apartment, so Main must carry
        /// this attribute.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // Relative by default, so it resolves against the current working directory.
            string dataFolder = "data";
            // Stays null when no --measurement option is given, and is passed on as it is to the
            // device and the paper-info launcher.
            string measurementFile = null;
            bool isCapricorn = false;
            bool isDensityOnly = false;
            // Options may come in any order, and a repeated option overwrites the earlier value.
            for (int i = 0; i < args.Length; i++)
            {
                // The bounds check sends a trailing "--data" with no value to the usage branch, so
                // args {"--data"} returns 2.
                if (args[i] == "--data" && i + 1 < args.Length)
                {
                    // The pre-increment consumes the value, so the loop does not read it again as
                    // an option.
                    dataFolder = args[++i];
                }
                else if (args[i] == "--measurement" && i + 1 < args.Length)
                {
                    measurementFile = args[++i];
                }
                else if (args[i] == "--capricorn")
                {
                    isCapricorn = true;
                }
                else if (args[i] == "--density-only")
                {
                    isDensityOnly = true;
                }
                else
                {
                    Console.Error.WriteLine(USAGE);
                    // Exit code 2 means bad usage, and nothing has been created yet when this
                    // returns; a normal run returns 0 after the window closes.
                    return 2;
                }
            }
            // Creates any missing parent folders too, and does nothing if the folder exists, so
            // the data source and settings file below can rely on it.
            Directory.CreateDirectory(dataFolder);

            // Must run before any form is created for the styles to apply.
            Application.EnableVisualStyles();
            Form window = new Form();
            // GetFullPath shows the absolute folder even when a relative one was given.
            window.Text = "Target/Tolerance Library - " + Path.GetFullPath(dataFolder);

            // the host's data: one folder, a sub-folder per target library, a .tt file per target
            XmlFactory xmlFactory = new XmlFactory();
            // A single body processor instance is shared by both scan processors and the
            // pre-processor.
            TargetImportBodyProcessor bodyProcessor = new TargetImportBodyProcessor();
            IScanProcessor[] scanProcessors = new IScanProcessor[]
            {
                new ColorDataScanProcessor(bodyProcessor, new FieldSearcher(new string[] { "m_darrD65Refls", "m_darrPolarizedRefls" })),
                new TargetColorScanProcessor(bodyProcessor, new FieldSearcher(new string[] { "m_standard" }))
            };
            // The same serializer is handed to the folder data source and to the model.
            TargetSerializer serializer = new TargetSerializer(new TargetImportPreProcessor(xmlFactory, new StreamFactory(), scanProcessors, bodyProcessor));
            TargetFolderDataSource targetDataSource = new TargetFolderDataSource(dataFolder, serializer);
            LibraryModelTarTol model = new LibraryModelTarTol(new ColorDataSourceFactory(targetDataSource), targetDataSource,
                new DefaultSettingsFile(dataFolder), ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS, serializer,
                new DefaultTargetGenerator(), EApplicationType.Spectro);

            // the host's settings and device
            ATS2IniFile ats2INIFile = new ATS2IniFile(new TestingINIFileFactory());
            InstrumentOptions instrumentOptions = new InstrumentOptions(new TestingINIFileFactory());
            FileHandheldDevice device = new FileHandheldDevice(measurementFile, isDensityOnly);
            MeasureCapricornPaperInfoLauncher paperInfoLauncher = new MeasureCapricornPaperInfoLauncher(measurementFile);
            CapricornMeasurementMode measurementMode = new CapricornMeasurementMode();
            IGoodItemNameInformationShower goodShower = new GoodItemNameInformationShower(window, model);

            PnlTarTolLibrary panel = new PnlTarTolLibrary();
            panel.Dock = DockStyle.Fill;
            TarTolShower shower = new TarTolShower(window, new DlgTargetInkEditorFactory(), new DlgTargetPaperEditorFactory(), device,
                instrumentOptions, ats2INIFile);
            // The one device object fills both of the first two parameters.
            NameAndColorDataFactory nameAndColorDataFactory = new NameAndColorDataFactory(device, device, new NameAndColorDataFactoryCreator(),
                new CapricornColorDataHelper(), new CapricornOpticsType(EOpticsType.Spot), ats2INIFile, instrumentOptions);
            InkCreator inkCreator = new InkCreator(nameAndColorDataFactory, goodShower, new TargetColorUtility(), isCapricorn, device,
                measurementMode, paperInfoLauncher);
            LibraryControllerTarTol controller = new LibraryControllerTarTol(panel, model, goodShower, shower, new HelpEvent(),
                new ShowerWaitDialog(window), device, inkCreator, nameAndColorDataFactory, new UIFactory(), new TargetImportLogic(),
                new EditableTargetDeterminer(), paperInfoLauncher, measurementMode, isCapricorn, isDensityOnly, ats2INIFile, instrumentOptions);

            // The window takes the panel's initial size, and Dock Fill then keeps the panel
            // matched to the window on resize.
            window.ClientSize = panel.Size;
            window.Controls.Add(panel);
            // Fills the selection list before the window is first shown.
            controller.ReloadSelectionList();
            // Blocks until the window is closed.
            Application.Run(window);
            return 0;
        }
    }
}
