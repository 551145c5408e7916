// Stand-in for NMock 1.x's DynamicMock: a loose mock of an interface on Castle DynamicProxy.
namespace NMock
{
    using System;
    using Castle.DynamicProxy;

    /// <summary>
    /// A loose mock: every call on MockInstance is allowed and returns the default value of its type.
    /// The tests set no expectations on it, so Verify has nothing to find missing.
    /// </summary>
    public class DynamicMock
    {
        private static readonly ProxyGenerator s_proxyGenerator = new ProxyGenerator();
        private readonly object m_mockInstance;

        public DynamicMock(Type type)
        {
            m_mockInstance = s_proxyGenerator.CreateInterfaceProxyWithoutTarget(type, new LooseInterceptor());
        }

        public object MockInstance
        {
            get { return m_mockInstance; }
        }

        public void Verify()
        {
        }

        private class LooseInterceptor : IInterceptor
        {
            public void Intercept(IInvocation invocation)
            {
                Type returnType = invocation.Method.ReturnType;
                invocation.ReturnValue = returnType.IsValueType && returnType != typeof(void) ? Activator.CreateInstance(returnType) : null;
            }
        }
    }
}
