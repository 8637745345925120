namespace Microsoft.Practices.ServiceFactory.Asmx.CustomPages
{
    using System;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Microsoft.Practices.SoftwareFactories.ServiceFactory.CommonHelpers;
    using Microsoft.Practices.WizardFramework;
    using System.ComponentModel.Design;
    using Microsoft.Practices.ServiceFactory.Asmx.CustomPages.Helpers;
    
    /// <summary>
    /// Custom WizardPage used to generate a mapping between two types
    /// </summary>
    public class GenerateServiceContractTranslatorMappingsPage : CustomWizardPage, IGenerateServiceContractTranslatorMappingView
    {
        #region Fields

        private const string PropertyMappingsArgumentName = "PropertyMappings";
        private const string FirstTypeArgumentName = "FirstType";
        private const string SecondTypeArgumentName = "SecondType";

        private Type firstType;
        private Type secondType;
        private GenerateServiceContractTranslatorMappingPresenter presenter;
        private MappedPropertyList propertyMappings = new MappedPropertyList();

        private System.ComponentModel.IContainer components;
        private Label mappedPropertiesLabel;
        private Label secondPropertiesLabel;
        private Label firstPropertiesLabel;
        private Button removeMappingButton;
        private Button createMappingButton;
        private ListBox mappedProperties;
        private ListBox secondProperties;
        private ListBox firstProperties;
        private TableLayoutPanel tableLayoutPanel1;

        #endregion

        #region Properties
        
        /// <summary>
        /// This argument holds the mappings created as a result of using this wizard page.
        /// </summary>
        [RecipeArgument]
        public MappedPropertyList PropertyMappings
        {
            get { return this.propertyMappings; }
            set { this.propertyMappings = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Overloaded Constructor.
        /// </summary>
        /// <param name="parent">Owner of the wizard page.</param>
        public GenerateServiceContractTranslatorMappingsPage(WizardForm parent) : base(parent)
        {
            this.InitializeComponent();
            this.presenter = new GenerateServiceContractTranslatorMappingPresenter(this);
        }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public GenerateServiceContractTranslatorMappingsPage()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Overrides

        public override System.ComponentModel.ISite Site
        {
            get
            {
                return base.Site;
            }
            set
            {
                base.Site = value;
            }
        }

        #region IGenerateServiceContractTranslatorMappingView Members

        /// <summary>
        /// Disable/enable Add Mapping Button
        /// </summary>
        /// <param name="isEnabled">a flag to check button is enabled or not</param>
        public void AddMappingButtonEnabled(bool isEnabled)
        {
            this.createMappingButton.Enabled = isEnabled;
        }

        /// <summary>
        /// Disable/enable Remove Mapping Button
        /// </summary>
        /// <param name="isEnabled">a flag to check button is enabled or not</param>
        public void RemoveMappingButtonEnabled(bool isEnabled)
        {
            this.removeMappingButton.Enabled = isEnabled;
        }

        /// <summary>
        /// Add all public elements to the first type list
        /// </summary>
        /// <param name="firstTypeListNames">public elements of the type</param>
        public void AddFirstTypeListTypes(PublicPropertyList firstTypeListNames)
        {
            if (firstTypeListNames==null)
            {
                throw new ArgumentNullException("firstTypeListNames");
            }

            this.firstProperties.Items.AddRange(firstTypeListNames.ToArray());
        }

        /// <summary>
        /// Add all public elements to the second type list
        /// </summary>
        /// <param name="secondTypeListNames">public elements of the type</param>
        public void AddSecondTypeListTypes(PublicPropertyList secondTypeListNames)
        {
            if (secondTypeListNames==null)
            {
                throw new ArgumentNullException("secondTypeListNames");
            }

            this.secondProperties.Items.AddRange(secondTypeListNames.ToArray());
        }

        /// <summary>
        /// Add the created mapping to the mapped properties list.
        /// </summary>
        /// <param name="mappedProperty">property to display</param>
        public void AddMappedProperty(MappedProperty mappedProperty)
        {         
            this.mappedProperties.Items.Add(mappedProperty);
            this.PropertyMappings.Add(mappedProperty);
        }

        /// <summary>
        /// Removes specified property from the first list
        /// </summary>
        /// <param name="property">property to delete</param>
        public void RemoveTypeFromFirstList(PublicPropertyListItem property)
        {
            this.firstProperties.Items.Remove(property);
        }

        /// <summary>
        /// Removes specified property from the second list
        /// </summary>
        /// <param name="property">property to delete</param>
        public void RemoveTypeFromSecondList(PublicPropertyListItem property)
        {
            this.secondProperties.Items.Remove(property);
        }

        /// <summary>
        /// Remove the specified mapping from the mapped properties list.
        /// </summary>
        /// <param name="mappedProperty">property to delete</param>
        public void RemoveMappedProperty(MappedProperty mappedProperty)
        {
            this.mappedProperties.Items.Remove(mappedProperty);
            this.PropertyMappings.Remove(mappedProperty);
        }

        /// <summary>
        /// Add specified property to the first properties list
        /// </summary>
        /// <param name="property">property to add</param>
        public void AddPropertyToFirstList(PublicPropertyListItem property)
        {
            this.firstProperties.Items.Add(property);
        }

        /// <summary>
        /// Add specified property to the second properties list
        /// </summary>
        /// <param name="property">property to add</param>
        public void AddPropertyToSecondList(PublicPropertyListItem property)
        {
            this.secondProperties.Items.Add(property);
        }

        /// <summary>
        /// Notifiy the users when an invalid mapping is mapped
        /// </summary>
        /// <param name="badMapping">mapping is invalid</param>
        public void NotifyUserOfInvalidMapping(MappedProperty badMapping)
        {
            if (badMapping == null)
            {
                throw new ArgumentNullException("badMapping");
            }

            IUIService uiService = (IUIService)this.GetService(typeof(IUIService));

            uiService.ShowError(String.Format(System.Globalization.CultureInfo.CurrentUICulture,
                Properties.Resources.InvalidMappingErrorMessage, badMapping.FirstPropertyListItem.ToString(), badMapping.SecondPropertyListItem.ToString()));
        }
        #endregion

        /// <summary>
        /// Releases the resources used by the page.
        /// </summary>
        /// <param name="disposing">true to release managed resources as well.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Initialize the page when it is activated.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();

            if (this.firstType != (Type)base[FirstTypeArgumentName] || this.secondType != (Type)base[SecondTypeArgumentName])
            {
                Clean();
                Initialize();
            }
        }

        /// <summary>
        /// Clear the page.
        /// </summary>
        void Clean()
        {
            this.firstProperties.Items.Clear();
            this.secondProperties.Items.Clear();
            this.mappedProperties.Items.Clear();

            if (this.propertyMappings != null)
            {
                this.propertyMappings.Clear();
            }
        }

        /// <summary>
        /// Initializes a new page with the information from the argument
        /// </summary>
        void Initialize()
        {
            IDictionaryService dictionaryService = (IDictionaryService)this.GetService(typeof(IDictionaryService));

            dictionaryService.SetValue(PropertyMappingsArgumentName, new MappedPropertyList());

            this.firstType = (Type)base[FirstTypeArgumentName];
            this.secondType = (Type)base[SecondTypeArgumentName];

            this.firstPropertiesLabel.Text = string.Format(
                System.Globalization.CultureInfo.CurrentUICulture,
                Properties.Resources.PropertiesLabelText, 
                this.firstType.FullName);
            this.secondPropertiesLabel.Text = string.Format(
                System.Globalization.CultureInfo.CurrentUICulture,
                Properties.Resources.PropertiesLabelText, 
                this.secondType.FullName);

            this.presenter.Initialize(this.firstType, this.secondType);
        }

        /// <summary>
        /// Event handler for the firstProperties.SelectedIndexChanged event.
        /// </summary>
        /// <param name="sender">Object which raised the event.</param>
        /// <param name="e">The (empty) parameter for the event.</param>
        void firstProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            presenter.ElementSelectedForMapping(this.firstProperties.SelectedItem, this.secondProperties.SelectedItem);
        }

        /// <summary>
        /// Event handler for the secondProperties.SelectedIndexChanged event.
        /// </summary>
        /// <param name="sender">Object which raised the event.</param>
        /// <param name="e">The (empty) parameter for the event.</param>
        void secondProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            presenter.ElementSelectedForMapping(this.firstProperties.SelectedItem, this.secondProperties.SelectedItem);
        }

        /// <summary>
        /// Event handler for the createMappingButton.Click event.
        /// </summary>
        /// <param name="sender">Object which raised the event.</param>
        /// <param name="e">The (empty) parameter for the event.</param>
        void createMappingButton_Click(object sender, EventArgs e)
        {
            presenter.CreateMappingButtonClicked(this.firstProperties.SelectedItem, this.secondProperties.SelectedItem);
        }

        /// <summary>
        /// Event handler for the mappedProperties.SelectedIndexChanged event.
        /// </summary>
        /// <param name="sender">Object which raised the event.</param>
        /// <param name="e">The (empty) parameter for the event.</param>
        void mappedProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
            presenter.MappedPropertySelected();
        }

        /// <summary>
        /// Event handler for the removeMappingButton.Click event.
        /// </summary>
        /// <param name="sender">Object which raised the event.</param>
        /// <param name="e">The (empty) parameter for the event.</param>
        void removeMappingButton_Click(object sender, EventArgs e)
        {
            presenter.RemoveMappingButtonClicked(this.mappedProperties.SelectedItem);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the controls of the page.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenerateServiceContractTranslatorMappingsPage));
            this.firstProperties = new ListBox();
            this.secondProperties = new ListBox();
            this.mappedProperties = new ListBox();
            this.createMappingButton = new Button();
            this.removeMappingButton = new Button();
            this.firstPropertiesLabel = new Label();
            this.secondPropertiesLabel = new Label();
            this.mappedPropertiesLabel = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // infoPanel
            // 
            resources.ApplyResources(this.infoPanel, "infoPanel");
            // 
            // firstProperties
            // 
            resources.ApplyResources(this.firstProperties, "firstProperties");
            this.firstProperties.FormattingEnabled = true;
            this.firstProperties.Name = "firstProperties";
            this.firstProperties.SelectedIndexChanged += new EventHandler(this.firstProperties_SelectedIndexChanged);
            // 
            // secondProperties
            // 
            resources.ApplyResources(this.secondProperties, "secondProperties");
            this.secondProperties.FormattingEnabled = true;
            this.secondProperties.Name = "secondProperties";
            this.secondProperties.SelectedIndexChanged += new EventHandler(this.secondProperties_SelectedIndexChanged);
            // 
            // mappedProperties
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.mappedProperties, 2);
            resources.ApplyResources(this.mappedProperties, "mappedProperties");
            this.mappedProperties.FormattingEnabled = true;
            this.mappedProperties.Name = "mappedProperties";
            this.mappedProperties.SelectedIndexChanged += new EventHandler(this.mappedProperties_SelectedIndexChanged);
            // 
            // createMappingButton
            // 
            resources.ApplyResources(this.createMappingButton, "createMappingButton");
            this.createMappingButton.Name = "createMappingButton";
            this.createMappingButton.UseVisualStyleBackColor = true;
            this.createMappingButton.Click += new EventHandler(this.createMappingButton_Click);
            // 
            // removeMappingButton
            // 
            resources.ApplyResources(this.removeMappingButton, "removeMappingButton");
            this.removeMappingButton.Name = "removeMappingButton";
            this.removeMappingButton.UseVisualStyleBackColor = true;
            this.removeMappingButton.Click += new EventHandler(this.removeMappingButton_Click);
            // 
            // firstPropertiesLabel
            // 
            resources.ApplyResources(this.firstPropertiesLabel, "firstPropertiesLabel");
            this.firstPropertiesLabel.AutoEllipsis = true;
            this.firstPropertiesLabel.Name = "firstPropertiesLabel";
            // 
            // secondPropertiesLabel
            // 
            resources.ApplyResources(this.secondPropertiesLabel, "secondPropertiesLabel");
            this.secondPropertiesLabel.AutoEllipsis = true;
            this.secondPropertiesLabel.Name = "secondPropertiesLabel";
            // 
            // mappedPropertiesLabel
            // 
            this.mappedPropertiesLabel.AutoEllipsis = true;
            resources.ApplyResources(this.mappedPropertiesLabel, "mappedPropertiesLabel");
            this.tableLayoutPanel1.SetColumnSpan(this.mappedPropertiesLabel, 2);
            this.mappedPropertiesLabel.Name = "mappedPropertiesLabel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.removeMappingButton, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.firstProperties, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mappedProperties, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.firstPropertiesLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.createMappingButton, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.secondProperties, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.secondPropertiesLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.mappedPropertiesLabel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // GenerateServiceContractTranslatorMappingsPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.InfoRTBoxSize = new System.Drawing.Size(650, 74);
            this.Name = "GenerateServiceContractTranslatorMappingsPage";
            this.Controls.SetChildIndex(this.infoPanel, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
