/*
 * Drives the input and output stored-procedure mapping dialogs on a Customer entity built from the
 * sample database's customers table. The dialogs' controls are reached through private fields
 * fetched by reflection. Helpers choose a procedure, select a property and a parameter or column,
 * press the add button, and read back list texts and error-provider messages. Each test shows a
 * dialog non-modally, acts on it, disposes it and then checks the mappings left on the entity, so
 * the same entity carries state from one dialog to the next.
 */
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel;
using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings.Enums;
using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings.Helper;
using Microsoft.Practices.ServiceFactory.DataAccess.CustomPages;
using Microsoft.Practices.ServiceFactory.SchemaDiscovery;
using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;
using Xunit;

/// <summary>The mapping dialogs on the customers entity of the sample database.</summary>
public class MappingDialogsTests
{
    /// <summary>
    /// Builds one property per column of the customers table, taking both name and column name from
    /// the column and the type from its data type. Single throws unless exactly one table is named
    /// customers.
    /// </summary>
    private static Entity Customers()
    {
        Entity entity = new Entity { Name = "Customer", TableName = "dbo.customers" };
        foreach (Column column in new SchemaDiscoverer(DataAccessPagesTests.SampleDatabase).GetTables().Single(t => t.Name == "customers").Columns)
        {
            entity.Properties.Add(new Property { Name = column.Name, ColumnName = column.Name, Type = column.DbDataType.Type });
        }
        return entity;
    }

    /// <summary>
    /// Show is non-modal, so the test keeps control of the thread, and the dialog is returned so it
    /// can sit inside a using expression.
    /// </summary>
    private static T Show<T>(T dialog) where T : Form
    {
        dialog.Show();
        return dialog;
    }

    /// <summary>The dialogs' designer code names only one control, so they are found by field.</summary>
    private static T Field<T>(Form dialog, string name)
    {
        // Only non-public instance fields are searched. A wrong name gives a null FieldInfo and so
        // a NullReferenceException, and a wrong type gives an InvalidCastException.
        return (T)dialog.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
    }

    private static ListBox List(Form dialog, string name)
    {
        return Field<ListBox>(dialog, name);
    }

    private static void Click(Form dialog, string name)
    {
        Field<Button>(dialog, name).PerformClick();
    }

    private static void Choose(Form dialog, string procedure)
    {
        ComboBox combo = Field<ComboBox>(dialog, "cmbStoredProcedures");
        // The item object itself is selected, matched by name among the combo's StoredProcedure
        // items. Single fails if the name is absent or repeated.
        combo.SelectedItem = combo.Items.Cast<StoredProcedure>().Single(p => p.Name == procedure);
    }

    /// <summary>
    /// Selects a property by its text and a parameter or column in the given list by its Name, then
    /// presses Add. Both selections must be in place before the click.
    /// </summary>
    private static void Map(Form dialog, string property, string parametersList, string parameter)
    {
        List(dialog, "lstEntityProperties").SelectedItem = property;
        ListBox parameters = List(dialog, parametersList);
        parameters.SelectedItem = parameters.Items.Cast<Parameter>().Single(p => p.Name == parameter);
        Click(dialog, "btnAddMapping");
    }

    private static string[] Texts(Form dialog, string list)
    {
        // Parameter items give their Name and all others their ToString, so mapping items read as
        // "property = parameter".
        return List(dialog, list).Items.Cast<object>().Select(item => item is Parameter ? ((Parameter)item).Name : item.ToString()).ToArray();
    }

    private static string Error(Form dialog, string control)
    {
        // Returns the error text that the dialog's error provider holds for the named control, an
        // empty string when none is set.
        return Field<ErrorProvider>(dialog, "frmErrorProvider").GetError(Field<Control>(dialog, control));
    }

