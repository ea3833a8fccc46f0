// Stand-in for DevExpress (written for this project): criteria of DevExpress.Data.Filtering, evaluated against objects by the in-process XPO store.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace DevExpress.Data.Filtering
{
    /// <summary>A condition over an object's members; Fit evaluates it for one object.</summary>
    public abstract class CriteriaOperator
    {
        public abstract object Evaluate(object target);
        public bool Fit(object target) => Evaluate(target) is bool b && b;
        public static bool Criterion(object target, CriteriaOperator c) => ReferenceEquals(c, null) || c.Fit(target);

        /// <summary>
        /// A call whose operands are all null still returns an empty GroupOperator, and Fit treats
        /// that as true for both And and Or. DevExpress returns null in this case. The &amp; and |
        /// operators below behave the same way here.
        /// </summary>
        public static CriteriaOperator And(params CriteriaOperator[] operands) => new GroupOperator(GroupOperatorType.And, operands);
        public static CriteriaOperator Or(params CriteriaOperator[] operands) => new GroupOperator(GroupOperatorType.Or, operands);
        public UnaryOperator IsNull() => new UnaryOperator(UnaryOperatorType.IsNull, this);
        public UnaryOperator IsNotNull() => new UnaryOperator(UnaryOperatorType.Not, new UnaryOperator(UnaryOperatorType.IsNull, this));
        public InOperator In(params object[] values) => new InOperator(this, values.Select(v => (CriteriaOperator)new OperandValue(v)));

        public static CriteriaOperator operator &(CriteriaOperator a, CriteriaOperator b) => new GroupOperator(GroupOperatorType.And, a, b);
        public static CriteriaOperator operator |(CriteriaOperator a, CriteriaOperator b) => new GroupOperator(GroupOperatorType.Or, a, b);
        public static CriteriaOperator operator !(CriteriaOperator a) => new UnaryOperator(UnaryOperatorType.Not, a);

        internal static int Compare(object a, object b)
        {
            if (a == null || a == DBNull.Value) return b == null || b == DBNull.Value ? 0 : -1;
            if (b == null || b == DBNull.Value) return 1;
            if (a is IComparable ca)
            {
                try { return ca.CompareTo(a.GetType() == b.GetType() ? b : Convert.ChangeType(b, a.GetType(), CultureInfo.InvariantCulture)); }
                catch (Exception) { }
            }
            return string.CompareOrdinal(a.ToString(), b.ToString());
        }
        internal static bool AreEqual(object a, object b) => (a == null || a == DBNull.Value) && (b == null || b == DBNull.Value) || (a != null && b != null && (a.Equals(b) || Compare(a, b) == 0));
    }

    /// <summary>A member of the target object (dotted paths follow references).</summary>
    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty() { }
        public OperandProperty(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; set; }
        public override object Evaluate(object target)
        {
            object cur = target;
            foreach (var part in (PropertyName ?? "").Split('.'))
            {
                if (cur == null) return null;
                if (cur is DevExpress.Xpo.XPBaseObject xo) { cur = xo.GetMemberValue(part); continue; }
                var pd = TypeDescriptor.GetProperties(cur).Find(part, false);
                cur = pd?.GetValue(cur);
            }
            return cur;
        }
        /// <summary>
        /// OperandProperty is the only class in this stub that overrides ToString, so the other
        /// operators print their type name. In DevExpress, every CriteriaOperator's ToString gives
        /// its criteria text, such as [Price] &gt; 10.
        /// </summary>
        public override string ToString() => "[" + PropertyName + "]";
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue() { }
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }
        public override object Evaluate(object target) => Value;
    }

    public class ConstantValue : OperandValue
    {
        public ConstantValue() { }
        public ConstantValue(object value) : base(value) { }
    }

    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like, BitwiseAnd, BitwiseOr, BitwiseXor, Divide, Modulo, Multiply, Plus, Minus }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator() { }
        public BinaryOperator(CriteriaOperator left, CriteriaOperator right, BinaryOperatorType type) { LeftOperand = left; RightOperand = right; OperatorType = type; }
        public BinaryOperator(string propertyName, object value) : this(propertyName, value, BinaryOperatorType.Equal) { }
        public BinaryOperator(string propertyName, object value, BinaryOperatorType type) : this(new OperandProperty(propertyName), new OperandValue(value), type) { }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }
        public override object Evaluate(object target)
        {
            var a = LeftOperand?.Evaluate(target);
            var b = RightOperand?.Evaluate(target);
            switch (OperatorType)
            {
                case BinaryOperatorType.Equal: return AreEqual(a, b);
                case BinaryOperatorType.NotEqual: return !AreEqual(a, b);
                case BinaryOperatorType.Greater: return Compare(a, b) > 0;
                case BinaryOperatorType.Less: return Compare(a, b) < 0;
                case BinaryOperatorType.GreaterOrEqual: return Compare(a, b) >= 0;
                case BinaryOperatorType.LessOrEqual: return Compare(a, b) <= 0;
                case BinaryOperatorType.Like:
                    if (a == null || b == null) return false;
                    var pattern = "^" + System.Text.RegularExpressions.Regex.Escape(b.ToString()).Replace("%", ".*").Replace("_", ".") + "$";
                    return System.Text.RegularExpressions.Regex.IsMatch(a.ToString(), pattern, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                default:
                    // Every arithmetic and bitwise operator first converts both operands to
                    // double. Plus on two ints therefore returns a double here, whereas DevExpress
                    // keeps integer operands integral.
                    double x = Convert.ToDouble(a, CultureInfo.InvariantCulture), y = Convert.ToDouble(b, CultureInfo.InvariantCulture);
                    switch (OperatorType)
                    {
                        case BinaryOperatorType.Plus: return x + y;
                        case BinaryOperatorType.Minus: return x - y;
                        case BinaryOperatorType.Multiply: return x * y;
                        case BinaryOperatorType.Divide: return x / y;
                        case BinaryOperatorType.Modulo: return x % y;
                        case BinaryOperatorType.BitwiseAnd: return (long)x & (long)y;
                        case BinaryOperatorType.BitwiseOr: return (long)x | (long)y;
                        default: return (long)x ^ (long)y;
                    }
            }
        }
    }

    public enum UnaryOperatorType { Not, IsNull, Minus, Plus, BitwiseNot }

    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator() { }
        public UnaryOperator(UnaryOperatorType type, CriteriaOperator operand) { OperatorType = type; Operand = operand; }
        public UnaryOperator(UnaryOperatorType type, string propertyName) : this(type, new OperandProperty(propertyName)) { }
        public UnaryOperatorType OperatorType { get; set; }
        public CriteriaOperator Operand { get; set; }
        public override object Evaluate(object target)
        {
            var v = Operand?.Evaluate(target);
            switch (OperatorType)
            {
                case UnaryOperatorType.IsNull: return v == null || v == DBNull.Value;
                case UnaryOperatorType.Not: return !(v is bool b && b);
                case UnaryOperatorType.Minus: return -Convert.ToDouble(v, CultureInfo.InvariantCulture);
                case UnaryOperatorType.BitwiseNot: return ~Convert.ToInt64(v, CultureInfo.InvariantCulture);
                default: return v;
            }
        }
    }

    public enum GroupOperatorType { And, Or }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator() { }
        public GroupOperator(params CriteriaOperator[] operands) : this(GroupOperatorType.And, operands) { }
        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands) : this(type, (IEnumerable<CriteriaOperator>)operands) { }
        public GroupOperator(GroupOperatorType type, IEnumerable<CriteriaOperator> operands) { OperatorType = type; Operands.AddRange(operands.Where(o => !ReferenceEquals(o, null))); }
        public GroupOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; } = new List<CriteriaOperator>();
        public override object Evaluate(object target) => OperatorType == GroupOperatorType.And ? Operands.All(o => o.Fit(target)) : Operands.Count == 0 || Operands.Any(o => o.Fit(target));
    }

    public class InOperator : CriteriaOperator
    {
        public InOperator() { }
        public InOperator(CriteriaOperator left, IEnumerable<CriteriaOperator> operands) { LeftOperand = left; Operands.AddRange(operands); }
        public InOperator(string propertyName, IEnumerable values) : this(new OperandProperty(propertyName), values.Cast<object>().Select(v => (CriteriaOperator)new OperandValue(v))) { }
        public CriteriaOperator LeftOperand { get; set; }
        public List<CriteriaOperator> Operands { get; } = new List<CriteriaOperator>();
        public override object Evaluate(object target) { var v = LeftOperand?.Evaluate(target); return Operands.Any(o => AreEqual(v, o.Evaluate(target))); }
    }

    public class BetweenOperator : CriteriaOperator
    {
        public BetweenOperator(string propertyName, object begin, object end) { TestExpression = new OperandProperty(propertyName); BeginExpression = new OperandValue(begin); EndExpression = new OperandValue(end); }
        public CriteriaOperator TestExpression { get; set; }
        public CriteriaOperator BeginExpression { get; set; }
        public CriteriaOperator EndExpression { get; set; }
        public override object Evaluate(object target) { var v = TestExpression.Evaluate(target); return Compare(v, BeginExpression.Evaluate(target)) >= 0 && Compare(v, EndExpression.Evaluate(target)) <= 0; }
    }
}
