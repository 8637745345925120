/*
 * Drives the ASMX wizard pages one at a time inside a WizardForm. Each test first seeds the values
 * and services a page reads (with SetValue, AddService or a DTE), then adds the page and shows the
 * wizard. It then edits controls found by name and checks what the page wrote back: shared wizard
 * values, IsDataValid, button states and shown messages. Every edit is read back at once, so page
 * state is updated as each control changes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.Practices.ServiceFactory.Asmx.CustomPages;
using Microsoft.Practices.SoftwareFactories.ServiceFactory.CommonHelpers;
using Microsoft.Practices.WizardFramework;
using Xunit;

public class AsmxPagesTests
{
    /// <summary>
    /// Builds an in-memory Project whose ProjectItems carry only the given file names, so a test
    /// can make a new class name collide with an existing file, as OrderRequest.cs and
    /// OrderService.cs do below.
    /// </summary>
    private static Project NewProject(string name, params string[] items)
    {
        Project project = new Project { Name = name };
        project.ProjectItems.AddRange(items.Select(item => new ProjectItem { Name = item }));
        return project;
    }

    [Fact]
    public void SolutionPrefixNamesTheProjectsInTheirGroupsAndAnInvalidPrefixIsRefused()
    {
        RecordingUIService ui;
        using (WizardForm wizard = Ui.NewWizard(out ui))
        {
            wizard.AddPage(new ASMXSolutionPropertiesPage(wizard));
            wizard.Show();
            TextBox prefix = Ui.Find<TextBox>(wizard, "textBoxNamespacePrefix");
            ListView projects = Ui.Find<ListView>(wizard, "listView1");

            // The prefix alone sets every project name by appending a fixed suffix: this prefix
            // gives the ".DataAccess" and ".Host" names asserted here. The list view puts the
            // three service projects in the "service" group and the data access project in
            // "dataAccessLayer".
            prefix.Text = "Contoso.Shop";
            Assert.Equal("Contoso.Shop.DataAccess", wizard.GetValue("DataAccessProjectName"));
            Assert.Equal("Contoso.Shop.Host", wizard.GetValue("HostProjectName"));
            Assert.Equal(new[] { "Contoso.Shop.DataTypes", "Contoso.Shop.ServiceContracts", "Contoso.Shop.ServiceImplementation" },
                projects.Groups["service"].Items.Cast<ListViewItem>().Select(item => item.Text));
            Assert.Equal("Contoso.Shop.DataAccess", projects.Groups["dataAccessLayer"].Items[0].Text);
            Assert.True(Ui.Find<Button>(wizard, "finish").Enabled);

            // Finish is disabled for each case: the double dot leaves an empty segment, one starts
            // with a digit, one has a space, "CON" is a reserved device name, and the last is
            // empty. The prefix text is passed as the assertion message so a failure names its
            // case.
            foreach (string invalid in new[] { "Contoso..Shop", "1Contoso", "Contoso Shop", "CON", "" })
            {
                prefix.Text = invalid;
                Assert.False(Ui.Find<Button>(wizard, "finish").Enabled, invalid);
            }
        }
    }

    [Fact]
    public void MessageTypeNamesAreCheckedAsIdentifiersFileNamesAndAgainstTheProject()
    {
        RecordingUIService ui;
        using (WizardForm wizard = Ui.NewWizard(out ui))
        {
            // Typed as CustomWizardPage so IsDataValid can be read after each edit.
            CustomWizardPage page = new ASMXMessageTypePropertiesPage(wizard);
            wizard.AddPage(page);
            // The target project already holds OrderRequest.cs, so a response class named
            // OrderRequest later fails validation.
            wizard.SetValue("MessageTypesProject", NewProject("Contoso.MessageTypes", "OrderRequest.cs"));
            wizard.Show();
            Func<string, TextBox> box = name => Ui.Find<TextBox>(wizard, name);

            box("textBoxTypeName").Text = "GetOrder";
            box("textBoxNamespace").Text = "http://contoso.com/orders";
            box("textBoxRequestClassName").Text = "GetOrderRequest";
            // Checking the box writes true to GenerateResponseMessage and enables the response
            // name box, as asserted just below.
            Ui.Find<CheckBox>(wizard, "checkBoxGenerateResponse").Checked = true;
            box("textBoxResponseClassName").Text = "GetOrderResponse";
            Assert.True(page.IsDataValid);
            Assert.Equal("GetOrderRequest", wizard.GetValue("MessageTypeRequestClassName"));
            Assert.Equal(true, wizard.GetValue("GenerateResponseMessage"));
            Assert.True(box("textBoxResponseClassName").Enabled);

            // Each bad value is put back before the next one is tried, so each false result comes
            // from a single field.
            box("textBoxRequestClassName").Text = "orderrequest";
            Assert.False(page.IsDataValid);
            box("textBoxRequestClassName").Text = "GetOrderRequest";
            box("textBoxResponseClassName").Text = "Get Order";
            Assert.False(page.IsDataValid);
            box("textBoxResponseClassName").Text = "GetOrderResponse";
            box("textBoxNamespace").Text = "contoso orders";
            Assert.False(page.IsDataValid);
            box("textBoxNamespace").Text = "urn:contoso:orders";
            // This name matches the existing OrderRequest.cs and the page is invalid. Unchecking
            // the response box then makes it valid again, so the response name is checked only
            // while a response is generated.
            box("textBoxResponseClassName").Text = "OrderRequest";
            Assert.False(page.IsDataValid);
            Ui.Find<CheckBox>(wizard, "checkBoxGenerateResponse").Checked = false;
            Assert.True(page.IsDataValid);
            // Clearing the type name invalidates the page and also sets MessageTypeName to null
            // instead of keeping "GetOrder".
            box("textBoxTypeName").Text = "";
            Assert.False(page.IsDataValid);
            Assert.Null(wizard.GetValue("MessageTypeName"));
        }
    }

    [Fact]
    public void TranslatorMapsPropertiesOfTheSameTypeRefusesOthersAndRemovesMappings()
    {
        RecordingUIService ui;
        using (WizardForm wizard = Ui.NewWizard(out ui))
        {
            wizard.AddPage(new GenerateServiceContractTranslatorMappingsPage(wizard));
            // Rectangle and Size give the two property lists. Location on Rectangle is a Point and
            // Width on Size is an int, so that first pair is refused.
            wizard.SetValue("FirstType", typeof(Rectangle));
            wizard.SetValue("SecondType", typeof(Size));
            wizard.Show();
            ListBox first = Ui.Find<ListBox>(wizard, "firstProperties");
            ListBox second = Ui.Find<ListBox>(wizard, "secondProperties");
            ListBox mapped = Ui.Find<ListBox>(wizard, "mappedProperties");
            Func<ListBox, string, object> item = (list, name) => list.Items.Cast<object>().Single(i => i.ToString() == name);

            // Create stays disabled until a property is selected in both lists.
            Assert.False(Ui.Find<Button>(wizard, "createMappingButton").Enabled);
            first.SelectedItem = item(first, "Location");
            second.SelectedItem = item(second, "Width");
            Ui.Click(wizard, "createMappingButton");
            // The refusal is the only message sent through the UI service, and no mapping is
            // added.
            Assert.Equal("The property Location cannot be mapped to the property Width: their types differ.", ui.Shown.Single());
            Assert.Empty(mapped.Items);

            // Both Width properties are int, so this pair maps. Each name then leaves its source
            // list, leaving IsEmpty and Height on the Size side.
            first.SelectedItem = item(first, "Width");
            Ui.Click(wizard, "createMappingButton");
            // The mapping list is held by reference: the same instance is empty after the removal
            // below.
            MappedPropertyList mappings = (MappedPropertyList)wizard.GetValue("PropertyMappings");
            Assert.Equal("Width -> Width", mappings.Single().ToString());
            Assert.DoesNotContain("Width", first.Items.Cast<object>().Select(i => i.ToString()));
            Assert.Equal(new[] { "IsEmpty", "Height" }, second.Items.Cast<object>().Select(i => i.ToString()));

            // Removing the selected mapping puts both properties back into their lists and leaves
            // the remove button disabled.
            mapped.SelectedIndex = 0;
            Ui.Click(wizard, "removeMappingButton");
            Assert.Empty(mappings);
            Assert.Contains("Width", first.Items.Cast<object>().Select(i => i.ToString()));
            Assert.Contains("Width", second.Items.Cast<object>().Select(i => i.ToString()));
            Assert.False(Ui.Find<Button>(wizard, "removeMappingButton").Enabled);
        }
    }

    [Fact]
    public void ServiceImplementationOffersProjectsByResponsibilityAndRefusesAnExistingFile()
    {
        // The Globals flags mark each project's role. Impl has the string "true", Contracts has a
        // boolean true and Other has the string "false", so only Impl and Contracts are offered
        // below.
        DTE dte = new DTE();
        dte.Solution.Projects.AddRange(new[] { NewProject("Impl", "OrderService.cs"), NewProject("Contracts"), NewProject("Other") });
        dte.Solution.Projects[0].Globals["IsServiceImplementationProject"] = "true";
        dte.Solution.Projects[1].Globals["IsDataContractsProject"] = true;
        dte.Solution.Projects[2].Globals["IsServiceImplementationProject"] = "false";
        RecordingUIService ui;
        using (WizardForm wizard = Ui.NewWizard(out ui))
        {
            // The page reads the solution through the DTE service, which is registered here before
            // the page is created and shown.
            wizard.AddService(typeof(DTE), dte);
            CustomWizardPage page = new GenerateServiceImplementationFromInterfacePage(wizard);
            wizard.AddPage(page);
            wizard.Show();
            // The page is valid while implementation generation is unchecked.
            Assert.True(page.IsDataValid);
            Ui.Find<CheckBox>(wizard, "chkGenerateSI").Checked = true;
            // Each project picker is a ValueEditor, and its combo box is found as its single
            // ComboBox child.
            ComboBox implementations = Ui.Find<ValueEditor>(wizard, "veServiceImplementationProject").Controls.OfType<ComboBox>().Single();
            ComboBox contracts = Ui.Find<ValueEditor>(wizard, "veDataContractsProject").Controls.OfType<ComboBox>().Single();
            Assert.Equal(new[] { "Impl" }, implementations.Items.Cast<object>().Select(i => i.ToString()));
            Assert.Equal(new[] { "Contracts" }, contracts.Items.Cast<object>().Select(i => i.ToString()));

            implementations.SelectedIndex = 0;
            contracts.SelectedIndex = 0;
            TextBox name = Ui.Find<TextBox>(wizard, "txtServiceImplementationName");
            // "OrderService" matches OrderService.cs in Impl, and "Order-Service" is not an
            // identifier. Both are refused.
            name.Text = "OrderService";
            Assert.False(page.IsDataValid);
            name.Text = "Order-Service";
            Assert.False(page.IsDataValid);
            name.Text = "OrderServiceImpl";
            Assert.True(page.IsDataValid);
            // The wizard stores the selected Project objects themselves, not copies or names.
            Assert.Same(dte.Solution.Projects[0], wizard.GetValue("ServiceImplementationProject"));
            Assert.Same(dte.Solution.Projects[1], wizard.GetValue("DataContractsProject"));
            Assert.Equal("OrderServiceImpl", wizard.GetValue("ServiceImplementationName"));
        }
    }
}
