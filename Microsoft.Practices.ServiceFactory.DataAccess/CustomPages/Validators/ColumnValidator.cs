namespace Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.Validators
{
    using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;

    /// <summary>
    /// A column is valid when its database type has a .NET type.
    /// </summary>
    public class ColumnValidator
    {
        public ColumnValidator()
        {
        }

        public ColumnValidator(Column column)
        {
            this.Column = column;
        }

        public Column Column { get; set; }

        public bool IsValid()
        {
            return this.Column.DbDataType.Type != null;
        }
    }
}
