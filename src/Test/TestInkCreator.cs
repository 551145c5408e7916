/*
 * NUnit tests for InkCreator, written with the Rhino Mocks record, replay and verify cycle on
 * strict mocks. Each test records the calls it expects, PrepareToPlay switches to replay and
 * builds the creator, and the teardown checks that every recorded call happened. The three cases
 * cover plain mode and Capricorn mode with the handheld connected or not. In all of them the
 * creator gets a dialog from the factory and shows its name control. It then builds a solid target
 * color from the item name, the selected color group and the color data, and returns the library's
 * default ink for that color.
 */
using System;
using ATSIICore;
using ATSIICore.Targets;
using ATSIICore.Test;
using LibraryUI;
using NUnit.Framework;
using Rhino.Mocks;
using Is = Rhino.Mocks.Constraints.Is;
using TarTolEditor.Data;
using TarTolEditor.UI;
using XRite.Test;

namespace TarTolEditor.Test
{
    [TestFixture]
    public class TestInkCreator
    {
        /// <summary>
        /// A new repository is made for each test, and Setup creates every collaborator mock in
        /// record mode, so a test must add its expectations before calling PrepareToPlay.
        /// </summary>
        private MockRepository mocks;
        private InkCreator target;

        private IGoodItemNameInformationShower goodShower;
        private INameAndColorDataFactory factory;
        private TargetColorUtility targetColorUtility;
        private Handheld.IHandheldConnectionStatus connectionStatus;
        private ICapricornMeasurementMode measurementMode;
        private ATSIICore.CapricornPaperInfo.MeasureCapricornPaperInfoLauncher measureCapricornPaperInfoLauncherMock;

        [SetUp]
        public void Setup()
        {
            mocks = new MockRepository();

            factory = mocks.CreateMock<INameAndColorDataFactory>();
            goodShower = mocks.CreateMock<IGoodItemNameInformationShower>();
            targetColorUtility = mocks.CreateMock<TargetColorUtility>();
            connectionStatus = mocks.CreateMock<Handheld.IHandheldConnectionStatus>();
            measurementMode = mocks.CreateMock<ICapricornMeasurementMode>();
            measureCapricornPaperInfoLauncherMock = mocks.CreateMock<ATSIICore.CapricornPaperInfo.MeasureCapricornPaperInfoLauncher>();
        }

        [TearDown]
        public void Teardown()
        {
            // Runs after each test and fails it if any recorded expectation was not met. Because
            // the mocks are strict, any call that was not recorded already fails during replay.
            mocks.VerifyAll();
        }

        /// <summary>
        /// Must be called only after all expectations are recorded. ReplayAll ends recording before
        /// the creator is built, so any call made in its constructor is also checked. The flag
        /// selects Capricorn behaviour.
        /// </summary>
        private void PrepareToPlay(Boolean isCapricorn)
        {
            mocks.ReplayAll();

            target = new InkCreator(factory, goodShower, targetColorUtility, isCapricorn, connectionStatus, measurementMode, measureCapricornPaperInfoLauncherMock);
        }

        [Test]
        public void test_CreateInks()
        {
           LibraryModelTarTol libraryModel = mocks.CreateMock<LibraryModelTarTol>();
            INameAndColorData nameColor = mocks.CreateMock<INameAndColorData>();
            // The constraints replace the literal arguments: the model must be the same instance,
            // the second argument is ignored, and the third must be false, matching the
            // non-Capricorn creator.
            Expect.Call(factory.GetNameAndColorData(libraryModel,null, false)).Constraints(Is.Same(libraryModel), Is.Anything(), Is.Equal(false)).Return(nameColor);
            INameUserControl control = mocks.CreateMock<INameUserControl>();
            Expect.Call(nameColor.NameUserControl).Return(control);
            // Show returns true here, and the creation steps recorded below are expected to follow
            // it.
            Expect.Call(goodShower.Show(control)).Return(true);

            ColorData colorData = mocks.CreateMock<ColorData>();
            TargetColor targetColor = mocks.CreateMock<TargetColor>();
            // The ink name comes from the control, the group name from the model and the color
            // data from the dialog. CreateSolid matches only with exactly these three values.
            Expect.Call(control.ItemName).Return("itemName");
            Expect.Call(libraryModel.GetSelectedColorGroupName()).Return("library");
            Expect.Call(nameColor.GetColorData()).Return(colorData);
            Expect.Call(targetColorUtility.CreateSolid("itemName", "library", colorData)).Return(targetColor);

            TargetInk expectedInk = mocks.CreateMock<TargetInk>();
            Expect.Call(libraryModel.GenerateDefaultTargetInkForTargetColor(targetColor)).Return(expectedInk);

            PrepareToPlay(false);

            // CreateInks is called with a null second argument and must return the very ink
            // instance the model produced.
            Assert.AreSame(expectedInk, target.CreateInks(libraryModel, null));
        }

