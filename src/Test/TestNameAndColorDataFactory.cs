/*
 * NUnit tests for NameAndColorDataFactory, using the same Rhino Mocks record, replay and verify
 * cycle on strict mocks built in Setup. They pin down which dialog the factory picks. A connected
 * device that is not density-only gets a measure-target dialog from the creator, with the handheld
 * listener wired to it and ShowMeasurePaper set to the Capricorn flag. With no device, or a
 * density-only one, the factory asks for a LAB dialog instead. The paper variant requires a
 * connected device and throws otherwise.
 */
using System;
using ATSIICore;
using ATSIICore.Measurement.Capricorn;
using ATSIICore.Util;
using Handheld;
using NUnit.Framework;
using Rhino.Mocks;
using Is = Rhino.Mocks.Constraints.Is;
using TarTolEditor.Data;
using TarTolEditor.UI;
using XRite.ColorEnumerations;
using XRite.Test;

namespace TarTolEditor.Test
{
    [TestFixture]
    public class TestNameAndColorDataFactory
    {
        private MockRepository mocks;
        private NameAndColorDataFactory target;
        private IHandheldEventHelper eventHelper;
        private IHandheldConnectionStatus connection;
        private NameAndColorDataFactoryCreator factory;
        private ICapricornColorDataHelper colorDataHelperMock;
        private IInstrumentOpticsType opticsTypeMock;
        private ATS2IniFile ats2IniFileMock;
        private InstrumentOptions instrumentOptionsMock;

        [SetUp]
        public void Setup()
        {
            mocks = new MockRepository();

            connection = mocks.CreateMock<IHandheldConnectionStatus>();
            eventHelper = mocks.CreateMock<IHandheldEventHelper>();
            factory = mocks.CreateMock<NameAndColorDataFactoryCreator>();
            colorDataHelperMock = mocks.CreateMock<ICapricornColorDataHelper>();
            opticsTypeMock = mocks.CreateMock<IInstrumentOpticsType>();
            ats2IniFileMock = mocks.CreateMock<ATS2IniFile>();
            instrumentOptionsMock = mocks.CreateMock<InstrumentOptions>();
        }

        [TearDown]
        public void Teardown()
        {
            mocks.VerifyAll();
        }

        /// <summary>
        /// Call this only after the expectations are recorded. The factory receives all seven
        /// mocks, including the ini file and instrument options that the listener expectation
        /// checks by identity.
        /// </summary>
        private void PrepareToPlay()
        {
            mocks.ReplayAll();

            target = new NameAndColorDataFactory(connection, eventHelper, factory, colorDataHelperMock, opticsTypeMock, ats2IniFileMock, instrumentOptionsMock);
        }

        [Test]
        public void TestGetNameAndColorData()
        {
            // A connected device that is not density-only leads to the measure-target dialog
            // rather than the LAB dialog.
            Expect.Call(connection.IsDeviceConnected).Return(true);
            Expect.Call(connection.IsDensityOnlyDevice).Return(false);
            // The recording subclass lets the test see which value the factory assigns to
            // ShowMeasurePaper.
            DlgNameAndMeasureTargetMock dialog = new DlgNameAndMeasureTargetMock();
            Expect.Call(factory.CreateMeasureTarget()).Return(dialog);
            // Only the constraints on the line below decide the match. The first flag must be
            // false and the delegate is ignored. The dialog must be passed as both the third and
            // fourth argument, and the options and ini file must be the very mocks given to the
            // factory.
            HandheldDelegate expectedDelegate = Delegates.HandheldCatcher;
            eventHelper.ConfigureHandheldListener(false, expectedDelegate, dialog, dialog, instrumentOptionsMock, ats2IniFileMock);
            LastCall.Constraints(Is.Equal(false), Is.Anything(), Is.Same(dialog), Is.Same(dialog), Is.Same(instrumentOptionsMock), Is.Same(ats2IniFileMock));

            LibraryModelTarTol libraryModel = mocks.CreateMock<LibraryModelTarTol>();
            // Each of these properties is expected to be read once while the dialog is built.
            Expect.Call(libraryModel.EIllumObs).Return(EIllumObs.D50_2);
            Expect.Call(libraryModel.EDensityStatus).Return(EDensityStatus.DIN);

            PrepareToPlay();

            INameAndColorData nameAndColorData = target.GetNameAndColorData(libraryModel, Delegates.LoadCatcher, false);

            Assert.AreSame(dialog, nameAndColorData);
            // Passing false as the Capricorn flag must set ShowMeasurePaper to false.
            Assert.IsFalse(dialog.ShowMeasurePaperValue);
        }

