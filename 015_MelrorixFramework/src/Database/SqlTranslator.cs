using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Dapper;
using Melrorix.Framework.Database.Columns;
using Newtonsoft.Json;

namespace Melrorix.Framework.Database
{
    /// <summary>
    /// Turns the lambdas given to IQuery into SQLite text. Members of the lambda's parameter become
    /// [columns]; every other value is evaluated and passed as a parameter. A list given to In or
    /// NotIn is one JSON parameter read back through json_each, so its length has no limit.
    /// </summary>
    internal class SqlTranslator
    {
        private readonly DynamicParameters parameters;

        public SqlTranslator(DynamicParameters parameters)
        {
            this.parameters = parameters;
        }

        public string Predicate(LambdaExpression lambda)
        {
            return Visit(lambda.Body, TableMap.Of(lambda.Parameters[0].Type), true);
        }

        public string Value(LambdaExpression lambda)
        {
            return Visit(lambda.Body, TableMap.Of(lambda.Parameters[0].Type), false);
        }

        /// <summary>
        /// The members a selector names: m => m.A gives A, m => new { m.A, m.B } gives A and B.
        /// </summary>
        public static List<MemberInfo> Members(LambdaExpression lambda)
        {
            var body = StripConvert(lambda.Body);
            var created = body as NewExpression;
            if (created != null)
                return created.Arguments.Select(a => ((MemberExpression)StripConvert(a)).Member).ToList();
            var init = body as MemberInitExpression;
            if (init != null)
                return init.Bindings.OfType<MemberAssignment>().Select(b => ((MemberExpression)StripConvert(b.Expression)).Member).ToList();
            return new List<MemberInfo> { ((MemberExpression)body).Member };
        }

        private string Visit(Expression node, TableMap map, bool predicate)
        {
            switch (node.NodeType)
            {
                case ExpressionType.Convert:
                case ExpressionType.ConvertChecked:
                case ExpressionType.Quote:
                    if (DependsOnParameter(((UnaryExpression)node).Operand))
                        return Visit(((UnaryExpression)node).Operand, map, predicate);
                    break;
                case ExpressionType.Not:
                    var operand = ((UnaryExpression)node).Operand;
                    if (!IsColumn(operand) && !DependsOnParameter(operand))
                        break;
                    return "(NOT " + Visit(operand, map, true) + ")";
                case ExpressionType.AndAlso:
                    return Binary((BinaryExpression)node, "AND", map, true);
                case ExpressionType.OrElse:
                    return Binary((BinaryExpression)node, "OR", map, true);
                case ExpressionType.Equal:
                case ExpressionType.NotEqual:
                    var equal = (BinaryExpression)node;
                    if (IsNull(equal.Right) || IsNull(equal.Left))
                    {
                        var side = IsNull(equal.Right) ? equal.Left : equal.Right;
                        return "(" + Visit(side, map, false) + (node.NodeType == ExpressionType.Equal ? " IS NULL)" : " IS NOT NULL)");
                    }
                    return Binary(equal, node.NodeType == ExpressionType.Equal ? "=" : "<>", map, false);
                case ExpressionType.LessThan:
                    return Binary((BinaryExpression)node, "<", map, false);
                case ExpressionType.LessThanOrEqual:
                    return Binary((BinaryExpression)node, "<=", map, false);
                case ExpressionType.GreaterThan:
                    return Binary((BinaryExpression)node, ">", map, false);
                case ExpressionType.GreaterThanOrEqual:
                    return Binary((BinaryExpression)node, ">=", map, false);
                case ExpressionType.Add:
                case ExpressionType.AddChecked:
                    return Binary((BinaryExpression)node, node.Type == typeof(string) ? "||" : "+", map, false);
                case ExpressionType.Subtract:
                case ExpressionType.SubtractChecked:
                    return Binary((BinaryExpression)node, "-", map, false);
                case ExpressionType.Multiply:
                case ExpressionType.MultiplyChecked:
                    return Binary((BinaryExpression)node, "*", map, false);
                case ExpressionType.Divide:
                    return Binary((BinaryExpression)node, "/", map, false);
                case ExpressionType.Modulo:
                    return Binary((BinaryExpression)node, "%", map, false);
                case ExpressionType.MemberAccess:
                    var member = (MemberExpression)node;
                    if (IsColumn(member))
                    {
                        var column = Column(member, map);
                        return predicate && IsBool(member.Type) ? "(" + column + " = 1)" : column;
                    }
                    if (member.Member.Name == "HasValue" && member.Expression != null && IsColumn(member.Expression))
                        return "(" + Visit(member.Expression, map, false) + " IS NOT NULL)";
                    if (member.Member.Name == "Value" && member.Expression != null && IsColumn(member.Expression))
                        return Visit(member.Expression, map, predicate);
                    break;
                case ExpressionType.Call:
                    var call = (MethodCallExpression)node;
                    if (DependsOnParameter(call))
                        return Call(call, map);
                    break;
            }
            if (DependsOnParameter(node))
                throw new NotSupportedException("Expression not supported in SQL: " + node);
            var value = Evaluate(node);
            return predicate && value is bool ? ((bool)value ? "(1 = 1)" : "(1 = 0)") : Parameter(value);
        }

