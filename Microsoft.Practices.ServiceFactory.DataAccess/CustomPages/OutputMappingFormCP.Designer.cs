#pragma warning disable 1591

namespace Microsoft.Practices.ServiceFactory.DataAccess.CustomPages
{
    partial class OutputMappingFormCP
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputMappingFormCP));
            this.label1 = new System.Windows.Forms.Label();
            this.txtOperationName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOperationType = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbStoredProcedures = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lstInputParameters = new Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.UI.ListBoxEx();
            this.label5 = new System.Windows.Forms.Label();
            this.lstOutputColumns = new Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.UI.ListBoxEx();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtEntity = new System.Windows.Forms.TextBox();
            this.lstEntityProperties = new Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.UI.ListBoxEx();
            this.btnAddMapping = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.lstMappings = new System.Windows.Forms.CheckedListBox();
            this.btnDeleteMapping = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.getControlsPanel = new System.Windows.Forms.Panel();
            this.frmErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.getControlsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.frmErrorProvider.SetError(this.label1, resources.GetString("label1.Error"));
            this.label1.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            // 
            // txtOperationName
            // 
            this.txtOperationName.AccessibleDescription = null;
            this.txtOperationName.AccessibleName = null;
            resources.ApplyResources(this.txtOperationName, "txtOperationName");
            this.txtOperationName.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.txtOperationName, resources.GetString("txtOperationName.Error"));
            this.txtOperationName.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.txtOperationName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtOperationName.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.txtOperationName, ((int)(resources.GetObject("txtOperationName.IconPadding"))));
            this.txtOperationName.Leave += new System.EventHandler(this.txtOperationName_Leave);
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.frmErrorProvider.SetError(this.label2, resources.GetString("label2.Error"));
            this.label2.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            // 
            // txtOperationType
            // 
            this.txtOperationType.AccessibleDescription = null;
            this.txtOperationType.AccessibleName = null;
            resources.ApplyResources(this.txtOperationType, "txtOperationType");
            this.txtOperationType.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.txtOperationType, resources.GetString("txtOperationType.Error"));
            this.txtOperationType.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.txtOperationType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtOperationType.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.txtOperationType, ((int)(resources.GetObject("txtOperationType.IconPadding"))));
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.frmErrorProvider.SetError(this.label3, resources.GetString("label3.Error"));
            this.label3.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            // 
            // cmbStoredProcedures
            // 
            this.cmbStoredProcedures.AccessibleDescription = null;
            this.cmbStoredProcedures.AccessibleName = null;
            resources.ApplyResources(this.cmbStoredProcedures, "cmbStoredProcedures");
            this.cmbStoredProcedures.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.cmbStoredProcedures, resources.GetString("cmbStoredProcedures.Error"));
            this.cmbStoredProcedures.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.cmbStoredProcedures, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cmbStoredProcedures.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.cmbStoredProcedures, ((int)(resources.GetObject("cmbStoredProcedures.IconPadding"))));
            this.cmbStoredProcedures.SelectedIndexChanged += new System.EventHandler(this.cmbStoredProcedures_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AccessibleDescription = null;
            this.label4.AccessibleName = null;
            resources.ApplyResources(this.label4, "label4");
            this.frmErrorProvider.SetError(this.label4, resources.GetString("label4.Error"));
            this.label4.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            // 
            // lstInputParameters
            // 
            this.lstInputParameters.AccessibleDescription = null;
            this.lstInputParameters.AccessibleName = null;
            resources.ApplyResources(this.lstInputParameters, "lstInputParameters");
            this.lstInputParameters.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.lstInputParameters, resources.GetString("lstInputParameters.Error"));
            this.lstInputParameters.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.lstInputParameters, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lstInputParameters.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.lstInputParameters, ((int)(resources.GetObject("lstInputParameters.IconPadding"))));
            // 
            // label5
            // 
            this.label5.AccessibleDescription = null;
            this.label5.AccessibleName = null;
            resources.ApplyResources(this.label5, "label5");
            this.frmErrorProvider.SetError(this.label5, resources.GetString("label5.Error"));
            this.label5.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            // 
            // lstOutputColumns
            // 
            this.lstOutputColumns.AccessibleDescription = null;
            this.lstOutputColumns.AccessibleName = null;
            resources.ApplyResources(this.lstOutputColumns, "lstOutputColumns");
            this.lstOutputColumns.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.lstOutputColumns, resources.GetString("lstOutputColumns.Error"));
            this.lstOutputColumns.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.lstOutputColumns, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lstOutputColumns.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.lstOutputColumns, ((int)(resources.GetObject("lstOutputColumns.IconPadding"))));
            // 
            // label6
            // 
            this.label6.AccessibleDescription = null;
            this.label6.AccessibleName = null;
            resources.ApplyResources(this.label6, "label6");
            this.frmErrorProvider.SetError(this.label6, resources.GetString("label6.Error"));
            this.label6.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            // 
            // label7
            // 
            this.label7.AccessibleDescription = null;
            this.label7.AccessibleName = null;
            resources.ApplyResources(this.label7, "label7");
            this.frmErrorProvider.SetError(this.label7, resources.GetString("label7.Error"));
            this.label7.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding"))));
            // 
            // txtEntity
            // 
            this.txtEntity.AccessibleDescription = null;
            this.txtEntity.AccessibleName = null;
            resources.ApplyResources(this.txtEntity, "txtEntity");
            this.txtEntity.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.txtEntity, resources.GetString("txtEntity.Error"));
            this.txtEntity.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.txtEntity, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtEntity.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.txtEntity, ((int)(resources.GetObject("txtEntity.IconPadding"))));
            // 
            // lstEntityProperties
            // 
            this.lstEntityProperties.AccessibleDescription = null;
            this.lstEntityProperties.AccessibleName = null;
            resources.ApplyResources(this.lstEntityProperties, "lstEntityProperties");
            this.lstEntityProperties.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.lstEntityProperties, resources.GetString("lstEntityProperties.Error"));
            this.lstEntityProperties.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.lstEntityProperties, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lstEntityProperties.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.lstEntityProperties, ((int)(resources.GetObject("lstEntityProperties.IconPadding"))));
            // 
            // btnAddMapping
            // 
            this.btnAddMapping.AccessibleDescription = null;
            this.btnAddMapping.AccessibleName = null;
            resources.ApplyResources(this.btnAddMapping, "btnAddMapping");
            this.btnAddMapping.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.btnAddMapping, resources.GetString("btnAddMapping.Error"));
            this.btnAddMapping.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.btnAddMapping, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnAddMapping.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.btnAddMapping, ((int)(resources.GetObject("btnAddMapping.IconPadding"))));
            this.btnAddMapping.Click += new System.EventHandler(this.btnAddMapping_Click);
            // 
            // label8
            // 
            this.label8.AccessibleDescription = null;
            this.label8.AccessibleName = null;
            resources.ApplyResources(this.label8, "label8");
            this.frmErrorProvider.SetError(this.label8, resources.GetString("label8.Error"));
            this.label8.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
            // 
            // lstMappings
            // 
            this.lstMappings.AccessibleDescription = null;
            this.lstMappings.AccessibleName = null;
            resources.ApplyResources(this.lstMappings, "lstMappings");
            this.lstMappings.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.lstMappings, resources.GetString("lstMappings.Error"));
            this.lstMappings.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.lstMappings, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lstMappings.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.lstMappings, ((int)(resources.GetObject("lstMappings.IconPadding"))));
            // 
            // btnDeleteMapping
            // 
            this.btnDeleteMapping.AccessibleDescription = null;
            this.btnDeleteMapping.AccessibleName = null;
            resources.ApplyResources(this.btnDeleteMapping, "btnDeleteMapping");
            this.btnDeleteMapping.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.btnDeleteMapping, resources.GetString("btnDeleteMapping.Error"));
            this.btnDeleteMapping.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.btnDeleteMapping, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnDeleteMapping.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.btnDeleteMapping, ((int)(resources.GetObject("btnDeleteMapping.IconPadding"))));
            this.btnDeleteMapping.Click += new System.EventHandler(this.btnDeleteMapping_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.btnOk, resources.GetString("btnOk.Error"));
            this.btnOk.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.btnOk, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnOk.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.btnOk, ((int)(resources.GetObject("btnOk.IconPadding"))));
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = null;
            this.btnCancel.AccessibleName = null;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.btnCancel, resources.GetString("btnCancel.Error"));
            this.btnCancel.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.btnCancel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCancel.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.btnCancel, ((int)(resources.GetObject("btnCancel.IconPadding"))));
            // 
            // getControlsPanel
            // 
            this.getControlsPanel.AccessibleDescription = null;
            this.getControlsPanel.AccessibleName = null;
            resources.ApplyResources(this.getControlsPanel, "getControlsPanel");
            this.getControlsPanel.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.getControlsPanel, resources.GetString("getControlsPanel.Error"));
            this.getControlsPanel.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.getControlsPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("getControlsPanel.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.getControlsPanel, ((int)(resources.GetObject("getControlsPanel.IconPadding"))));
            this.getControlsPanel.Controls.Add(this.lstMappings);
            this.getControlsPanel.Controls.Add(this.label8);
            this.getControlsPanel.Controls.Add(this.btnDeleteMapping);
            this.getControlsPanel.Controls.Add(this.btnAddMapping);
            this.getControlsPanel.Controls.Add(this.lstEntityProperties);
            this.getControlsPanel.Controls.Add(this.lstOutputColumns);
            this.getControlsPanel.Controls.Add(this.label6);
            this.getControlsPanel.Controls.Add(this.label5);
            // 
            // frmErrorProvider
            // 
            this.frmErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.frmErrorProvider, "frmErrorProvider");
            // 
            // OutputMappingFormCP
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.getControlsPanel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lstInputParameters);
            this.Controls.Add(this.cmbStoredProcedures);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtEntity);
            this.Controls.Add(this.txtOperationType);
            this.Controls.Add(this.txtOperationName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.Icon = null;
            this.getControlsPanel.ResumeLayout(false);
            this.getControlsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtOperationName;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtOperationType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbStoredProcedures;
        private System.Windows.Forms.Label label4;
        private UI.ListBoxEx lstInputParameters;
        private System.Windows.Forms.Label label5;
        private UI.ListBoxEx lstOutputColumns;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtEntity;
        private UI.ListBoxEx lstEntityProperties;
        private System.Windows.Forms.Button btnAddMapping;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.CheckedListBox lstMappings;
        private System.Windows.Forms.Button btnDeleteMapping;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel getControlsPanel;
        private System.Windows.Forms.ErrorProvider frmErrorProvider;
    }
}
#pragma warning restore 1591
