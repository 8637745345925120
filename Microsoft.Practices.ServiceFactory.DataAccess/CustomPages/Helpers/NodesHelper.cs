namespace Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.Helpers
{
    using System.Collections.Generic;
    using System.Configuration;
    using System.Windows.Forms;
    using Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.UI;
    using Microsoft.Practices.ServiceFactory.SchemaDiscovery;
    using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;
    using View = Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base.View;

    /// <summary>
    /// Builds the database tree and keeps its checks in step.
    /// </summary>
    public static class NodesHelper
    {
        /// <summary>
        /// The "Tables" folder with a node per table and its columns, or null when there is no table.
        /// </summary>
        public static TreeNode GetTableNodes(ConnectionStringSettings settings, bool showPrimaryKeys)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (Table table in new SchemaDiscoverer(settings).GetTables())
            {
                nodes.Add(AddColumnNodes(new TableNode(table), table, showPrimaryKeys));
            }
            return CreateFolder("Tables", nodes);
        }

        /// <summary>
        /// The "Views" folder with a node per view and its columns, or null when there is no view.
        /// </summary>
        public static TreeNode GetViewNodes(ConnectionStringSettings settings)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (View view in new SchemaDiscoverer(settings).GetViews())
            {
                nodes.Add(AddColumnNodes(new ViewNode(view), view, false));
            }
            return CreateFolder("Views", nodes);
        }

        /// <summary>
        /// Checks or unchecks the node's children and theirs.
        /// </summary>
        public static void CheckNodes(TreeNode node, bool isChecked)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = isChecked;
                CheckNodes(child, isChecked);
            }
        }

        /// <summary>
        /// Tells whether another child of the node's parent is checked.
        /// </summary>
        public static bool AreSiblingNodesChecked(TreeNode node)
        {
            foreach (TreeNode sibling in node.Parent.Nodes)
            {
                if (sibling != node && sibling.Checked)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps the parent of the node checked while any of its children is: a checked node
        /// checks its parent, the last unchecked one unchecks it.
        /// </summary>
        public static void VerifyParent(TreeViewEventArgs e)
        {
            TreeNode parent = e.Node.Parent;
            if (parent != null && parent.Checked != e.Node.Checked &&
                (e.Node.Checked || !AreSiblingNodesChecked(e.Node)))
            {
                parent.Checked = e.Node.Checked;
            }
        }

        private static TreeNode AddColumnNodes(TreeNode node, Table table, bool showPrimaryKeys)
        {
            foreach (Column column in table.Columns)
            {
                node.Nodes.Add(new ColumnNode(column, showPrimaryKeys));
            }
            return node;
        }

        private static TreeNode CreateFolder(string text, List<TreeNode> nodes)
        {
            if (nodes.Count == 0)
            {
                return null;
            }
            FolderNode folder = new FolderNode(text);
            folder.Nodes.AddRange(nodes.ToArray());
            return folder;
        }
    }
}
