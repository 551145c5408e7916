/*
 * One test per editor task, each driving the default host without an instrument, with an empty
 * "Lib" library created before every test. Each test sets the scripted user's answers, fires one
 * of the panel's button events, and then checks the targets read back from disk and the names the
 * panel lists. The measurement test swaps in its own host that has an instrument. Other libraries
 * it needs are created as plain folders. Teardown disposes the host, which fails the test if any
 * window was left unanswered.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ATSIICore;
using ATSIICore.Targets;
using NUnit.Framework;
using TarTolEditor.UI;
using XRite.ColorEnumerations.ColorStructs;

namespace TarTolEditor.Test
{
    /// <summary>The editor's tasks, each driven as the user drives it, over a temporary data folder.</summary>
    [TestFixture]
    public class TestLibraryEditor
    {
        /// <summary>
        /// A new host for each test, so every test starts with an empty folder.
        /// </summary>
        private Host host;

        [SetUp]
        public void SetUp()
        {
            host = new Host();
            Directory.CreateDirectory(Path.Combine(host.Folder, "Lib"));
        }

        [TearDown]
        public void TearDown()
        {
            // Dispose also asserts that no window was left unanswered, so that check runs after
            // every test.
            host.Dispose();
        }

        /// <summary>
        /// Allows a tolerance of 0.01 on each Lab component.
        /// </summary>
        public static void AssertLab(CIELABCOORD expected, Target target)
        {
            CIELABCOORD lab = target.TargetColor.ColorData.GetLab();
            Assert.AreEqual(expected.L, lab.L, 0.01);
            Assert.AreEqual(expected.a, lab.a, 0.01);
            Assert.AreEqual(expected.b, lab.b, 0.01);
        }

        /// <summary>
        /// Stored before Select, so the reload in Select lists them.
        /// </summary>
        private void AddCmy()
        {
            host.AddInk("Lib", "Cyan", 55, -37, -50);
            host.AddInk("Lib", "Magenta", 48, 74, -3);
            host.AddInk("Lib", "Yellow", 89, -5, 93);
        }

        [Test]
        public void test_Browse()
        {
            AddCmy();
            host.Store(host.Model.GenerateDefaultTargetOverprintForTargetColor(TargetColor.CreateOverprint("Lib",
                "Cyan", "Lib", Host.Lab(55, -37, -50), "Magenta", "Lib", Host.Lab(48, 74, -3))));
            Directory.CreateDirectory(Path.Combine(host.Folder, "Empty"));

            host.Select("Empty");
            // Both folders appear as libraries, even the empty one, in the order the assertion
            // expects.
            Assert.AreEqual(new[] { "Empty", "Lib" }, host.Listed(0));
            // With nothing listed there is no target to edit, so only Create is enabled.
            CollectionAssert.IsEmpty(host.Listed(1));
            Assert.IsTrue(host.IsEnabled("Create"));
            Assert.IsFalse(host.IsEnabled("Edit"));

            host.Select("Lib", "Cyan + Magenta");
            Assert.AreEqual(new[] { "Cyan", "Cyan + Magenta", "Magenta", "Yellow" }, host.Listed(1));
            Assert.IsTrue(host.IsEnabled("Edit") && host.IsEnabled("Delete"));
            // An overprint can be edited and deleted, but not renamed, duplicated or exported; the
            // solid "Magenta" allows all of these.
            Assert.IsFalse(host.IsEnabled("Rename") || host.IsEnabled("Duplicate") || host.IsEnabled("Export"));

            host.Select("Lib", "Magenta");
            Assert.IsTrue(host.IsEnabled("Rename") && host.IsEnabled("Duplicate") && host.IsEnabled("Export"));
        }

        [Test]
        public void test_CreateInkByNameAndLab_SaveAndCreateAnother()
        {
            host.Select("Lib");
            host.Shower.Pick = ESelectionType.INK;
            // One create-another: the first editor asks for a second ink, and the second editor
            // stops. Both inks take the same Lab and the names "Cyan" and then "Cyan 2".
            host.Shower.CreateAnother = 1;
            host.NameShower.Lab = new CIELABCOORD(55, -37, -50);
            host.NameShower.Type("Cyan", "Cyan 2");

            host.Buttons.FireCreateEvent();

            Assert.IsInstanceOf<TargetInk>(host.Stored("Lib", "Cyan"));
            AssertLab(new CIELABCOORD(55, -37, -50), host.Stored("Lib", "Cyan"));
            Assert.IsInstanceOf<TargetInk>(host.Stored("Lib", "Cyan 2"));
            Assert.AreEqual(new[] { "Cyan", "Cyan 2" }, host.Listed(1));
        }

        [Test]
        public void test_CreateInkByMeasurement()
        {
            // The default host is disposed first, so its timer and folder are cleaned up before
            // the measuring host replaces it.
            host.Dispose();
            host = new Host(true, false, false);
            // SetUp ran against the old host, so "Lib" has to be created again in the new folder.
            Directory.CreateDirectory(Path.Combine(host.Folder, "Lib"));
            host.Select("Lib");
            host.Shower.Pick = ESelectionType.INK;
            host.NameShower.Type("Measured");

            host.Buttons.FireCreateEvent();

            Target ink = host.Stored("Lib", "Measured");
            Assert.IsInstanceOf<TargetInk>(ink);
            Assert.IsTrue(ink.TargetColor.ColorData.IsD65ReflsAvailable());
            // The expected Lab comes from the same spectrum the measurement file holds, converted
            // through ColorData.
            AssertLab(new ColorData(Host.CyanSpectrum(), ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS).GetLab(), ink);
        }

        [Test]
        public void test_CreatePaperByNameAndLab()
        {
            host.Select("Lib");
            host.Shower.Pick = ESelectionType.PAPER;
            host.NameShower.Lab = new CIELABCOORD(93, 1, -4);
            host.NameShower.Type("Gloss");

            host.Buttons.FireCreateEvent();

            Assert.IsInstanceOf<TargetPaper>(host.Stored("Lib", "Gloss"));
            AssertLab(new CIELABCOORD(93, 1, -4), host.Stored("Lib", "Gloss"));
            Assert.AreEqual(new[] { "Gloss" }, host.Listed(1));
        }

        [Test]
        public void test_CreateTwoColorOverprint()
        {
            AddCmy();
            host.Select("Lib");
            host.Shower.Pick = ESelectionType.TWO_COLOR_OVERPRINT;
            // Queued before the event, because the overprint dialog opens modally while
            // FireCreateEvent runs.
            host.PickInOverprintDialog("Magenta", "Yellow");

            host.Buttons.FireCreateEvent();

            // The overprint is named after its inks joined with " + ".
            Assert.IsInstanceOf<TargetOverprint>(host.Stored("Lib", "Magenta + Yellow"));
            CollectionAssert.Contains(host.Listed(1), "Magenta + Yellow");
        }

        [Test]
        public void test_CreateThreeColorOverprint()
        {
            AddCmy();
            host.Select("Lib");
            host.Shower.Pick = ESelectionType.THREE_COLOR_OVERPRINT;
            host.PickInOverprintDialog("Cyan", "Magenta", "Yellow");

            host.Buttons.FireCreateEvent();

            Assert.IsInstanceOf<Target3ColorOverprint>(host.Stored("Lib", "Cyan + Magenta + Yellow"));
        }

        [Test]
        public void test_CreateGrayBalance123_WithTintsFromSettings()
        {
            AddCmy();
            // Written after the host is built but before any gray balance is created; each line
            // gives the three tint percentages for one gray balance level.
            File.WriteAllLines(Path.Combine(host.Folder, "DefaultSettings.ini"), new[] { "GrayBalance1=51,41,42", "GrayBalance2=26,20,21", "GrayBalance3=76,67,68" });
            host.Select("Lib");
            foreach (ESelectionType type in new[] { ESelectionType.GRAY_BALANCE_1, ESelectionType.GRAY_BALANCE_2, ESelectionType.GRAY_BALANCE_3 })
            {
                host.Shower.Pick = type;
                // Each creation opens its own dialog, so one pick is queued per level.
                host.PickInOverprintDialog("Cyan", "Magenta", "Yellow");
                host.Buttons.FireCreateEvent();
            }

            // The '%' in these names is escaped by FileOf when the file is looked up.
            Assert.IsInstanceOf<TargetGrayBalance>(host.Stored("Lib", "Cyan 51% + Magenta 41% + Yellow 42%"));
            Assert.IsInstanceOf<TargetGrayBalance>(host.Stored("Lib", "Cyan 26% + Magenta 20% + Yellow 21%"));
            Assert.IsInstanceOf<TargetGrayBalance>(host.Stored("Lib", "Cyan 76% + Magenta 67% + Yellow 68%"));
        }

        [Test]
        public void test_EditStoresTheEditedTarget()
        {
            host.AddInk("Lib", "Cyan", 55, -37, -50);
            // Back-dated to 2000, so any rewrite shows up as a later year.
            File.SetLastWriteTime(host.FileOf("Lib", "Cyan"), new DateTime(2000, 1, 1));
            host.Select("Lib", "Cyan");

            host.Buttons.FireEditEvent();

            Assert.AreEqual("Cyan", host.Shower.Edited.Single().TargetColor.ColorName);
            // The shower changes nothing, so a later year only shows that the edited target was
            // written back.
            Assert.Greater(File.GetLastWriteTime(host.FileOf("Lib", "Cyan")).Year, 2000);
        }

        [Test]
        public void test_DeleteAsksFirst()
        {
            host.AddInk("Lib", "Cyan", 55, -37, -50);
            host.Select("Lib", "Cyan");

            // Answering No shows the question once and keeps the file.
            host.Shower.YesNo = false;
            host.Buttons.FireDeleteEvent();
            StringAssert.Contains("[ Cyan ] in library [ Lib ] will be permanently deleted", host.Shower.Messages.Single());
            Assert.IsNotNull(host.Stored("Lib", "Cyan"));

            host.Shower.YesNo = true;
            host.Buttons.FireDeleteEvent();
            Assert.IsNull(host.Stored("Lib", "Cyan"));
            CollectionAssert.IsEmpty(host.Listed(1));
        }

        [Test]
        public void test_DuplicateUnderNewName()
        {
            host.AddInk("Lib", "Cyan", 55, -37, -50);
            host.Select("Lib", "Cyan");
            host.NameShower.Type("Cyan Copy");

            host.Buttons.FireDuplicateEvent();

            TargetInk copy = (TargetInk)host.Stored("Lib", "Cyan Copy");
            AssertLab(new CIELABCOORD(55, -37, -50), copy);
            // The tint name follows the copy's new name: "Cyan Copy" at 50 gives "Cyan Copy 50%".
            Assert.AreEqual("Cyan Copy 50%", copy.GetTintTargetColor(50).ColorName);
            Assert.AreEqual("Cyan Copy", copy.GetTintTargetColor(50).Color1.ColorName);
            Assert.AreEqual(new[] { "Cyan", "Cyan Copy" }, host.Listed(1));
        }

        [Test]
        public void test_Rename()
        {
            host.AddInk("Lib", "Cyan", 55, -37, -50);
            host.Select("Lib", "Cyan");
            host.NameShower.Type("Process Cyan");

            host.Buttons.FireRenameEvent();

            Assert.IsNull(host.Stored("Lib", "Cyan"));
            Assert.AreEqual("Process Cyan", host.Stored("Lib", "Process Cyan").TargetColor.ColorName);
            Assert.AreEqual(new[] { "Process Cyan" }, host.Listed(1));
        }

        [Test]
        public void test_ImportOldFileWithoutStandardAndD65()
        {
            string file = Path.Combine(host.Folder, "old.tt");
            host.Serializer.Serialize(host.Model.GenerateDefaultTargetInkForTargetColor(TargetColor.CreateSolid("Old Cyan", "Elsewhere", Host.Lab(55, -37, -50))), file);
            // Removes m_standard and m_darrD65Refls elements, either self-closing or with
            // text-only content; \1 makes the closing tag match the opening one.
            string text = Regex.Replace(File.ReadAllText(file), "<(m_standard|m_darrD65Refls)[^>]*?(/>|>[^<]*</\\1>)", "");
            StringAssert.DoesNotContain("m_standard", text);
            File.WriteAllText(file, text);
            host.Select("Lib");
            host.Shower.ImportFiles = new[] { file };

            host.Buttons.FireImportEvent();

            Target imported = host.Stored("Lib", "Old Cyan");
            // The import takes the selected library, not the "Elsewhere" stored in the file.
            Assert.AreEqual("Lib", imported.TargetColor.ColorGroupName);
            Assert.AreEqual(EStandardType.NONE, imported.TargetColor.StandardType);
            Assert.IsFalse(imported.TargetColor.ColorData.IsD65ReflsAvailable());
            Assert.AreEqual(new[] { "Old Cyan" }, host.Listed(1));
        }

        [Test]
        public void test_ExportAndImportIntoAnotherLibrary()
        {
            host.AddInk("Lib", "Cyan", 55, -37, -50);
            Directory.CreateDirectory(Path.Combine(host.Folder, "Other"));
            host.Select("Lib", "Cyan");
            host.Shower.ExportFile = Path.Combine(host.Folder, "exported.tt");

            host.Buttons.FireExportEvent();

            AssertLab(new CIELABCOORD(55, -37, -50), host.Serializer.Deserialize(host.Shower.ExportFile));
            host.Select("Other");
            host.Shower.ImportFiles = new[] { host.Shower.ExportFile };
            host.Buttons.FireImportEvent();
            // Importing into "Other" rewrites the group name to the selected library.
            Assert.AreEqual("Other", host.Stored("Other", "Cyan").TargetColor.ColorGroupName);
            Assert.AreEqual(new[] { "Cyan" }, host.Listed(1));
        }

        [Test]
        public void test_ReportSaysThereIsNoReportingTool()
        {
            host.AddInk("Lib", "Cyan", 55, -37, -50);
            host.Select("Lib", "Cyan");

            host.Buttons.FireReportEvent();

            Assert.AreEqual(new[] { "There is currently no reporting tool" }, host.Shower.Messages);
        }

        [Test]
        public void test_LaunchInkAndPaperCreateSequenceReturnTheNewName()
        {
            // "White" already exists in "Other", and the selected library is "Lib".
            host.Store(host.Model.GenerateDefaultTargetPaperForTargetColor(TargetColor.CreatePaper("White", "Other", Host.Lab(95, 0, -2))));
            host.Select("Lib");
            host.NameShower.Lab = new CIELABCOORD(50, 10, 10);
            // The second launch is offered "White" first; that clashes in "Other", so it is
            // refused with one message and the dialog asks again, which takes "New Paper".
            host.NameShower.Type("New Ink", "White", "New Paper");

            // Library index 1 is "Other", the second name in the library list, so both targets are
            // stored there although "Lib" is selected.
            Assert.AreEqual("New Ink", host.Controller.LaunchSolidInkCreateSequence(null, 1));
            Assert.AreEqual("New Paper", host.Controller.LaunchPaperCreateSequence(null, 1));

            Assert.IsInstanceOf<TargetInk>(host.Stored("Other", "New Ink"));
            Assert.IsInstanceOf<TargetPaper>(host.Stored("Other", "New Paper"));
            // a name the given library already has is refused, not overwritten
            Assert.AreEqual(1, host.Shower.Messages.Count);
            AssertLab(new CIELABCOORD(95, 0, -2), host.Stored("Other", "White"));
            // After the launches, the selection is back on "Lib", whose target list is still
            // empty.
            Assert.AreEqual(0, host.Model.SelectedLibraryIndex);
            CollectionAssert.IsEmpty(host.Listed(1));

            // a failing name dialog still brings back the shown library and the shower's parent
            host.NameShower.Fails = new IOException("The name dialog failed");
            // With the panel as parent, the failure ends in an empty name and the exception's
            // message in the shower.
            Assert.AreEqual(string.Empty, host.Controller.LaunchSolidInkCreateSequence(host.Panel, 1));
            Assert.AreEqual("The name dialog failed", host.Shower.Messages.Last());
            Assert.AreEqual(0, host.Model.SelectedLibraryIndex);
            CollectionAssert.IsEmpty(host.Listed(1));
            Assert.IsNull(host.Shower.Parent);
        }
    }
}
