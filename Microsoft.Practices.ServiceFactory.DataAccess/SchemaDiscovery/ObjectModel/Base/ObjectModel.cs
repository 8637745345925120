namespace Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// A database type, with the .NET type that holds its values, or null where there is none.
    /// </summary>
    public class DbDataType
    {
        private static readonly Dictionary<string, Type> NetTypes = new Dictionary<string, Type>
        {
            { "int2", typeof(short) }, { "int4", typeof(int) }, { "int8", typeof(long) },
            { "numeric", typeof(decimal) }, { "money", typeof(decimal) },
            { "float4", typeof(float) }, { "float8", typeof(double) }, { "bool", typeof(bool) },
            { "varchar", typeof(string) }, { "bpchar", typeof(string) }, { "char", typeof(string) },
            { "text", typeof(string) }, { "name", typeof(string) }, { "xml", typeof(string) },
            { "json", typeof(string) }, { "jsonb", typeof(string) }, { "uuid", typeof(Guid) },
            { "date", typeof(DateTime) }, { "timestamp", typeof(DateTime) }, { "timestamptz", typeof(DateTime) },
            { "time", typeof(TimeSpan) }, { "interval", typeof(TimeSpan) }, { "bytea", typeof(byte[]) }
        };

        public DbDataType(string name)
        {
            this.Name = name;
            Type type;
            NetTypes.TryGetValue(name, out type);
            this.Type = type;
        }

        /// <summary>The database's name of the type.</summary>
        public string Name { get; private set; }

        /// <summary>The .NET type of the database type, or null.</summary>
        public Type Type { get; private set; }

        public override string ToString()
        {
            return this.Name;
        }
    }

    public class Column
    {
        public string Name { get; set; }
        public DbDataType DbDataType { get; set; }
        public bool IsNullable { get; set; }
        public bool IsPrimaryKey { get; set; }
    }

    public class Table
    {
        private readonly List<Column> columns = new List<Column>();

        public string Schema { get; set; }
        public string Name { get; set; }

        public string FullName
        {
            get { return this.Schema + "." + this.Name; }
        }

        public List<Column> Columns
        {
            get { return this.columns; }
        }
    }

    public class View : Table
    {
    }

    /// <summary>
    /// A function or procedure of the database.
    /// </summary>
    public class StoredProcedure
    {
        /// <summary>The procedure's object identifier in the database's catalog.</summary>
        internal uint Oid { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// A parameter of a stored procedure, or a column of its result set (ReturnValue).
    /// </summary>
    public class Parameter
    {
        public string Name { get; set; }
        public ParameterDirection Direction { get; set; }
        public DbDataType DbDataType { get; set; }
    }

    /// <summary>
    /// A property of an entity, kept in a column of its table.
    /// </summary>
    public class Property
    {
        public string Name { get; set; }
        public string ColumnName { get; set; }
        public Type Type { get; set; }
        public bool IsNullable { get; set; }
        public bool IsPrimaryKey { get; set; }
    }
}
