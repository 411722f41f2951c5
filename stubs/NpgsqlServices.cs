// Stand-in for an Entity Framework 6 provider for PostgreSQL (NuGet serves none): it writes PostgreSQL for the
// command trees that the site's own calls produce and hands the connection and commands on to Npgsql. Any other
// kind of tree or expression is refused with NotSupportedException naming it.
using System;
using System.Data;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;

namespace Npgsql
{
    public class NpgsqlServices : DbProviderServices
    {
        public static NpgsqlServices Instance { get; } = new NpgsqlServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return "PostgreSQL";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new Manifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new NpgsqlCommand();
            foreach (var parameter in commandTree.Parameters)
            {
                command.Parameters.Add(new NpgsqlParameter(parameter.Key, DbTypeOf(parameter.Value)));
            }
            command.CommandText = new SqlWriter(command).Write(commandTree);
            return CreateCommandDefinition(command);
        }

        static DbType DbTypeOf(TypeUsage type)
        {
            return (DbType)Enum.Parse(typeof(DbType), ((PrimitiveType)type.EdmType).PrimitiveTypeKind.ToString());
        }

        class SqlWriter
        {
            readonly NpgsqlCommand command;

            public SqlWriter(NpgsqlCommand command)
            {
                this.command = command;
            }

            public string Write(DbCommandTree tree)
            {
                switch (tree)
                {
                    case DbQueryCommandTree query:
                        return Sql(query.Query);
                    case DbInsertCommandTree insert:
                        return "INSERT INTO " + Target(insert.Target)
                            + " (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Column(c.Property))) + ")"
                            + " VALUES (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Value))) + ")"
                            + Returning(insert.Returning);
                    case DbUpdateCommandTree update:
                        return "UPDATE " + Target(update.Target)
                            + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Column(c.Property) + " = " + Sql(c.Value)))
                            + " WHERE " + Sql(update.Predicate) + Returning(update.Returning);
                    case DbDeleteCommandTree delete:
                        return "DELETE FROM " + Target(delete.Target) + " WHERE " + Sql(delete.Predicate);
                    default:
                        throw new NotSupportedException(tree.CommandTreeKind.ToString());
                }
            }

            string Target(DbExpressionBinding target)
            {
                return Quote(((DbScanExpression)target.Expression).Target.Name) + " AS " + Quote(target.VariableName);
            }

            static string Column(DbExpression property)
            {
                return Quote(((DbPropertyExpression)property).Property.Name);
            }

            string Returning(DbExpression returning)
            {
                return returning == null ? "" : " RETURNING " + Sql(returning);
            }

            string From(DbExpressionBinding input)
            {
                return " FROM (" + Sql(input.Expression) + ") AS " + Quote(input.VariableName);
            }

            string Sql(DbExpression e)
            {
                switch (e.ExpressionKind)
                {
                    case DbExpressionKind.Scan:
                        return "SELECT * FROM " + Quote(((DbScanExpression)e).Target.Name);
                    case DbExpressionKind.Project:
                        var project = (DbProjectExpression)e;
                        return "SELECT " + Sql(project.Projection) + From(project.Input);
                    case DbExpressionKind.Filter:
                        var filter = (DbFilterExpression)e;
                        return "SELECT *" + From(filter.Input) + " WHERE " + Sql(filter.Predicate);
                    case DbExpressionKind.Limit:
                        var limit = (DbLimitExpression)e;
                        return "SELECT * FROM (" + Sql(limit.Argument) + ") AS \"Limit\" LIMIT " + Sql(limit.Limit);
                    case DbExpressionKind.Property:
                        var property = (DbPropertyExpression)e;
                        return Sql(property.Instance) + "." + Quote(property.Property.Name);
                    case DbExpressionKind.VariableReference:
                        return Quote(((DbVariableReferenceExpression)e).VariableName);
                    case DbExpressionKind.ParameterReference:
                        return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                    case DbExpressionKind.Constant:
                        var parameter = new NpgsqlParameter("const" + command.Parameters.Count, DbTypeOf(e.ResultType));
                        parameter.Value = ((DbConstantExpression)e).Value;
                        command.Parameters.Add(parameter);
                        return "@" + parameter.ParameterName;
                    case DbExpressionKind.Null:
                        return "NULL";
                    case DbExpressionKind.Equals:
                        return Binary(e, " = ");
                    case DbExpressionKind.GreaterThanOrEquals:
                        return Binary(e, " >= ");
                    case DbExpressionKind.LessThanOrEquals:
                        return Binary(e, " <= ");
                    case DbExpressionKind.And:
                        return Binary(e, " AND ");
                    case DbExpressionKind.Or:
                        return Binary(e, " OR ");
                    case DbExpressionKind.Not:
                        return "(NOT " + Sql(((DbNotExpression)e).Argument) + ")";
                    case DbExpressionKind.IsNull:
                        return "(" + Sql(((DbIsNullExpression)e).Argument) + " IS NULL)";
                    case DbExpressionKind.IsEmpty:
                        return "(NOT EXISTS (" + Sql(((DbIsEmptyExpression)e).Argument) + "))";
                    case DbExpressionKind.Case:
                        var when = (DbCaseExpression)e;
                        return "CASE" + string.Concat(when.When.Select((w, i) => " WHEN " + Sql(w) + " THEN " + Sql(when.Then[i])))
                            + " ELSE " + Sql(when.Else) + " END";
                    case DbExpressionKind.NewInstance:
                        var instance = (DbNewInstanceExpression)e;
                        if (instance.ResultType.EdmType is CollectionType)
                        {
                            return "SELECT " + Sql(instance.Arguments.Single());
                        }
                        var members = ((StructuralType)instance.ResultType.EdmType).Members;
                        return string.Join(", ", instance.Arguments.Select((a, i) => Sql(a) + " AS " + Quote(members[i].Name)));
                    default:
                        throw new NotSupportedException(e.ExpressionKind.ToString());
                }
            }

            string Binary(DbExpression e, string op)
            {
                var binary = (DbBinaryExpression)e;
                return "(" + Sql(binary.Left) + op + Sql(binary.Right) + ")";
            }

            static string Quote(string name)
            {
                return "\"" + name + "\"";
            }
        }

        class Manifest : DbXmlEnabledProviderManifest
        {
            const string Types = @"<ProviderManifest Namespace=""Npgsql"" xmlns=""http://schemas.microsoft.com/ado/2006/04/edm/providermanifest"">
  <Types>
    <Type Name=""int4"" PrimitiveTypeKind=""Int32"" />
    <Type Name=""text"" PrimitiveTypeKind=""String"">
      <FacetDescriptions>
        <MaxLength DefaultValue=""1073741823"" Constant=""true"" />
        <Unicode DefaultValue=""true"" Constant=""true"" />
        <FixedLength DefaultValue=""false"" Constant=""true"" />
      </FacetDescriptions>
    </Type>
    <Type Name=""bool"" PrimitiveTypeKind=""Boolean"" />
  </Types>
</ProviderManifest>";

            public Manifest() : base(XmlReader.Create(new StringReader(Types))) { }

            public override TypeUsage GetEdmType(TypeUsage storeType)
            {
                return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
            }

            public override TypeUsage GetStoreType(TypeUsage edmType)
            {
                var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
                // The manifest declares only int4, text and bool, so First throws
                // InvalidOperationException for any other kind, such as DateTime or Decimal, which
                // the Npgsql provider maps.
                return TypeUsage.CreateDefaultTypeUsage(GetStoreTypes().First(t => t.PrimitiveTypeKind == kind));
            }

            protected override XmlReader GetDbInformation(string informationType)
            {
                // Every information type is refused here, while the Npgsql provider returns the
                // store schema definition and mapping that Entity Framework asks for.
                throw new NotSupportedException(informationType);
            }
        }
    }
}