        [Test]
        public void TestGetNameAndColorDataIsCapricorn()
        {
            Expect.Call(connection.IsDeviceConnected).Return(true);
            Expect.Call(connection.IsDensityOnlyDevice).Return(false);
            DlgNameAndMeasureTargetMock dialog = new DlgNameAndMeasureTargetMock();
            Expect.Call(factory.CreateMeasureTarget()).Return(dialog);
            HandheldDelegate expectedDelegate = Delegates.HandheldCatcher;
            eventHelper.ConfigureHandheldListener(false, expectedDelegate, dialog, dialog, instrumentOptionsMock, ats2IniFileMock);
            LastCall.Constraints(Is.Equal(false), Is.Anything(), Is.Same(dialog), Is.Same(dialog), Is.Same(instrumentOptionsMock), Is.Same(ats2IniFileMock));

            LibraryModelTarTol libraryModel = mocks.CreateMock<LibraryModelTarTol>();
            Expect.Call(libraryModel.EIllumObs).Return(EIllumObs.D50_2);
            Expect.Call(libraryModel.EDensityStatus).Return(EDensityStatus.DIN);

            PrepareToPlay();

            INameAndColorData nameAndColorData = target.GetNameAndColorData(libraryModel, Delegates.LoadCatcher, true);

            Assert.AreSame(dialog, nameAndColorData);
            // Passing true sets ShowMeasurePaper to true; otherwise this test matches the one
            // above.
            Assert.IsTrue(dialog.ShowMeasurePaperValue);
        }

        [Test]
        public void TestGetNameAndColorDataForPaperCapricornMode()
        {
            Expect.Call(connection.IsDeviceConnected).Return(true);
            // A real dialog is used because nothing is checked on it except its identity.
            DlgNameAndMeasureTarget dialog = new DlgNameAndMeasureTarget();
            Expect.Call(factory.CreateMeasureTarget()).Return(dialog);

            LibraryModelTarTol libraryModel = mocks.CreateMock<LibraryModelTarTol>();
            Expect.Call(libraryModel.EIllumObs).Return(EIllumObs.D50_2);
            Expect.Call(libraryModel.EDensityStatus).Return(EDensityStatus.DIN);
            // These are recorded a second time, so the paper path must read each model property
            // exactly twice, once more than GetNameAndColorData does.
            Expect.Call(libraryModel.EIllumObs).Return(EIllumObs.D50_2);
            Expect.Call(libraryModel.EDensityStatus).Return(EDensityStatus.DIN);

            // The optics type is read as well. No IsDensityOnlyDevice or ConfigureHandheldListener
            // call is recorded, so the factory must make neither call on this path.
            Expect.Call(opticsTypeMock.InstrumentOpticsType).Return(EOpticsType.Spot);

            PrepareToPlay();

            INameAndColorData nameAndColorData = target.GetNameAndColorDataForCapricornPaper(libraryModel, Delegates.LoadCatcher);

            Assert.AreSame(dialog, nameAndColorData);
        }

        [Test]
        public void TestGetNameAndColorDataDensityOnlyDevice()
        {
            Expect.Call(connection.IsDeviceConnected).Return(true);
            // A density-only device gets the LAB dialog even though it is connected, and no
            // listener is configured for it.
            Expect.Call(connection.IsDensityOnlyDevice).Return(true);
            DlgNameAndLAB dialog = new DlgNameAndLAB();
            Expect.Call(factory.CreateLAB()).Return(dialog);
            LibraryModelTarTol libraryModel = mocks.CreateMock<LibraryModelTarTol>();
            Expect.Call(libraryModel.EIllumObs).Return(EIllumObs.D50_2);
            Expect.Call(libraryModel.EDensityStatus).Return(EDensityStatus.DIN);

            PrepareToPlay();

            INameAndColorData nameAndColorData = target.GetNameAndColorData(libraryModel, Delegates.LoadCatcher, false);

            Assert.AreSame(dialog, nameAndColorData);
        }

        [Test]
        public void TestGetNameAndColorDataNotConnected()
        {
            // IsDensityOnlyDevice is not recorded, so the factory must not ask for it once the
            // connection check returns false.
            Expect.Call(connection.IsDeviceConnected).Return(false);
            DlgNameAndLAB dialog = new DlgNameAndLAB();
            Expect.Call(factory.CreateLAB()).Return(dialog);
            LibraryModelTarTol libraryModel = mocks.CreateMock<LibraryModelTarTol>();
            Expect.Call(libraryModel.EIllumObs).Return(EIllumObs.D50_2);
            Expect.Call(libraryModel.EDensityStatus).Return(EDensityStatus.DIN);

            PrepareToPlay();

            INameAndColorData nameAndColorData = target.GetNameAndColorData(libraryModel, Delegates.LoadCatcher, false);

            Assert.AreSame(dialog, nameAndColorData);
        }

        [Test]
        public void TestGetNameAndColorDataForPaperNotConnectedCapricornMode()
        {
            // No model reads and no dialog creation are recorded, so the factory must throw before
            // touching the model or the creator.
            Expect.Call(connection.IsDeviceConnected).Return(false);
            LibraryModelTarTol libraryModel = mocks.CreateMock<LibraryModelTarTol>();

            PrepareToPlay();

            try
            {
                target.GetNameAndColorDataForCapricornPaper(libraryModel, Delegates.LoadCatcher);
                Assert.Fail("should have thrown");
            }
            catch (Exception e)
            {
                Assert.AreEqual("Not allowed to create Capricorn Paper target when device not connected.", e.Message);
            }
        }

        /// <summary>
        /// Static methods whose signatures fit the delegate parameters the factory takes.
        /// HandheldCatcher returns false and LoadCatcher does nothing, because the tests check only
        /// which dialog the factory returns and how it configures that dialog.
        /// </summary>
        public class Delegates
        {
            public static Boolean HandheldCatcher(EventHandheld e)
            {
                return false;
            }

            public static void LoadCatcher(Object sender, System.EventArgs e)
            {
            }
        }
    }
}
