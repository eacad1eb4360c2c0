// Small stand-in EF6 provider for PostgreSQL over Npgsql, written for this project because no
// EF6 provider for PostgreSQL is served here. This file turns EF command trees into PostgreSQL.
//
// Every relational expression becomes a SELECT whose columns are named after the properties of
// its element type; a nested row (the two sides of a join) is flattened into columns named
// "Outer.Inner", so that a property chain such as Join1.Extent1.accountid reads the column
// "Join1"."Extent1.accountid". A collection of a primitive type has one column named "value".

using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Text;
using Npgsql;

namespace EF6Npgsql
{
    internal sealed class SqlGenerator : DbExpressionVisitor<string>
    {
        private const string ValueColumn = "value";

        private readonly NpgsqlCommand command;
        private readonly bool inlineLiterals;
        private readonly Dictionary<string, string> renames = new Dictionary<string, string>();
        private int aliasCount;
        private int constantCount;

        private SqlGenerator(NpgsqlCommand command, bool inlineLiterals)
        {
            this.command = command;
            this.inlineLiterals = inlineLiterals;
        }

        internal static void Generate(DbCommandTree tree, NpgsqlCommand command)
        {
            var query = tree as DbQueryCommandTree;
            if (query != null)
            {
                foreach (var parameter in query.Parameters)
                {
                    command.Parameters.Add(NpgsqlServices.CreateParameter(parameter.Key, parameter.Value, null));
                }
                command.CommandText = query.Query.Accept(new SqlGenerator(command, true));
                return;
            }

            var generator = new SqlGenerator(command, false);
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                command.CommandText = generator.Insert(insert);
                return;
            }
            var update = tree as DbUpdateCommandTree;
            if (update != null)
            {
                command.CommandText = generator.Update(update);
                return;
            }
            var delete = tree as DbDeleteCommandTree;
            if (delete != null)
            {
                command.CommandText = generator.Delete(delete);
                return;
            }
            throw new NotSupportedException("EF6Npgsql does not support the command tree kind " + tree.CommandTreeKind + ".");
        }

        // Modification commands.

        private string Insert(DbInsertCommandTree tree)
        {
            var sql = new StringBuilder("INSERT INTO ");
            sql.Append(Target(tree.Target));
            if (tree.SetClauses.Count == 0)
            {
                sql.Append(" DEFAULT VALUES");
            }
            else
            {
                var clauses = tree.SetClauses.Cast<DbSetClause>().ToList();
                sql.Append(" (").Append(string.Join(", ", clauses.Select(SetColumn)));
                sql.Append(") VALUES (").Append(string.Join(", ", clauses.Select(c => c.Value.Accept(this)))).Append(")");
            }
            AppendReturning(sql, tree.Returning);
            return sql.ToString();
        }

        private string Update(DbUpdateCommandTree tree)
        {
            var sql = new StringBuilder();
            if (tree.SetClauses.Count == 0)
            {
                // A row that EF must touch without changing any column: read its returned columns.
                if (tree.Returning == null)
                {
                    throw new NotSupportedException("EF6Npgsql does not support an update without set clauses or returning columns.");
                }
                sql.Append("SELECT ").Append(string.Join(", ", Columns(tree.Returning)));
                sql.Append(" FROM ").Append(Target(tree.Target));
                sql.Append(" WHERE ").Append(tree.Predicate.Accept(this));
                return sql.ToString();
            }
            sql.Append("UPDATE ").Append(Target(tree.Target)).Append(" SET ");
            sql.Append(string.Join(", ", tree.SetClauses.Cast<DbSetClause>().Select(c => SetColumn(c) + " = " + c.Value.Accept(this))));
            sql.Append(" WHERE ").Append(tree.Predicate.Accept(this));
            AppendReturning(sql, tree.Returning);
            return sql.ToString();
        }

        private string Delete(DbDeleteCommandTree tree)
        {
            return "DELETE FROM " + Target(tree.Target) + " WHERE " + tree.Predicate.Accept(this);
        }

        private string Target(DbExpressionBinding target)
        {
            return TableName(((DbScanExpression)target.Expression).Target) + " AS " + Quote(target.VariableName);
        }

        private static string SetColumn(DbSetClause clause)
        {
            return Quote(((DbPropertyExpression)clause.Property).Property.Name);
        }

