/*
 * Defines the model that ties entity properties to stored procedure parameters.
 * PropertyParameterMapping pairs a property name with a Parameter, and Identity and
 * EntityStoredProcedureMapping group such pairs. Each EntityStoredProcedureMapping also names a
 * procedure, an operation name and an OperationType. ClonerHelper copies a parameter into a new
 * Parameter, and NamingHelper turns free text into a Pascal-case operation name.
 */
namespace Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings
{
    using System.Collections.Generic;
    using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;

    /// <summary>
    /// An entity property mapped to a stored procedure parameter or result column.
    /// </summary>
    public class PropertyParameterMapping
    {
        public PropertyParameterMapping(string property, Parameter parameterInstance)
        {
            this.Property = property;
            this.ParameterInstance = parameterInstance;
        }

        public string Property { get; set; }
        public Parameter ParameterInstance { get; set; }

        public override string ToString()
        {
            // Shows as "Property = ParameterName"; ParameterInstance must be set before this is
            // called.
            return this.Property + " = " + this.ParameterInstance.Name;
        }
    }

    /// <summary>
    /// The parameters that identify the entities an operation reads.
    /// </summary>
    public class Identity
    {
        private readonly List<PropertyParameterMapping> parameterMappings = new List<PropertyParameterMapping>();

        public string Name { get; set; }

        public List<PropertyParameterMapping> ParameterMappings
        {
            get { return this.parameterMappings; }
        }
    }
}

namespace Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings.Enums
{
    /// <summary>
    /// The members take the values 0 to 5 in the order listed.
    /// </summary>
    public enum OperationType
    {
        GetAll,
        GetMany,
        GetOne,
        DeleteOne,
        UpdateOne,
        InsertOne
    }

    /// <summary>
    /// Tells a mapping dialog whether it creates a new mapping or edits an existing one.
    /// </summary>
    public enum Operation
    {
        Add,
        Edit
    }
}

namespace Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings.Helper
{
    using System.Collections.Generic;
    using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings.Enums;
    using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;

    /// <summary>
    /// An operation of an entity carried out by a stored procedure, with its parameter mappings.
    /// </summary>
    public class EntityStoredProcedureMapping
    {
        private readonly List<PropertyParameterMapping> parameterMappings = new List<PropertyParameterMapping>();

        public EntityStoredProcedureMapping(string procedure, bool procedureHasInputParameters, string operationName, OperationType operationType)
        {
            this.Procedure = procedure;
            this.ProcedureHasInputParameters = procedureHasInputParameters;
            this.OperationName = operationName;
            this.OperationType = operationType;
        }

        public string Procedure { get; set; }
        public bool ProcedureHasInputParameters { get; set; }
        public string OperationName { get; set; }
        public OperationType OperationType { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays null until it is assigned.
        /// </summary>
        public Identity Identity { get; set; }

        public List<PropertyParameterMapping> ParameterMappings
        {
            get { return this.parameterMappings; }
        }
    }

    public static class ClonerHelper
    {
        public static Parameter CloneParameter(Parameter parameter)
        {
            // Copies only Name, Direction and DbDataType; any other Parameter members keep their
            // defaults in the copy.
            return new Parameter { Name = parameter.Name, Direction = parameter.Direction, DbDataType = parameter.DbDataType };
        }
    }
}

namespace Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.NamingConventions
{
    using System;
    using System.Text;

    public static class NamingHelper
    {
        /// <summary>
        /// The operation name convention: Pascal case, the text split at underscores, spaces and
        /// hyphens, each part's first letter upper case.
        /// </summary>
        public static string GetOperationName(string text)
        {
            StringBuilder name = new StringBuilder();
            // Null text counts as empty. RemoveEmptyEntries drops the empty parts left by doubled
            // or edge separators, so part[0] always exists.
            foreach (string part in (text ?? string.Empty).Split(new[] { '_', ' ', '-' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Only the first letter changes and the rest keeps its case: "get_all customers"
                // gives "GetAllCustomers", and "GET_ID" gives "GETID".
                name.Append(char.ToUpperInvariant(part[0])).Append(part, 1, part.Length - 1);
            }
            // Null text, or text made only of separators, gives an empty string.
            return name.ToString();
        }
    }
}
