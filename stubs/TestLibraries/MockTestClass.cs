// Stand-in for XRite.Utility.Rhino.MockTestClass: the base of the host's Rhino-mocked NUnit fixtures.
namespace XRite.Utility.Rhino
{
    using System;
    using global::Rhino.Mocks;
    using NUnit.Framework;

    /// <summary>
    /// Gives each test a fresh MockRepository and runs the fixture's SetupImpl after it.
    /// It does not verify in a teardown: a test that never replays its mocks must not fail for that.
    /// </summary>
    public abstract class MockTestClass
    {
        private MockRepository m_mocks;

        protected MockTestClass()
        {
        }

        protected MockRepository Mocks
        {
            get { return m_mocks; }
        }

        [SetUp]
        public void SetUpMockRepository()
        {
            m_mocks = new MockRepository();
            SetupImpl();
        }

        protected abstract void SetupImpl();

        /// <summary> Replays all mocks, runs the action and verifies all expectations. </summary>
        protected void ReplayAndVerify(Action action)
        {
            m_mocks.ReplayAll();
            action();
            m_mocks.VerifyAll();
        }
    }
}
