/*
 * Runs the table selection page and the entity page in one wizard against a live sample database,
 * named by the ConnectionSettings value. The first page fills a tree of tables, views and columns.
 * Checked nodes are saved into the Tables argument only when the tree raises MouseLeave, which the
 * tests invoke by reflection before pressing next. The entity page turns the checked columns into
 * Entity objects in the Entities list. Going back, unchecking and moving forward again updates
 * those entities in place, and a rename survives the round trip.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel;
using Microsoft.Practices.ServiceFactory.DataAccess.CustomPages;
using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;
using Microsoft.Practices.WizardFramework;
using Xunit;

/// <summary>The pages on the sample database that example/create-sample-database.sh creates.</summary>
public class DataAccessPagesTests
{
    /// <summary>
    /// Handed to the pages through the ConnectionSettings wizard value. The tests need that
    /// database to exist with the tables, views and columns they name.
    /// </summary>
    internal static readonly ConnectionStringSettings SampleDatabase = new ConnectionStringSettings("SampleDatabase",
        "Host=localhost;Database=guidance_sample;Username=guidance;Password=guidance");

    /// <summary>
    /// The tables page is added first, so next moves from choosing tables to editing entities. The
    /// tree is returned for the Node lookups.
    /// </summary>
    private static WizardForm ShowWizard(out TreeView tables)
    {
        RecordingUIService ui;
        WizardForm wizard = Ui.NewWizard(out ui);
        wizard.SetValue("ConnectionSettings", SampleDatabase);
        wizard.AddPage(new EntitiesTablesSelectorCP(wizard));
        wizard.AddPage(new EntitiesSelectorCP(wizard));
        wizard.Show();
        tables = Ui.Find<TreeView>(wizard, "trvDatabase");
        return wizard;
    }

    /// <summary>
    /// Starts from the children of the root node and, for each path step, picks the one child with
    /// exactly that text. For example, "Tables", "customers", "customer_id" goes root, then Tables,
    /// then customers, then the column. Single throws if a step is missing or repeated, and an
    /// empty path returns null.
    /// </summary>
    internal static TreeNode Node(TreeView tree, params string[] path)
    {
        TreeNodeCollection nodes = tree.Nodes[0].Nodes;
        TreeNode node = null;
        foreach (string text in path)
        {
            node = nodes.Cast<TreeNode>().Single(n => n.Text == text);
            nodes = node.Nodes;
        }
        return node;
    }

    /// <summary>What the tree sees when the mouse leaves it: the page saves its arguments.</summary>
    private static void MouseLeave(Control control)
    {
        // OnMouseLeave is protected, so reflection raises it exactly as a real mouse leaving the
        // tree would.
        typeof(Control).GetMethod("OnMouseLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    /// <summary>
    /// Returns null when no entity has the name, which is how the tests check that an entity was
    /// dropped.
    /// </summary>
    private static Entity Entity(WizardForm wizard, string name)
    {
        return ((ArrayList)wizard.GetValue("Entities")).Cast<Entity>().SingleOrDefault(entity => entity.Name == name);
    }

    [Fact]
    public void TablesPageListsTablesViewsAndColumnsAndRefusesTablesWithoutNetTypes()
    {
        TreeView tree;
        using (WizardForm wizard = ShowWizard(out tree))
        {
            // The tree lists the tables in this order, marks the primary key column with the
            // PrimaryKey.ico image, and keeps next disabled while nothing is checked.
            Assert.Equal(new[] { "customers", "orders", "places", "regions" }, Node(tree, "Tables").Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "name", "order_id", "total" }, Node(tree, "Views", "customer_orders").Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("PrimaryKey.ico", Node(tree, "Tables", "customers", "customer_id").ImageKey);
            Assert.False(Ui.Find<Button>(wizard, "next").Enabled);

            // Checking the places table or its location column is reverted, and both nodes end up
            // unchecked.
            Node(tree, "Tables", "places").Checked = true;
            Node(tree, "Tables", "places", "location").Checked = true;
            Assert.False(Node(tree, "Tables", "places").Checked);
            Assert.False(Node(tree, "Tables", "places", "location").Checked);

            // Checking a column also checks its table. After MouseLeave the Tables value holds
            // only orders, with its schema in the full name.
            Node(tree, "Tables", "orders", "total").Checked = true;
            Assert.True(Node(tree, "Tables", "orders").Checked);
            MouseLeave(tree);
            Assert.True(Ui.Find<Button>(wizard, "next").Enabled);
            Assert.Equal("dbo.orders", ((Table)((ArrayList)wizard.GetValue("Tables")).Cast<Table>().Single()).FullName);
        }
    }

    [Fact]
    public void EntitiesFollowTheCheckedTablesAndColumnsAndRenameToIdentifiers()
    {
        TreeView tree;
        using (WizardForm wizard = ShowWizard(out tree))
        {
            foreach (TreeNode column in Node(tree, "Tables", "customers").Nodes)
            {
                column.Checked = true;
            }
            Node(tree, "Tables", "regions", "region_name").Checked = true;
            Node(tree, "Views", "customer_orders", "total").Checked = true;
            MouseLeave(tree);
            Ui.Click(wizard, "next");

            // Property order follows the column order, with nullability and the primary key
            // carried over. The regions table in the sales schema becomes "salesregions", with
            // schema and name joined without the dot. A checked view column becomes an entity
            // property as well, here a decimal.
            Entity customers = Entity(wizard, "customers");
            Assert.Equal("dbo.customers", customers.TableName);
            Assert.Equal(new[] { "customer_id", "name", "email", "created_on" }, customers.Properties.Select(p => p.Name));
            Property email = customers.Properties[2];
            Assert.Equal(typeof(string), email.Type);
            Assert.True(email.IsNullable);
            Assert.True(customers.Properties[0].IsPrimaryKey);
            Assert.Equal("sales.regions", Entity(wizard, "salesregions").TableName);
            Assert.Equal(typeof(decimal), Entity(wizard, "customer_orders").Properties.Single().Type);

            TreeView entities = Ui.Find<TreeView>(wizard, "trvEntities");
            TreeNode customersNode = entities.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Tag == customers);
            entities.SelectedNode = customersNode;
            // F2 raised on key up starts a label edit, the edit box takes the new text, and
            // EndEdit(false) commits it. "Customer Entity!" loses its space and "!", becoming
            // "CustomerEntity" in both the entity and the node.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(entities, new object[] { new KeyEventArgs(Keys.F2) });
            entities.Controls.OfType<TextBox>().Single().Text = "Customer Entity!";
            customersNode.EndEdit(false);
            Assert.Equal("CustomerEntity", customers.Name);
            Assert.Equal("CustomerEntity", customersNode.Text);

            // After going back, the same Entity instance keeps its new name but loses the email
            // property. The view entity is removed and the regions entity stays.
            Ui.Click(wizard, "back");
            Node(tree, "Tables", "customers", "email").Checked = false;
            Node(tree, "Views", "customer_orders").Checked = false;
            MouseLeave(tree);
            Ui.Click(wizard, "next");
            Assert.Same(customers, Entity(wizard, "CustomerEntity"));
            Assert.DoesNotContain("email", customers.Properties.Select(p => p.Name));
            Assert.Null(Entity(wizard, "customer_orders"));
            Assert.NotNull(Entity(wizard, "salesregions"));
        }
    }
}
