/*
 * Tests the rules behind the editor's tasks: ink-well order in the three-color dialog, refused
 * names, import clashes and import errors, the Capricorn station's button modes, and when paper is
 * offered. Each host-based test builds its own Host with "Lib" inside a using block, so the check
 * for windows left unanswered runs when the block ends. The first test drives the dialog and its
 * logic directly, without a host.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using ATSIICore;
using ATSIICore.DefaultSettings;
using ATSIICore.Targets;
using NUnit.Framework;
using TarTolEditor.UI;
using XRite.ColorEnumerations.ColorStructs;
using XRite.UI.Control;
using XRite.UI.Scalable.Control;

namespace TarTolEditor.Test
{
    /// <summary>The rules and error paths that the editor's tasks rest on.</summary>
    [TestFixture]
    public class TestLibraryEditorRules
    {
        private static Host NewHost(bool measurement, bool isCapricorn, bool isDensityOnly)
        {
            Host host = new Host(measurement, isCapricorn, isDensityOnly);
            Directory.CreateDirectory(Path.Combine(host.Folder, "Lib"));
            return host;
        }

        [Test]
        public void test_OverprintDialogAndLogic_InkWellOrderAllFilledLabelsNoColourLoaded()
        {
            // Three solids with the same Lab, so only their names tell them apart.
            ArrayList solids = new ArrayList(new[] { "Cyan", "Magenta", "Yellow" }.Select(n => TargetColor.CreateSolid(n, "Lib", Host.Lab(50, 0, 0))).ToArray());
            CreateOverprintBusinessLogic logic = new CreateGrayBalanceBusinessLogic(solids, new GrayBalanceTintValues(50, 40, 30));
            using (DlgCreate3ColorOverprint dialog = new DlgCreate3ColorOverprint())
            {
                dialog.SetModel(logic);
                // The well labels show the tints in bottom, top, third order: 50%, 40% and 30%.
                Assert.AreEqual(new[] { "50%", "40%", "30%" }, new[] { "m_lblInkWellBottom", "m_lblInkWellTop", "m_lblInkWell3" }.Select(n => Host.Find<Control>(dialog, n).Text));
                // Before any color is chosen, the logic has no target color to give.
                Assert.Throws<ApplicationException>(() => logic.GetTargetColor(), "No TargetColor was loaded");
                CtrlScalableListBox list = Host.Find<CtrlScalableListBox>(dialog, "m_lbTargetColor");
                Control ok = Host.Find<Control>(dialog, "m_btnOK");

                // After the top well is chosen, Yellow and then Cyan are selected; OK stays
                // disabled while a well is still empty.
                Host.Click(Host.Find<Control>(dialog, "m_btnInkWellTop"));
                list.SelectListBoxIndex(2);
                list.SelectListBoxIndex(0);
                Assert.IsFalse(ok.Enabled);
                // Filling the bottom well with Magenta enables OK, and the name lists the wells
                // bottom, top, third with their tints.
                Host.Click(Host.Find<Control>(dialog, "m_btnInkWellBottom"));
                list.SelectListBoxIndex(1);

                Assert.IsTrue(ok.Enabled);
                Assert.AreEqual("Magenta 50% + Yellow 40% + Cyan 30%", logic.GetTargetColor().ColorName);
            }
            CreateOverprintBusinessLogic two = new CreateOverprintBusinessLogic(solids);
            Assert.IsFalse(two.HasInkWellLabels());
            // The two-color logic has no well labels and rejects well 2 with ArgumentException.
            Assert.Throws<ArgumentException>(() => two.SelectInkWell(2));
        }

        [Test]
        public void test_InvalidOrClashingName_IsAskedAgainOrRefused()
        {
            using (Host host = NewHost(false, false, false))
            {
                host.AddInk("Lib", "Cyan", 55, -37, -50);
                host.AddInk("Lib", "Magenta", 48, 74, -3);
                host.Select("Lib", "Cyan");
                // "magenta" clashes with "Magenta" by case alone, and "Bad/Name" holds a slash;
                // both are refused.
                host.NameShower.Type("magenta", "Bad/Name");

                host.Buttons.FireDuplicateEvent();

                // Three calls: the two refused names, then a third with no name left, which
                // cancels the duplicate.
                Assert.AreEqual(3, host.NameShower.Shown);
                Assert.AreEqual(2, host.Shower.Messages.Count(m => m.Contains("cannot be used")));
                CollectionAssert.IsEmpty(host.Shower.Edited);

                host.Store(host.Model.GenerateDefaultTargetOverprintForTargetColor(TargetColor.CreateOverprint("Lib",
                    "Cyan", "Lib", Host.Lab(55, -37, -50), "Magenta", "Lib", Host.Lab(48, 74, -3))));
                host.Select("Lib");
                host.Shower.Pick = ESelectionType.TWO_COLOR_OVERPRINT;
                host.PickInOverprintDialog("Cyan", "Magenta");
                host.Buttons.FireCreateEvent();

                StringAssert.Contains("Target named [ Cyan + Magenta ] already exists", host.Shower.Messages.Last());
                CollectionAssert.IsEmpty(host.Shower.Edited);
                // Only Cyan, Magenta and the overprint stored earlier are in the folder; the
                // clashing overprint was neither edited nor written.
                Assert.AreEqual(3, Directory.GetFiles(Path.Combine(host.Folder, "Lib")).Length);
            }
        }

        [Test]
        public void test_ImportClash_CancelRenameOverwrite()
        {
            using (Host host = NewHost(false, false, false))
            {
                host.AddInk("Lib", "Cyan", 55, -37, -50);
                string file = Path.Combine(host.Folder, "import.tt");
                host.Serializer.Serialize(host.Model.GenerateDefaultTargetInkForTargetColor(TargetColor.CreateSolid("Cyan", "X", Host.Lab(60, -30, -40))), file);
                host.Select("Lib");
                host.Shower.ImportFiles = new[] { file };

                // The same import file is reused for all three answers: Cancel keeps the existing
                // Lab.
                host.Shower.YesNoCancel = DialogResult.Cancel;
                host.Buttons.FireImportEvent();
                StringAssert.Contains("Target already exists in library [ Lib ] named [ Cyan ]", host.Shower.Messages.Single());
                TestLibraryEditor.AssertLab(new CIELABCOORD(55, -37, -50), host.Stored("Lib", "Cyan"));

                // No asks for a new name and keeps both targets.
                host.Shower.YesNoCancel = DialogResult.No;
                host.NameShower.Type("Cyan Imported");
                host.Buttons.FireImportEvent();
                TestLibraryEditor.AssertLab(new CIELABCOORD(60, -30, -40), host.Stored("Lib", "Cyan Imported"));
                TestLibraryEditor.AssertLab(new CIELABCOORD(55, -37, -50), host.Stored("Lib", "Cyan"));

                // Yes overwrites the existing "Cyan" with the imported Lab.
                host.Shower.YesNoCancel = DialogResult.Yes;
                host.Buttons.FireImportEvent();
                TestLibraryEditor.AssertLab(new CIELABCOORD(60, -30, -40), host.Stored("Lib", "Cyan"));
                Assert.AreEqual(new[] { "Cyan", "Cyan Imported" }, host.Listed(1));
            }
        }

        [Test]
        public void test_ImportErrors_AreReportedAndNothingIsStored()
        {
            using (Host host = NewHost(false, false, false))
            {
                // Four failing files: plain text, a SOAP file of another type, an overprint, and
                // an ink whose name contains a colon.
                string notTarget = Path.Combine(host.Folder, "text.tt");
                File.WriteAllText(notTarget, "not a target");
                string noTarget = Path.Combine(host.Folder, "settings.tt");
                using (FileStream stream = File.Create(noTarget))
                {
                    new SoapFormatter().Serialize(stream, new GrayBalanceTintValues(50, 40, 40));
                }
                string overprint = Path.Combine(host.Folder, "overprint.tt");
                host.Serializer.Serialize(host.Model.GenerateDefaultTargetOverprintForTargetColor(TargetColor.CreateOverprint("Lib",
                    "Cyan", "Lib", Host.Lab(55, -37, -50), "Magenta", "Lib", Host.Lab(48, 74, -3))), overprint);
                string badName = Path.Combine(host.Folder, "badname.tt");
                host.Serializer.Serialize(host.Model.GenerateDefaultTargetInkForTargetColor(TargetColor.CreateSolid("Bad:Name", "Lib", Host.Lab(50, 0, 0))), badName);
                host.Select("Lib");
                host.Shower.ImportFiles = new[] { notTarget, noTarget, overprint, badName };
                string[] reported = new string[4];
                for (int i = 0; i < 4; i++)
                {
                    // Copied into the loop body, so each closure writes its own slot of reported.
                    int index = i;
                    // One error dialog is answered per file: its single label is read, and the
                    // single button in its panel is clicked.
                    host.OnNextDialog<DlgError>(dialog =>
                    {
                        reported[index] = dialog.Controls.OfType<Label>().Single().Text;
                        dialog.Controls.OfType<Panel>().Single().Controls.OfType<Button>().Single().PerformClick();
                    });
                }

                host.Buttons.FireImportEvent();

                for (int i = 0; i < 4; i++)
                {
                    // Every report starts with the path of the file that failed, in the order the
                    // files were given.
                    StringAssert.StartsWith("Could not import [ " + host.Shower.ImportFiles[i] + " ]", reported[i]);
                }
                StringAssert.EndsWith("No target found in file", reported[1]);
                StringAssert.EndsWith("Only imports of Inks and Paper are allowed.", reported[2]);
                StringAssert.EndsWith("Error on target name [Bad:Name]", reported[3]);
                // None of the four files left a target in "Lib".
                CollectionAssert.IsEmpty(host.Listed(1));
            }
        }

        [Test]
        public void test_Capricorn_PaperMeasuredByStation_InkDialogMeasuresPaperInfo()
        {
            using (Host host = NewHost(true, true, false))
            {
                host.Select("Lib");
                EStationButtonMode? modeInDialog = null;
                // Records the station button mode while the name dialog is open.
                host.NameShower.Also = form => modeInDialog = host.MeasurementMode.StationButtonMode;
                host.Shower.Pick = ESelectionType.PAPER;
                host.NameShower.Type("Station Paper");

                host.Buttons.FireCreateEvent();

                Target paper = host.Stored("Lib", "Station Paper");
                Assert.IsInstanceOf<TargetPaper>(paper);
                Assert.IsTrue(paper.TargetColor.ColorData.IsD65ReflsAvailable());
                TestLibraryEditor.AssertLab(new ColorData(Host.CyanSpectrum(), ATSIIConstants.ILLUMOBS, ATSIIConstants.EDENSITYSTATUS).GetLab(), paper);
                // The mode is MeasurePaper while the paper's name dialog is open and goes back to
                // Default afterwards.
                Assert.AreEqual(EStationButtonMode.MeasurePaper, modeInDialog);
                Assert.AreEqual(EStationButtonMode.Default, host.MeasurementMode.StationButtonMode);

                // Clicking measure-paper in the ink's name dialog launches the paper-info tool
                // once, in MEASURE_AUTO_PAPER mode.
                host.NameShower.Also = form => Host.Click(Host.Find<Control>(form, "m_btnMeasurePaper"));
                host.Shower.Pick = ESelectionType.INK;
                host.NameShower.Type("Station Ink");
                host.Buttons.FireCreateEvent();

                Assert.AreEqual(new[] { EStationButtonMode.MEASURE_AUTO_PAPER }, host.PaperInfo.Launched);
                Assert.AreEqual(EStationButtonMode.Default, host.MeasurementMode.StationButtonMode);
                Assert.IsInstanceOf<TargetInk>(host.Stored("Lib", "Station Ink"));

                // a failing name dialog stops the station's paper measurements in the background
                host.NameShower.Fails = new IOException("The name dialog failed");
                host.Shower.Pick = ESelectionType.PAPER;
                host.Buttons.FireCreateEvent();
                Assert.AreEqual("The name dialog failed", host.Shower.Messages.Last());
                // After the failure, background paper measuring is switched off and the mode is
                // back to Default.
                Assert.IsFalse(host.PaperInfo.MeasuringInBackground);
                Assert.AreEqual(EStationButtonMode.Default, host.MeasurementMode.StationButtonMode);
            }
        }

        [Test]
        public void test_DensityOnly_NoPaperOnAConnectedCapricorn_InkByNameAndLab()
        {
            // Each triple holds the Capricorn flag, the density-only flag and whether paper is
            // expected: only a density-only Capricorn is not offered paper.
            foreach (bool[] hostAndPaperOffered in new[] { new[] { true, true, false }, new[] { true, false, true }, new[] { false, true, true } })
            {
                using (Host host = NewHost(true, hostAndPaperOffered[0], hostAndPaperOffered[1]))
                {
                    host.Select("Lib");
                    // NOT_SELECTED only opens the picker, so the flag it received can be checked
                    // without creating anything.
                    host.Shower.Pick = ESelectionType.NOT_SELECTED;
                    host.Buttons.FireCreateEvent();
                    Assert.AreEqual(hostAndPaperOffered[2], host.Shower.PaperOffered);
                    // In the density-only cases, an ink is still created from the typed Lab
                    // without any message.
                    if (hostAndPaperOffered[1])
                    {
                        host.Shower.Pick = ESelectionType.INK;
                        host.NameShower.Lab = new CIELABCOORD(50, 60, 0);
                        host.NameShower.Type("Density Ink");
                        host.Buttons.FireCreateEvent();
                        CollectionAssert.IsEmpty(host.Shower.Messages);
                        TestLibraryEditor.AssertLab(new CIELABCOORD(50, 60, 0), host.Stored("Lib", "Density Ink"));
                    }
                }
            }
        }
    }
}