        // The returned columns are named after the store properties: EF reads them back by name.
        private void AppendReturning(StringBuilder sql, DbExpression returning)
        {
            if (returning != null)
            {
                sql.Append(" RETURNING ").Append(string.Join(", ", Columns(returning)));
            }
        }

        // Relational expressions, each a whole SELECT statement.

        public override string Visit(DbScanExpression expression)
        {
            return "SELECT * FROM " + TableName(expression.Target);
        }

        public override string Visit(DbFilterExpression expression)
        {
            return "SELECT * FROM " + FromItem(expression.Input.Expression, expression.Input.VariableName)
                + " WHERE " + expression.Predicate.Accept(this);
        }

        public override string Visit(DbProjectExpression expression)
        {
            // A projection over a sort, or over a limit of a sort, is one statement, so that the
            // order reaches the reader.
            var input = expression.Input.Expression;
            var limit = input as DbLimitExpression;
            var sort = (limit != null && !limit.WithTies ? limit.Argument : input) as DbSortExpression;
            if (sort == null)
            {
                limit = null;
            }

            string from;
            if (sort != null)
            {
                renames[expression.Input.VariableName] = sort.Input.VariableName;
                from = FromItem(sort.Input.Expression, sort.Input.VariableName);
            }
            else
            {
                from = FromItem(input, expression.Input.VariableName);
            }

            var sql = "SELECT " + string.Join(", ", Columns(expression.Projection)) + " FROM " + from;
            if (sort != null)
            {
                sql += OrderBy(sort.SortOrder);
            }
            if (limit != null)
            {
                sql += " LIMIT " + limit.Limit.Accept(this);
            }
            return sql;
        }

        public override string Visit(DbSortExpression expression)
        {
            return "SELECT * FROM " + FromItem(expression.Input.Expression, expression.Input.VariableName) + OrderBy(expression.SortOrder);
        }

        public override string Visit(DbLimitExpression expression)
        {
            if (expression.WithTies)
            {
                throw Unsupported(expression);
            }
            var argument = expression.Argument is DbSortExpression
                ? expression.Argument.Accept(this)
                : "SELECT * FROM (" + expression.Argument.Accept(this) + ") AS " + Quote(NewAlias());
            return argument + " LIMIT " + expression.Limit.Accept(this);
        }

        public override string Visit(DbGroupByExpression expression)
        {
            var input = expression.Input;
            renames[input.GroupVariableName] = input.VariableName;
            var from = FromItem(input.Expression, input.VariableName);

            var row = (RowType)ElementType(expression.ResultType);
            var columns = new List<string>();
            foreach (var key in expression.Keys)
            {
                columns.Add(key.Accept(this) + " AS " + Quote(row.Properties[columns.Count].Name));
            }
            foreach (var aggregate in expression.Aggregates)
            {
                columns.Add(Aggregate(aggregate) + " AS " + Quote(row.Properties[columns.Count].Name));
            }

            var sql = "SELECT " + string.Join(", ", columns) + " FROM " + from;
            if (expression.Keys.Count > 0)
            {
                // By position, so that a key holding a parameter matches its select column.
                sql += " GROUP BY " + string.Join(", ", Enumerable.Range(1, expression.Keys.Count));
            }
            return sql;
        }

        public override string Visit(DbJoinExpression expression)
        {
            string join;
            switch (expression.ExpressionKind)
            {
                case DbExpressionKind.InnerJoin: join = " INNER JOIN "; break;
                case DbExpressionKind.LeftOuterJoin: join = " LEFT OUTER JOIN "; break;
                case DbExpressionKind.FullOuterJoin: join = " FULL OUTER JOIN "; break;
                default: throw Unsupported(expression);
            }
            return "SELECT " + string.Join(", ", JoinColumns(new[] { expression.Left, expression.Right }))
                + " FROM " + FromItem(expression.Left.Expression, expression.Left.VariableName)
                + join + FromItem(expression.Right.Expression, expression.Right.VariableName)
                + " ON " + expression.JoinCondition.Accept(this);
        }

        public override string Visit(DbCrossJoinExpression expression)
        {
            return "SELECT " + string.Join(", ", JoinColumns(expression.Inputs))
                + " FROM " + string.Join(" CROSS JOIN ", expression.Inputs.Select(i => FromItem(i.Expression, i.VariableName)));
        }

