// Stand-in for SQL Server Compact 4.0: writes the SQLite statements for the migration operations that
// the catalogue's migration and Entity Framework's history table use. No served package has a
// migration SQL generator for SQLite.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Globalization;
using System.Linq;

namespace SqlServerCompact
{
    public class SqliteMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            var operations = migrationOperations.ToList();
            var createdTables = operations.OfType<CreateTableOperation>().Select(t => t.Name).ToList();
            var statements = new List<string>();

            foreach (var operation in operations)
            {
                switch (operation)
                {
                    case CreateTableOperation createTable:
                        statements.Add(CreateTable(createTable, operations.OfType<AddForeignKeyOperation>()
                            .Where(fk => fk.DependentTable == createTable.Name)));
                        break;
                    // A foreign key is written only inside the CREATE TABLE of a table created in
                    // the same batch, and any other throws; SQL Server Compact's generator instead
                    // adds it to an existing table with ALTER TABLE.
                    case AddForeignKeyOperation addForeignKey:
                        // SQLite cannot add a constraint to an existing table.
                        if (!createdTables.Contains(addForeignKey.DependentTable))
                            throw new NotSupportedException("A foreign key can only be added with its table: " + addForeignKey.DependentTable);
                        break;
                    // Writes nothing, where SQL Server Compact's generator drops the constraint
                    // with ALTER TABLE.
                    case DropForeignKeyOperation _:
                        // The constraint goes with its table.
                        break;
                    case CreateIndexOperation createIndex:
                        statements.Add(string.Format("CREATE {0}INDEX {1} ON {2} ({3})", createIndex.IsUnique ? "UNIQUE " : "",
                            IndexName(createIndex.Table, createIndex.Name), Name(createIndex.Table), Columns(createIndex.Columns)));
                        break;
                    case DropIndexOperation dropIndex:
                        statements.Add("DROP INDEX " + IndexName(dropIndex.Table, dropIndex.Name));
                        break;
                    case DropTableOperation dropTable:
                        statements.Add("DROP TABLE " + Name(dropTable.Name));
                        break;
                    case HistoryOperation history:
                        statements.AddRange(history.CommandTrees.Select(tree => HistoryCommand(tree, providerManifestToken)));
                        break;
                    // Adding or altering a column lands here and throws, unlike SQL Server
                    // Compact's generator, which writes SQL for both.
                    default:
                        throw new NotSupportedException("Not supported by the SQLite stand-in: " + operation.GetType().Name);
                }
            }

            return statements.Select(sql => new MigrationStatement { Sql = sql }).ToList();
        }

        private static string CreateTable(CreateTableOperation createTable, IEnumerable<AddForeignKeyOperation> foreignKeys)
        {
            var keyColumns = createTable.PrimaryKey.Columns;
            // SQLite numbers a row by itself only for a lone INTEGER PRIMARY KEY column.
            var identity = createTable.Columns.SingleOrDefault(c => c.IsIdentity);
            var definitions = createTable.Columns.Select(c => c == identity
                ? Name(c.Name) + " INTEGER PRIMARY KEY NOT NULL"
                : Name(c.Name) + " " + StoreType(c) + (c.IsNullable == false ? " NOT NULL" : "")).ToList();

            // With an identity column in a key of several columns, the key becomes only a UNIQUE
            // constraint, where SQL Server Compact keeps a PRIMARY KEY over all of them.
            if (identity == null)
                definitions.Add("PRIMARY KEY (" + Columns(keyColumns) + ")");
            else if (keyColumns.Count > 1)
                definitions.Add("UNIQUE (" + Columns(keyColumns) + ")");

            definitions.AddRange(foreignKeys.Select(fk => string.Format("FOREIGN KEY ({0}) REFERENCES {1} ({2}){3}",
                Columns(fk.DependentColumns), Name(fk.PrincipalTable), Columns(fk.PrincipalColumns),
                fk.CascadeDelete ? " ON DELETE CASCADE" : "")));

            return "CREATE TABLE " + Name(createTable.Name) + " (" + string.Join(", ", definitions) + ")";
        }

        private static string StoreType(ColumnModel column)
        {
            switch (column.Type)
            {
                case PrimitiveTypeKind.Binary: return "blob";
                case PrimitiveTypeKind.Boolean: return "bit";
                case PrimitiveTypeKind.Byte:
                case PrimitiveTypeKind.Int16:
                case PrimitiveTypeKind.Int32: return "int";
                case PrimitiveTypeKind.Int64: return "integer";
                case PrimitiveTypeKind.Single:
                case PrimitiveTypeKind.Double: return "real";
                case PrimitiveTypeKind.Decimal: return "decimal";
                case PrimitiveTypeKind.DateTime: return "datetime";
                case PrimitiveTypeKind.Guid: return "uniqueidentifier";
                case PrimitiveTypeKind.String: return "nvarchar";
                default: throw new NotSupportedException("Not supported by the SQLite stand-in: " + column.Type);
            }
        }

        /// <summary>
        /// The history rows: the provider's own SQL for the command tree, its parameters written as
        /// literals, since a migration statement carries none.
        /// </summary>
        private static string HistoryCommand(System.Data.Entity.Core.Common.CommandTrees.DbModificationCommandTree tree, string providerManifestToken)
        {
            var services = SqlCeConfiguration.ProviderServices;
            var command = services.CreateCommandDefinition(services.GetProviderManifest(providerManifestToken), tree).CreateCommand();
            var sql = command.CommandText;
            foreach (var parameter in command.Parameters.Cast<System.Data.Common.DbParameter>().OrderByDescending(p => p.ParameterName.Length))
            {
                var name = parameter.ParameterName.StartsWith("@") ? parameter.ParameterName : "@" + parameter.ParameterName;
                sql = sql.Replace(name, Literal(parameter.Value));
            }
            return sql;
        }

        private static string Literal(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return "NULL";
                case string text:
                    return "'" + text.Replace("'", "''") + "'";
                case byte[] bytes:
                    return "X'" + BitConverter.ToString(bytes).Replace("-", "") + "'";
                case IFormattable number:
                    return number.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return "'" + value.ToString().Replace("'", "''") + "'";
            }
        }

        private static string IndexName(string table, string index)
        {
            // Index names are global in SQLite, so they carry their table's name.
            return Name(table + "_" + index);
        }

        private static string Columns(IEnumerable<string> columns)
        {
            return string.Join(", ", columns.Select(Name));
        }

        private static string Name(string name)
        {
            // SQLite has no schemas.
            return "\"" + (name.StartsWith("dbo.") ? name.Substring(4) : name) + "\"";
        }
    }
}
