/*
 * Shows a dialog that links an entity's properties to the result columns of a chosen stored
 * procedure and saves the result as an EntityStoredProcedureMapping on the entity. The constructor
 * fills the procedure combo from the connection. Picking a procedure reloads the input parameters
 * and then either restores a saved mapping or lists every entity property and result column. The
 * add and delete buttons move items between those two lists and the mappings list, and OK
 * validates before SaveMapping writes the mapping back. UIHelper.Finder is shared state that must
 * be set just before each Find call that uses the FindBy predicates.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Practices.RecipeFramework.Extensions.CommonHelpers;

using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel;
using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings;
using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings.Enums;
using Microsoft.Practices.ServiceFactory.SchemaDiscovery.ObjectModel.Base;
using Microsoft.Practices.ServiceFactory.DataAccess.CustomPages.Helpers;

using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.Mappings.Helper;
using Microsoft.Practices.ServiceFactory.DataAccess.CodeGeneration.ObjectModel.NamingConventions;
using Microsoft.Practices.ServiceFactory.DataAccess.Properties;
using System.Configuration;

namespace Microsoft.Practices.ServiceFactory.DataAccess.CustomPages
{
	public partial class OutputMappingFormCP : Form
	{
		#region Fields (5) 

		/// <summary>
		/// Set only by the constructor. operation decides throughout the form whether it adds a new
		/// mapping or edits one identified by operationName.
		/// </summary>
		OperationType opType;
		Operation operation;
		Entity entity;
		string operationName;
		ConnectionStringSettings connectionSettings;

		#endregion Fields 

		#region Constructors (2) 

		public OutputMappingFormCP(ConnectionStringSettings connectionSettings, Entity entity, OperationType opType)
			: this(connectionSettings, entity, opType, Operation.Add, string.Empty)
		{
		}

		public OutputMappingFormCP(ConnectionStringSettings connectionSettings, Entity entity, OperationType opType, Operation operation, string operationName)
		{
			InitializeComponent();

			// Other operation types leave the type box empty. DeleteOne hides the whole
			// output-mapping panel, and IsInputValid then skips the check for at least one
			// mapping.
			switch (opType)
			{
				case OperationType.GetAll:
					txtOperationType.Text = "Get All";
					break;
				case OperationType.GetMany:
					txtOperationType.Text = "Get Many";
					break;
				case OperationType.GetOne:
					txtOperationType.Text = "Get One";
					break;
				case OperationType.DeleteOne:
					txtOperationType.Text = "Delete";
					this.getControlsPanel.Visible = false;
					break;
			}

			// The input parameters are only shown here; SaveMapping reads them all to build the
			// Identity, whatever the selection.
			lstInputParameters.Enabled = false;
			lstInputParameters.BackColor = System.Drawing.SystemColors.Control;

			this.entity = entity;
			this.opType = opType;
			this.operation = operation;
			this.operationName = operationName;
			this.connectionSettings = connectionSettings;
			// SetControls reads entity.Name, so the fields must be assigned before this call.
			SetControls();

			cmbStoredProcedures.Items.Clear();

			// If the procedure list cannot be read, a message is shown and the combo stays empty;
			// the cursor is reset on both paths.
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				var list = UIHelper.GetStoredProcedures(connectionSettings);
				UIHelper.FillStoredProceduresCombo(cmbStoredProcedures, list);
			}
			catch
			{
				MessageBox.Show(Resources.ErrorObtainingSPList, Resources.Error);
			}
			Cursor.Current = Cursors.Default;

			// This runs last because ProvideValues selects an item in the combo, which must
			// already be filled. The selection raises SelectedIndexChanged, and that handler
			// rebuilds the lists.
			if (this.operation == Operation.Edit)
			{
				ProvideValues();
			}
		}

		#endregion Constructors 

		#region Properties (3) 

		public Entity Entity
		{
			get { return entity; }
			set { entity = value; }
		}

		public string OperationName
		{
			get { return operationName; }
			set { operationName = value; }
		}

		public ConnectionStringSettings ConnectionSettings
		{
			get { return connectionSettings; }
			set { connectionSettings = value; }
		}

		#endregion Properties 

		#region Methods 

		/// <summary>
		/// In Edit mode this looks for a saved mapping whose procedure and operation name both
		/// match and restores it. In Add mode the operation name defaults to the procedure name. If
		/// no mapping is restored, all lists are reloaded from scratch.
		/// </summary>
		private void cmbStoredProcedures_SelectedIndexChanged(object sender, EventArgs e)
		{
			var configuredMapping = false;
			lstInputParameters.Items.Clear();
			var sp = (StoredProcedure)cmbStoredProcedures.SelectedItem;
			var list = UIHelper.GetParameters(connectionSettings, sp, ParameterDirection.Input);
			UIHelper.FillParametersListBox(lstInputParameters, list);

			if (operation == Operation.Edit)
			{
				foreach (EntityStoredProcedureMapping mapping in entity.StoredProcedureMappings)
				{
					if (mapping.Procedure == sp.Name && mapping.OperationName == operationName)
					{
						RefreshMappings(mapping);
						configuredMapping = true;
						break;
					}
				}
			}
			else
			{
				txtOperationName.Text = sp.Name;
			}
			if (!configuredMapping)
				LoadMappings();
		}

		/// <summary>
		/// DialogResult is set only on valid input, so the dialog stays open while errors are
		/// shown.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (IsInputValid())
			{
				SaveMapping();
				this.DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// Both a property and a column must be selected. The mapping holds a clone of the column's
		/// parameter. Removing both items from their lists keeps each property and column in at
		/// most one pair.
		/// </summary>
		private void btnAddMapping_Click(object sender, EventArgs e)
		{
			if (!UIGuard.IsListBoxSelected(lstEntityProperties) || !UIGuard.IsListBoxSelected(lstOutputColumns))
			{
				return;
			}

			var pair = new PropertyParameterMapping(lstEntityProperties.SelectedItem.ToString(),
					ClonerHelper.CloneParameter((Parameter)lstOutputColumns.SelectedItem));

			lstEntityProperties.Items.Remove(lstEntityProperties.SelectedItem);
			lstOutputColumns.Items.Remove(lstOutputColumns.SelectedItem);

			lstMappings.Items.Add(pair);
			lstMappings.SelectedIndex = 0;
		}

		/// <summary>
		/// Works on the checked mappings, not the selected ones, and passes both source lists along
		/// with the mappings list.
		/// </summary>
		private void btnDeleteMapping_Click(object sender, EventArgs e)
		{
			if (!UIGuard.IsListBoxChecked(lstMappings))
			{
				return;
			}

			UIHelper.RemoveMappingItems(lstEntityProperties, lstOutputColumns, lstMappings);
		}

		private void txtOperationName_Leave(object sender, EventArgs e)
		{
			ValidateOperationName();
		}

		/// <summary>
		/// The operation name and procedure can be edited only in Add mode, so an edit cannot
		/// change the keys used to find the saved mapping.
		/// </summary>
		private void SetControls()
		{
			cmbStoredProcedures.DisplayMember = Resources.StoredProceduresDisplayMember;
			lstInputParameters.DisplayMember = Resources.ParameterNameDisplayMember;
			lstOutputColumns.DisplayMember = Resources.ParameterNameDisplayMember;

			txtEntity.Text = entity.Name;
			txtOperationName.Text = string.Empty;
			txtOperationName.Enabled = operation == Operation.Add;
			cmbStoredProcedures.Enabled = operation == Operation.Add;
			txtOperationName.Focus();
		}

		private void ProvideValues()
		{
			// The saved name is normalized the same way as in SaveMapping, so the lookup matches
			// how the mapping was stored.
			UIHelper.Finder = NamingHelper.GetOperationName(operationName);
			var map = entity.StoredProcedureMappings.Find(UIHelper.FindByOperationName);
			if (map != null)
			{
				txtOperationName.Text = map.OperationName;
				cmbStoredProcedures.SelectedItem = UIHelper.FindStoredProcedure(cmbStoredProcedures, map.Procedure);
			}		
		}

		/// <summary>
		/// An existing mapping is removed from the entity and added again after it is updated, so
		/// the entity never holds two mappings with the same operation name. Its parameter mappings
		/// are rebuilt from lstMappings, and its Identity is replaced.
		/// </summary>
		private void SaveMapping()
		{
			var sp = (StoredProcedure)cmbStoredProcedures.SelectedItem;

			UIHelper.Finder = NamingHelper.GetOperationName(txtOperationName.Text);
			EntityStoredProcedureMapping mapping = entity.StoredProcedureMappings.Find(UIHelper.FindByOperationName);

			if (mapping == null)
			{
				mapping = new EntityStoredProcedureMapping(
						sp.Name,
						UIHelper.GetParameters(connectionSettings, sp, ParameterDirection.Input).Count > 0,
						NamingHelper.GetOperationName(txtOperationName.Text),
						opType);
			}
			else
			{
				entity.StoredProcedureMappings.Remove(mapping);
				mapping.Procedure = sp.Name;
				// This queries the database again, not the list on the form.
				mapping.ProcedureHasInputParameters = UIHelper.GetParameters(connectionSettings, sp, ParameterDirection.Input).Count > 0;
				mapping.OperationName = NamingHelper.GetOperationName(txtOperationName.Text);
				mapping.ParameterMappings.Clear();
				mapping.Identity = null;
			}

			foreach (PropertyParameterMapping item in lstMappings.Items)
			{
				mapping.ParameterMappings.Add(item);
			}

			Identity identity = new Identity();
			// For example, if GetOperationName returns "GetCustomer", the identity is named
			// "GetCustomerIdentity". Each input parameter maps to a property with the same name.
			identity.Name = NamingHelper.GetOperationName(txtOperationName.Text) + "Identity";

			foreach (Parameter item in lstInputParameters.Items)
			{
				identity.ParameterMappings.Add(new PropertyParameterMapping(item.Name, ClonerHelper.CloneParameter(item)));
			}

			mapping.Identity = identity;

			entity.StoredProcedureMappings.Add(mapping);
		}

		/// <summary>
		/// Fills the mappings list from the saved mapping, then lists only the entity properties
		/// not already used in a pair. Result columns are read with ParameterDirection.ReturnValue,
		/// and lstMappings is passed to the fill call as well.
		/// </summary>
		private void RefreshMappings(EntityStoredProcedureMapping mapping)
		{
			CleanCombos();

			foreach (PropertyParameterMapping item in mapping.ParameterMappings)
			{
				lstMappings.Items.Add(item);
			}

			foreach (Property item in entity.Properties)
			{
				if (UIHelper.FindProperty(lstMappings, item.Name) == null)
				{
					lstEntityProperties.Items.Add(item.Name);
				}
			}

			Cursor.Current = Cursors.WaitCursor;
			try
			{
				var list = UIHelper.GetParameters(connectionSettings, (StoredProcedure)cmbStoredProcedures.SelectedItem, ParameterDirection.ReturnValue);
				UIHelper.FillParametersListBox(lstOutputColumns, lstMappings, list);
			}
			catch
			{
				MessageBox.Show(Resources.ErrorObtainingSPResultSet, Resources.Error);
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Used for a new mapping: every entity property and every result column is listed, and the
		/// mappings list starts empty.
		/// </summary>
		private void LoadMappings()
		{
			CleanCombos();

			foreach (Property item in entity.Properties)
			{
				lstEntityProperties.Items.Add(item.Name);
			}

			Cursor.Current = Cursors.WaitCursor;
			try
			{
				var list = UIHelper.GetParameters(connectionSettings, (StoredProcedure)cmbStoredProcedures.SelectedItem, ParameterDirection.ReturnValue);
				UIHelper.FillParametersListBox(lstOutputColumns, list);
			}
			catch
			{
				MessageBox.Show(Resources.ErrorObtainingSPResultSet, Resources.Error);
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Clears the mappings list too, so any pairs not yet saved are lost whenever the procedure
		/// changes.
		/// </summary>
		private void CleanCombos()
		{
			lstEntityProperties.Items.Clear();
			lstOutputColumns.Items.Clear();
			lstMappings.Items.Clear();
		}

		/// <summary>
		/// Clears the old error first. On success the text box is rewritten with the converted
		/// identifier. If the conversion throws, its message becomes the field's error and the text
		/// is left unchanged.
		/// </summary>
		private bool ValidateOperationName()
		{
			frmErrorProvider.SetError(txtOperationName, null);
			try
			{
				txtOperationName.Text = CodeDomHelper.ConvertToValidIdentifier(txtOperationName.Text);
				return true;
			}
			catch (Exception exc)
			{
				frmErrorProvider.SetError(txtOperationName, exc.Message);
				return false;
			}
		}

		/// <summary>
		/// Checks stop at the first failure, and only that field shows an error. In Add mode the
		/// name must be non-empty, a valid identifier and not used by another mapping, and the
		/// procedure must not already be mapped. Every mode then needs a procedure, and every type
		/// except DeleteOne needs at least one mapping.
		/// </summary>
		private bool IsInputValid()
		{
			frmErrorProvider.SetError(txtOperationName, "");
			frmErrorProvider.SetError(cmbStoredProcedures, "");
			frmErrorProvider.SetError(lstMappings, "");

			if (operation == Operation.Add)
			{
				if (string.IsNullOrEmpty(NamingHelper.GetOperationName(txtOperationName.Text)))
				{
					frmErrorProvider.SetError(txtOperationName, Resources.ProvideOpName);
					return false;
				}

				if (!ValidateOperationName())
				{
					return false;
				}

				UIHelper.Finder = NamingHelper.GetOperationName(txtOperationName.Text);
				EntityStoredProcedureMapping mapping = entity.StoredProcedureMappings.Find(UIHelper.FindByOperationName);
				if (mapping != null)
				{
					frmErrorProvider.SetError(txtOperationName, Resources.MappingWithSameOperationName);
					return false;
				}

				if (cmbStoredProcedures.SelectedItem != null)
				{
					UIHelper.Finder = ((StoredProcedure)cmbStoredProcedures.SelectedItem).Name;
					mapping = entity.StoredProcedureMappings.Find(UIHelper.FindByStoredProcedureName);
					if (mapping != null)
					{
						frmErrorProvider.SetError(cmbStoredProcedures, Resources.MappingWithSameSPName);
						return false;
					}
				}
			}

			if (cmbStoredProcedures.SelectedItem == null)
			{
				frmErrorProvider.SetError(cmbStoredProcedures, Resources.ProvideSP);
				return false;
			}

			if ((opType != OperationType.DeleteOne) && (lstMappings.Items.Count == 0))
			{
				frmErrorProvider.SetError(lstMappings, Resources.ProvideMapping);
				return false;
			}

			return true;
		}

		#endregion Methods 
	}
}

#pragma warning restore 1591
