// Stand-in for Rhino.Mocks 3.5: strict mocks with record / replay / verify, built on Castle DynamicProxy.
namespace Rhino.Mocks
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Text;
    using Castle.DynamicProxy;
    using Rhino.Mocks.Constraints;
    using Rhino.Mocks.Exceptions;

    /// <summary>
    /// Creates strict mocks and records, replays and verifies the calls made on them.
    /// Expectations are unordered; each one is met by exactly one call.
    /// </summary>
    public class MockRepository
    {
        private static readonly ProxyGenerator s_proxyGenerator = new ProxyGenerator();

        /// <summary> The repository that recorded the last call, for Expect.Call and LastCall. </summary>
        internal static MockRepository s_lastRepository;

        private readonly List<MockInterceptor> m_mocks = new List<MockInterceptor>();
        private readonly List<Expectation> m_expectations = new List<Expectation>();
        private Expectation m_lastRecorded;
        private Expectation m_lastCall;
        private ExpectationViolationException m_firstViolation;

        public MockRepository()
        {
            // A call recorded in an earlier test's repository is no longer the last call.
            s_lastRepository = this;
        }

        /// <summary>
        /// Creates a strict mock of an interface or of a class (only its virtual members are mocked;
        /// calls that the class's constructor makes run the class's own code).
        /// </summary>
        public T CreateMock<T>(params object[] argumentsForConstructor)
        {
            // Only strict mocks are made here: Rhino's MockRepository also has DynamicMock, Stub,
            // PartialMock, the static GenerateMock and GenerateStub, and Ordered() / Unordered()
            // to order expectations; none of these is in this stub, and its expectations are
            // always unordered.
            MockInterceptor interceptor = new MockInterceptor(this, typeof(T));
            object proxy;
            if (typeof(T).IsInterface)
            {
                proxy = s_proxyGenerator.CreateInterfaceProxyWithoutTarget(typeof(T), interceptor);
            }
            else
            {
                interceptor.m_bInConstructor = true;
                try
                {
                    proxy = s_proxyGenerator.CreateClassProxy(typeof(T), argumentsForConstructor, interceptor);
                }
                finally
                {
                    interceptor.m_bInConstructor = false;
                }
            }
            m_mocks.Add(interceptor);
            return (T)proxy;
        }

        /// <summary> Moves every mock still in record state to replay state. </summary>
        public void ReplayAll()
        {
            CheckLastRecordedHasReturn();
            foreach (MockInterceptor mock in m_mocks)
            {
                if (mock.m_state == EMockState.Record)
                {
                    mock.m_state = EMockState.Replay;
                }
            }
            m_lastCall = null;
        }

        /// <summary>
        /// Checks that every expectation was met and that no unexpected call was made (even one whose
        /// exception the code under test swallowed). Every mock must be in replay state.
        /// </summary>
        public void VerifyAll()
        {
            foreach (MockInterceptor mock in m_mocks)
            {
                if (mock.m_state == EMockState.Record)
                {
                    throw new InvalidOperationException("This action is invalid when the mock object is in record state.");
                }
            }
            foreach (MockInterceptor mock in m_mocks)
            {
                mock.m_state = EMockState.Verified;
            }
            if (m_firstViolation != null)
            {
                throw new ExpectationViolationException(m_firstViolation.Message);
            }
            StringBuilder unmet = new StringBuilder();
            foreach (Expectation expectation in m_expectations)
            {
                if (expectation.m_iActualCount == 0)
                {
                    unmet.AppendLine(expectation.Describe(expectation.m_arguments) + " Expected #1, Actual #0.");
                }
            }
            if (unmet.Length > 0)
            {
                throw new ExpectationViolationException(unmet.ToString().TrimEnd());
            }
        }

        /// <summary> Hands out the last call recorded (once), for Expect.Call and LastCall. </summary>
        internal static Expectation TakeLastCall(Type expectedReturnType)
        {
            MockRepository repository = s_lastRepository;
            Expectation expectation = repository == null ? null : repository.m_lastCall;
            if (expectation == null || (expectedReturnType != null && !expectedReturnType.IsAssignableFrom(expectation.m_method.ReturnType)))
            {
                throw new InvalidOperationException("Invalid call, the last call has been used or no call has been made "
                    + "(make sure that you are calling a virtual (C#) / Overridable (VB) method).");
            }
            repository.m_lastCall = null;
            return expectation;
        }

        internal void Record(MockInterceptor mock, IInvocation invocation)
        {
            CheckLastRecordedHasReturn();
            Expectation expectation = new Expectation(this, mock, invocation.Method, (object[])invocation.Arguments.Clone());
            m_expectations.Add(expectation);
            m_lastRecorded = expectation;
            m_lastCall = expectation;
            s_lastRepository = this;
            invocation.ReturnValue = DefaultValue(invocation.Method.ReturnType);
        }

        internal void Replay(MockInterceptor mock, IInvocation invocation)
        {
            Expectation matched = null;
            int iMatchedCount = 0;
            foreach (Expectation expectation in m_expectations)
            {
                if (expectation.m_mock == mock && expectation.m_method.Equals(invocation.Method) && expectation.Matches(invocation.Arguments))
                {
                    iMatchedCount++;
                    if (expectation.m_iActualCount == 0)
                    {
                        matched = expectation;
                        break;
                    }
                }
            }
            if (matched == null)
            {
                string strCall = new Expectation(this, mock, invocation.Method, invocation.Arguments).Describe(invocation.Arguments);
                ExpectationViolationException violation = new ExpectationViolationException(
                    strCall + " Expected #" + iMatchedCount + ", Actual #" + (iMatchedCount + 1) + ".");
                if (m_firstViolation == null)
                {
                    m_firstViolation = violation;
                }
                throw violation;
            }
            matched.m_iActualCount++;
            invocation.ReturnValue = matched.m_bHasReturnValue ? matched.m_returnValue : DefaultValue(invocation.Method.ReturnType);
        }

        internal void Remove(Expectation expectation)
        {
            m_expectations.Remove(expectation);
            if (m_lastRecorded == expectation)
            {
                m_lastRecorded = null;
            }
        }

        private void CheckLastRecordedHasReturn()
        {
            if (m_lastRecorded != null && m_lastRecorded.m_method.ReturnType != typeof(void) && !m_lastRecorded.m_bHasReturnValue)
            {
                string strMethod = m_lastRecorded.Describe(m_lastRecorded.m_arguments);
                m_lastRecorded = null;
                throw new InvalidOperationException("Previous method '" + strMethod + "' requires a return value or an exception to throw.");
            }
        }

        internal static object DefaultValue(Type type)
        {
            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }
    }

    /// <summary> Turns the call just made on a mock (in record state) into an expectation. </summary>
    public static class Expect
    {
        /// <summary>
        /// Rhino also has an Expect.Call overload that takes a delegate, for void methods, and
        /// Expect.On; this stub has only the form that takes the recorded call's return value.
        /// </summary>
        public static IMethodOptions<T> Call<T>(T ignored)
        {
            return new MethodOptions<T>(MockRepository.TakeLastCall(typeof(T)));
        }
    }

    /// <summary> Options for the last call recorded as a statement (a void method, a setter, an event). </summary>
    public static class LastCall
    {
        /// <summary>
        /// Rhino's LastCall also has Return, Throw, Repeat, Do and Callback; only Constraints,
        /// IgnoreArguments and PropertyBehavior are here, so a void call cannot be made to throw or
        /// to run a delegate through it.
        /// </summary>
        public static IMethodOptions<object> Constraints(params AbstractConstraint[] constraints)
        {
            return new MethodOptions<object>(MockRepository.TakeLastCall(null)).Constraints(constraints);
        }

        public static IMethodOptions<object> IgnoreArguments()
        {
            return new MethodOptions<object>(MockRepository.TakeLastCall(null)).IgnoreArguments();
        }

        public static IMethodOptions<object> PropertyBehavior()
        {
            return new MethodOptions<object>(MockRepository.TakeLastCall(null)).PropertyBehavior();
        }
    }

    /// <summary> What a recorded call returns and which arguments it accepts. </summary>
    public interface IMethodOptions<T>
    {
        /// <summary>
        /// Rhino's IMethodOptions also has Throw, Repeat, Do, WhenCalled, Callback and Message;
        /// this interface has only these three, so a recorded call cannot be set to throw, to be
        /// met a chosen number of times or to run code (IgnoreArguments and PropertyBehavior exist
        /// only on MethodOptions).
        /// </summary>
        IMethodOptions<T> Return(T objToReturn);
        IMethodOptions<T> Constraints(params AbstractConstraint[] constraints);
        /// <summary>
        /// Rhino's IEventRaiser has Raise methods that fire the event at its subscribers; the
        /// raiser handed back here has no members, so it only confirms that the last recorded call
        /// was an event add or remove.
        /// </summary>
        IEventRaiser GetEventRaiser();
    }

    /// <summary> Raises the event whose subscription was recorded; the tests only ask for it. </summary>
    public interface IEventRaiser
    {
    }

    internal class MethodOptions<T> : IMethodOptions<T>, IEventRaiser
    {
        private readonly Expectation m_expectation;

        public MethodOptions(Expectation expectation)
        {
            m_expectation = expectation;
        }

        public IMethodOptions<T> Return(T objToReturn)
        {
            Type returnType = m_expectation.m_method.ReturnType;
            if (returnType == typeof(void))
            {
                throw new InvalidOperationException("'" + m_expectation.m_method.Name + "' is a void method and cannot return a value.");
            }
            if (objToReturn == null ? returnType.IsValueType : !returnType.IsInstanceOfType(objToReturn))
            {
                throw new InvalidOperationException("The value to return does not match the return type '" + returnType + "' of '" + m_expectation.m_method.Name + "'.");
            }
            m_expectation.m_returnValue = objToReturn;
            m_expectation.m_bHasReturnValue = true;
            return this;
        }

        public IMethodOptions<T> Constraints(params AbstractConstraint[] constraints)
        {
            if (constraints.Length != m_expectation.m_method.GetParameters().Length)
            {
                throw new InvalidOperationException("The number of constraints is not the same as the number of the method's parameters (" + m_expectation.m_method.Name + ").");
            }
            m_expectation.m_constraints = constraints;
            return this;
        }

        public IMethodOptions<T> IgnoreArguments()
        {
            m_expectation.m_bIgnoreArguments = true;
            return this;
        }

        public IEventRaiser GetEventRaiser()
        {
            if (!m_expectation.m_method.IsSpecialName || !(m_expectation.m_method.Name.StartsWith("add_") || m_expectation.m_method.Name.StartsWith("remove_")))
            {
                throw new InvalidOperationException("The last method call " + m_expectation.m_method.Name + " was not an event add / remove method.");
            }
            return this;
        }

        /// <summary> Makes the recorded property a plain property of the mock, with no expectation. </summary>
        public IMethodOptions<T> PropertyBehavior()
        {
            MethodInfo method = m_expectation.m_method;
            PropertyInfo property = null;
            foreach (PropertyInfo candidate in method.DeclaringType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (method.Equals(candidate.GetGetMethod(true)) || method.Equals(candidate.GetSetMethod(true)))
                {
                    property = candidate;
                }
            }
            if (property == null || !property.CanRead || !property.CanWrite)
            {
                throw new InvalidOperationException("PropertyBehavior() needs a property with a getter and a setter (" + method.Name + ").");
            }
            m_expectation.m_repository.Remove(m_expectation);
            m_expectation.m_mock.m_properties[property.GetGetMethod(true)] = property;
            m_expectation.m_mock.m_properties[property.GetSetMethod(true)] = property;
            return this;
        }
    }

    /// <summary> One recorded call: the method, the arguments it accepts, what it returns, and how often it was met. </summary>
    internal class Expectation
    {
        public readonly MockRepository m_repository;
        public readonly MockInterceptor m_mock;
        public readonly MethodInfo m_method;
        public readonly object[] m_arguments;
        public AbstractConstraint[] m_constraints;
        public bool m_bIgnoreArguments;
        public object m_returnValue;
        public bool m_bHasReturnValue;
        public int m_iActualCount;

        public Expectation(MockRepository repository, MockInterceptor mock, MethodInfo method, object[] arguments)
        {
            m_repository = repository;
            m_mock = mock;
            m_method = method;
            m_arguments = arguments;
        }

        public bool Matches(object[] arguments)
        {
            if (m_bIgnoreArguments)
            {
                return true;
            }
            for (int i = 0; i < arguments.Length; i++)
            {
                bool bMatch = m_constraints != null ? m_constraints[i].Eval(arguments[i]) : EqualConstraint.AreEqual(m_arguments[i], arguments[i]);
                if (!bMatch)
                {
                    return false;
                }
            }
            return true;
        }

        public string Describe(object[] arguments)
        {
            List<string> args = new List<string>();
            for (int i = 0; i < arguments.Length; i++)
            {
                if (m_constraints != null && arguments == m_arguments)
                {
                    args.Add(m_constraints[i].Message);
                }
                else
                {
                    args.Add(arguments[i] == null ? "null" : arguments[i] is string ? "\"" + arguments[i] + "\"" : arguments[i].ToString());
                }
            }
            string strArgs = m_bIgnoreArguments && arguments == m_arguments ? "any arguments" : string.Join(", ", args.ToArray());
            return m_mock.m_mockedType.Name + "." + m_method.Name + "(" + strArgs + ");";
        }
    }

    internal enum EMockState
    {
        Record,
        Replay,
        Verified
    }

    /// <summary> The interceptor of one mock: sends each call to its repository according to the mock's state. </summary>
    internal class MockInterceptor : IInterceptor
    {
        public readonly MockRepository m_repository;
        public readonly Type m_mockedType;
        public EMockState m_state = EMockState.Record;
        public bool m_bInConstructor;
        public readonly Dictionary<MethodInfo, PropertyInfo> m_properties = new Dictionary<MethodInfo, PropertyInfo>();
        private readonly Dictionary<PropertyInfo, object> m_propertyValues = new Dictionary<PropertyInfo, object>();

        public MockInterceptor(MockRepository repository, Type mockedType)
        {
            m_repository = repository;
            m_mockedType = mockedType;
        }

        public void Intercept(IInvocation invocation)
        {
            MethodInfo method = invocation.Method;
            if (m_bInConstructor)
            {
                if (method.IsAbstract)
                {
                    invocation.ReturnValue = MockRepository.DefaultValue(method.ReturnType);
                }
                else
                {
                    invocation.Proceed();
                }
                return;
            }
            if (method.GetBaseDefinition().DeclaringType == typeof(object))
            {
                // Equals, GetHashCode and ToString answer for the mock itself and are never expectations.
                switch (method.Name)
                {
                    case "Equals":
                        invocation.ReturnValue = ReferenceEquals(invocation.Proxy, invocation.Arguments[0]);
                        return;
                    case "GetHashCode":
                        invocation.ReturnValue = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(invocation.Proxy);
                        return;
                    case "ToString":
                        invocation.ReturnValue = "Mock of " + m_mockedType.Name;
                        return;
                }
            }
            PropertyInfo property;
            if (m_properties.TryGetValue(method, out property))
            {
                if (method.ReturnType == typeof(void))
                {
                    m_propertyValues[property] = invocation.Arguments[invocation.Arguments.Length - 1];
                }
                else
                {
                    object value;
                    invocation.ReturnValue = m_propertyValues.TryGetValue(property, out value) ? value : MockRepository.DefaultValue(method.ReturnType);
                }
                return;
            }
            switch (m_state)
            {
                case EMockState.Record:
                    m_repository.Record(this, invocation);
                    break;
                case EMockState.Replay:
                    m_repository.Replay(this, invocation);
                    break;
                default:
                    throw new InvalidOperationException("This action is invalid when the mock object is in verified state.");
            }
        }
    }
}

namespace Rhino.Mocks.Exceptions
{
    using System;

    /// <summary> An unexpected call on a strict mock, or an expected call that was never made. </summary>
    public class ExpectationViolationException : Exception
    {
        public ExpectationViolationException(string message)
            : base(message)
        {
        }
    }
}
