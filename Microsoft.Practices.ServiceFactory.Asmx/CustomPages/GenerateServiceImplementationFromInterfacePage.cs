/*
 * Collects the arguments for generating a service implementation: a yes/no flag, an implementation
 * name, and two target projects. Each of the four controls writes its value into the
 * IDictionaryService under the matching argument name whenever it changes, and the two project
 * editors also write on Load. The project editors only work after a non-null Site is assigned,
 * because the Site setter registers them with the site's container and gives each one a project
 * converter. Validation applies only while the checkbox is checked.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.ServiceFactory.Asmx.Properties;
using Microsoft.Practices.SoftwareFactories.ServiceFactory.Converters;
using Microsoft.Practices.RecipeFramework.Extensions.Converters;
using Microsoft.Practices.WizardFramework;
using System.Collections.Specialized;
using EnvDTE;

namespace Microsoft.Practices.ServiceFactory.Asmx.CustomPages
{
	/// <summary>
	/// Wizard page that collects the arguments for generating a service implementation from an interface.
	/// </summary>
	public class GenerateServiceImplementationFromInterfacePage : CustomWizardPage
	{
		/// <summary>
		/// Created on first use by ServiceImplementationNameConverter, then reused for every later
		/// name check.
		/// </summary>
		private VsAddCodeFileStringConverter converter;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox txtServiceImplementationName;
		private System.Windows.Forms.CheckBox chkGenerateSI;
		private Microsoft.Practices.WizardFramework.ValueEditor veServiceImplementationProject;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lblServiceImplementationProject;
		private System.Windows.Forms.Label lblServiceImplementationName;
		private System.Windows.Forms.Label lblDataContractsProject;
		private Microsoft.Practices.WizardFramework.ValueEditor veDataContractsProject;
		private System.Windows.Forms.ErrorProvider errorProvider;

		/// <summary>
		/// Reads and writes the checkbox directly. Setting it to a new value raises CheckedChanged,
		/// which updates visibility and the dictionary.
		/// </summary>
		[RecipeArgument]
		public bool GenerateSI
		{
			get { return this.chkGenerateSI.Checked; }
			set{ this.chkGenerateSI.Checked = value;}
		}

		[RecipeArgument]
		public EnvDTE.Project DataContractsProject
		{
			// The `as` cast yields null when the editor is empty or holds something other than a
			// Project.
			get { return this.veDataContractsProject.Value as EnvDTE.Project; }
			set { this.veDataContractsProject.Value = value; }
		}

		[RecipeArgument]
		public EnvDTE.Project ServiceImplementationProject
		{
			get { return this.veServiceImplementationProject.Value as EnvDTE.Project; }
			set { this.veServiceImplementationProject.Value = value; }
		}

		[RecipeArgument]
		public string ServiceImplementationName
		{
			// Setting this raises TextChanged, which pushes the new text into the dictionary.
			get { return this.txtServiceImplementationName.Text; }
			set { this.txtServiceImplementationName.Text = value; }
		}

		public GenerateServiceImplementationFromInterfacePage(WizardForm parent) : base(parent)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public GenerateServiceImplementationFromInterfacePage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				base.Site = value;
				// A null site leaves the editors without a converter or ValueType. The setup runs
				// again each time a non-null site is assigned.
				if (value != null)
				{
					this.veServiceImplementationProject.BeginInit();
					this.veServiceImplementationProject.ValueType = typeof(EnvDTE.Project);
					base.Site.Container.Add(this.veServiceImplementationProject);
					// The converter is told, through the ResponsibilityArgument key, to use
					// IsServiceImplementationProject when it handles projects for this editor.
					ProjectWithResponsibilityConverter serviceImplementationConverter = new ProjectWithResponsibilityConverter();
					StringDictionary serviceImplementationConfiguration = new StringDictionary();
					serviceImplementationConfiguration.Add("ResponsibilityArgument", "IsServiceImplementationProject");
					serviceImplementationConverter.Configure(serviceImplementationConfiguration);
					this.veServiceImplementationProject.ConverterInstance = serviceImplementationConverter;
					this.veServiceImplementationProject.EndInit();

					// Same setup as above, but keyed on IsDataContractsProject.
					this.veDataContractsProject.BeginInit();
					this.veDataContractsProject.ValueType = typeof(EnvDTE.Project);
					base.Site.Container.Add(this.veDataContractsProject);
					ProjectWithResponsibilityConverter dataTypesConverter = new ProjectWithResponsibilityConverter();
					StringDictionary dataTypesConfiguration = new StringDictionary();
					dataTypesConfiguration.Add("ResponsibilityArgument", "IsDataContractsProject");
					dataTypesConverter.Configure(dataTypesConfiguration);
					this.veDataContractsProject.ConverterInstance = dataTypesConverter;
					this.veDataContractsProject.EndInit();
				}
			}
		}

		#region Page validation methods
		/// <summary>
		/// With the checkbox cleared the page is always valid. With it checked, &amp;&amp;
		/// short-circuits, so the name is checked (and its error possibly shown) only once both
		/// projects are set. The error provider is cleared only when all three checks pass.
		/// </summary>
		public override bool IsDataValid
		{
			get
			{
				if (this.chkGenerateSI.Checked)
				{
					if(this.veDataContractsProject.Value != null && this.veServiceImplementationProject.Value != null && ValidateServiceImplementationName())
					{
						this.errorProvider.Clear();
						return true;
					}
					return false;
				}
				else
					return true;				
			}
		}
		#endregion

		#region Event handlers

		private void chkGenerateSI_CheckedChanged(object sender, System.EventArgs e)
		{
			// Visibility and ValueRequired both follow the checkbox, so hidden editors are not
			// required.
			txtServiceImplementationName.Visible = chkGenerateSI.Checked;
			lblServiceImplementationName.Visible = chkGenerateSI.Checked;
			lblServiceImplementationProject.Visible = chkGenerateSI.Checked;
			veServiceImplementationProject.Visible = chkGenerateSI.Checked;
			lblDataContractsProject.Visible = chkGenerateSI.Checked;
			veDataContractsProject.Visible = chkGenerateSI.Checked;

			this.veServiceImplementationProject.ValueRequired = chkGenerateSI.Checked;
			this.veDataContractsProject.ValueRequired = chkGenerateSI.Checked;

			IDictionaryService dictionaryService = (IDictionaryService)GetService(typeof(IDictionaryService));
			// update data dictionary
			dictionaryService.SetValue("GenerateSI", chkGenerateSI.Checked);
		}

		/// <summary>
		/// Every keystroke writes the whole current text to the dictionary.
		/// </summary>
		private void txtServiceImplementationName_TextChanged(object sender, System.EventArgs e)
		{
			IDictionaryService dictionaryService = (IDictionaryService)GetService(typeof(IDictionaryService));
			// update data dictionary
			dictionaryService.SetValue("ServiceImplementationName", txtServiceImplementationName.Text);
		}

		/// <summary>
		/// Seeds the dictionary with the editor's initial value, so the argument is set even if the
		/// user never changes the selection. A null value passes the direct cast; a non-Project
		/// value would throw.
		/// </summary>
		private void veServiceImplementationProject_Load(object sender, System.EventArgs e)
		{
			Project selectedProject = (Project)veServiceImplementationProject.Value;
			IDictionaryService dictionaryService = (IDictionaryService)GetService(typeof(IDictionaryService));
					// update data dictionary
			dictionaryService.SetValue("ServiceImplementationProject", selectedProject);
		}

		private void veDataContractsProject_Load(object sender, System.EventArgs e)
		{
			Project selectedProject = (Project)veDataContractsProject.Value;
			IDictionaryService dictionaryService = (IDictionaryService)GetService(typeof(IDictionaryService));
			// update data dictionary
			dictionaryService.SetValue("DataContractsProject", selectedProject);
		}

		/// <summary>
		/// Keeps DataContractsProject in step with each new selection. The ValueChanged event args
		/// are ignored, and the value is read back from the editor.
		/// </summary>
		private void veDataContractsProject_ValueChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs e)
		{
			Project selectedProject = (Project)veDataContractsProject.Value;
			IDictionaryService dictionaryService = (IDictionaryService)GetService(typeof(IDictionaryService));
			// update data dictionary
			dictionaryService.SetValue("DataContractsProject", selectedProject);
		}

		private void veServiceImplementationProject_ValueChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs e)
		{
			Project selectedProject = (Project)veServiceImplementationProject.Value;
			IDictionaryService dictionaryService = (IDictionaryService)GetService(typeof(IDictionaryService));
			// update data dictionary
			dictionaryService.SetValue("ServiceImplementationProject", selectedProject);
		}

		#endregion

		/// <summary>
		/// Asks the name converter whether the text is acceptable, passing a context built from the
		/// page's site. On failure it puts the resource error message beside the textbox. It never
		/// clears the error itself; IsDataValid does that.
		/// </summary>
		private bool ValidateServiceImplementationName()
		{
			bool specifiedOk = this.ServiceImplementationNameConverter.IsValid(
				new SiteTypeDescriptorContext(base.Site),
				txtServiceImplementationName.Text);

			if (!specifiedOk)
				this.errorProvider.SetError(this.txtServiceImplementationName, Resources.InvalidServiceImplementationName);

			return specifiedOk;
		}

		/// <summary>
		/// Configured once, with ServiceImplementationProject as its ProjectArgument and ".cs" as
		/// its ItemPostfix. This ties the name check to that argument's project.
		/// </summary>
		private VsAddCodeFileStringConverter ServiceImplementationNameConverter
		{
			get
			{
				if(this.converter == null)
				{
					this.converter = new VsAddCodeFileStringConverter();

					StringDictionary config = new StringDictionary();
					config.Add("ProjectArgument", "ServiceImplementationProject");
					config.Add("ItemPostfix", ".cs");

					this.converter.Configure(config);
				}

				return this.converter;
			}
		}

		#region Private helper type
		/// <summary>
		/// Provides a simple implementation of <see cref="ITypeDescriptorContext"/> which returns
		/// a standard value for the most common members.
		/// </summary>
		private class SiteTypeDescriptorContext : ITypeDescriptorContext
		{
			/// <summary>
			/// Supplies both the container and the services; every member that works forwards to
			/// it.
			/// </summary>
			private ISite site;

			public SiteTypeDescriptorContext(ISite site)
			{
				this.site = site;
			}

			#region ITypeDescriptorContext Members

			/// <summary>
			/// Only Container and GetService are usable. Instance, PropertyDescriptor and the
			/// change notifications throw NotSupportedException, so this context suits only
			/// converters that need no more than these two.
			/// </summary>
			public IContainer Container
			{
				get { return site.Container; }
			}

			public object Instance
			{
				get { throw new NotSupportedException( "The method or operation is not implemented." ); }
			}

			public void OnComponentChanged()
			{
				throw new NotSupportedException( "The method or operation is not implemented." );
			}

			public bool OnComponentChanging()
			{
				throw new NotSupportedException( "The method or operation is not implemented." );
			}

			public PropertyDescriptor PropertyDescriptor
			{
				get { throw new NotSupportedException( "The method or operation is not implemented." ); }
			}

			#endregion

			#region IServiceProvider Members

			public object GetService(Type serviceType)
			{
				return site.GetService(serviceType);
			}

			#endregion
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// toolTip1 and errorProvider were built with this.components, so disposing components also
		/// releases them.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Control settings come from the page's resources, and the event handlers are wired here.
		/// Each SetChildIndex(…, 0) moves a control to the front, so the last call wins:
		/// chkGenerateSI ends up at index 0 and infoPanel at the back.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenerateServiceImplementationFromInterfacePage));
			this.chkGenerateSI = new System.Windows.Forms.CheckBox();
			this.txtServiceImplementationName = new System.Windows.Forms.TextBox();
			this.veServiceImplementationProject = new Microsoft.Practices.WizardFramework.ValueEditor();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.lblDataContractsProject = new System.Windows.Forms.Label();
			this.lblServiceImplementationProject = new System.Windows.Forms.Label();
			this.lblServiceImplementationName = new System.Windows.Forms.Label();
			this.veDataContractsProject = new Microsoft.Practices.WizardFramework.ValueEditor();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.veServiceImplementationProject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.veDataContractsProject)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// infoPanel
			// 
			resources.ApplyResources(this.infoPanel, "infoPanel");
			// 
			// chkGenerateSI
			// 
			resources.ApplyResources(this.chkGenerateSI, "chkGenerateSI");
			this.chkGenerateSI.Name = "chkGenerateSI";
			this.chkGenerateSI.UseVisualStyleBackColor = true;
			this.chkGenerateSI.CheckedChanged += new System.EventHandler(this.chkGenerateSI_CheckedChanged);
			// 
			// txtServiceImplementationName
			// 
			resources.ApplyResources(this.txtServiceImplementationName, "txtServiceImplementationName");
			this.txtServiceImplementationName.Name = "txtServiceImplementationName";
			this.toolTip1.SetToolTip(this.txtServiceImplementationName, resources.GetString("txtServiceImplementationName.ToolTip"));
			this.txtServiceImplementationName.TextChanged += new System.EventHandler(this.txtServiceImplementationName_TextChanged);
			// 
			// veServiceImplementationProject
			// 
			resources.ApplyResources(this.veServiceImplementationProject, "veServiceImplementationProject");
			this.veServiceImplementationProject.BackColor = System.Drawing.SystemColors.Window;
			this.veServiceImplementationProject.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.veServiceImplementationProject.ConverterInstance = null;
			this.veServiceImplementationProject.EditorInstance = null;
			this.veServiceImplementationProject.EditorType = null;
			this.veServiceImplementationProject.ForeColor = System.Drawing.SystemColors.WindowText;
			this.veServiceImplementationProject.Name = "veServiceImplementationProject";
			this.veServiceImplementationProject.ReadOnly = false;
			this.veServiceImplementationProject.ToolTip = "Data Types Project.";
			this.veServiceImplementationProject.ValueRequired = false;
			this.veServiceImplementationProject.ValueType = null;
			this.veServiceImplementationProject.Load += new System.EventHandler(this.veServiceImplementationProject_Load);
			this.veServiceImplementationProject.ValueChanged += new System.ComponentModel.Design.ComponentChangedEventHandler(this.veServiceImplementationProject_ValueChanged);
			// 
			// lblDataContractsProject
			// 
			resources.ApplyResources(this.lblDataContractsProject, "lblDataContractsProject");
			this.lblDataContractsProject.Name = "lblDataContractsProject";
			this.toolTip1.SetToolTip(this.lblDataContractsProject, resources.GetString("lblDataContractsProject.ToolTip"));
			// 
			// lblServiceImplementationProject
			// 
			resources.ApplyResources(this.lblServiceImplementationProject, "lblServiceImplementationProject");
			this.lblServiceImplementationProject.Name = "lblServiceImplementationProject";
			// 
			// lblServiceImplementationName
			// 
			resources.ApplyResources(this.lblServiceImplementationName, "lblServiceImplementationName");
			this.lblServiceImplementationName.Name = "lblServiceImplementationName";
			// 
			// veDataContractsProject
			// 
			resources.ApplyResources(this.veDataContractsProject, "veDataContractsProject");
			this.veDataContractsProject.BackColor = System.Drawing.SystemColors.Window;
			this.veDataContractsProject.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.veDataContractsProject.ConverterInstance = null;
			this.veDataContractsProject.EditorInstance = null;
			this.veDataContractsProject.EditorType = null;
			this.veDataContractsProject.ForeColor = System.Drawing.SystemColors.WindowText;
			this.veDataContractsProject.Name = "veDataContractsProject";
			this.veDataContractsProject.ReadOnly = false;
			this.veDataContractsProject.ToolTip = "Data Types Project.";
			this.veDataContractsProject.ValueRequired = false;
			this.veDataContractsProject.ValueType = null;
			this.veDataContractsProject.Load += new System.EventHandler(this.veDataContractsProject_Load);
			this.veDataContractsProject.ValueChanged += new System.ComponentModel.Design.ComponentChangedEventHandler(this.veDataContractsProject_ValueChanged);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// GenerateServiceImplementationFromInterfacePage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.chkGenerateSI);
			this.Controls.Add(this.lblDataContractsProject);
			this.Controls.Add(this.veDataContractsProject);
			this.Controls.Add(this.lblServiceImplementationName);
			this.Controls.Add(this.lblServiceImplementationProject);
			this.Controls.Add(this.txtServiceImplementationName);
			this.Controls.Add(this.veServiceImplementationProject);
			this.InfoRTBoxSize = new System.Drawing.Size(661, 74);
			this.Name = "GenerateServiceImplementationFromInterfacePage";
			this.Controls.SetChildIndex(this.infoPanel, 0);
			this.Controls.SetChildIndex(this.veServiceImplementationProject, 0);
			this.Controls.SetChildIndex(this.txtServiceImplementationName, 0);
			this.Controls.SetChildIndex(this.lblServiceImplementationProject, 0);
			this.Controls.SetChildIndex(this.lblServiceImplementationName, 0);
			this.Controls.SetChildIndex(this.veDataContractsProject, 0);
			this.Controls.SetChildIndex(this.lblDataContractsProject, 0);
			this.Controls.SetChildIndex(this.chkGenerateSI, 0);
			((System.ComponentModel.ISupportInitialize)(this.veServiceImplementationProject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.veDataContractsProject)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion



	}
}
