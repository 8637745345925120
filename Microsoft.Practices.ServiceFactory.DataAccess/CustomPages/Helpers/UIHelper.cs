/*
 * Static helpers for the mapping dialogs. They read procedures and parameters through a new
 * SchemaDiscoverer on each call, fill combo and list boxes, and move PropertyParameterMapping
 * items between the mapping lists and their source lists. The Find predicates take their key from
 * the shared static Finder, so a caller sets Finder immediately before each List.Find. UIGuard
 * holds the selection and check tests that the dialogs run before acting.
 */
namespace Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.Helpers
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings;
    using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings.Helper;
    using Microsoft.Practices.ServiceFactory.SchemaDiscovery;
    using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;

    /// <summary>
    /// Fills and searches the lists of the mapping dialogs.
    /// </summary>
    public static class UIHelper
    {
        /// <summary>
        /// The key that FindByOperationName and FindByStoredProcedureName look for.
        /// </summary>
        public static string Finder { get; set; }

        /// <summary>
        /// Exact, case-sensitive comparison; a null Finder matches only a mapping whose name is
        /// null.
        /// </summary>
        public static bool FindByOperationName(EntityStoredProcedureMapping mapping)
        {
            return mapping.OperationName == Finder;
        }

        public static bool FindByStoredProcedureName(EntityStoredProcedureMapping mapping)
        {
            return mapping.Procedure == Finder;
        }

        /// <summary>
        /// Builds its own SchemaDiscoverer from the settings, and nothing is cached between calls.
        /// </summary>
        public static List<StoredProcedure> GetStoredProcedures(ConnectionStringSettings settings)
        {
            return new SchemaDiscoverer(settings).GetStoredProcedures();
        }

        public static List<Parameter> GetParameters(ConnectionStringSettings settings, StoredProcedure procedure, ParameterDirection direction)
        {
            // Keeps only parameters whose Direction equals the one given, so InputOutput
            // parameters appear only for an InputOutput request.
            return new SchemaDiscoverer(settings).GetParameters(procedure).FindAll(parameter => parameter.Direction == direction);
        }

        public static void FillStoredProceduresCombo(ComboBox combo, List<StoredProcedure> procedures)
        {
            // Items are appended, so callers clear the combo first to avoid duplicates.
            combo.Items.AddRange(procedures.ToArray());
        }

        public static void FillParametersListBox(ListBox list, List<Parameter> parameters)
        {
            list.Items.AddRange(parameters.ToArray());
        }

        /// <summary>
        /// Adds the parameters that no mapping of the mappings list holds.
        /// </summary>
        public static void FillParametersListBox(ListBox list, CheckedListBox mappings, List<Parameter> parameters)
        {
            foreach (Parameter parameter in parameters)
            {
                // Every item in mappings must be a PropertyParameterMapping, or Cast throws.
                // Matching is by name, not by reference, so a mapping that holds a copy of the
                // parameter still counts.
                if (!mappings.Items.Cast<PropertyParameterMapping>().Any(mapping => mapping.ParameterInstance.Name == parameter.Name))
                {
                    list.Items.Add(parameter);
                }
            }
        }

        /// <summary>
        /// Removes the checked mappings, putting back their properties and parameters.
        /// </summary>
        public static void RemoveMappingItems(ListBox properties, ListBox parameters, CheckedListBox mappings)
        {
            // CheckedItems is copied first, because removing items while enumerating that live
            // collection would break the loop.
            foreach (PropertyParameterMapping mapping in new ArrayList(mappings.CheckedItems))
            {
                mappings.Items.Remove(mapping);
                // Properties go back as name strings and parameters as the mapping's own
                // Parameter, added at the end of each list.
                properties.Items.Add(mapping.Property);
                parameters.Items.Add(mapping.ParameterInstance);
            }
        }

        public static StoredProcedure FindStoredProcedure(ComboBox combo, string name)
        {
            // Returns the first procedure with exactly that name, or null if none matches; every
            // combo item must be a StoredProcedure.
            foreach (StoredProcedure procedure in combo.Items)
            {
                if (procedure.Name == name)
                {
                    return procedure;
                }
            }
            return null;
        }

        public static PropertyParameterMapping FindProperty(CheckedListBox mappings, string propertyName)
        {
            foreach (PropertyParameterMapping mapping in mappings.Items)
            {
                if (mapping.Property == propertyName)
                {
                    return mapping;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// The conditions the mapping dialogs check before acting on their lists.
    /// </summary>
    public static class UIGuard
    {
        public static bool IsListBoxSelected(ListBox list)
        {
            return list.SelectedItem != null;
        }

        public static bool IsListBoxChecked(CheckedListBox list)
        {
            return list.CheckedItems.Count > 0;
        }
    }
}
