/*
 * Every public method runs catalog queries through Read, which opens a fresh connection for each
 * query and hands each row to a callback that builds model objects. GetTables and GetViews share
 * Discover, which first lists the tables of one type and then runs one column query per table, so
 * N tables cost N+1 queries. Procedures are keyed by their catalog oid. That oid is internal, so
 * callers outside the assembly get procedures for GetParameters from GetStoredProcedures. Type
 * names become DbDataType, whose .NET type is null for names it does not map.
 */
namespace Microsoft.Practices.ServiceFactory.SchemaDiscovery
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;
    using Npgsql;
    using NpgsqlTypes;

    /// <summary>
    /// Reads the schema of a PostgreSQL database: the tables, views, functions and procedures
    /// of its own schemas.
    /// </summary>
    public class SchemaDiscoverer
    {
        private const string TablesQuery =
            "SELECT table_schema, table_name FROM information_schema.tables " +
            "WHERE table_type = @type AND table_schema NOT IN ('pg_catalog', 'information_schema') " +
            "ORDER BY table_schema, table_name";

        /// <summary>
        /// udt_name gives PostgreSQL's short type name, such as int4 or varchar, which is what
        /// DbDataType maps. The fourth column is true when key_column_usage lists the column under
        /// the table's PRIMARY KEY constraint. ordinal_position keeps declaration order.
        /// </summary>
        private const string ColumnsQuery =
            "SELECT c.column_name, c.udt_name, c.is_nullable = 'YES', EXISTS (" +
            "SELECT 1 FROM information_schema.table_constraints tc " +
            "JOIN information_schema.key_column_usage k ON k.constraint_schema = tc.constraint_schema AND k.constraint_name = tc.constraint_name " +
            "WHERE tc.constraint_type = 'PRIMARY KEY' AND tc.table_schema = c.table_schema AND tc.table_name = c.table_name AND k.column_name = c.column_name) " +
            "FROM information_schema.columns c WHERE c.table_schema = @schema AND c.table_name = @table ORDER BY c.ordinal_position";

        /// <summary>
        /// prokind 'f' and 'p' take functions and procedures and leave out aggregates and window
        /// functions. The LIKE pattern, with its escaped underscore, also skips every schema
        /// starting with pg_, such as pg_toast.
        /// </summary>
        private const string ProceduresQuery =
            "SELECT p.oid, p.proname FROM pg_proc p JOIN pg_namespace n ON n.oid = p.pronamespace " +
            "WHERE p.prokind IN ('f', 'p') AND n.nspname NOT IN ('pg_catalog', 'information_schema') AND n.nspname NOT LIKE 'pg\\_%' " +
            "ORDER BY n.nspname, p.proname";

        /// <summary>
        /// proallargtypes and proargmodes are set only when there are OUT, INOUT or TABLE
        /// arguments; otherwise proargtypes lists the inputs and every mode defaults to 'i'.
        /// Unnamed arguments get '$' plus their 1-based position; for example, the second unnamed
        /// one is $2.
        /// </summary>
        private const string ParametersQuery =
            "SELECT coalesce(a.name, '$' || a.n), a.mode, t.typname FROM pg_proc p, " +
            "unnest(coalesce(p.proallargtypes, p.proargtypes::oid[]), coalesce(p.proargmodes, array_fill('i'::\"char\", ARRAY[p.pronargs])), p.proargnames) " +
            "WITH ORDINALITY AS a(type, mode, name, n) JOIN pg_type t ON t.oid = a.type WHERE p.oid = @oid ORDER BY a.n";

        private readonly string connectionString;

        public SchemaDiscoverer(ConnectionStringSettings settings)
        {
            // Only the connection string is kept; settings must not be null.
            this.connectionString = settings.ConnectionString;
        }

        public List<Table> GetTables()
        {
            return this.Discover<Table>("BASE TABLE");
        }

        public List<View> GetViews()
        {
            return this.Discover<View>("VIEW");
        }

        public List<StoredProcedure> GetStoredProcedures()
        {
            List<StoredProcedure> procedures = new List<StoredProcedure>();
            // Npgsql reads the oid column as a uint, which the cast unboxes.
            this.Read(ProceduresQuery, reader =>
                procedures.Add(new StoredProcedure { Oid = (uint)reader.GetValue(0), Name = reader.GetString(1) }));
            return procedures;
        }

        /// <summary>
        /// The procedure's parameters: IN (and VARIADIC) ones are Input, OUT ones Output, INOUT
        /// ones InputOutput, and the columns of a RETURNS TABLE are ReturnValue.
        /// </summary>
        public List<Parameter> GetParameters(StoredProcedure procedure)
        {
            List<Parameter> parameters = new List<Parameter>();
            // For f(a int, OUT b text) the rows are (a, 'i', int4) and (b, 'o', text), giving an
            // Input and an Output parameter.
            this.Read(ParametersQuery, reader => parameters.Add(new Parameter
                {
                    Name = reader.GetString(0),
                    Direction = Directions[reader.GetChar(1)],
                    DbDataType = new DbDataType(reader.GetString(2))
                }),
                new NpgsqlParameter("oid", NpgsqlDbType.Oid) { Value = procedure.Oid });
            return parameters;
        }

        /// <summary>
        /// Keys are the mode letters of pg_proc.proargmodes. A variadic argument counts as Input.
        /// </summary>
        private static readonly Dictionary<char, ParameterDirection> Directions = new Dictionary<char, ParameterDirection>
        {
            { 'i', ParameterDirection.Input }, { 'v', ParameterDirection.Input }, { 'o', ParameterDirection.Output },
            { 'b', ParameterDirection.InputOutput }, { 't', ParameterDirection.ReturnValue }
        };

        /// <summary>
        /// The new() constraint lets the same code build either Table or View rows.
        /// </summary>
        private List<T> Discover<T>(string tableType) where T : Table, new()
        {
            List<T> tables = new List<T>();
            this.Read(TablesQuery, reader => tables.Add(new T { Schema = reader.GetString(0), Name = reader.GetString(1) }),
                new NpgsqlParameter("type", tableType));
            // Column queries run only after the table reader has closed, each on its own
            // connection.
            foreach (T table in tables)
            {
                this.Read(ColumnsQuery, reader => table.Columns.Add(new Column
                    {
                        Name = reader.GetString(0),
                        DbDataType = new DbDataType(reader.GetString(1)),
                        IsNullable = reader.GetBoolean(2),
                        IsPrimaryKey = reader.GetBoolean(3)
                    }),
                    new NpgsqlParameter("schema", table.Schema), new NpgsqlParameter("table", table.Name));
            }
            return tables;
        }

        /// <summary>
        /// Runs a query with its parameters and hands each row to readRow.
        /// </summary>
        private void Read(string query, Action<NpgsqlDataReader> readRow, params NpgsqlParameter[] parameters)
        {
            // A connection lives for a single query and is disposed, even when reading a row
            // throws.
            using (NpgsqlConnection connection = new NpgsqlConnection(this.connectionString))
            using (NpgsqlCommand command = new NpgsqlCommand(query, connection))
            {
                command.Parameters.AddRange(parameters);
                connection.Open();
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    // readRow is called once per row, in the query's order, while the reader is
                    // open.
                    while (reader.Read())
                    {
                        readRow(reader);
                    }
                }
            }
        }
    }
}
