// Stand-in for Rhino.Mocks.Constraints: the argument constraints of Rhino.Mocks 3.5.
namespace Rhino.Mocks.Constraints
{
    using System;

    /// <summary> Decides whether one argument of a call meets an expectation. </summary>
    public abstract class AbstractConstraint
    {
        /// <summary>
        /// Rhino's AbstractConstraint also overloads the &amp;, | and ! operators to combine
        /// constraints; this stub has no such operators, so a constraint here cannot be joined with
        /// another or negated.
        /// </summary>
        public abstract bool Eval(object obj);

        public abstract string Message { get; }
    }

    /// <summary> The constraints the tests build. </summary>
    public static class Is
    {
        /// <summary>
        /// Rhino's Is also builds Null, TypeOf, GreaterThan, LessThan, Matching and other
        /// constraints; only Same, Anything, Equal and NotNull exist in this stub.
        /// </summary>
        public static AbstractConstraint Same(object obj)
        {
            return new SameConstraint(obj);
        }

        public static AbstractConstraint Anything()
        {
            return new AnythingConstraint();
        }

        public static AbstractConstraint Equal(object obj)
        {
            return new EqualConstraint(obj);
        }

        public static AbstractConstraint NotNull()
        {
            return new NotNullConstraint();
        }
    }

    internal class SameConstraint : AbstractConstraint
    {
        private readonly object m_expected;

        public SameConstraint(object expected)
        {
            m_expected = expected;
        }

        public override bool Eval(object obj)
        {
            return ReferenceEquals(m_expected, obj);
        }

        public override string Message
        {
            get { return "same as " + (m_expected ?? "null"); }
        }
    }

    internal class AnythingConstraint : AbstractConstraint
    {
        public override bool Eval(object obj)
        {
            return true;
        }

        public override string Message
        {
            get { return "anything"; }
        }
    }

    internal class NotNullConstraint : AbstractConstraint
    {
        public override bool Eval(object obj)
        {
            return obj != null;
        }

        public override string Message
        {
            get { return "not null"; }
        }
    }

    /// <summary> Equality as Rhino checks arguments: by Equals, arrays item by item. </summary>
    internal class EqualConstraint : AbstractConstraint
    {
        private readonly object m_expected;

        public EqualConstraint(object expected)
        {
            m_expected = expected;
        }

        public override bool Eval(object obj)
        {
            return AreEqual(m_expected, obj);
        }

        public override string Message
        {
            get { return "equal to " + (m_expected ?? "null"); }
        }

        public static bool AreEqual(object expected, object actual)
        {
            Array expectedArray = expected as Array;
            Array actualArray = actual as Array;
            if (expectedArray != null && actualArray != null)
            {
                if (expectedArray.Length != actualArray.Length)
                {
                    return false;
                }
                for (int i = 0; i < expectedArray.Length; i++)
                {
                    if (!AreEqual(expectedArray.GetValue(i), actualArray.GetValue(i)))
                    {
                        return false;
                    }
                }
                return true;
            }
            return Equals(expected, actual);
        }
    }
}