        public override string Visit(DbElementExpression expression)
        {
            if (!(expression.ResultType.EdmType is PrimitiveType))
            {
                throw Unsupported(expression);
            }
            return "(" + expression.Argument.Accept(this) + ")";
        }

        public override string Visit(DbNewInstanceExpression expression)
        {
            // A collection of rows written out in the tree, e.g. the one-row table under a scalar subquery.
            if (!(expression.ResultType.EdmType is CollectionType) || expression.Arguments.Count == 0)
            {
                throw Unsupported(expression);
            }
            return string.Join(" UNION ALL ", expression.Arguments.Select(a => "SELECT " + string.Join(", ", Columns(a))));
        }

        // Scalar expressions.

        public override string Visit(DbPropertyExpression expression)
        {
            return ColumnReference(expression, null);
        }

        public override string Visit(DbVariableReferenceExpression expression)
        {
            if (!(expression.ResultType.EdmType is PrimitiveType))
            {
                throw Unsupported(expression);
            }
            return ColumnReference(expression, null);
        }

        public override string Visit(DbParameterReferenceExpression expression)
        {
            return "@" + expression.ParameterName;
        }

        public override string Visit(DbConstantExpression expression)
        {
            // Queries may carry integer and boolean literals inline; every other constant, and
            // every value of a modification command, is sent as a parameter.
            var value = expression.Value;
            if (inlineLiterals && value is bool)
            {
                return (bool)value ? "TRUE" : "FALSE";
            }
            if (inlineLiterals && (value is short || value is int || value is long))
            {
                var literal = Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
                return value is int ? "(" + literal + ")" : "CAST(" + literal + " AS " + StoreTypeName(expression.ResultType) + ")";
            }
            return AddParameter(expression.ResultType, value);
        }

        public override string Visit(DbNullExpression expression)
        {
            if (!inlineLiterals)
            {
                return AddParameter(expression.ResultType, null);
            }
            return "CAST(NULL AS " + StoreTypeName(expression.ResultType) + ")";
        }

        public override string Visit(DbComparisonExpression expression)
        {
            string op;
            switch (expression.ExpressionKind)
            {
                case DbExpressionKind.Equals: op = " = "; break;
                case DbExpressionKind.NotEquals: op = " <> "; break;
                case DbExpressionKind.LessThan: op = " < "; break;
                case DbExpressionKind.LessThanOrEquals: op = " <= "; break;
                case DbExpressionKind.GreaterThan: op = " > "; break;
                case DbExpressionKind.GreaterThanOrEquals: op = " >= "; break;
                default: throw Unsupported(expression);
            }
            return "(" + expression.Left.Accept(this) + op + expression.Right.Accept(this) + ")";
        }

        public override string Visit(DbAndExpression expression)
        {
            return "(" + expression.Left.Accept(this) + " AND " + expression.Right.Accept(this) + ")";
        }

        public override string Visit(DbOrExpression expression)
        {
            return "(" + expression.Left.Accept(this) + " OR " + expression.Right.Accept(this) + ")";
        }

        public override string Visit(DbNotExpression expression)
        {
            return "(NOT " + expression.Argument.Accept(this) + ")";
        }

        public override string Visit(DbIsNullExpression expression)
        {
            return "(" + expression.Argument.Accept(this) + " IS NULL)";
        }

        public override string Visit(DbArithmeticExpression expression)
        {
            if (expression.ExpressionKind == DbExpressionKind.UnaryMinus)
            {
                return "(-" + expression.Arguments[0].Accept(this) + ")";
            }
            string op;
            switch (expression.ExpressionKind)
            {
                case DbExpressionKind.Plus: op = " + "; break;
                case DbExpressionKind.Minus: op = " - "; break;
                case DbExpressionKind.Multiply: op = " * "; break;
                case DbExpressionKind.Divide: op = " / "; break;
                case DbExpressionKind.Modulo: op = " % "; break;
                default: throw Unsupported(expression);
            }
            return "(" + expression.Arguments[0].Accept(this) + op + expression.Arguments[1].Accept(this) + ")";
        }

        public override string Visit(DbCaseExpression expression)
        {
            var sql = new StringBuilder("CASE");
            for (var i = 0; i < expression.When.Count; i++)
            {
                sql.Append(" WHEN ").Append(expression.When[i].Accept(this)).Append(" THEN ").Append(expression.Then[i].Accept(this));
            }
            sql.Append(" ELSE ").Append(expression.Else.Accept(this)).Append(" END");
            return sql.ToString();
        }

