// SKELETON (owner: test-library helper) - empty declarations; delete each one as the real stand-in is written.
namespace Rhino.Mocks { public class MockRepository { } }
namespace Rhino.Mocks.Constraints { public class Is { } }
namespace NMock { public class DynamicMock { } }
namespace XRite.Utility.Rhino { public class MockTestClass { } }
namespace NUnit.Framework { public class ExpectedExceptionAttribute : System.Attribute { public ExpectedExceptionAttribute(System.Type t) { } } }
namespace ATSIICore.Test { public class TestPlaceholder { } } namespace XRite.Test { public class TestPlaceholder { } }