        private string Binary(BinaryExpression node, string op, TableMap map, bool predicate)
        {
            return "(" + Visit(node.Left, map, predicate) + " " + op + " " + Visit(node.Right, map, predicate) + ")";
        }

        private string Call(MethodCallExpression call, TableMap map)
        {
            var method = call.Method;
            if (method.DeclaringType == typeof(Operator) && (method.Name == "In" || method.Name == "NotIn"))
                return In(call.Arguments[0], call.Arguments[1], method.Name == "NotIn", map);
            if (method.Name == "Contains" && method.DeclaringType == typeof(Enumerable) && call.Arguments.Count == 2)
                return In(call.Arguments[1], call.Arguments[0], false, map);
            if (method.Name == "Contains" && call.Object != null && call.Arguments.Count == 1 && call.Object.Type != typeof(string))
                return In(call.Arguments[0], call.Object, false, map);
            if (method.DeclaringType == typeof(string) && call.Object != null && call.Arguments.Count == 1)
            {
                var column = Visit(call.Object, map, false);
                var text = Visit(call.Arguments[0], map, false);
                switch (method.Name)
                {
                    case "Contains":
                        return "(instr(" + column + ", " + text + ") > 0)";
                    case "StartsWith":
                        return "(substr(" + column + ", 1, length(" + text + ")) = " + text + ")";
                    case "EndsWith":
                        return "(substr(" + column + ", -length(" + text + ")) = " + text + ")";
                    case "Equals":
                        return "(" + column + " = " + text + ")";
                }
            }
            throw new NotSupportedException("Method not supported in SQL: " + method.Name);
        }

        private string In(Expression column, Expression values, bool not, TableMap map)
        {
            var left = Visit(column, map, false);
            var source = Evaluate(values);
            var subQuery = source as SubQuery;
            string right;
            if (subQuery != null)
            {
                right = subQuery.ToSql(this);
            }
            else
            {
                var items = source == null ? new List<object>() : ((IEnumerable)source).Cast<object>().Select(ToDbValue).ToList();
                right = "SELECT value FROM json_each(" + Parameter(JsonConvert.SerializeObject(items)) + ")";
            }
            return "(" + left + (not ? " NOT IN (" : " IN (") + right + "))";
        }

        public string Parameter(object value)
        {
            if (value == null)
                return "NULL";
            var name = "@p" + parameters.ParameterNames.Count();
            parameters.Add(name, ToDbValue(value));
            return name;
        }

        private static object ToDbValue(object value)
        {
            if (value != null && value.GetType().IsEnum)
                return Convert.ToInt64(value);
            return value;
        }

        private string Column(MemberExpression member, TableMap map)
        {
            return "[" + map.ColumnName(member.Member.Name) + "]";
        }

        /// <summary>
        /// True for m.X (and casts of it) where m is the lambda's parameter.
        /// </summary>
        private static bool IsColumn(Expression node)
        {
            node = StripConvert(node);
            var member = node as MemberExpression;
            return member != null && member.Expression != null && StripConvert(member.Expression).NodeType == ExpressionType.Parameter;
        }

        private static Expression StripConvert(Expression node)
        {
            while (node.NodeType == ExpressionType.Convert || node.NodeType == ExpressionType.ConvertChecked || node.NodeType == ExpressionType.Quote)
                node = ((UnaryExpression)node).Operand;
            return node;
        }

        private static bool IsBool(Type type)
        {
            return type == typeof(bool) || type == typeof(bool?);
        }

        private static bool IsNull(Expression node)
        {
            node = StripConvert(node);
            return node.NodeType == ExpressionType.Constant && ((ConstantExpression)node).Value == null;
        }

        private static bool DependsOnParameter(Expression node)
        {
            var finder = new ParameterFinder();
            finder.Visit(node);
            return finder.Found;
        }

        private static object Evaluate(Expression node)
        {
            var constant = node as ConstantExpression;
            if (constant != null)
                return constant.Value;
            var member = node as MemberExpression;
            if (member != null && (member.Expression == null || member.Expression is ConstantExpression))
            {
                var target = member.Expression == null ? null : ((ConstantExpression)member.Expression).Value;
                var field = member.Member as FieldInfo;
                if (field != null)
                    return field.GetValue(target);
                var property = member.Member as PropertyInfo;
                if (property != null)
                    return property.GetValue(target, null);
            }
            return Expression.Lambda(node).Compile().DynamicInvoke();
        }

        private class ParameterFinder : ExpressionVisitor
        {
            public bool Found { get; private set; }

            protected override Expression VisitParameter(ParameterExpression node)
            {
                Found = true;
                return node;
            }

            protected override Expression VisitLambda<T>(Expression<T> node)
            {
                // A nested lambda's own parameters are not the row.
                return node;
            }
        }
    }
}
