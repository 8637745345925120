/*
 * Holds the generation model of one entity: its name, table name, properties and stored procedure
 * mappings. Both lists are created with the entity and have no setters, so callers change their
 * contents but cannot replace them.
 */
namespace Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel
{
    using System.Collections.Generic;
    using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings.Helper;
    using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;

    /// <summary>
    /// An entity, kept in a table or view, with its properties.
    /// </summary>
    public class Entity
    {
        /// <summary>
        /// Starts empty and is never null.
        /// </summary>
        private readonly List<Property> properties = new List<Property>();
        private readonly List<EntityStoredProcedureMapping> storedProcedureMappings = new List<EntityStoredProcedureMapping>();

        public string Name { get; set; }
        public string TableName { get; set; }

        public List<Property> Properties
        {
            get { return this.properties; }
        }

        public List<EntityStoredProcedureMapping> StoredProcedureMappings
        {
            get { return this.storedProcedureMappings; }
        }
    }
}