        public override string Visit(DbCastExpression expression)
        {
            return "CAST(" + expression.Argument.Accept(this) + " AS " + StoreTypeName(expression.ResultType) + ")";
        }

        public override string Visit(DbFunctionExpression expression)
        {
            var function = expression.Function;
            if (function.NamespaceName == "Edm" && expression.Arguments.Count == 1)
            {
                var argument = expression.Arguments[0].Accept(this);
                switch (function.Name)
                {
                    case "Year": return "CAST(EXTRACT(YEAR FROM " + argument + ") AS int4)";
                    case "Month": return "CAST(EXTRACT(MONTH FROM " + argument + ") AS int4)";
                    case "Day": return "CAST(EXTRACT(DAY FROM " + argument + ") AS int4)";
                    case "Hour": return "CAST(EXTRACT(HOUR FROM " + argument + ") AS int4)";
                    case "Minute": return "CAST(EXTRACT(MINUTE FROM " + argument + ") AS int4)";
                    case "Second": return "CAST(FLOOR(EXTRACT(SECOND FROM " + argument + ")) AS int4)";
                }
            }
            // This stub translates only the six date-part functions and no other canonical
            // function, unlike the public EF6 provider for Npgsql, which also translates string,
            // math and further date functions. The six are Year, Month, Day, Hour, Minute and
            // Second, each taking one argument.
            throw new NotSupportedException("EF6Npgsql does not support the function " + function.FullName + ".");
        }

        // Everything else is outside the shapes that this provider was written for.

        public override string Visit(DbExpression expression) { throw Unsupported(expression); }
        /// <summary>
        /// All of these throw here, so LINQ queries that use Distinct, Skip, Concat, Except,
        /// Intersect, Any or string Contains/StartsWith fail in this stub, whereas the public EF6
        /// provider for Npgsql turns DISTINCT, OFFSET, UNION ALL, EXCEPT, INTERSECT, EXISTS and
        /// LIKE into SQL.
        /// </summary>
        public override string Visit(DbApplyExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbDerefExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbDistinctExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbEntityRefExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbExceptExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbIntersectExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbIsEmptyExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbIsOfExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbLikeExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbOfTypeExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbQuantifierExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbRefExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbRefKeyExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbRelationshipNavigationExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbSkipExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbTreatExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbUnionAllExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbLambdaExpression expression) { throw Unsupported(expression); }
        public override string Visit(DbInExpression expression) { throw Unsupported(expression); }

        // Helpers.

        private string FromItem(DbExpression expression, string variableName)
        {
            var scan = expression as DbScanExpression;
            var source = scan != null ? TableName(scan.Target) : "(" + expression.Accept(this) + ")";
            return source + " AS " + Quote(variableName);
        }

        private static IEnumerable<string> JoinColumns(IEnumerable<DbExpressionBinding> inputs)
        {
            foreach (var input in inputs)
            {
                var elementType = input.VariableType.EdmType;
                if (elementType is PrimitiveType)
                {
                    throw new NotSupportedException("EF6Npgsql does not support joins of primitive collections.");
                }
                foreach (var column in ColumnNames(elementType))
                {
                    yield return Quote(input.VariableName) + "." + Quote(column) + " AS " + Quote(input.VariableName + "." + column);
                }
            }
        }

        private string AddParameter(TypeUsage type, object value)
        {
            var name = "ef_c" + constantCount++;
            command.Parameters.Add(NpgsqlServices.CreateParameter(name, type, value));
            return "@" + name;
        }

        private List<string> Columns(DbExpression expression)
        {
            var columns = new List<string>();
            AddColumns(expression, null, columns);
            return columns;
        }

