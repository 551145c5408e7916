// Stand-in for NUnit 2's [ExpectedException(typeof(X))], given back to NUnit 3 as a test-method wrapper.
namespace NUnit.Framework
{
    using System;
    using NUnit.Framework.Interfaces;
    using NUnit.Framework.Internal;
    using NUnit.Framework.Internal.Commands;

    /// <summary> The test passes only if its method throws an exception of exactly the given type. </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public class ExpectedExceptionAttribute : NUnitAttribute, IWrapTestMethod
    {
        private readonly Type m_expectedExceptionType;

        /// <summary>
        /// Only the type form is here: NUnit 2's ExpectedException also has a parameterless form
        /// that accepts any exception, a form that takes the exception type's full name as a
        /// string, and ExpectedMessage and MatchType to check the message as well; this stub offers
        /// none of those.
        /// </summary>
        public ExpectedExceptionAttribute(Type exceptionType)
        {
            m_expectedExceptionType = exceptionType;
        }

        public TestCommand Wrap(TestCommand command)
        {
            return new ExpectedExceptionCommand(command, m_expectedExceptionType);
        }

        private class ExpectedExceptionCommand : DelegatingTestCommand
        {
            private readonly Type m_expectedExceptionType;

            public ExpectedExceptionCommand(TestCommand innerCommand, Type expectedExceptionType)
                : base(innerCommand)
            {
                m_expectedExceptionType = expectedExceptionType;
            }

            public override TestResult Execute(TestExecutionContext context)
            {
                Type caughtType = null;
                try
                {
                    innerCommand.Execute(context);
                }
                catch (Exception ex)
                {
                    Exception thrown = ex is NUnitException && ex.InnerException != null ? ex.InnerException : ex;
                    if (thrown is ResultStateException)
                    {
                        // An assertion failed, or the test was ignored: that result stands.
                        throw;
                    }
                    caughtType = thrown.GetType();
                }
                if (caughtType == m_expectedExceptionType)
                {
                    context.CurrentResult.SetResult(ResultState.Success);
                }
                else if (caughtType == null)
                {
                    context.CurrentResult.SetResult(ResultState.Failure, m_expectedExceptionType.FullName + " was expected but no exception was thrown");
                }
                else
                {
                    context.CurrentResult.SetResult(ResultState.Failure, m_expectedExceptionType.FullName + " was expected but " + caughtType.FullName + " was thrown");
                }
                return context.CurrentResult;
            }
        }
    }
}
