// Stand-in for the DevExpress.Data package, which is not served here: the types that the
// control library fragments name in their signatures, with no members of their own.
using System;

namespace DevExpress.Data
{
    public class CustomSummaryEventArgs : EventArgs { }
}

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator { }
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual }
    public enum FunctionOperatorType { None, Contains, StartsWith, EndsWith }
}
