// Does the recipe host's part for the wizard pages: creates the wizard, seeds the arguments that
// the recipe or earlier pages would give, adds the real pages, shows them and prints the arguments.
using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.Practices.ServiceFactory.Asmx.CustomPages;
using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel;
using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings.Enums;
using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings.Helper;
using Microsoft.Practices.ServiceFactory.DataAccess.CustomPages;
using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;
using Microsoft.Practices.WizardFramework;

namespace Example
{
    internal static class Program
    {
        /// <summary>
        /// translator needs two type names after the mode.
        /// </summary>
        private const string Modes = "Modes: asmx-solution | message-type | translator <type> <type> | service-implementation | data-access";

        /// <summary>
        /// WinForms dialogs need a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static int Main(string[] args)
        {
            // A missing mode, an unknown mode and a cancelled wizard all exit with code 1.
            if (args.Length == 0)
            {
                Console.WriteLine(Modes);
                return 1;
            }
            Application.EnableVisualStyles();
            WizardForm wizard = new WizardForm();
            switch (args[0])
            {
                case "asmx-solution":
                    wizard.AddPage(new ASMXSolutionPropertiesPage(wizard));
                    break;
                case "message-type":
                    wizard.AddPage(new ASMXMessageTypePropertiesPage(wizard));
                    // Seeds the argument the page reads, a project with three items.
                    wizard.SetValue("MessageTypesProject", NewProject("Contoso.MessageTypes", "OrderRequest.cs", "OrderResponse.cs", "Customer.cs"));
                    break;
                case "translator":
                    wizard.AddPage(new GenerateServiceContractTranslatorMappingsPage(wizard));
                    // Throws for a name that cannot be resolved; types outside this program and
                    // mscorlib need assembly-qualified names.
                    wizard.SetValue("FirstType", Type.GetType(args[1], true));
                    wizard.SetValue("SecondType", Type.GetType(args[2], true));
                    break;
                case "service-implementation":
                    DTE dte = new DTE();
                    // The flags below address these five projects by position, in this order.
                    dte.Solution.Projects.AddRange(new[] {
                        NewProject("Contoso.ServiceImplementation", "OrderService.cs"),
                        NewProject("Contoso.ServiceImplementation.Legacy"),
                        NewProject("Contoso.DataContracts"),
                        NewProject("Contoso.DataContracts.V2"),
                        NewProject("Contoso.Host") });
                    // Globals values are strings. Two projects are marked as service
                    // implementation, two as data contracts, and Host is explicitly "false".
                    dte.Solution.Projects[0].Globals["IsServiceImplementationProject"] = "true";
                    dte.Solution.Projects[1].Globals["IsServiceImplementationProject"] = "true";
                    dte.Solution.Projects[2].Globals["IsDataContractsProject"] = "true";
                    dte.Solution.Projects[3].Globals["IsDataContractsProject"] = "true";
                    dte.Solution.Projects[4].Globals["IsServiceImplementationProject"] = "false";
                    // Registered as a service so the page can reach the solution through
                    // GetService.
                    wizard.AddService(typeof(DTE), dte);
                    wizard.AddPage(new GenerateServiceImplementationFromInterfacePage(wizard));
                    break;
                case "data-access":
                    // Null when the config has no SampleDatabase entry.
                    wizard.SetValue("ConnectionSettings", ConfigurationManager.ConnectionStrings["SampleDatabase"]);
                    // Pages are shown in the order they are added: tables first, then entities.
                    wizard.AddPage(new EntitiesTablesSelectorCP(wizard));
                    wizard.AddPage(new EntitiesSelectorCP(wizard));
                    break;
                default:
                    Console.WriteLine(Modes);
                    return 1;
            }
            // Any result but OK, such as Cancel or closing the form, counts as cancelled.
            if (wizard.ShowDialog() != DialogResult.OK)
            {
                Console.WriteLine("Cancelled.");
                return 1;
            }
            // Prints every argument, whichever page or seed set it.
            foreach (DictionaryEntry argument in wizard.Arguments)
            {
                Console.WriteLine(argument.Key + " = " + Show(argument.Value));
            }
            // as gives null when Entities is missing or not an ArrayList. Only the first entity is
            // mapped.
            ArrayList entities = wizard.GetValue("Entities") as ArrayList;
            if (entities != null && entities.Count > 0)
            {
                MapOperations((ConnectionStringSettings)wizard.GetValue("ConnectionSettings"), (Entity)entities[0]);
            }
            return 0;
        }

        /// <summary>
        /// Maps an insert and a get-all operation of the entity, as the package's operations page would.
        /// </summary>
        private static void MapOperations(ConnectionStringSettings settings, Entity entity)
        {
            // Each dialog is modal; the loop below prints whatever mappings the entity holds after
            // both close.
            new InputMappingFormCP(settings, entity, OperationType.InsertOne).ShowDialog();
            new OutputMappingFormCP(settings, entity, OperationType.GetAll).ShowDialog();
            foreach (EntityStoredProcedureMapping mapping in entity.StoredProcedureMappings)
            {
                // One line per mapping: entity.operation (type) = procedure, then each parameter
                // mapping with its parameter's direction.
                Console.WriteLine(entity.Name + "." + mapping.OperationName + " (" + mapping.OperationType + ") = " + mapping.Procedure +
                    (mapping.ProcedureHasInputParameters ? ", with input parameters" : "") +
                    ": " + string.Join(", ", mapping.ParameterMappings.Select(parameter => parameter + " " + parameter.ParameterInstance.Direction)));
                // Identity is optional and printed only when set.
                if (mapping.Identity != null)
                {
                    Console.WriteLine("  identity " + mapping.Identity.Name + ": " + string.Join(", ", mapping.Identity.ParameterMappings));
                }
            }
        }

        /// <summary>
        /// Each item name becomes a ProjectItem of the new project.
        /// </summary>
        private static Project NewProject(string name, params string[] items)
        {
            Project project = new Project { Name = name };
            project.ProjectItems.AddRange(items.Select(item => new ProjectItem { Name = item }));
            return project;
        }

        private static string Show(object value)
        {
            // An entity prints on its own lines, one indented line per property, such as "Id
            // (column id, System.Int32, key)".
            if (value is Entity)
            {
                Entity entity = (Entity)value;
                return Environment.NewLine + "  " + entity.Name + " (table " + entity.TableName + ")" + string.Concat(entity.Properties.Select(property =>
                    Environment.NewLine + "    " + property.Name + " (column " + property.ColumnName + ", " + property.Type +
                    (property.IsNullable ? ", nullable" : "") + (property.IsPrimaryKey ? ", key" : "") + ")"));
            }
            if (value is Project)
            {
                return ((Project)value).Name;
            }
            // Also catches views, which print as schema.name.
            if (value is Table)
            {
                return ((Table)value).FullName;
            }
            // Strings are excluded so they print whole rather than as characters; other
            // collections print recursively, such as "[public.a, public.b]".
            if (value is IEnumerable && !(value is string))
            {
                return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Show)) + "]";
            }
            // A null value prints as an empty string.
            return Convert.ToString(value);
        }
    }
}
