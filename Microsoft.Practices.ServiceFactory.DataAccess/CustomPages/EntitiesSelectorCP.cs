/*
 * Builds Entity objects from the tables and views checked in a shared "TablesTreeView" tree, which
 * it reads through the wizard's dictionary service. Each checked column becomes a Property of its
 * Entity. The entities are shown in a tree next to a property grid, where they can be renamed, and
 * the list is written back under the "Entities" key. On activation the entity tree is built from
 * scratch when empty; otherwise it is reconciled with the current checks, so entities already in
 * the tree and their names are kept. Label edits and grid edits keep node text and the
 * Entity/Property names in step, and SaveArgument republishes the list whenever the tree loses
 * focus or the mouse leaves it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel;
using Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.UI;

using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;
using View = Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base.View;
using Microsoft.Practices.RecipeFramework.Extensions.CommonHelpers;


namespace Microsoft.Practices.ServiceFactory.DataAccess.CustomPages
{
    /// <summary>
    /// Gets the list of tables for wizard.
    /// </summary>
	public class EntitiesSelectorCP : Microsoft.Practices.WizardFramework.CustomWizardPage
	{
        /// <summary>
        /// Tree of discovered schema. GetSelectedEntities and LoadSelectedNodes expect its first
        /// root's children to be folders named "Tables" and "Views", holding nodes tagged with
        /// Table/View objects that have ColumnNode children.
        /// </summary>
        private TreeView tables;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PropertyGrid propBrowser;
        /// <summary>
        /// Holds one "Entities" folder at Nodes[0], with EntityNode children tagged with Entity and
        /// PropertyNode grandchildren tagged with Property. Several methods index Nodes[0] directly
        /// and depend on this shape.
        /// </summary>
        private System.Windows.Forms.TreeView trvEntities;
        private System.Windows.Forms.Label lblEntities;

        public EntitiesSelectorCP(Microsoft.Practices.WizardFramework.WizardForm parent)
            : base(parent)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Last list published by SaveArgument; it is rebuilt from the tree nodes each time, not
        /// edited in place.
        /// </summary>
        private ArrayList entities;
        /// <summary>
        /// Gets or sets Entities.
        /// </summary>
        [Microsoft.Practices.WizardFramework.CustomWizardPage.RecipeArgument]
        public ArrayList Entities
        {
            get { return this.entities; }
            set { this.entities = value; }
        }
        #region "Event Handlers"
        /// <summary>
        /// Sets values to treeview onActivate.
        /// </summary>
        public override void OnActivated()
        {
            IDictionaryService dictionaryService = (IDictionaryService)GetService(typeof(IDictionaryService));

            // While no "Entities" value is stored, the tree is emptied so that LoadSelectedNodes
            // takes its build-from-scratch path instead of reconciling leftover nodes.
            if (dictionaryService.GetValue("Entities") == null)
            {
                trvEntities.Nodes.Clear();
            }

            // The tables tree is read again on every activation, so the sync below works against
            // the currently stored tree.
            GetTablesTreeView();

            LoadSelectedNodes();

            // The grid is cleared because the object it showed may belong to a node that the sync
            // just removed.
            propBrowser.SelectedObject = null;

            // Publishing right away means the argument matches the rebuilt tree even if the user
            // never touches it.
            SaveArgument();
            base.OnActivated();
        }

        private void propBrowser_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The grid writes Name straight into the Entity or Property object, so only the node
            // text needs copying back.
            RefreshNodes();
        }

        private void trvEntities_MouseLeave(object sender, EventArgs e)
        {
            SaveArgument();
        }

        private void trvEntities_Leave(object sender, EventArgs e)
        {
            SaveArgument();
        }

        private void trvEntities_AfterSelect(object sender, TreeViewEventArgs e)
        {
            RefreshProperties(e.Node.Tag);
        }

        private void trvEntities_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A null label (edit cancelled) or an empty one is rejected, and the node keeps its
            // old text.
            if (string.IsNullOrEmpty(e.Label))
            {
                e.CancelEdit = true;
                return;
            }

            // In the chained assignment, ConvertToValidIdentifier runs before either store. If it
            // throws, neither the object's Name nor the node Text changes, and only the error is
            // shown.
            if (e.Node is EntityNode)
            {
                try
                {
                    ((Entity)e.Node.Tag).Name = e.Node.Text = CodeDomHelper.ConvertToValidIdentifier(e.Label);
                }
                catch (ArgumentException exception)
                {
                    IUIService UI = (IUIService)GetService(typeof(IUIService));
                    UI.ShowError(exception);
                }

                RefreshProperties(e.Node.Tag);
            }
            else if (e.Node is PropertyNode)
            {
                try
                {
                    ((Property)e.Node.Tag).Name = e.Node.Text = CodeDomHelper.ConvertToValidIdentifier(e.Label);
                }
                catch (ArgumentException exception)
                {
                    IUIService UI = (IUIService)GetService(typeof(IUIService));
                    UI.ShowError(exception);
                }

                RefreshProperties(e.Node.Tag);
            }
            // The edit is always cancelled so the tree view does not overwrite Text with the raw
            // label; the converted identifier set above stays. Folder nodes end up unchanged.
            e.CancelEdit = true;
        }

        private void trvEntities_KeyUp(object sender, KeyEventArgs e)
        {
            // Label editing is switched on here, and then the edit starts on the selected node.
            if (e.KeyCode == Keys.F2 && trvEntities.SelectedNode != null)
            {
                trvEntities.LabelEdit = true;
                trvEntities.SelectedNode.BeginEdit();
            }
        }
        #endregion
        private void GetTablesTreeView()
        {
            IDictionaryService dictionaryService = (IDictionaryService)GetService(typeof(IDictionaryService));
            this.tables = (TreeView)dictionaryService.GetValue("TablesTreeView");
        }

        private ArrayList GetSelectedEntities()
        {
            ArrayList entities = new ArrayList();
           
            // Only folders named "Tables" or "Views" (case-insensitive) are read; any other folder
            // is skipped.
            foreach (TreeNode node in tables.Nodes[0].Nodes)
            {
                if (string.Compare(node.Text, "Tables", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    foreach (TreeNode tbnode in node.Nodes)
                    {
                        if (tbnode.Checked)
                        {
                            Entity entity = CreateEntity<Table>(tbnode);
                            entities.Add(entity);
                        }
                    }
                }
                else if (String.Compare(node.Text, "Views", StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    foreach (TreeNode vwnode in node.Nodes)
                    {
                        if (vwnode.Checked)
                        {
                            Entity entity = CreateEntity<View>(vwnode);
                            entities.Add(entity);
                        }
                    }
                }
            }
            return entities;          
        }
        
        /// <summary>
        /// For schema "dbo" the entity name comes from the table name alone; for any other schema
        /// the two are joined first, e.g. schema "Sales" and table "Order" give
        /// GetValidIdentifier("SalesOrder"). View is used through the same Table constraint.
        /// </summary>
        private static Entity CreateEntity<T>(TreeNode node) where T : Table
        {
            Entity entity = new Entity();

            T table = (T)node.Tag;

            if (string.Compare(table.Schema, "dbo", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                entity.Name = CodeDomHelper.GetValidIdentifier(table.Name);
            }
            else
            {
                entity.Name = CodeDomHelper.GetValidIdentifier(table.Schema + table.Name);
            }
            
            // FullName is the key SyncEntities matches on, so later renames of Name do not break
            // reconciliation.
            entity.TableName = table.FullName;

            // Every child is cast to ColumnNode, and only checked columns become properties.
            foreach (ColumnNode colNode in node.Nodes)
            {
                if (colNode.Checked)
                {
                    Column col = (Column)colNode.Tag;

                    Property property = new Property();
                    property.Name = CodeDomHelper.GetValidIdentifier(col.Name);
                    property.ColumnName = col.Name;
                    property.Type = col.DbDataType.Type;
                    property.IsNullable = col.IsNullable;
                    property.IsPrimaryKey = col.IsPrimaryKey;

                    entity.Properties.Add(property);
                }
            }
            return entity;
        }

        private void LoadSelectedNodes()
        {
            // A non-empty tree is reconciled in place, which keeps earlier renames. An empty tree
            // is filled with freshly built entities under a new "Entities" folder.
            if (this.trvEntities.Nodes.Count > 0)
            {               
                foreach (TreeNode node in tables.Nodes[0].Nodes)
                {
                    if (String.Compare(node.Text, "Tables", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {                        
                        SyncEntities<Table>(node);
                    }
                    else if (String.Compare(node.Text, "Views", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        SyncEntities<View>(node);
                    }
                }               
            }
            else
            {
                ArrayList checkedEntities = GetSelectedEntities();

                FolderNode folder = new FolderNode("Entities");
                foreach (Entity entity in checkedEntities)
                {
                    EntityNode entityNode = CreateEntityNode(entity);
                    folder.Nodes.Add(entityNode);
                }
                trvEntities.Nodes.Add(folder);
            }

            // Sort orders nodes by their text, so the order follows current names rather than
            // table order.
            trvEntities.Sort();
        }

        /// <summary>
        /// Synchronizes the checked tables between what it captured by the recipe and what the users selects
        /// in the custom wizard.
        /// </summary>
        private void SyncEntities<T>(TreeNode node)
            where T : Table
        {
            // For each table node, an entity whose TableName matches FullName (case-insensitive)
            // is looked up. If found and the table is checked, properties for unchecked columns
            // are dropped and newly checked columns are added. If found but unchecked, the entity
            // node is removed. If not found but checked, a new entity is appended. If neither,
            // nothing happens.
            foreach (TreeNode tbNode in node.Nodes)
            {
                T table = (T)tbNode.Tag;
                bool found = false;

                foreach (EntityNode entityNode in trvEntities.Nodes[0].Nodes)
                {
                    Entity entity = (Entity)entityNode.Tag;

                    if (String.Compare(entity.TableName, table.FullName, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        if (tbNode.Checked)
                        {
                            foreach (ColumnNode colNode in tbNode.Nodes)
                            {
                                Column col = (Column)colNode.Tag;
                                bool colFound = false;

                                foreach (PropertyNode propNode in entityNode.Nodes)
                                {
                                    Property prop = (Property)propNode.Tag;

                                    if (String.Compare(prop.ColumnName, col.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        if (!colNode.Checked)
                                        {
                                            // The break that follows stops iteration right after
                                            // the collection changes; the same holds for
                                            // entityNode.Remove below.
                                            propNode.Remove();
                                            entity.Properties.Remove(prop);
                                        }
                                        colFound = true;
                                        break;
                                    }
                                }

                                if (!colFound && colNode.Checked)
                                {
                                    // New properties are appended after the existing ones, so Sort
                                    // is needed to restore name order.
                                    Property prop = CreateProperty(col);
                                    entityNode.Nodes.Add(new PropertyNode(prop));
                                    entity.Properties.Add(prop);
                                }
                            }
                        }
                        else
                        {
                            // Only the node is removed; the list returned by GetEntities drops
                            // this entity because it is read from the tree.
                            entityNode.Remove();
                        }

                        found = true;
                        break;
                    }
                }

                if (!found && tbNode.Checked)
                {
                    Entity entity = CreateEntity<T>(tbNode);
                    EntityNode entityNode = CreateEntityNode(entity);
                    trvEntities.Nodes[0].Nodes.Add(entityNode);
                }
            }
        }

        /// <summary>
        /// Uses the same column-to-property mapping as CreateEntity, so changes to one should be
        /// made to the other.
        /// </summary>
        private Property CreateProperty(Column column)
        {
            Property prop = new Property();
            prop.Name = CodeDomHelper.GetValidIdentifier(column.Name);
            prop.ColumnName = column.Name;
            prop.Type = column.DbDataType.Type;
            prop.IsNullable = column.IsNullable;
            prop.IsPrimaryKey = column.IsPrimaryKey;
            return prop;
        }

        /// <summary>
        /// The node gets one child per property, in the entity's list order.
        /// </summary>
        private static EntityNode CreateEntityNode(Entity entity)
        {
            EntityNode node = new EntityNode(entity);
            foreach (Property prop in entity.Properties)
            {
                node.Nodes.Add(new PropertyNode(prop));
            }
            return node;
        }

        /// <summary>
        /// Updates tree nodes according to changes on entities/properties performed on the property browser.
        /// </summary>
        private void RefreshNodes()
        {
            // Node text is re-copied from every entity and property, not only the edited one, and
            // then sorted again.
            foreach (EntityNode entityNode in trvEntities.Nodes[0].Nodes)
            {
                entityNode.Text = ((Entity)entityNode.Tag).Name;
                foreach (PropertyNode propNode in entityNode.Nodes)
                {
                    Property prop = (Property)propNode.Tag;
                    propNode.Text = prop.Name;
                }
            }
            trvEntities.Sort();
        }
        
        private void RefreshProperties(Object target)
        {
            propBrowser.SelectedObject = target;
        }

        private ArrayList GetEntities()
        {
            ArrayList entityList = new ArrayList();
            // The tree is the source of the list; an entity exists in the argument only while its
            // node is under Nodes[0].
            foreach (EntityNode node in this.trvEntities.Nodes[0].Nodes)
            {
                Entity entity = (Entity)node.Tag;
                entityList.Add(entity);
            }
            return entityList;
        }

        private void SaveArgument()
        {
            // Reading the tree first means the stored value always matches what is displayed at
            // save time.
            this.entities = GetEntities();
            IDictionaryService dictionaryService = (IDictionaryService)GetService(typeof(IDictionaryService));
            dictionaryService.SetValue("Entities", this.entities);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer-created container is disposed; the shared tables tree is not owned
            // by this page.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EntitiesSelectorCP));
            this.propBrowser = new System.Windows.Forms.PropertyGrid();
            this.trvEntities = new System.Windows.Forms.TreeView();
            this.lblEntities = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // infoPanel
            // 
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // propBrowser
            // 
            resources.ApplyResources(this.propBrowser, "propBrowser");
            this.propBrowser.CommandsBackColor = System.Drawing.SystemColors.Control;
            this.propBrowser.Name = "propBrowser";
            this.propBrowser.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propBrowser_PropertyValueChanged);
            // 
            // trvEntities
            // 
            resources.ApplyResources(this.trvEntities, "trvEntities");
            this.trvEntities.Name = "trvEntities";
            this.trvEntities.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.trvEntities_AfterLabelEdit);
            this.trvEntities.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvEntities_AfterSelect);
            this.trvEntities.MouseLeave += new System.EventHandler(this.trvEntities_MouseLeave);
            this.trvEntities.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trvEntities_KeyUp);
            this.trvEntities.Leave += new System.EventHandler(this.trvEntities_Leave);
            // 
            // lblEntities
            // 
            resources.ApplyResources(this.lblEntities, "lblEntities");
            this.lblEntities.Name = "lblEntities";
            // 
            // EntitiesSelectorCP
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblEntities);
            this.Controls.Add(this.trvEntities);
            this.Controls.Add(this.propBrowser);
            this.InfoRTBoxSize = new System.Drawing.Size(661, 74);
            this.Name = "EntitiesSelectorCP";
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.propBrowser, 0);
            this.Controls.SetChildIndex(this.trvEntities, 0);
            this.Controls.SetChildIndex(this.lblEntities, 0);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
