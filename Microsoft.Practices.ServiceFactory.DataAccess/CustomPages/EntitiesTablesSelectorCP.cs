/*
 * Shows a checkable tree of a database's tables and views, loaded from the connection settings
 * held in the wizard's dictionary service, and stores the user's choices back in that dictionary.
 * OnActivated builds the tree on first display. When the connection string has changed since the
 * last build, it rebuilds the tree and clears the stored tree, tables and entities. The
 * before-check and before-select handlers block items that fail column validation, and the
 * after-check handler keeps parent and child check marks in step. SaveArgument runs whenever focus
 * or the pointer leaves the tree, and IsDataValid reads the state it leaves.
 */
namespace Microsoft.Practices.ServiceFactory.DataAccess.CustomPages
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Configuration;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.Helpers;
    using Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.UI;
    using Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.Validators;
    using Microsoft.Practices.ServiceFactory.DataAccess.Properties;
    using Microsoft.Practices.ServiceFactory.SchemaDiscovery;
    using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;
    using Microsoft.Practices.WizardFramework;

    /// <summary>
    /// Allows to specify the database objects for entity generation. The specified objects can be tables, table's columns, views
    /// and view's columns.
    /// </summary>
    public class EntitiesTablesSelectorCP : CustomWizardPage
    {
        #region Fields

        /// <summary>
        /// Holds the tree last stored by SaveArgument or assigned through TablesTreeView. It stays
        /// null until then, which keeps IsDataValid false.
        /// </summary>
        private TreeView tables;
        /// <summary>
        /// The connection string the tree was last built from. OnActivated compares against it to
        /// decide whether to rebuild.
        /// </summary>
        private string cnstring;
        #endregion

        #region Initialize

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent wizard.</param>
        public EntitiesTablesSelectorCP(WizardForm parent)
            : base(parent)
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get or set the tree view with the selected artifacts.
        /// </summary>
        /// 
        [RecipeArgumentAttribute]
        public TreeView TablesTreeView
        {
            get
            {
                return this.tables;
            }
            set
            {
                this.tables = value;
            }
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// A table cannot be selected when every one of its columns fails ColumnValidator (for
        /// example 3 invalid of 3). A table with no columns counts 0 of 0 and is blocked too. A
        /// single column is blocked when it fails validation, and other node kinds are not checked.
        /// </summary>
        private void trvDatabase_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node is TableNode)
            {
                Table table = (Table)e.Node.Tag;
                if (GetInvalidColumns(table) == table.Columns.Count)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (e.Node is ColumnNode)
            {
                ColumnValidator cv = new ColumnValidator((Column)e.Node.Tag);
                if (!cv.IsValid())
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Applies the same rules as selection to check box changes, so a table whose columns are
        /// all invalid can never become checked.
        /// </summary>
        private void trvDatabase_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node is TableNode)
            {
                Table table = (Table)e.Node.Tag;
                if (GetInvalidColumns(table) == table.Columns.Count)
                {
                    e.Cancel = true;
                    return;
                }
            }
            else if (e.Node is ColumnNode)
            {
                ColumnValidator cv = new ColumnValidator((Column)e.Node.Tag);
                if (!cv.IsValid())
                {
                    e.Cancel = true;
                }
            }
        }

        private void trvDatabase_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only changes made by the user cascade. Check changes made in code, such as setting
            // Parent.Checked below or those made by CheckNodes, arrive with another action and
            // only run VerifyParent, so they do not cascade down again.
            if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
            {
                if (e.Node is ColumnNode ||
                    e.Node is InputParameterNode ||
                    e.Node is InputOutputParameterNode ||
                    e.Node is OutputParameterNode)
                {
                    // For leaf nodes (columns and parameters), the parent takes this node's check
                    // state only when NodesHelper reports that the siblings are not checked.
                    if (!NodesHelper.AreSiblingNodesChecked(e.Node))
                    {
                        e.Node.Parent.Checked = e.Node.Checked;
                    }
                }
                else
                {
                    // For group or table nodes, the parent is verified first, and then the new
                    // state is pushed down to the children.
                    NodesHelper.VerifyParent(e);
                    NodesHelper.CheckNodes(e.Node, e.Node.Checked);
                }
            }
            else
            {
                NodesHelper.VerifyParent(e);
            }
        }

        /// <summary>
        /// Perform actions that occur when the wizard page has been made active. 
        /// </summary>
        public override void OnActivated()
        {
            IDictionaryService ds = (IDictionaryService)GetService(typeof(IDictionaryService));
            ConnectionStringSettings cnsTemp = (ConnectionStringSettings)ds.GetValue("ConnectionSettings");
            
            // With no stored tree, the tree is built fresh. With a stored tree and a different
            // connection string, the tree is rebuilt and the dependent values are cleared. With
            // the same string, the existing tree and its checks are kept.
            if (ds.GetValue("TablesTreeView") == null)
            {
                this.RenderNodes();
                // RenderNodes catches its own errors, so the string is recorded even when loading
                // the metadata showed an error message.
                cnstring = cnsTemp.ConnectionString;
            }
            else if (cnstring != cnsTemp.ConnectionString)
            {
                this.RenderNodes();
                cnstring = cnsTemp.ConnectionString;
                ds.SetValue("TablesTreeView", null);
                ds.SetValue("Tables", null);
                ds.SetValue("Entities", null);
            }
            base.OnActivated();
        }

        #endregion

        #region Validation Logic

        /// <summary>
        /// Test whether the wizard page controls contain valid data, to prevent the user
        /// from moving to the next page in the wizard.
        /// </summary>
        /// <value><b>true</b> if data is valid.</value>
        public override bool IsDataValid
        {
            get
            {
                // Valid only after a tree has been stored in tables and at least one table or view
                // under the root is checked.
                bool isValid = false;
                if (this.tables != null)
                {
                    isValid = this.IsAtLeastOneNodeChecked();
                }
                return isValid;
            }
        }

        #endregion Validation Logic

        #region Form Events

        /// <summary>
        /// Leave and MouseLeave both save, so the dictionary is updated whether the user tabs away
        /// or moves the pointer off the tree.
        /// </summary>
        private void trvDatabase_Leave(object sender, EventArgs e)
        {
            SaveArgument();
        }

        private void trvDatabase_MouseLeave(object sender, EventArgs e)
        {
            SaveArgument();
        }

        #endregion Form Events

        #region Private

        private void RenderNodes()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                IDictionaryService ds = (IDictionaryService)GetService(typeof(IDictionaryService));
                ConnectionStringSettings cns = (ConnectionStringSettings)ds.GetValue("ConnectionSettings");

                // The result is one database root named after the connection. Table and view group
                // nodes from NodesHelper are added under it only when they are not null.
                trvDatabase.Nodes.Clear();
                trvDatabase.Nodes.Add(new DataBaseNode(cns.Name));
                
                TreeNode tn = NodesHelper.GetTableNodes(cns, true);
                if(tn != null)
                {
                    trvDatabase.Nodes[0].Nodes.Add(tn);
                }

                TreeNode vn = NodesHelper.GetViewNodes(cns);
                if(vn != null)
                {
                    trvDatabase.Nodes[0].Nodes.Add(vn);
                }

                trvDatabase.Nodes[0].Expand();
            }
            catch
            {
                // Any failure while reading the schema shows the metadata error. The tree may then
                // hold only the root node, or nothing if the failure came before it was added.
                IUIService ui = (IUIService)GetService(typeof(IUIService));
                ui.ShowMessage(Resources.ErrorObtainingMetadata);
            }

            // Placed after the try/catch, so the wait cursor is reset on both the success path and
            // the error path.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Requires the root node that RenderNodes adds, because Nodes[0] is read directly. Groups
        /// are found by their text. Only their direct children are examined, so a checked column
        /// under an unchecked table is not counted.
        /// </summary>
        private bool IsAtLeastOneNodeChecked()
        {
            foreach (TreeNode node in trvDatabase.Nodes[0].Nodes)
            {
                if (node.Text == "Tables" || node.Text == "Views")
                {
                    foreach (TreeNode tb in node.Nodes)
                    {
                        if (tb.Checked)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the Tag of each checked node directly under the "Tables" group. Views are left
        /// out. When nothing is checked, the list is empty.
        /// </summary>
        private ArrayList GetSelectedTables()
        {
            ArrayList list = new ArrayList();
            foreach (TreeNode node in trvDatabase.Nodes[0].Nodes)
            {
                if (node.Text == "Tables")
                {
                    foreach (TreeNode tb in node.Nodes)
                    {
                        if (tb.Checked)
                        {
                            list.Add(tb.Tag);
                        }
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Reuses one validator for every column and counts the failures. For example, 4 columns
        /// with 1 failing returns 1. Callers compare the count with Columns.Count to detect a table
        /// with no usable columns.
        /// </summary>
        private static int GetInvalidColumns(Table table)
        {
            ColumnValidator cv = new ColumnValidator();
            int invalid = 0;
            foreach (Column col in table.Columns)
            {
                cv.Column = col;
                if (!cv.IsValid())
                {
                    invalid++;
                }
            }
            return invalid;
        }

        private void SaveArgument()
        {
            // Stores a reference to the live control rather than a snapshot. OnActivated tests the
            // "TablesTreeView" key to tell whether a tree was already built.
            this.tables = this.trvDatabase;
            IDictionaryService ds = (IDictionaryService)GetService(typeof(IDictionaryService));
            ds.SetValue("TablesTreeView", this.tables);
            ds.SetValue("Tables", this.GetSelectedTables());
        }

        #endregion Private

        #region Auto-Generated

        /// <summary>
        /// Dispose managed resources
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b>
        /// to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the tree's image list, so disposing it releases the icons.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The live tree control. The tables field points at it only after SaveArgument has run.
        /// </summary>
        private System.Windows.Forms.TreeView trvDatabase;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList trvDatabaseImageList;
        private System.Windows.Forms.Label lblTables;

        /// <summary>
        /// Required method for Designer support - do not modify the contents of 
        /// this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntitiesTablesSelectorCP));
            this.trvDatabase = new System.Windows.Forms.TreeView();
            this.trvDatabaseImageList = new System.Windows.Forms.ImageList(this.components);
            this.lblTables = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            //
            // infoPanel
            //
            this.infoPanel.AccessibleDescription = null;
            this.infoPanel.AccessibleName = null;
            resources.ApplyResources(this.infoPanel, "infoPanel");
            this.infoPanel.BackgroundImage = null;
            this.infoPanel.Font = null;
            //
            // trvDatabase
            //
            this.trvDatabase.AccessibleDescription = null;
            this.trvDatabase.AccessibleName = null;
            resources.ApplyResources(this.trvDatabase, "trvDatabase");
            this.trvDatabase.BackgroundImage = null;
            this.trvDatabase.CheckBoxes = true;
            this.trvDatabase.Font = null;
            this.trvDatabase.ImageList = this.trvDatabaseImageList;
            this.trvDatabase.Name = "trvDatabase";
            this.trvDatabase.ShowNodeToolTips = true;
            this.trvDatabase.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.trvDatabase_AfterCheck);
            this.trvDatabase.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvDatabase_BeforeCheck);
            this.trvDatabase.MouseLeave += new System.EventHandler(this.trvDatabase_MouseLeave);
            this.trvDatabase.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.trvDatabase_BeforeSelect);
            this.trvDatabase.Leave += new System.EventHandler(this.trvDatabase_Leave);
            //
            // trvDatabaseImageList
            //
            this.trvDatabaseImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("trvDatabaseImageList.ImageStream")));
            this.trvDatabaseImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.trvDatabaseImageList.Images.SetKeyName(0, "View.ico");
            this.trvDatabaseImageList.Images.SetKeyName(1, "Column.ico");
            this.trvDatabaseImageList.Images.SetKeyName(2, "Input.ico");
            this.trvDatabaseImageList.Images.SetKeyName(3, "Output.ico");
            this.trvDatabaseImageList.Images.SetKeyName(4, "StoredProcedure.ico");
            this.trvDatabaseImageList.Images.SetKeyName(5, "Table.ico");
            this.trvDatabaseImageList.Images.SetKeyName(6, "Tables.ico");
            this.trvDatabaseImageList.Images.SetKeyName(7, "db.ico");
            this.trvDatabaseImageList.Images.SetKeyName(8, "PrimaryKey.ico");
            this.trvDatabaseImageList.Images.SetKeyName(9, "ForeignKey.ico");
            //
            // lblTables
            //
            this.lblTables.AccessibleDescription = null;
            this.lblTables.AccessibleName = null;
            resources.ApplyResources(this.lblTables, "lblTables");
            this.lblTables.Font = null;
            this.lblTables.Name = "lblTables";
            //
            // EntitiesTablesSelectorCP
            //
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.lblTables);
            this.Controls.Add(this.trvDatabase);
            this.Font = null;
            this.InfoRTBoxSize = new System.Drawing.Size(661, 74);
            this.Name = "EntitiesTablesSelectorCP";
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.trvDatabase, 0);
            this.Controls.SetChildIndex(this.lblTables, 0);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Auto-Generated
    }
}