    [Fact]
    public void InputDialogMapsAnInsertAndEditModeReplacesTheMapping()
    {
        Entity customers = Customers();
        using (InputMappingFormCP dialog = Show(new InputMappingFormCP(DataAccessPagesTests.SampleDatabase, customers, OperationType.InsertOne)))
        {
            Choose(dialog, "insert_customer");
            Assert.Equal(new[] { "p_name", "p_email" }, Texts(dialog, "lstInputParameters"));
            Map(dialog, "name", "lstInputParameters", "p_name");
            // The key is mapped from the output list, which is why it later carries Output
            // direction.
            Map(dialog, "customer_id", "lstOutputParameters", "p_customer_id");
            Click(dialog, "btnOk");
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
        }
        // After disposal the entity holds the mapping the dialog added. The operation name
        // InsertCustomer is never set by the test, so it comes from the dialog.
        EntityStoredProcedureMapping mapping = customers.StoredProcedureMappings.Single();
        Assert.Equal("InsertCustomer", mapping.OperationName);
        Assert.Equal("insert_customer", mapping.Procedure);
        Assert.True(mapping.ProcedureHasInputParameters);
        Assert.Equal(new[] { "name = p_name", "customer_id = p_customer_id" }, mapping.ParameterMappings.Select(m => m.ToString()));
        Assert.Equal(ParameterDirection.Output, mapping.ParameterMappings[1].ParameterInstance.Direction);

        // Edit mode reopens the saved operation by name and splits its mappings: the key mapping
        // goes to its own list, and the already mapped parameters and properties drop out of their
        // lists.
        using (InputMappingFormCP dialog = Show(new InputMappingFormCP(DataAccessPagesTests.SampleDatabase, customers, OperationType.InsertOne, Operation.Edit, "InsertCustomer")))
        {
            Assert.Equal(new[] { "name = p_name" }, Texts(dialog, "lstMappings"));
            Assert.Equal(new[] { "customer_id = p_customer_id" }, Texts(dialog, "lstPrimaryKeyMapping"));
            Assert.Equal(new[] { "p_email" }, Texts(dialog, "lstInputParameters"));
            Assert.Equal(new[] { "email", "created_on" }, Texts(dialog, "lstEntityProperties"));
            Map(dialog, "email", "lstInputParameters", "p_email");
            Click(dialog, "btnOk");
        }
        // Edit replaces the single mapping rather than adding a second one, and the new pair is
        // placed before the key mapping.
        Assert.Equal(new[] { "name = p_name", "email = p_email", "customer_id = p_customer_id" },
            customers.StoredProcedureMappings.Single().ParameterMappings.Select(m => m.ToString()));
    }

    [Fact]
    public void InputDialogRefusesDuplicateNamesAndMissingProcedureOrMappings()
    {
        Entity customers = Customers();
        // The existing mapping gives the dialog both an operation name and a procedure to collide
        // with.
        customers.StoredProcedureMappings.Add(new EntityStoredProcedureMapping("insert_customer", true, "InsertCustomer", OperationType.InsertOne));
        using (InputMappingFormCP dialog = Show(new InputMappingFormCP(DataAccessPagesTests.SampleDatabase, customers, OperationType.UpdateOne)))
        {
            TextBox name = Field<TextBox>(dialog, "txtOperationName");
            // OK on the untouched dialog sets three errors at once, one on each control.
            Click(dialog, "btnOk");
            Assert.Equal("Provide an operation name.", Error(dialog, "txtOperationName"));
            Assert.Equal("Choose a stored procedure.", Error(dialog, "cmbStoredProcedures"));
            Assert.Equal("Map at least one property.", Error(dialog, "lstMappings"));

            Choose(dialog, "update_customer");
            Map(dialog, "name", "lstInputParameters", "p_name");
            name.Text = "insert_customer";
            Click(dialog, "btnOk");
            Assert.Equal("The entity already has an operation with this name.", Error(dialog, "txtOperationName"));

            // A fresh name is used here so that the assertion targets the procedure already used
            // by the existing mapping.
            Choose(dialog, "insert_customer");
            Map(dialog, "name", "lstInputParameters", "p_name");
            name.Text = "AddCustomer";
            Click(dialog, "btnOk");
            Assert.Equal("The entity already has an operation that uses this stored procedure.", Error(dialog, "cmbStoredProcedures"));
            // While any check fails the dialog neither closes with OK nor adds a mapping.
            Assert.NotEqual(DialogResult.OK, dialog.DialogResult);
            Assert.Single(customers.StoredProcedureMappings);
        }
    }

