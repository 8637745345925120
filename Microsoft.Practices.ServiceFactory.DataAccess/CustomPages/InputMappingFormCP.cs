/*
 * Shows a dialog where the user pairs entity properties with stored procedure parameters, and
 * stores the result as an EntityStoredProcedureMapping in the entity's StoredProcedureMappings
 * list. The constructor arranges controls by operation type and fills the procedure combo from the
 * connection. For Edit it also preselects the stored mapping's procedure. Each change of procedure
 * raises SelectedIndexChanged, which either restores an existing mapping (RefreshMappings) or
 * lists every property and parameter afresh (LoadMappings). The Add and Delete buttons move items
 * between the source lists and the two mapping lists, and OK runs IsInputValid before SaveMapping
 * writes the result back. Before every Find call, UIHelper.Finder is set, because the FindBy
 * predicates read it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.ServiceFactory.DataAccess.Properties;
using System.Configuration;
using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;
using Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.Helpers;
using Mappings = Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings;
using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings.Helper;
using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings.Enums;
using NamingConventions=Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.NamingConventions;
using Microsoft.Practices.RecipeFramework.Extensions.CommonHelpers;

namespace Microsoft.Practices.ServiceFactory.DataAccess.CustomPages
{
	/// <summary>
	/// Maps entity properties to stored procedure parameters for insert and update operations.
	/// </summary>
	public class InputMappingFormCP : System.Windows.Forms.Form
	{
        /// <summary>
        /// Chosen by the caller and never changed; it decides which controls the constructor
        /// enables and is stored on any new mapping that SaveMapping creates.
        /// </summary>
        private OperationType opType;
        /// <summary>
        /// Add or Edit. Edit locks the name box and the procedure combo, and makes the constructor
        /// call ProvideValues to load the stored mapping.
        /// </summary>
        private Operation operation;

        /// <summary>
        /// SaveMapping changes this entity's StoredProcedureMappings list in place, so the caller
        /// sees the result through the same object it passed in.
        /// </summary>
        private CodeGeneration.ObjectModel.Entity entity;
        public CodeGeneration.ObjectModel.Entity Entity
        {
            get { return entity; }
            set { entity = value; }
        }


        /// <summary>
        /// Passed to every UIHelper.GetParameters call, so each procedure change and each save
        /// reads parameters again from this connection.
        /// </summary>
        private ConnectionStringSettings connectionSettings;
        public ConnectionStringSettings ConnectionSettings
        {
            get { return connectionSettings; }
            set { connectionSettings = value; }
        }

        /// <summary>
        /// Used only to find the existing mapping when editing; the Add constructor sets it to
        /// String.Empty, and Add reads the name from txtOperationName instead.
        /// </summary>
        private string operationName;
        public string OperationName
        {
            get { return operationName; }
            set { operationName = value; }
        }

        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtOperationName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtOperationType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cmbStoredProcedures;
		private System.Windows.Forms.Label label4;
        /// <summary>
        /// Holds both Output and InputOutput parameters; it is disabled for UpdateOne, so only
        /// input parameters can be mapped there.
        /// </summary>
        private UI.ListBoxEx lstOutputParameters;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtEntity;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btnAddMapping;
		private System.Windows.Forms.Button btnDeleteMapping;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Holds only Input-direction parameters that are not yet mapped; a selected item here
		/// together with a selected property forms an input mapping.
		/// </summary>
		private UI.ListBoxEx lstInputParameters;
        /// <summary>
        /// Holds property names as plain strings; a name leaves this list while it is part of a
        /// mapping.
        /// </summary>
        private UI.ListBoxEx lstEntityProperties;
        /// <summary>
        /// Holds the PropertyParameterMapping objects for input parameters; SaveMapping adds these
        /// to the map before the output ones.
        /// </summary>
        private System.Windows.Forms.CheckedListBox lstMappings;
        /// <summary>
        /// Holds the mappings for output and input-output parameters; it sits inside
        /// insertControlsPanel.
        /// </summary>
        private System.Windows.Forms.CheckedListBox lstPrimaryKeyMapping;
        /// <summary>
        /// Contains lstPrimaryKeyMapping and label8, so hiding this panel hides the output mapping
        /// list as a whole.
        /// </summary>
        private System.Windows.Forms.Panel insertControlsPanel;
        private Label label9;
        /// <summary>
        /// Shows one error message per control; IsInputValid and ValidateOperationName set and
        /// clear these messages.
        /// </summary>
        private ErrorProvider frmErrorProvider;

        
        /// <summary>
        /// Initializes form for add operation
        /// </summary>
        /// <param name="connectionSettings">connection settings</param>
        /// <param name="entity">entity</param>
        /// <param name="opType">operation type</param>
		public InputMappingFormCP(ConnectionStringSettings connectionSettings, CodeGeneration.ObjectModel.Entity entity, OperationType opType)
            : this(connectionSettings, entity, opType, Operation.Add, String.Empty)
        {
        }


        /// <summary>
        /// Initializes form for Edit operation
        /// </summary>
        /// <param name="connectionSettings">connection settings</param>
        /// <param name="entity">entity</param>
        /// <param name="opType">operation type</param>
        /// <param name="operation">add or edit</param>
        /// <param name="operationName">operation name</param>
        public InputMappingFormCP(ConnectionStringSettings connectionSettings, CodeGeneration.ObjectModel.Entity entity, OperationType opType, Operation operation, string operationName)
        {                       
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
           
            // Any OperationType other than these two cases leaves txtOperationType and the output
            // controls as InitializeComponent left them.
            switch (opType)
            {
                case OperationType.UpdateOne:
                    txtOperationType.Text = "Update One";
                    //Set controls proper for update one only operations
                    lstOutputParameters.Enabled = false;
                    // The Control back colour makes the disabled list look read-only, matching the
                    // Window colour restored in the insert case.
                    lstOutputParameters.BackColor = SystemColors.Control;
                    // Hiding the panel removes lstPrimaryKeyMapping from view, so an update
                    // operation collects only input mappings.
                    insertControlsPanel.Visible = false;
                    break;
                case OperationType.InsertOne:
                    txtOperationType.Text = "Insert One";
                    //Set controls proper for insert one only operations
                    lstOutputParameters.Enabled = true;
                    // Set explicitly so the list looks editable in the insert case.
                    lstOutputParameters.BackColor = SystemColors.Window;
                    break;
            }

            // The fields must be set before SetControls, which reads entity and operation.
            this.entity = entity;
            this.opType = opType;
            this.operation = operation;
            this.operationName = operationName;
            this.connectionSettings = connectionSettings;

            // Runs before the combo is filled, so the DisplayMember it sets is already in place
            // when the procedure items are added.
            SetControls();

            //Load SP information
            cmbStoredProcedures.Items.Clear();
            // A failure to read or list the procedures shows a message, the combo stays empty and the
            // cursor reset below still runs.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Reads the procedure list from the database, which can be slow; this is why the
                // wait cursor is shown.
                List<StoredProcedure> list = UIHelper.GetStoredProcedures(connectionSettings);
                UIHelper.FillStoredProceduresCombo(cmbStoredProcedures, list);
            }
            catch
            {
                MessageBox.Show(Resources.ErrorObtainingSPList, Resources.Error);
            }
            // Runs after the try and the catch alike, so the cursor is reset on success and on
            // failure.
            Cursor.Current = Cursors.Default;
            
            //Editing an operation
            if (this.operation == Operation.Edit)
            {
                // ProvideValues sets the combo's SelectedItem. When the procedure is found, this
                // raises SelectedIndexChanged, and that handler fills the mapping lists.
                ProvideValues();
            }
        }
        #region Form Event Handlers

        /// <summary>
        /// Runs each time the procedure selection changes, and rebuilds all five list boxes for the
        /// new procedure.
        /// </summary>
        private void cmbStoredProcedures_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            bool done = false;
            // The cast works because the combo holds StoredProcedure objects added by
            // FillStoredProceduresCombo.
            StoredProcedure procedure = (StoredProcedure)cmbStoredProcedures.SelectedItem;

            if (operation == Operation.Edit)
            {
                //Find if there is already mapping information for this SP
                foreach (EntityStoredProcedureMapping map in entity.StoredProcedureMappings)
                {
                    // Both names must match. For example, a mapping for the same procedure under
                    // another operation name is skipped, and the lists are then loaded empty.
                    if (map.Procedure == procedure.Name && map.OperationName == operationName)
                    {
                        //If there is information then refresh controls
                        RefreshMappings(map);
                        done = true;
                        break;
                    }
                }
            }
            else
            {
                // In Add mode the procedure name becomes the suggested operation name, replacing
                // whatever the user had typed.
                txtOperationName.Text = procedure.Name;
            }

            // Reached in Add mode, or in Edit mode when no stored mapping matched. LoadMappings
            // then discards any mappings shown for the previous procedure.
            if (!done)
            {
                //No mapping found then LoadMappings
                LoadMappings();
            }
        }

        /// <summary>
        /// DialogResult is set only when the input is valid; otherwise the dialog stays open and
        /// the error icons show what to fix.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e)
        {
            if (IsInputValid())
            {
                // The save happens before DialogResult is set, so the entity has already been
                // updated by the time the dialog closes with OK.
                SaveMapping();
                this.DialogResult = DialogResult.OK;
            }
        }

        #endregion

        #region Button Click Handlers

        /// <summary>
        /// Adds a new mpapping of a stored procedure to a property and parameter of the entity
        /// </summary>
        private void btnAddMapping_Click(object sender, System.EventArgs e)
        {
            // A property and at least one parameter, input or output, must be selected; otherwise
            // the click does nothing.
            if (!UIGuard.IsListBoxSelected(lstEntityProperties) ||
                (!UIGuard.IsListBoxSelected(lstInputParameters) && !UIGuard.IsListBoxSelected(lstOutputParameters)))
            {
                return;
            }

            //To avoid mapping a parameter to a property twice
            if (UIGuard.IsListBoxSelected(lstEntityProperties) &&
                UIGuard.IsListBoxSelected(lstInputParameters) &&
                UIGuard.IsListBoxSelected(lstOutputParameters)) return;

            //Input mapping
            if (UIGuard.IsListBoxSelected(lstEntityProperties) &&
                UIGuard.IsListBoxSelected(lstInputParameters))
            {
                Mappings.PropertyParameterMapping map = 
                    new Mappings.PropertyParameterMapping(lstEntityProperties.SelectedItem.ToString(),
                    ClonerHelper.CloneParameter((Parameter)lstInputParameters.SelectedItem));

                // The property and the parameter leave their source lists, so neither can be
                // paired a second time while this mapping exists.
                lstEntityProperties.Items.Remove(lstEntityProperties.SelectedItem);
                lstInputParameters.Items.Remove(lstInputParameters.SelectedItem);
                lstMappings.Items.Add(map);
                
                // Selects index 0, the first mapping, not the one just added. For example, with
                // three mappings the new one is at index 2.
                lstMappings.SelectedIndex = 0;
                return;
            }

            //Output mapping
            if (UIGuard.IsListBoxSelected(lstEntityProperties) &&
                UIGuard.IsListBoxSelected(lstOutputParameters))
            {
                // Built like the input case, but from the selected output parameter, and stored in
                // the output mapping list.
                Mappings.PropertyParameterMapping map =
                    new Mappings.PropertyParameterMapping(lstEntityProperties.SelectedItem.ToString(),  
                    ClonerHelper.CloneParameter((Parameter)lstOutputParameters.SelectedItem));

                lstEntityProperties.Items.Remove(lstEntityProperties.SelectedItem);
                lstOutputParameters.Items.Remove(lstOutputParameters.SelectedItem);
                lstPrimaryKeyMapping.Items.Add(map);
             
                // As with the input list, index 0 is selected, not the new item.
                lstPrimaryKeyMapping.SelectedIndex = 0;
            }
        }

        
        /// <summary>
        /// Deletes an existinmg mapping
        /// </summary>
        private void btnDeleteMapping_Click(object sender, System.EventArgs e)
        {
            // Does nothing unless at least one mapping is checked in either list; checked items
            // matter here, not selected ones.
            if (!UIGuard.IsListBoxChecked(lstMappings) && !UIGuard.IsListBoxChecked(lstPrimaryKeyMapping))
            {
                return;
            }

            // Each call pairs a mapping list with the parameter list of the same direction: input
            // mappings with input parameters, output mappings with output parameters.
            UIHelper.RemoveMappingItems(lstEntityProperties, lstInputParameters, lstMappings);
            UIHelper.RemoveMappingItems(lstEntityProperties, lstOutputParameters, lstPrimaryKeyMapping);
        }
        #endregion

        #region Private Methods

        private void txtOperationName_Leave(object sender, EventArgs e)
        {
            // The bool result is ignored here; a failure shows only through the error icon next to
            // the name box.
            ValidateOperationName();
        }

        /// <summary>
        /// Set up controls on the form
        /// </summary> 
        private void SetControls()
        {
            //Set display members
            cmbStoredProcedures.DisplayMember = Resources.StoredProceduresDisplayMember;
            // Both parameter lists show the same member of Parameter, as set by the resource
            // string.
            lstInputParameters.DisplayMember = Resources.ParameterNameDisplayMember;
            lstOutputParameters.DisplayMember = Resources.ParameterNameDisplayMember;
           
            txtEntity.Text = entity.Name;
            // Cleared here; later it is filled by ProvideValues in Edit mode, or by the procedure
            // selection in Add mode.
            txtOperationName.Text = String.Empty;

            //If opeartion is edition controls cannot be modified
            txtOperationName.Enabled = (operation == Operation.Add);
            // In Edit mode the procedure cannot be changed, so the only way to change the lists is
            // through the add and delete buttons.
            cmbStoredProcedures.Enabled = (operation == Operation.Add);
            txtOperationName.Focus();
        }

        
        /// <summary>
        /// Initialize the form when the opeartions is set to Edit
        /// </summary>
        private void ProvideValues()
        {
            // The name is normalised with GetOperationName, and Finder is set before Find because
            // the FindByOperationName predicate compares against it.
            UIHelper.Finder = NamingConventions.NamingHelper.GetOperationName(operationName);
            EntityStoredProcedureMapping map = entity.StoredProcedureMappings.Find(UIHelper.FindByOperationName);
            if (map != null)
            {
                txtOperationName.Text = map.OperationName;
                // If the procedure is not in the combo, the selection does not change, and the
                // mapping lists stay empty.
                cmbStoredProcedures.SelectedItem = UIHelper.FindStoredProcedure(cmbStoredProcedures, map.Procedure);
            }
        }


        /// <summary>
        /// Saves mapping information provided by the user
        /// </summary>
        private void SaveMapping()
        {
            // IsInputValid has already rejected a missing selection, so procedure is not null
            // here.
            StoredProcedure procedure = (StoredProcedure)cmbStoredProcedures.SelectedItem;

            //Find if there is already mapping information for this SP
            UIHelper.Finder = NamingConventions.NamingHelper.GetOperationName(txtOperationName.Text);
            EntityStoredProcedureMapping map =
                entity.StoredProcedureMappings.Find(UIHelper.FindByOperationName);

            //If there is no map object create a new one
            if (map == null)
            {
                // ProcedureHasInputParameters is true when the procedure has at least one Input
                // parameter; for example, a procedure with only output parameters gets false.
                map = new EntityStoredProcedureMapping(procedure.Name,
                    UIHelper.GetParameters(
                    connectionSettings,
                    procedure,
                    ParameterDirection.Input).Count > 0,
                    NamingConventions.NamingHelper.GetOperationName(txtOperationName.Text),
                    opType);
            }
            else
            {
                //if there is map object then update property values and clear up parameter mappings
                entity.StoredProcedureMappings.Remove(map);
                map.Procedure = procedure.Name;
                map.ProcedureHasInputParameters =
                    UIHelper.GetParameters(connectionSettings, procedure, ParameterDirection.Input).Count > 0;
                map.OperationName = NamingConventions.NamingHelper.GetOperationName(txtOperationName.Text);
                // The old parameter mappings are cleared, because the two mapping lists below now
                // hold the full set.
                map.ParameterMappings.Clear();
            }

            // Input mappings are added first, then output mappings, so ParameterMappings keeps
            // that order.
            foreach (Mappings.PropertyParameterMapping propertyMap in lstMappings.Items)
            {
                map.ParameterMappings.Add(propertyMap);
            }

            foreach (Mappings.PropertyParameterMapping propertyMap in lstPrimaryKeyMapping.Items)
            {
                map.ParameterMappings.Add(propertyMap);
            }

            // Both paths end here: a new mapping is added for the first time, or an edited one is
            // added back.
            entity.StoredProcedureMappings.Add(map);
        }

        /// <summary>
        /// Refresh the controls of the form when there is mapping information and the operation is Edit
        /// </summary>
        /// <param name="map"></param>
        private void RefreshMappings(EntityStoredProcedureMapping map)
        {
            // Restores a saved mapping. A parameter mapping whose direction is neither Input,
            // Output nor InputOutput, such as ReturnValue, goes into neither list and is dropped
            // on the next save.
            CleanCombos();

            foreach (Mappings.PropertyParameterMapping prop in map.ParameterMappings)
            {
                if (prop.ParameterInstance.Direction == ParameterDirection.Input)
                {
                    lstMappings.Items.Add(prop);
                }
                else if (prop.ParameterInstance.Direction == ParameterDirection.Output 
                    || prop.ParameterInstance.Direction == ParameterDirection.InputOutput)
                {
                    lstPrimaryKeyMapping.Items.Add(prop);
                }
            }

            // Only properties that are not yet used by any mapping in either list are offered for
            // mapping.
            foreach (Property property in entity.Properties)
            {
                if (UIHelper.FindProperty(lstMappings, property.Name) == null && 
                    UIHelper.FindProperty(lstPrimaryKeyMapping, property.Name) == null)
                {
                    lstEntityProperties.Items.Add(property.Name);
                }
            }

            List<Parameter> parameters;

            //Input parameters
            parameters = UIHelper.GetParameters(connectionSettings, (StoredProcedure)cmbStoredProcedures.SelectedItem, ParameterDirection.Input);
            // Each parameter list is filled together with the mapping list of its own direction:
            // input with lstMappings, output and input-output with lstPrimaryKeyMapping.
            UIHelper.FillParametersListBox(lstInputParameters, lstMappings, parameters);

            //Output parameters
            parameters = UIHelper.GetParameters(connectionSettings, (StoredProcedure)cmbStoredProcedures.SelectedItem, ParameterDirection.Output);
            UIHelper.FillParametersListBox(lstOutputParameters, lstPrimaryKeyMapping, parameters);

            //InputOutput parameters
            parameters = UIHelper.GetParameters(connectionSettings, (StoredProcedure)cmbStoredProcedures.SelectedItem, ParameterDirection.InputOutput);
            // Output and InputOutput parameters both go to lstOutputParameters, the same list that
            // the constructor turns off for UpdateOne.
            UIHelper.FillParametersListBox(lstOutputParameters, lstPrimaryKeyMapping, parameters);            
        }

        /// <summary>
        /// Load the controls of the form when there is no mapping information
        /// </summary>
        private void LoadMappings()
        {
            // Builds the lists with no existing mapping: every entity property and every parameter
            // is offered, and both mapping lists start empty.
            CleanCombos();

            foreach (Property property in entity.Properties)
            {
                lstEntityProperties.Items.Add(property.Name);
            }

            List<Parameter> parameters;

            //Input parameters
            parameters = UIHelper.GetParameters(connectionSettings, (StoredProcedure)cmbStoredProcedures.SelectedItem, ParameterDirection.Input);
            // This overload takes no mapping list, so no parameter is left out.
            UIHelper.FillParametersListBox(lstInputParameters, parameters);

            //Output parameters
            parameters = UIHelper.GetParameters(connectionSettings, (StoredProcedure)cmbStoredProcedures.SelectedItem, ParameterDirection.Output);
            UIHelper.FillParametersListBox(lstOutputParameters, parameters);

            //Input / Output
            parameters = UIHelper.GetParameters(connectionSettings, (StoredProcedure)cmbStoredProcedures.SelectedItem, ParameterDirection.InputOutput);
            UIHelper.FillParametersListBox(lstOutputParameters, parameters);
        }


        /// <summary>
        /// Clears the five list boxes; the stored-procedure combo is not touched, so the current
        /// selection remains.
        /// </summary>
        private void CleanCombos()
        {
            lstEntityProperties.Items.Clear();
            lstInputParameters.Items.Clear();
            lstOutputParameters.Items.Clear();
            lstMappings.Items.Clear();
            lstPrimaryKeyMapping.Items.Clear();
        }

        /// <summary>
        /// Checks for a valid operationName in accord with the operation name conventions
        /// </summary>
        private bool ValidateOperationName()
        {
            // The old error is cleared first, so a corrected name loses its icon even when nothing
            // else changes.
            frmErrorProvider.SetError(txtOperationName, null);

            try
            {
                // The box text is replaced by the converted identifier. If the conversion throws,
                // the text stays as typed and the exception message becomes the error.
                txtOperationName.Text =
                    CodeDomHelper.ConvertToValidIdentifier(txtOperationName.Text);

                return true;
            }
            catch (Exception ex)
            {
                frmErrorProvider.SetError(txtOperationName, ex.Message);

                return false;
            }
        }


        /// <summary>
        /// Validate that the needed fields are entered by the user
        /// </summary>
        /// <returns></returns>
        private bool IsInputValid()
        {
            // Every check below runs even after one fails, so all the invalid fields get their
            // icons in a single pass.
            bool valid = true;

            // Old messages from an earlier attempt are cleared before checking again.
            frmErrorProvider.SetError(txtOperationName, "");
            frmErrorProvider.SetError(cmbStoredProcedures, "");
            frmErrorProvider.SetError(lstMappings, "");
            frmErrorProvider.SetError(lstPrimaryKeyMapping, "");

            //Validations for adding an operation
            if (operation == Operation.Add)
            {
                //Check for an operation name
                if (String.IsNullOrEmpty(NamingConventions.NamingHelper.GetOperationName(txtOperationName.Text)))
                {
                    frmErrorProvider.SetError(txtOperationName, Resources.ProvideOpName);
                    valid = false;
                }
                else if (!ValidateOperationName())
                {
                    // ValidateOperationName has already set its own error message on the name box.
                    valid = false;
                }

                //Check that the operation name is not repeated
                UIHelper.Finder = NamingConventions.NamingHelper.GetOperationName(txtOperationName.Text);
                EntityStoredProcedureMapping map =
                    entity.StoredProcedureMappings.Find(UIHelper.FindByOperationName);
                if (map != null)
                {
                    frmErrorProvider.SetError(txtOperationName, Resources.MappingWithSameOperationName);
                    valid = false;
                }
                else if (cmbStoredProcedures.SelectedItem != null) //Check that the Stored Procedure is not repeated
                {
                    UIHelper.Finder = ((StoredProcedure)cmbStoredProcedures.SelectedItem).Name;
                    map = entity.StoredProcedureMappings.Find(UIHelper.FindByStoredProcedureName);
                    if (map != null)
                    {
                        frmErrorProvider.SetError(cmbStoredProcedures, Resources.MappingWithSameSPName);
                        valid = false;
                    }
                }
            }

            //Check that a stored procedure is selected
            if (cmbStoredProcedures.SelectedItem == null)
            {
                frmErrorProvider.SetError(cmbStoredProcedures, Resources.ProvideSP);
                valid = false;
            }

            //Check for parameter mappings
            if (lstMappings.Items.Count == 0 && lstPrimaryKeyMapping.Items.Count == 0)
            {
                frmErrorProvider.SetError(lstMappings, Resources.ProvideMapping);
                frmErrorProvider.SetError(lstPrimaryKeyMapping, Resources.ProvideMapping);
                valid = false;
            }

            return valid;
        }
        #endregion

        #region Auto Generated

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are disposed only when disposing is true, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(InputMappingFormCP));
            this.label1 = new System.Windows.Forms.Label();
            this.txtOperationName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtOperationType = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbStoredProcedures = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.lstOutputParameters = new UI.ListBoxEx();
            this.label7 = new System.Windows.Forms.Label();
            this.txtEntity = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lstInputParameters = new UI.ListBoxEx();
            this.lstEntityProperties = new UI.ListBoxEx();
            this.btnAddMapping = new System.Windows.Forms.Button();
            this.btnDeleteMapping = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.lstMappings = new System.Windows.Forms.CheckedListBox();
            this.lstPrimaryKeyMapping = new System.Windows.Forms.CheckedListBox();
            this.insertControlsPanel = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.frmErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.insertControlsPanel.SuspendLayout();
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
            // lstOutputParameters
            // 
            this.lstOutputParameters.AccessibleDescription = null;
            this.lstOutputParameters.AccessibleName = null;
            resources.ApplyResources(this.lstOutputParameters, "lstOutputParameters");
            this.lstOutputParameters.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.lstOutputParameters, resources.GetString("lstOutputParameters.Error"));
            this.lstOutputParameters.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.lstOutputParameters, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lstOutputParameters.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.lstOutputParameters, ((int)(resources.GetObject("lstOutputParameters.IconPadding"))));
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
            this.btnOk.Click += new System.EventHandler(this.okButton_Click);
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
            // lstPrimaryKeyMapping
            // 
            this.lstPrimaryKeyMapping.AccessibleDescription = null;
            this.lstPrimaryKeyMapping.AccessibleName = null;
            resources.ApplyResources(this.lstPrimaryKeyMapping, "lstPrimaryKeyMapping");
            this.lstPrimaryKeyMapping.BackgroundImage = null;
            this.frmErrorProvider.SetError(this.lstPrimaryKeyMapping, resources.GetString("lstPrimaryKeyMapping.Error"));
            this.lstPrimaryKeyMapping.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.lstPrimaryKeyMapping, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lstPrimaryKeyMapping.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.lstPrimaryKeyMapping, ((int)(resources.GetObject("lstPrimaryKeyMapping.IconPadding"))));
            // 
            // insertControlsPanel
            // 
            this.insertControlsPanel.AccessibleDescription = null;
            this.insertControlsPanel.AccessibleName = null;
            resources.ApplyResources(this.insertControlsPanel, "insertControlsPanel");
            this.insertControlsPanel.BackgroundImage = null;
            this.insertControlsPanel.Controls.Add(this.lstPrimaryKeyMapping);
            this.insertControlsPanel.Controls.Add(this.label8);
            this.frmErrorProvider.SetError(this.insertControlsPanel, resources.GetString("insertControlsPanel.Error"));
            this.insertControlsPanel.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.insertControlsPanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("insertControlsPanel.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.insertControlsPanel, ((int)(resources.GetObject("insertControlsPanel.IconPadding"))));
            // 
            // label9
            // 
            this.label9.AccessibleDescription = null;
            this.label9.AccessibleName = null;
            resources.ApplyResources(this.label9, "label9");
            this.frmErrorProvider.SetError(this.label9, resources.GetString("label9.Error"));
            this.label9.Font = null;
            this.frmErrorProvider.SetIconAlignment(this.label9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label9.IconAlignment"))));
            this.frmErrorProvider.SetIconPadding(this.label9, ((int)(resources.GetObject("label9.IconPadding"))));
            // 
            // frmErrorProvider
            // 
            this.frmErrorProvider.ContainerControl = this;
            resources.ApplyResources(this.frmErrorProvider, "frmErrorProvider");
            // 
            // InputMappingFormCP
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.insertControlsPanel);
            this.Controls.Add(this.btnDeleteMapping);
            this.Controls.Add(this.lstMappings);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAddMapping);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lstEntityProperties);
            this.Controls.Add(this.lstOutputParameters);
            this.Controls.Add(this.lstInputParameters);
            this.Controls.Add(this.cmbStoredProcedures);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtEntity);
            this.Controls.Add(this.txtOperationType);
            this.Controls.Add(this.txtOperationName);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.Icon = null;
            this.insertControlsPanel.ResumeLayout(false);
            this.insertControlsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.frmErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
        #endregion
    }
}