        [Test]
        public void test_CreateInksCapricornConnected()
        {
            LibraryModelTarTol libraryModel = mocks.CreateMock<LibraryModelTarTol>();
            // In Capricorn mode the factory is asked with the flag true and returns a dialog that
            // can also measure paper.
            INameAndMeasureTarget nameColor = mocks.CreateMock<INameAndMeasureTarget>();
            Expect.Call(factory.GetNameAndColorData(libraryModel, null, true)).Constraints(Is.Same(libraryModel), Is.Anything(), Is.Equal(true)).Return(nameColor);
            INameUserControl control = mocks.CreateMock<INameUserControl>();
            Expect.Call(nameColor.NameUserControl).Return(control);
            // Two connection checks are recorded, one before Show and one after it. Each
            // Expect.Call allows one call by default, so the creator must read IsDeviceConnected
            // exactly twice.
            Expect.Call(connectionStatus.IsDeviceConnected).Return(true);
            // While the device is connected, the creator must subscribe a handler to
            // MeasurePaperEvent, and IgnoreArguments accepts any handler.
            nameColor.MeasurePaperEvent += null; LastCall.IgnoreArguments().GetEventRaiser();
            Expect.Call(goodShower.Show(control)).Return(true);
            Expect.Call(connectionStatus.IsDeviceConnected).Return(true);
            // The creator must also unsubscribe from the event when the second check still reports
            // a connection.
            nameColor.MeasurePaperEvent -= null; LastCall.IgnoreArguments();

            ColorData colorData = mocks.CreateMock<ColorData>();
            TargetColor targetColor = mocks.CreateMock<TargetColor>();
            Expect.Call(control.ItemName).Return("itemName");
            Expect.Call(libraryModel.GetSelectedColorGroupName()).Return("library");
            Expect.Call(nameColor.GetColorData()).Return(colorData);
            Expect.Call(targetColorUtility.CreateSolid("itemName", "library", colorData)).Return(targetColor);

            TargetInk expectedInk = mocks.CreateMock<TargetInk>();
            Expect.Call(libraryModel.GenerateDefaultTargetInkForTargetColor(targetColor)).Return(expectedInk);

            PrepareToPlay(true);

            Assert.AreSame(expectedInk, target.CreateInks(libraryModel, null));
        }

        [Test]
        public void test_CreateInksCapricornNotConnected()
        {
            LibraryModelTarTol libraryModel = mocks.CreateMock<LibraryModelTarTol>();
            INameAndMeasureTarget nameColor = mocks.CreateMock<INameAndMeasureTarget>();
            Expect.Call(factory.GetNameAndColorData(libraryModel, null, true)).Constraints(Is.Same(libraryModel), Is.Anything(), Is.Equal(true)).Return(nameColor);
            INameUserControl control = mocks.CreateMock<INameUserControl>();
            Expect.Call(nameColor.NameUserControl).Return(control);
            // With no device connected, no subscription is recorded, so the strict mock fails the
            // test if the creator touches MeasurePaperEvent.
            Expect.Call(connectionStatus.IsDeviceConnected).Return(false);
            Expect.Call(goodShower.Show(control)).Return(true);
            Expect.Call(connectionStatus.IsDeviceConnected).Return(false);

            ColorData colorData = mocks.CreateMock<ColorData>();
            TargetColor targetColor = mocks.CreateMock<TargetColor>();
            Expect.Call(control.ItemName).Return("itemName");
            Expect.Call(libraryModel.GetSelectedColorGroupName()).Return("library");
            Expect.Call(nameColor.GetColorData()).Return(colorData);
            Expect.Call(targetColorUtility.CreateSolid("itemName", "library", colorData)).Return(targetColor);

            TargetInk expectedInk = mocks.CreateMock<TargetInk>();
            Expect.Call(libraryModel.GenerateDefaultTargetInkForTargetColor(targetColor)).Return(expectedInk);

            PrepareToPlay(true);

            Assert.AreSame(expectedInk, target.CreateInks(libraryModel, null));
        }
    }

    /// <summary>
    /// Dialog subclass used by the factory tests. Its ShowMeasurePaper setter only stores the
    /// assigned value in a public field, so a test can read that value back.
    /// </summary>
    internal class DlgNameAndMeasureTargetMock : DlgNameAndMeasureTarget
    {
        public Boolean ShowMeasurePaperValue;

        public DlgNameAndMeasureTargetMock() : base(true)
        {
        }

        public override Boolean ShowMeasurePaper
        {
            set
            {
                ShowMeasurePaperValue = value;
            }
        }
    }
}