    [Fact]
    public void InputDialogOpensWithAMessageWhenTheProceduresCannotBeRead()
    {
        // Points at a database that does not exist, so reading the procedures fails when the
        // dialog opens.
        ConnectionStringSettings missing = new ConnectionStringSettings("Missing",
            "Host=localhost;Database=no_such_database;Username=guidance;Password=guidance");
        string shown = null;
        // The timer ticks through the message loop that the modal box runs, finds the box by its
        // caption and closes it, so the box does not block the test.
        using (Timer closeMessage = new Timer { Interval = 100 })
        {
            closeMessage.Tick += (sender, e) =>
            {
                Form message = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == "Error");
                if (message != null)
                {
                    shown = message.Text;
                    message.Close();
                }
            };
            closeMessage.Start();
            using (InputMappingFormCP dialog = Show(new InputMappingFormCP(missing, Customers(), OperationType.InsertOne)))
            {
                // Despite the failure, the dialog still opens with an empty procedure list.
                Assert.Empty(Field<ComboBox>(dialog, "cmbStoredProcedures").Items);
            }
        }
        // Proves that the message box was really raised and was closed by the timer.
        Assert.Equal("Error", shown);
    }

    [Fact]
    public void OutputDialogMapsResultColumnsBuildsTheIdentityAndDeletesCheckedMappings()
    {
        Entity customers = Customers();
        using (OutputMappingFormCP dialog = Show(new OutputMappingFormCP(DataAccessPagesTests.SampleDatabase, customers, OperationType.GetOne)))
        {
            Choose(dialog, "get_customer");
            // get_customer takes the key as its one input and returns four result columns, which
            // fill the output column list.
            Assert.Equal(new[] { "p_customer_id" }, Texts(dialog, "lstInputParameters"));
            Assert.Equal(new[] { "customer_id", "name", "email", "created_on" }, Texts(dialog, "lstOutputColumns"));
            Map(dialog, "customer_id", "lstOutputColumns", "customer_id");
            Map(dialog, "email", "lstOutputColumns", "email");

            CheckedListBox mappings = Field<CheckedListBox>(dialog, "lstMappings");
            // Index 1 is the email mapping, the second one added. Deleting it returns email to
            // both the property list and the column list.
            mappings.SetItemChecked(1, true);
            Click(dialog, "btnDeleteMapping");
            Assert.Equal(new[] { "customer_id = customer_id" }, Texts(dialog, "lstMappings"));
            Assert.Contains("email", Texts(dialog, "lstEntityProperties"));
            Assert.Contains("email", Texts(dialog, "lstOutputColumns"));

            Click(dialog, "btnOk");
            Assert.Equal(DialogResult.OK, dialog.DialogResult);
        }
        EntityStoredProcedureMapping mapping = customers.StoredProcedureMappings.Single();
        Assert.Equal("GetCustomer", mapping.OperationName);
        Assert.Equal(OperationType.GetOne, mapping.OperationType);
        // Result-column mappings are stored with ReturnValue direction.
        Assert.Equal(ParameterDirection.ReturnValue, mapping.ParameterMappings.Single().ParameterInstance.Direction);
        // The dialog also builds an identity named after the operation, mapping the procedure's
        // input parameter to itself.
        Assert.Equal("GetCustomerIdentity", mapping.Identity.Name);
        Assert.Equal("p_customer_id = p_customer_id", mapping.Identity.ParameterMappings.Single().ToString());
    }
}
