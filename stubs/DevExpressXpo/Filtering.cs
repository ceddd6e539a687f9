// Stand-in for DevExpress criteria operators: the equality and AND-group forms the Studio's storage builds, as SQL with parameters.
using System.Collections.Generic;
using DevExpress.Xpo.DB;

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
        // The SQL condition; values go to args and are named @p<index>.
        internal abstract string ToSql(List<object> args);
    }

    public enum BinaryOperatorType
    {
        Equal
    }

    public class BinaryOperator : CriteriaOperator
    {
        private readonly string propertyName;
        private readonly object value;

        public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
        {
            this.propertyName = propertyName;
            this.value = value;
        }

        internal override string ToSql(List<object> args)
        {
            args.Add(value);
            return SqliteDataLayer.Quote(propertyName) + " = @p" + (args.Count - 1);
        }
    }

    public enum GroupOperatorType
    {
        And
    }

    // Joins its operands; null operands are left out.
    public class GroupOperator : CriteriaOperator
    {
        private readonly CriteriaOperator[] operands;

        public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
        {
            this.operands = operands;
        }

        internal override string ToSql(List<object> args)
        {
            List<string> parts = new List<string>();
            foreach (CriteriaOperator operand in operands)
            {
                string part = operand == null ? "" : operand.ToSql(args);
                if (part.Length > 0) parts.Add("(" + part + ")");
            }
            return string.Join(" AND ", parts.ToArray());
        }
    }
}
