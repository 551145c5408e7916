// Stand-in for the host's test-helper namespaces ATSIICore.Test and XRite.Test, named by using lines in the tests. The tests use nothing from them; each namespace only has to exist, so it holds one empty placeholder type.
namespace ATSIICore.Test
{
    public static class TestPlaceholder
    {
    }
}

namespace XRite.Test
{
    public static class TestPlaceholder
    {
    }
}
