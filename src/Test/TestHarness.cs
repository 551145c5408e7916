/*
 * Builds the editor's controller, model, panel and serializer over a fresh temporary folder and
 * stands in for the person at the screen, so tests can press the panel's buttons and then check
 * the files on disk and the panel's lists. Host wires the pieces together. UserShower answers the
 * popups from preset fields and records what it was shown. UserNameShower feeds queued names into
 * the name dialogs, and PaperInfoTool records launches and background measuring. A WinForms timer
 * polls every 50 ms for modal windows, hands each one to the next queued action, and cancels any
 * left open past three seconds. Dispose deletes the folder and then asserts that no window was
 * left unanswered, so every Host has to be disposed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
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
using NUnit.Framework;
using TarTolEditor.Data;
using TarTolEditor.Data.ImportPreprocessor;
using TarTolEditor.UI;
using XRite.ColorEnumerations.ColorStructs;
using XRite.Help.UI;
using XRite.UI.Scalable.Control;
using XRite.Utility;
using XRite.Utility.IniFile;

namespace TarTolEditor.Test
{
    /// <summary>
    /// The plug-in joined as the start (example/Program.cs) joins it, over a temporary data folder, with the host's
    /// screens answered by a user: the shower's popups, the name dialog and, for modal windows the shower cannot
    /// answer (the overprint dialogs, the error dialog), a user who acts on the next window that opens.
    /// </summary>
    public class Host : IDisposable
    {
        /// <summary>
        /// Unique per Host through the GUID, so hosts never share files; Dispose deletes it
        /// recursively.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "tartol-test-" + Guid.NewGuid().ToString("N"));
        public readonly TargetSerializer Serializer;
        public readonly LibraryModelTarTol Model;
        public readonly PnlTarTolLibrary Panel = new PnlTarTolLibrary();
        public readonly UserShower Shower;
        public readonly UserNameShower NameShower = new UserNameShower();
        public readonly CapricornMeasurementMode MeasurementMode = new CapricornMeasurementMode();
        public readonly PaperInfoTool PaperInfo;
        public readonly LibraryControllerTarTol Controller;
        /// <summary>
        /// Filled by OnNextDialog and emptied in first-in, first-out order, one action per modal
        /// form that the timer finds.
        /// </summary>
        private readonly Queue<Action<Form>> m_dialogActions = new Queue<Action<Form>>();
        /// <summary>
        /// A System.Windows.Forms timer ticks only while messages are pumped, which includes the
        /// message loop of a modal ShowDialog; that is how it reaches dialogs that block the test
        /// thread.
        /// </summary>
        private readonly Timer m_userAtScreen = new Timer();

        public Host() : this(false, false, false)
        {
        }

        /// <param name="measurement">The instrument is connected and measures a cyan-like spectrum.</param>
        public Host(bool measurement, bool isCapricorn, bool isDensityOnly)
        {
            // Has to exist before MeasurementFile writes into it and before the data source and
            // settings file are built over it.
            Directory.CreateDirectory(Folder);
            // Without measurement, the device and the paper tool are both given null instead of a
            // file path.
            string measurementFile = measurement ? MeasurementFile() : null;
            XmlFactory xmlFactory = new XmlFactory();
            TargetImportBodyProcessor bodyProcessor = new TargetImportBodyProcessor();
            // The import preprocessor scans for these field names; they are the same elements that
            // test_ImportOldFileWithoutStandardAndD65 strips out of a stored file.
            IScanProcessor[] scanProcessors = new IScanProcessor[]
            {
                new ColorDataScanProcessor(bodyProcessor, new FieldSearcher(new string[] { "m_darrD65Refls", "m_darrPolarizedRefls" })),
                new TargetColorScanProcessor(bodyProcessor, new FieldSearcher(new string[] { "m_standard" }))
            };
            Serializer = new TargetSerializer(new TargetImportPreProcessor(xmlFactory, new StreamFactory(), scanProcessors, bodyProcessor));
            TargetFolderDataSource targetDataSource = new TargetFolderDataSource(Folder, Serializer);
            // The model reads through the same data source and serializer that Store writes with,
            // so targets stored directly show up once the selection list is reloaded.
            Model = new LibraryModelTarTol(new ColorDataSourceFactory(targetDataSource), targetDataSource, new DefaultSettingsFile(Folder),
                ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS, Serializer, new DefaultTargetGenerator(), EApplicationType.Spectro);
            ATS2IniFile ats2INIFile = new ATS2IniFile(new TestingINIFileFactory());
            InstrumentOptions instrumentOptions = new InstrumentOptions(new TestingINIFileFactory());
            FileHandheldDevice device = new FileHandheldDevice(measurementFile, isDensityOnly);
            PaperInfo = new PaperInfoTool(measurementFile, MeasurementMode);
            // The shower, the name-and-color factory, the ink creator and the controller all share
            // this one device, and it is passed twice to the factory.
            Shower = new UserShower(device, instrumentOptions, ats2INIFile);
            NameAndColorDataFactory nameAndColorDataFactory = new NameAndColorDataFactory(device, device, new NameAndColorDataFactoryCreator(),
                new CapricornColorDataHelper(), new CapricornOpticsType(EOpticsType.Spot), ats2INIFile, instrumentOptions);
            InkCreator inkCreator = new InkCreator(nameAndColorDataFactory, NameShower, new TargetColorUtility(), isCapricorn, device,
                MeasurementMode, PaperInfo);
            Controller = new LibraryControllerTarTol(Panel, Model, NameShower, Shower, new HelpEvent(), new ShowerWaitDialog(null), device,
                inkCreator, nameAndColorDataFactory, new UIFactory(), new TargetImportLogic(), new EditableTargetDeterminer(), PaperInfo,
                MeasurementMode, isCapricorn, isDensityOnly, ats2INIFile, instrumentOptions);
            // Polling interval in milliseconds; together with the 3000 ms limit in OnUserAtScreen,
            // a dialog gets about sixty ticks before it is cancelled.
            m_userAtScreen.Interval = 50;
            m_userAtScreen.Tick += OnUserAtScreen;
            m_userAtScreen.Start();
        }

        /// <summary>Windows the user had to close unanswered (none may be left waiting).</summary>
        public readonly List<string> Unanswered = new List<string>();

        /// <summary>
        /// Tests fire this handler's events in place of button clicks on the panel.
        /// </summary>
        public LibraryEventHandler Buttons
        {
            get { return Panel.GetLibraryEventHandler(); }
        }

        /// <summary>A spectrum (factors 0..1, 400-700 nm) of a cyan ink: high in the blue, low in the red.</summary>
        public static double[] CyanSpectrum()
        {
            // 31 samples, 400 to 700 nm in 10 nm steps, shaped as a falling logistic curve: i=0
            // gives 0.06+0.8/(1+e^-6) ≈ 0.858, i=12 gives 0.46, and i=30 gives about 0.060.
            return Enumerable.Range(0, 31).Select(i => 0.06 + 0.8 / (1 + Math.Exp((i - 12) / 2.0))).ToArray();
        }

        private string MeasurementFile()
        {
            string file = Path.Combine(Folder, "measurement.txt");
            // One value per line, written with the round-trip format and the invariant culture, so
            // the text holds the exact doubles with '.' as the decimal separator whatever the
            // thread culture is.
            File.WriteAllLines(file, CyanSpectrum().Select(r => r.ToString("R", System.Globalization.CultureInfo.InvariantCulture)));
            return file;
        }

        public static ColorData Lab(double l, double a, double b)
        {
            // Uses the same illuminant/observer and density status that the model was built with,
            // so the colors compare directly with the model's own.
            return new ColorData(new CIELABCOORD(l, a, b), ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS);
        }

        public TargetInk AddInk(string library, string name, double l, double a, double b)
        {
            // Builds a solid color, lets the model generate its default ink target, and stores it;
            // the cast holds because Store returns the target it was given.
            return (TargetInk)Store(Model.GenerateDefaultTargetInkForTargetColor(TargetColor.CreateSolid(name, library, Lab(l, a, b))));
        }

        /// <summary>Puts the target into its library folder, as an earlier session would have.</summary>
        public Target Store(Target target)
        {
            // The library is simply a subfolder named after the color group.
            Directory.CreateDirectory(Path.Combine(Folder, target.TargetColor.ColorGroupName));
            Serializer.Serialize(target, FileOf(target.TargetColor.ColorGroupName, target.TargetColor.ColorName));
            return target;
        }

        public string FileOf(string library, string name)
        {
            // Only '%' is escaped, as "%25": "Cyan 51% + Magenta 41%" becomes "Cyan 51%25 +
            // Magenta 41%25.tt". Every other character goes into the path unchanged.
            return Path.Combine(Folder, library, name.Replace("%", "%25") + ".tt");
        }

        /// <summary>The stored target read back through the serializer; null when there is no such file.</summary>
        public Target Stored(string library, string name)
        {
            // Missing files give null instead of an exception, so tests can assert that a delete
            // or rename happened.
            return File.Exists(FileOf(library, name)) ? Serializer.Deserialize(FileOf(library, name)) : null;
        }

        /// <summary>The host starts the panel, the user picks the library and, if named, a target.</summary>
        public void Select(string library, string target = null)
        {
            // Reloads first so the lists include files written directly by Store since the last
            // load.
            Controller.ReloadSelectionList();
            // A name that is not listed gives an IndexOf of -1, and that value is passed on
            // unchanged.
            ListBoxes[0].SelectListBoxIndex(Listed(0).IndexOf(library));
            if (target != null)
            {
                ListBoxes[1].SelectListBoxIndex(Listed(1).IndexOf(target));
            }
        }

        private CtrlScalableListBox[] ListBoxes
        {
            // Looks only at the panel's direct children. The library list box is sorted first and
            // the others keep their order, because OrderBy is stable. Index 1 is the target list
            // only when exactly one other list box is present.
            get { return Panel.Controls.OfType<CtrlScalableListBox>().OrderBy(c => c.Name == "m_ctrlListBoxLibrary" ? 0 : 1).ToArray(); }
        }

        /// <summary>The names the panel lists: 0 the libraries, 1 the targets of the chosen library.</summary>
        public List<string> Listed(int list)
        {
            return Items(ListBoxes[list]);
        }

        public static List<string> Items(CtrlScalableListBox list)
        {
            // Expects exactly one inner ListBox, and reads its items through ToString.
            return list.Controls.OfType<ListBox>().Single().Items.Cast<object>().Select(o => o.ToString()).ToList();
        }

        public bool IsEnabled(string button)
        {
            // Button names take an "m_btn" prefix, so "Edit" looks up "m_btnEdit" anywhere in the
            // panel's tree; Single throws if no button or more than one has that name.
            return FindAll<ScalableButton>(Panel).Single(b => b.Name == "m_btn" + button).Enabled;
        }

        /// <summary>
        /// Lazy depth-first walk: each child is yielded before its own descendants, in the order of
        /// the Controls collection.
        /// </summary>
        public static IEnumerable<T> FindAll<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                {
                    yield return (T)child;
                }
                foreach (T found in FindAll<T>(child))
                {
                    yield return found;
                }
            }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Throws when no control or more than one control of that type carries the name.
            return FindAll<T>(parent).Single(c => c.Name == name);
        }

        /// <summary>The user clicks the (enabled) control.</summary>
        public static void Click(Control control)
        {
            // OnClick itself does not check Enabled, so this assertion keeps the test from
            // clicking what a user could not click.
            Assert.IsTrue(control.Enabled, control.Name + " is disabled");
            // OnClick is protected, so it is reached through reflection; this works for any
            // Control, not only for buttons that have PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>The user answers the next modal window that opens and the shower cannot answer itself.</summary>
        public void OnNextDialog<T>(Action<T> act) where T : Form
        {
            // The cast runs only when the dialog opens. If the next modal form is of another type,
            // the InvalidCastException is caught in OnUserAtScreen and recorded in Unanswered.
            m_dialogActions.Enqueue(form => act((T)form));
        }

        /// <summary>The user picks entries (by name) of the overprint dialog's list and clicks OK.</summary>
        public void PickInOverprintDialog(params string[] names)
        {
            // Only queues the answer; it runs once the dialog opens modally during the next button
            // event. Names are selected in the given order, by their listed text.
            OnNextDialog<DlgCreateOverprint>(dialog =>
            {
                CtrlScalableListBox list = Find<CtrlScalableListBox>(dialog, "m_lbTargetColor");
                List<string> entries = Items(list);
                foreach (string name in names)
                {
                    list.SelectListBoxIndex(entries.IndexOf(name));
                }
                Click(Find<Control>(dialog, "m_btnOK"));
            });
        }

        /// <summary>
        /// Records when each modal form was first seen; entries are never removed, so a form's time
        /// keeps counting across ticks.
        /// </summary>
        private readonly Dictionary<Form, Stopwatch> m_waiting = new Dictionary<Form, Stopwatch>();

        private void OnUserAtScreen(object sender, EventArgs e)
        {
            // Takes a snapshot with ToList, because acting on a form can close it and change
            // Application.OpenForms while the loop runs.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                // A queued action goes to whichever modal form comes first, and a form that is
                // still open on a later tick can receive the next action too.
                if (m_dialogActions.Count > 0)
                {
                    Action<Form> act = m_dialogActions.Dequeue();
                    try
                    {
                        act(form);
                    }
                    catch (Exception ex)
                    {
                        // Failures are recorded instead of rethrown, so the timer keeps polling
                        // and Dispose reports them.
                        Unanswered.Add(form.GetType().Name + ": " + ex.Message);
                    }
                }
                if (!m_waiting.ContainsKey(form))
                {
                    m_waiting[form] = Stopwatch.StartNew();
                }
                // Setting DialogResult on a modal form closes it, so a form left visible for more
                // than 3000 ms is recorded and dismissed as Cancel.
                if (!form.IsDisposed && form.Visible && m_waiting[form].ElapsedMilliseconds > 3000)
                {
                    Unanswered.Add(form.GetType().Name + " " + form.Text);
                    form.DialogResult = DialogResult.Cancel;
                }
            }
        }

        public void Dispose()
        {
            // The timer is stopped first so no tick acts on forms while they are being disposed.
            m_userAtScreen.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            Panel.Dispose();
            // The assertion comes after the cleanup, so the folder is deleted even when the
            // assertion fails.
            Directory.Delete(Folder, true);
            Assert.IsEmpty(Unanswered, "windows left waiting");
        }
    }

    /// <summary>The user at the shower's popups: picks the kind of target, answers the editors and message boxes.</summary>
    public class UserShower : TarTolShower
    {
        /// <summary>
        /// Returned from PopupPickTargetType; NOT_SELECTED lets a test open only the picker.
        /// </summary>
        public ESelectionType Pick;
        /// <summary>
        /// Stays null until the picker has been shown.
        /// </summary>
        public bool? PaperOffered;
        /// <summary>
        /// How many more times the ink editor chooses save-and-create-another; see
        /// PopupTargetInkEditor.
        /// </summary>
        public int CreateAnother;
        public readonly List<Target> Edited = new List<Target>();
        public bool YesNo;
        /// <summary>
        /// Defaults to Cancel, so an unexpected clash question leaves existing targets alone.
        /// </summary>
        public DialogResult YesNoCancel = DialogResult.Cancel;
        public readonly List<string> Messages = new List<string>();
        public string[] ImportFiles;
        public string ExportFile;

        /// <summary>
        /// The base class is given null as its first argument.
        /// </summary>
        public UserShower(IHandheldEventHelper device, InstrumentOptions instrumentOptions, ATS2IniFile ats2INIFile)
            : base(null, new DlgTargetInkEditorFactory(), new DlgTargetPaperEditorFactory(), device, instrumentOptions, ats2INIFile)
        {
        }

        public override ESelectionType PopupPickTargetType(bool createPaperEnabled)
        {
            PaperOffered = createPaperEnabled;
            return Pick;
        }

        /// <summary>
        /// Every editor popup records its target and reports OK without changing it.
        /// </summary>
        private DialogResult Edit(Target target)
        {
            Edited.Add(target);
            return DialogResult.OK;
        }

        public override DialogResult PopupTargetInkEditor(TargetInk targetInk, bool allowUpdateScan, bool allowSaveAndCreateAnother,
            List<EAttributeType> t, List<EAttributeType> a, List<EAttributeType> c)
        {
            // Decrements only when the editor allows it, thanks to the short-circuit. With
            // CreateAnother=1, the first call checks 1>0, sets the flag and leaves 0; the second
            // call checks 0>0, clears it and leaves -1.
            m_createAnotherTargetNext = allowSaveAndCreateAnother && CreateAnother-- > 0;
            return Edit(targetInk);
        }

        public override DialogResult PopupTargetPaperEditor(TargetPaper targetPaper, bool allowLAB, bool allowUpdateScan,
            List<EAttributeType> t, List<EAttributeType> a, List<EAttributeType> c)
        {
            return Edit(targetPaper);
        }

        public override DialogResult PopupTargetOverprintEditor(TargetOverprint target, List<EAttributeType> t, List<EAttributeType> a, List<EAttributeType> c)
        {
            return Edit(target);
        }

        public override DialogResult PopupTarget3ColorOverprintEditor(Target3ColorOverprint target, List<EAttributeType> t, List<EAttributeType> a, List<EAttributeType> c)
        {
            return Edit(target);
        }

        public override DialogResult PopupTargetGrayBalanceEditor(TargetGrayBalance target, List<EAttributeType> t, List<EAttributeType> a, List<EAttributeType> c)
        {
            return Edit(target);
        }

        public override void PopupMessageBox(string message)
        {
            // Messages are collected instead of shown, so tests can assert on their text and their
            // number.
            Messages.Add(message);
        }

        public override void PopupErrorMessageBox(Exception exception)
        {
            Messages.Add(exception.Message);
        }

        public override bool PopupYesNoMessageBox(string message, string title)
        {
            Messages.Add(message);
            return YesNo;
        }

        public override DialogResult PopupYesNoCancelMessageBox(string message, string title)
        {
            Messages.Add(message);
            return YesNoCancel;
        }

        public override string[] PopupImportFilesDialog(string fileFilter, string libraryType, string directory)
        {
            // Null unless a test has set it.
            return ImportFiles;
        }

        public override string PopupExportFileDialogWithDefaultFileName(string fileFilter, string defaultFileName)
        {
            return ExportFile;
        }
    }

    /// <summary>
    /// The user at the host's name dialog: types the next name (and the Lab values into DlgNameAndLAB), waits for the
    /// instrument's measurement in DlgNameAndMeasureTarget, and confirms; with no name left, cancels.
    /// </summary>
    public class UserNameShower : IGoodItemNameInformationShower
    {
        /// <summary>
        /// Each successful Show dequeues one name; an empty queue means the user cancels.
        /// </summary>
        public readonly Queue<string> Names = new Queue<string>();
        public CIELABCOORD? Lab;
        /// <summary>
        /// Counts every call, including those that throw or cancel.
        /// </summary>
        public int Shown;
        /// <summary>What else the user does in the dialog before confirming.</summary>
        public Action<Form> Also;
        /// <summary>The dialog fails as it shows.</summary>
        public Exception Fails;

        public void Type(params string[] names)
        {
            foreach (string name in names)
            {
                Names.Enqueue(name);
            }
        }

        /// <summary>
        /// Order: count the call, throw Fails, cancel when no names are left, fill in Lab, wait for
        /// the measurement, run Also, and only then set the name and confirm.
        /// </summary>
        public bool Show(INameUserControl nameUserControl)
        {
            Shown++;
            if (Fails != null)
            {
                throw Fails;
            }
            Form form = ((Control)nameUserControl).FindForm();
            if (Names.Count == 0)
            {
                return false;
            }
            if (form is DlgNameAndLAB && Lab.HasValue)
            {
                // Takes the first three NumericUpDowns in depth-first order as L, a and b; a value
                // outside a field's Minimum..Maximum makes Value throw
                // ArgumentOutOfRangeException.
                NumericUpDown[] fields = Host.FindAll<NumericUpDown>(form).ToArray();
                fields[0].Value = (decimal)Lab.Value.L;
                fields[1].Value = (decimal)Lab.Value.a;
                fields[2].Value = (decimal)Lab.Value.b;
            }
            if (form is DlgNameAndMeasureTarget)
            {
                Control ok = Host.Find<Control>(form, "m_btnOK");
                // Shown modeless, with messages pumped for up to 5 seconds in 10 ms sleeps, so the
                // device's measurement can arrive and enable OK.
                form.Show();
                Stopwatch waited = Stopwatch.StartNew();
                while (!ok.Enabled && waited.ElapsedMilliseconds < 5000)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                // Hidden before the assertion so a missing measurement does not leave the window
                // open.
                form.Hide();
                Assert.IsTrue(ok.Enabled, "no measurement arrived");
            }
            if (Also != null)
            {
                Also(form);
            }
            // The name is set last, so Also sees the dialog before it is named.
            nameUserControl.ItemName = Names.Dequeue();
            return true;
        }
    }

    /// <summary>The host's paper-information tool: notes the station's button mode it was launched in.</summary>
    public class PaperInfoTool : MeasureCapricornPaperInfoLauncher
    {
        /// <summary>
        /// The same object as Host.MeasurementMode, so Launch records the mode the controller set.
        /// </summary>
        private readonly ICapricornMeasurementMode m_mode;
        public readonly List<EStationButtonMode> Launched = new List<EStationButtonMode>();
        public bool MeasuringInBackground;

        public PaperInfoTool(string measurementFile, ICapricornMeasurementMode mode) : base(measurementFile)
        {
            m_mode = mode;
        }

        public override void Launch()
        {
            // Nothing is actually launched; only the station button mode at the time of the call
            // is recorded.
            Launched.Add(m_mode.StationButtonMode);
        }

        public override IPaperMeasurementListener HandlePaperMeasurementsInBackground()
        {
            IPaperMeasurementListener listener = base.HandlePaperMeasurementsInBackground();
            // Set only after the base call returns, so it stays false if the base call throws.
            MeasuringInBackground = true;
            return listener;
        }

        public override void DisableBackgroundPaperMeasurements()
        {
            // Cleared before the base call, so it reads false even if the base call throws.
            MeasuringInBackground = false;
            base.DisableBackgroundPaperMeasurements();
        }
    }
}