        private void AddColumns(DbExpression expression, string name, List<string> columns)
        {
            var type = expression.ResultType.EdmType;
            if (type is PrimitiveType)
            {
                columns.Add(expression.Accept(this) + " AS " + Quote(name ?? ValueColumn));
                return;
            }
            var newInstance = expression as DbNewInstanceExpression;
            var row = type as RowType;
            if (newInstance != null && row != null)
            {
                for (var i = 0; i < newInstance.Arguments.Count; i++)
                {
                    AddColumns(newInstance.Arguments[i], Prefix(name, row.Properties[i].Name), columns);
                }
                return;
            }
            if (expression is DbPropertyExpression || expression is DbVariableReferenceExpression)
            {
                foreach (var column in ColumnNames(type))
                {
                    columns.Add(ColumnReference(expression, column) + " AS " + Quote(Prefix(name, column)));
                }
                return;
            }
            throw Unsupported(expression);
        }

        // The column that a chain of properties over a variable reads, with an optional column
        // path below it.
        private string ColumnReference(DbExpression expression, string column)
        {
            var path = column;
            var property = expression as DbPropertyExpression;
            while (property != null)
            {
                path = Prefix(property.Property.Name, path);
                expression = property.Instance;
                property = expression as DbPropertyExpression;
            }
            var variable = expression as DbVariableReferenceExpression;
            if (variable == null)
            {
                throw Unsupported(expression);
            }
            return Quote(Resolve(variable.VariableName)) + "." + Quote(path ?? ValueColumn);
        }

        private string Resolve(string variableName)
        {
            string target;
            while (renames.TryGetValue(variableName, out target))
            {
                variableName = target;
            }
            return variableName;
        }

        private static IEnumerable<string> ColumnNames(EdmType type)
        {
            if (type is PrimitiveType)
            {
                yield return ValueColumn;
                yield break;
            }
            foreach (var member in ((StructuralType)type).Members.OfType<EdmProperty>())
            {
                var memberType = member.TypeUsage.EdmType;
                if (memberType is PrimitiveType)
                {
                    yield return member.Name;
                }
                else
                {
                    foreach (var column in ColumnNames(memberType))
                    {
                        yield return member.Name + "." + column;
                    }
                }
            }
        }

        private string Aggregate(DbAggregate aggregate)
        {
            var function = aggregate as DbFunctionAggregate;
            if (function == null || function.Function.NamespaceName != "Edm" || function.Arguments.Count != 1)
            {
                throw new NotSupportedException("EF6Npgsql does not support this aggregate.");
            }
            string name;
            // Only Sum, Count and BigCount are written here; Avg, Min and Max throw, unlike the
            // public EF6 provider for Npgsql, which translates them.
            switch (function.Function.Name)
            {
                case "Sum": name = "SUM"; break;
                case "Count":
                case "BigCount": name = "COUNT"; break;
                default: throw new NotSupportedException("EF6Npgsql does not support the aggregate " + function.Function.FullName + ".");
            }
            // PostgreSQL widens SUM and COUNT (to bigint or numeric); cast back to the EDM result type.
            return "CAST(" + name + "(" + (function.Distinct ? "DISTINCT " : "") + function.Arguments[0].Accept(this) + ") AS "
                + StoreTypeName(function.ResultType) + ")";
        }

        private string OrderBy(IList<DbSortClause> clauses)
        {
            return " ORDER BY " + string.Join(", ", clauses.Select(c => c.Expression.Accept(this) + (c.Ascending ? " ASC" : " DESC")));
        }

        private string NewAlias()
        {
            return "ef_sub" + ++aliasCount;
        }

        private static string Prefix(string prefix, string name)
        {
            if (prefix == null)
            {
                return name;
            }
            return name == null ? prefix : prefix + "." + name;
        }

        private static EdmType ElementType(TypeUsage collection)
        {
            return ((CollectionType)collection.EdmType).TypeUsage.EdmType;
        }

        private static string StoreTypeName(TypeUsage type)
        {
            return NpgsqlProviderManifest.GetStoreTypeName(NpgsqlProviderManifest.GetKind(type));
        }

        private static string TableName(EntitySetBase entitySet)
        {
            var set = (EntitySet)entitySet;
            if (set.DefiningQuery != null)
            {
                throw new NotSupportedException("EF6Npgsql does not support the defining query of the entity set " + set.Name + ".");
            }
            var table = Quote(set.Table ?? set.Name);
            var schema = set.Schema;
            return string.IsNullOrEmpty(schema) || schema == "dbo" ? table : Quote(schema) + "." + table;
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        private static NotSupportedException Unsupported(DbExpression expression)
        {
            return new NotSupportedException("EF6Npgsql does not support the expression kind " + expression.ExpressionKind + ".");
        }
    }
}
