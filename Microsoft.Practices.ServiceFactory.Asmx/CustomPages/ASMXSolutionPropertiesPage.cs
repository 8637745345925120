/*
 * Lets the user choose a namespace prefix for a generated solution and shows the resulting project
 * names in a grouped list view. Typing a prefix writes the prefix and eight derived project names
 * into the wizard's IDictionaryService. Six of those names are exposed as recipe arguments backed
 * by list view items. CreateProjectsItems builds the items from groups loaded out of resources.
 * IsDataValid accepts the page only when the prefix is both a valid namespace and a valid file
 * name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.RecipeFramework.Extensions.Converters;
using Microsoft.Practices.RecipeFramework.Extensions.CommonHelpers;
using Microsoft.Practices.WizardFramework;
using System.Globalization;

namespace Microsoft.Practices.ServiceFactory.Asmx.CustomPages
{
    public class ASMXSolutionPropertiesPage : CustomWizardPage
    {
        private System.Windows.Forms.Label labelProjectsPrefix;
        private System.Windows.Forms.TextBox textBoxNamespacePrefix;
        private System.Windows.Forms.Label labelProjects;
        /// <summary>
        /// Its three groups are loaded from the resource file in InitializeComponent and looked up
        /// by key in CreateProjectsItems.
        /// </summary>
        private System.Windows.Forms.ListView listView1;
        /// <summary>
        /// These items are created in CreateProjectsItems, which the wizard constructor calls. The
        /// project-name properties read and write their Text, so they depend on that call having
        /// run.
        /// </summary>
        private System.Windows.Forms.ListViewItem itemBusinessEntitiesProject;
        private System.Windows.Forms.ListViewItem itemBusinessLogicProject;
        private System.Windows.Forms.ListViewItem itemDataAccessProject;
        private System.Windows.Forms.ListViewItem itemDataTypesProject;
        private System.Windows.Forms.ListViewItem itemServiceContractsProject;
        private System.Windows.Forms.ListViewItem itemServiceImplementationProject;
        private ColumnHeader columnProjectName;
        private ErrorProvider errorProvider;
        private ValidFileNameConverter validateFileName;
        private ToolTip toolTip;
        private IContainer components;
    
        public ASMXSolutionPropertiesPage()
            : base()
        {
            InitializeComponent();
          
        }

        /// <summary>
        /// InitializeComponent must come first because CreateProjectsItems needs the list view and
        /// its groups to exist.
        /// </summary>
        public ASMXSolutionPropertiesPage(WizardForm wizard) : base(wizard)
        {
			InitializeComponent();
            CreateProjectsItems();
        }     
          


        /// <summary>
        /// Looks up the groups by the keys "service", "businessComponent" and "dataAccessLayer", so
        /// those keys must match the groups loaded from resources. Data types, service contracts
        /// and service implementation go under service; entities and logic go under business
        /// component; data access sits alone.
        /// </summary>
        private void CreateProjectsItems()
        {
            ListViewGroup lvGroup_Services = this.listView1.Groups["service"];
            itemDataTypesProject = new ListViewItem(lvGroup_Services);
            itemServiceContractsProject = new ListViewItem(lvGroup_Services);
            itemServiceImplementationProject = new ListViewItem(lvGroup_Services);

            ListViewGroup lvGroup_BusinessComponent = this.listView1.Groups["businessComponent"];
            itemBusinessEntitiesProject = new ListViewItem(lvGroup_BusinessComponent);
            itemBusinessLogicProject = new ListViewItem(lvGroup_BusinessComponent);

            ListViewGroup lvGroup_DataAccess = this.listView1.Groups["dataAccessLayer"];
            itemDataAccessProject = new ListViewItem(lvGroup_DataAccess);

            // All six items are added in one call, each carrying the group it was created with.
            this.listView1.Items.AddRange(new ListViewItem[] {
																	 this.itemBusinessEntitiesProject, 
																	 this.itemBusinessLogicProject, 
																	 this.itemDataAccessProject,																	 
																	 this.itemDataTypesProject, 
																	 this.itemServiceContractsProject, 
																	 this.itemServiceImplementationProject
																 });

            // IsDataValid uses this converter, so it depends on this method having run.
            validateFileName = new ValidFileNameConverter();
        }
        #region Recipe Arguments
        /// <summary>
        /// Reading and writing go straight to the prefix box. Setting a different value raises
        /// TextChanged, which recomputes every project name.
        /// </summary>
        [RecipeArgument()]
        public string NamespacePrefix
        {
            get { return this.textBoxNamespacePrefix.Text; }
            set { this.textBoxNamespacePrefix.Text = value; }
        }
        [RecipeArgument()]
        public String BusinessEntityProjectName
        {
            get { return this.itemBusinessEntitiesProject.Text; }
            set { this.itemBusinessEntitiesProject.Text = value; }
        }

        [RecipeArgument()]
        public String BusinessLogicProjectName
        {
            get { return this.itemBusinessLogicProject.Text; }
            set { this.itemBusinessLogicProject.Text = value; }
        }

        [RecipeArgument()]
        public String DataAccessProjectName
        {
            get { return this.itemDataAccessProject.Text; }
            set { this.itemDataAccessProject.Text = value; }
        }

        [RecipeArgument()]
        public String DataContractProjectName
        {
            get { return this.itemDataTypesProject.Text; }
            set { this.itemDataTypesProject.Text = value; }
        }

        [RecipeArgument()]
        public String ServiceContractProjectName
        {
            get { return this.itemServiceContractsProject.Text; }
            set { this.itemServiceContractsProject.Text = value; }
        }

        [RecipeArgument()]
        public String ServiceImplementationProjectName
        {
            get { return this.itemServiceImplementationProject.Text; }
            set { this.itemServiceImplementationProject.Text = value; }
        }
        #endregion

        #region Wizard Events
        /// <summary>
        /// Each change rewrites the prefix and eight project names, each formed as the prefix plus
        /// a fixed suffix with invariant culture. For prefix "MyApp" this gives
        /// "MyApp.BusinessEntities", "MyApp.DataTypes", "MyApp.Host", "MyApp.Client" and so on. An
        /// empty prefix gives names such as ".BusinessEntities". HostProjectName and
        /// ClientProjectName have no property on this page.
        /// </summary>
        private void textBoxNamespacePrefix_TextChanged(object sender, EventArgs e)
        {
            IDictionaryService idc = (IDictionaryService)GetService(typeof(IDictionaryService));
            // When no dictionary service is available, nothing is written and the list view is
            // left untouched.
            if (idc != null)
            {
                // BeginUpdate and EndUpdate keep the list view from repainting after each of the
                // nine writes.
                listView1.BeginUpdate();
                idc.SetValue("NamespacePrefix", this.textBoxNamespacePrefix.Text);
                idc.SetValue("BusinessEntityProjectName", string.Format(CultureInfo.InvariantCulture,
                    "{0}.BusinessEntities", this.textBoxNamespacePrefix.Text));
                idc.SetValue("BusinessLogicProjectName", string.Format(CultureInfo.InvariantCulture,
                    "{0}.BusinessLogic", this.textBoxNamespacePrefix.Text));
                idc.SetValue("DataContractProjectName", string.Format(CultureInfo.InvariantCulture,
                    "{0}.DataTypes", this.textBoxNamespacePrefix.Text));
                idc.SetValue("DataAccessProjectName", string.Format(CultureInfo.InvariantCulture,
                    "{0}.DataAccess", this.textBoxNamespacePrefix.Text));
                idc.SetValue("ServiceImplementationProjectName", string.Format(CultureInfo.InvariantCulture,
                    "{0}.ServiceImplementation", this.textBoxNamespacePrefix.Text));
                idc.SetValue("ServiceContractProjectName", string.Format(CultureInfo.InvariantCulture,
                    "{0}.ServiceContracts", this.textBoxNamespacePrefix.Text));
                idc.SetValue("HostProjectName", string.Format(CultureInfo.InvariantCulture,
                    "{0}.Host", this.textBoxNamespacePrefix.Text));
                idc.SetValue("ClientProjectName", string.Format(CultureInfo.InvariantCulture,
                    "{0}.Client", this.textBoxNamespacePrefix.Text));

                listView1.EndUpdate();
            }
        }

        /// <summary>
        /// Both checks look only at the prefix, not at the derived project names. A failure in
        /// either one shows the same message beside the prefix box and blocks the page; passing
        /// both clears it.
        /// </summary>
        public override bool IsDataValid
        {
            get
            {
                if (CodeDomHelper.IsValidNamespace(textBoxNamespacePrefix.Text) &&
                    this.validateFileName.IsValid(this.textBoxNamespacePrefix.Text))
                {
                    errorProvider.Clear();
                    return true;
                }
                else
                {
                    errorProvider.SetError(textBoxNamespacePrefix, Properties.Resources.InvalidPrefixValueErrorMessage);
                    return false;
                }
            }
        }
        #endregion

        /// <summary>
        /// The components container owns the error provider and the tool tip, so disposing it
        /// releases both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the list view's three groups, the tool tip text for the prefix box and
        /// every control's placement come from resources. The list uses Details view with a single
        /// column whose header is hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ASMXSolutionPropertiesPage));
            this.labelProjectsPrefix = new System.Windows.Forms.Label();
            this.textBoxNamespacePrefix = new System.Windows.Forms.TextBox();
            this.labelProjects = new System.Windows.Forms.Label();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnProjectName = new System.Windows.Forms.ColumnHeader();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // infoPanel
            // 
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // labelProjectsPrefix
            // 
            resources.ApplyResources(this.labelProjectsPrefix, "labelProjectsPrefix");
            this.labelProjectsPrefix.Name = "labelProjectsPrefix";
            // 
            // textBoxNamespacePrefix
            // 
            resources.ApplyResources(this.textBoxNamespacePrefix, "textBoxNamespacePrefix");
            this.textBoxNamespacePrefix.Name = "textBoxNamespacePrefix";
            this.toolTip.SetToolTip(this.textBoxNamespacePrefix, resources.GetString("textBoxNamespacePrefix.ToolTip"));
            this.textBoxNamespacePrefix.TextChanged += new System.EventHandler(this.textBoxNamespacePrefix_TextChanged);
            // 
            // labelProjects
            // 
            resources.ApplyResources(this.labelProjects, "labelProjects");
            this.labelProjects.Name = "labelProjects";
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnProjectName});
            this.listView1.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listView1.Groups"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listView1.Groups1"))),
            ((System.Windows.Forms.ListViewGroup)(resources.GetObject("listView1.Groups2")))});
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.Name = "listView1";
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnProjectName
            // 
            resources.ApplyResources(this.columnProjectName, "columnProjectName");
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelProjectsPrefix);
            this.Controls.Add(this.textBoxNamespacePrefix);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.labelProjects);
            this.InfoRTBoxIcon = null;
            this.InfoRTBoxSize = new System.Drawing.Size(661, 79);
            this.Name = "ASMXSolutionPropertiesPage";
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.labelProjects, 0);
            this.Controls.SetChildIndex(this.listView1, 0);
            this.Controls.SetChildIndex(this.textBoxNamespacePrefix, 0);
            this.Controls.SetChildIndex(this.labelProjectsPrefix, 0);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
