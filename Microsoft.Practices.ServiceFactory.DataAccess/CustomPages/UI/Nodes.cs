/*
 * Builds the tree nodes that stand for database objects and the entities drawn from them. Each
 * node shows the object's name, keeps the object in Tag and picks its icon by key from the tree's
 * image list, so that list must hold every key used here. The node's class tells what kind of
 * object its Tag holds.
 */
namespace Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.UI
{
    using System.Windows.Forms;
    using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel;
    using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;
    using View = Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base.View;

    /// <summary>
    /// A node that shows an object's name, holds the object in Tag and shows the image of the
    /// given key of the tree's image list.
    /// </summary>
    public abstract class ObjectNode : TreeNode
    {
        protected ObjectNode(string text, object tag, string imageKey)
            : base(text)
        {
            this.Tag = tag;
            // Setting SelectedImageKey as well keeps the same icon when the node is selected,
            // instead of the tree's default selected image.
            this.ImageKey = this.SelectedImageKey = imageKey;
        }
    }

    public class DataBaseNode : ObjectNode
    {
        /// <summary>
        /// Tag holds the name string itself, since a database has no object of its own here.
        /// </summary>
        public DataBaseNode(string name) : base(name, name, "db.ico") { }
    }

    public class FolderNode : ObjectNode
    {
        /// <summary>
        /// Tag is null, so a folder node gives no object to whatever reads Tag.
        /// </summary>
        public FolderNode(string text) : base(text, null, "Tables.ico") { }
    }

    public class TableNode : ObjectNode
    {
        public TableNode(Table table) : this(table, "Table.ico") { }

        /// <summary>
        /// Lets a subclass keep the table's text and Tag but show its own icon.
        /// </summary>
        protected TableNode(Table table, string imageKey) : base(table.Name, table, imageKey) { }
    }

    public class ViewNode : TableNode
    {
        /// <summary>
        /// Because View derives from Table, a ViewNode is also a TableNode, so a check for
        /// TableNode matches views too.
        /// </summary>
        public ViewNode(View view) : base(view, "View.ico") { }
    }

    public class ColumnNode : ObjectNode
    {
        /// <summary>
        /// The key icon shows only when both hold; a key column with showPrimaryKey false gets
        /// Column.ico.
        /// </summary>
        public ColumnNode(Column column, bool showPrimaryKey)
            : base(column.Name, column, showPrimaryKey && column.IsPrimaryKey ? "PrimaryKey.ico" : "Column.ico") { }
    }

    public class InputParameterNode : ObjectNode
    {
        public InputParameterNode(Parameter parameter) : base(parameter.Name, parameter, "Input.ico") { }
    }

    public class OutputParameterNode : ObjectNode
    {
        public OutputParameterNode(Parameter parameter) : base(parameter.Name, parameter, "Output.ico") { }
    }

    public class InputOutputParameterNode : ObjectNode
    {
        /// <summary>
        /// Shares Input.ico with input parameters, so only the node's class tells the two apart.
        /// </summary>
        public InputOutputParameterNode(Parameter parameter) : base(parameter.Name, parameter, "Input.ico") { }
    }

    public class EntityNode : ObjectNode
    {
        /// <summary>
        /// Entities and properties reuse the table and column icons.
        /// </summary>
        public EntityNode(Entity entity) : base(entity.Name, entity, "Table.ico") { }
    }

    public class PropertyNode : ObjectNode
    {
        public PropertyNode(Property property) : base(property.Name, property, "Column.ico") { }
    }
}
