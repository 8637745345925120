/*
 * Collects a message type's name, XML namespace, request class name and response class name on a
 * wizard page, and decides whether the page may proceed. Each edit is mirrored into the wizard's
 * IDictionaryService. Every text box stores its recipe argument name in Tag, so one TextChanged
 * handler serves all four boxes. The check box writes its own argument and enables or disables the
 * response box. IsDataValid reads the controls directly and uses the overwrite and file-name
 * converters created in OnLoad, so it expects OnLoad to have run first.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.CodeDom.Compiler;
using Microsoft.Practices.RecipeFramework;
using Microsoft.Practices.RecipeFramework.Extensions.Converters;
using Microsoft.Practices.ServiceFactory.Asmx.Properties;
using Microsoft.Practices.WizardFramework;

namespace Microsoft.Practices.ServiceFactory.Asmx.CustomPages
{
	public class ASMXMessageTypePropertiesPage : CustomWizardPage
	{
        private System.Windows.Forms.Label labelTypeName;
        private System.Windows.Forms.TextBox textBoxTypeName;
        private System.Windows.Forms.Label labelNamespace;
        private System.Windows.Forms.CheckBox checkBoxGenerateResponse;
        /// <summary>
        /// Both overwrite checkers target MessageTypesProject with a .cs extension. They are
        /// created in OnLoad, not in the constructor, and stay null until then.
        /// </summary>
        private OverwriteItemConverter canOverwriteRequest;
        private OverwriteItemConverter canOverwriteResponse;
        private ValidFileNameConverter isValidFileName;
        private TextBox textBoxNamespace;
        private Label labelRequestClassName;
        private TextBox textBoxRequestClassName;
        private Label labelResponseClassName;
        private TextBox textBoxResponseClassName;
        /// <summary>
        /// Each validated field has its own ErrorProvider, so clearing one field's icon in
        /// IsDataValid leaves the others alone. This one serves the type name and also shows
        /// dictionary write failures from OnTextBoxTextChanged.
        /// </summary>
        private ErrorProvider errorProvider;
        private ErrorProvider errorProviderNamespace;
        private ErrorProvider errorProviderRequestClassName;
        private ErrorProvider errorProviderResponseClassName;
        private IContainer components;

        public ASMXMessageTypePropertiesPage()
            : base()
        {
            InitializeComponent();
        }
  
		public ASMXMessageTypePropertiesPage(WizardForm wizard) : base(wizard)
		{
			InitializeComponent();
		}

        #region recipe arguments
        /// <summary>
        /// The argument properties read and write the controls directly. Setting one to a different
        /// value raises TextChanged, which pushes the value into the dictionary service as well.
        /// </summary>
        [RecipeArgument()]
        public string MessageTypeName
        {
            get { return textBoxTypeName.Text; }
            set { textBoxTypeName.Text = value; }
        }


        [RecipeArgument()]
        public string MessageTypeNamespace
        {
            get { return textBoxNamespace.Text; }
            set { textBoxNamespace.Text = value; }
        }

        [RecipeArgument()]
        public string MessageTypeRequestClassName
        {
            get { return textBoxRequestClassName.Text; }
            set { textBoxRequestClassName.Text = value; }
        }
        
        [RecipeArgument()]
        public string MessageTypeResponseClassName
        {
            get { return textBoxResponseClassName.Text; }
            set { textBoxResponseClassName.Text = value; }
        }

        /// <summary>
        /// Setting this to a new value raises CheckedChanged, which also enables or disables the
        /// response class name box.
        /// </summary>
        [RecipeArgument()]
        public bool GenerateResponseMessage
        {
            get { return checkBoxGenerateResponse.Checked; }
            set { checkBoxGenerateResponse.Checked = value; }
        }

        #endregion

        /// <summary>
        /// The converters are built after base.OnLoad, and IsDataValid must not be queried before
        /// this point.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            canOverwriteRequest = new OverwriteItemConverter("MessageTypesProject", ".cs");
            canOverwriteResponse = new OverwriteItemConverter("MessageTypesProject", ".cs");
            isValidFileName = new ValidFileNameConverter();
        }

        public override bool IsDataValid
        {
            get
            {          
                // The type-name step assigns isValid rather than combining with it, so it must
                // stay first; every later step can only turn it false.
                bool isValid = true;

                IServiceProvider sp = Site;


                // A non-empty name that is not an identifier gets an error icon. An empty name
                // gets no icon but still makes the page invalid through the length test: "1Order"
                // shows the error, while "" silently yields false.
                if (!string.IsNullOrEmpty(this.textBoxTypeName.Text) &&
                    !CodeGenerator.IsValidLanguageIndependentIdentifier(this.textBoxTypeName.Text))
                {
                    errorProvider.SetError(this.textBoxTypeName, Resources.InvalidMessageTypeNameError);
                    isValid = false;
                }
                else
                {
                    errorProvider.Clear();
                    isValid = this.textBoxTypeName.Text.Length > 0;
                }

                XmlNamespaceStringConverter converter = new  XmlNamespaceStringConverter();
                if (!converter.IsValid(this.textBoxNamespace.Text))
                {
                    errorProviderNamespace.SetError(this.textBoxNamespace, Resources.InvalidTypeNamespaceError);
                    isValid = false;
                }
                else
                {
                    errorProviderNamespace.Clear();
                }

                // An empty request class name is accepted and leaves isValid unchanged. A
                // non-empty one must be an identifier, must pass the overwrite check against
                // MessageTypesProject using this page's Site, and must be a valid file name.
                if (!string.IsNullOrEmpty(this.textBoxRequestClassName.Text) &&
                    (!CodeGenerator.IsValidLanguageIndependentIdentifier(this.textBoxRequestClassName.Text) 
                        || !this.canOverwriteRequest.IsValid(sp, this.textBoxRequestClassName.Text) ||
                        !this.isValidFileName.IsValid(this.textBoxRequestClassName.Text)))
                {

                    errorProviderRequestClassName.SetError(this.textBoxRequestClassName, 
                        Resources.InvalidMessageRequestTypeNameError);
                    isValid = false;
                }
                else
                {
                    errorProviderRequestClassName.Clear();
                }

                // The response name is checked only while the check box is ticked, matching the
                // enabled state of its text box. When the box is unticked, any text in it is
                // ignored and its icon is cleared.
                if (this.checkBoxGenerateResponse.Checked && !string.IsNullOrEmpty(this.textBoxResponseClassName.Text) &&
                    (!CodeGenerator.IsValidLanguageIndependentIdentifier(this.textBoxResponseClassName.Text) 
                        || !this.canOverwriteResponse.IsValid(sp, this.textBoxResponseClassName.Text) ||
                        !this.isValidFileName.IsValid(this.textBoxResponseClassName.Text)))
                {
                    // If every earlier check passed, the type-name provider is cleared here too,
                    // before the response error is shown.
                    if (isValid)
                    {
                        errorProvider.Clear();
                    }
                    errorProviderResponseClassName.SetError(this.textBoxResponseClassName, 
                        Resources.InvalidMessageResponseTypeNameError);
                    isValid = false;
                }
                else
                {
                    errorProviderResponseClassName.Clear();
                }

                return isValid;
            }
        }
        
        /// <summary>
        /// Tag holds the argument name set in InitializeComponent, for example "MessageTypeName".
        /// An empty box stores null rather than an empty string. An ArgumentException from the
        /// dictionary is shown beside the box instead of propagating.
        /// </summary>
        private void OnTextBoxTextChanged(object sender, EventArgs e)
        {
            TextBox tb = (TextBox)sender;
            string argumentName = tb.Tag.ToString();
            try
            {
                IDictionaryService idc = GetService(typeof(IDictionaryService)) as IDictionaryService;
                idc.SetValue(argumentName, tb.Text.Length > 0 ? tb.Text : null);

            }
            catch (ArgumentException argEx)
            {
                errorProvider.SetError(tb, argEx.Message);
            }
        }

        /// <summary>
        /// Writes the boolean under the GenerateResponseMessage key and ties the response box's
        /// Enabled state to the check box.
        /// </summary>
        private void checkBoxGenerateResponse_CheckedChanged(object sender, EventArgs e)
        {
            IDictionaryService idc = GetService(typeof(IDictionaryService)) as IDictionaryService;
            idc.SetValue("GenerateResponseMessage", this.checkBoxGenerateResponse.Checked);

            this.textBoxResponseClassName.Enabled = this.checkBoxGenerateResponse.Checked;
        }

        /// <summary>
        /// The components container owns the four error providers, so disposing it releases them.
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
        /// Designer layout: the controls go into the base page's infoPanel, their text and
        /// positions come from resources, and each text box's Tag names the argument it feeds.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ASMXMessageTypePropertiesPage));
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.labelTypeName = new System.Windows.Forms.Label();
            this.textBoxTypeName = new System.Windows.Forms.TextBox();
            this.labelNamespace = new System.Windows.Forms.Label();
            this.checkBoxGenerateResponse = new System.Windows.Forms.CheckBox();
            this.textBoxNamespace = new System.Windows.Forms.TextBox();
            this.labelRequestClassName = new System.Windows.Forms.Label();
            this.textBoxRequestClassName = new System.Windows.Forms.TextBox();
            this.labelResponseClassName = new System.Windows.Forms.Label();
            this.textBoxResponseClassName = new System.Windows.Forms.TextBox();
            this.errorProviderNamespace = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderRequestClassName = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderResponseClassName = new System.Windows.Forms.ErrorProvider(this.components);
            this.infoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderNamespace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderRequestClassName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderResponseClassName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // infoPanel
            // 
            this.infoPanel.Controls.Add(this.labelTypeName);
            this.infoPanel.Controls.Add(this.textBoxTypeName);
            this.infoPanel.Controls.Add(this.labelNamespace);
            this.infoPanel.Controls.Add(this.checkBoxGenerateResponse);
            this.infoPanel.Controls.Add(this.textBoxNamespace);
            this.infoPanel.Controls.Add(this.labelRequestClassName);
            this.infoPanel.Controls.Add(this.textBoxRequestClassName);
            this.infoPanel.Controls.Add(this.labelResponseClassName);
            this.infoPanel.Controls.Add(this.textBoxResponseClassName);
            resources.ApplyResources(this.infoPanel, "infoPanel");
            this.infoPanel.Controls.SetChildIndex(this.textBoxResponseClassName, 0);
            this.infoPanel.Controls.SetChildIndex(this.labelResponseClassName, 0);
            this.infoPanel.Controls.SetChildIndex(this.textBoxRequestClassName, 0);
            this.infoPanel.Controls.SetChildIndex(this.labelRequestClassName, 0);
            this.infoPanel.Controls.SetChildIndex(this.textBoxNamespace, 0);
            this.infoPanel.Controls.SetChildIndex(this.checkBoxGenerateResponse, 0);
            this.infoPanel.Controls.SetChildIndex(this.labelNamespace, 0);
            this.infoPanel.Controls.SetChildIndex(this.textBoxTypeName, 0);
            this.infoPanel.Controls.SetChildIndex(this.labelTypeName, 0);
            // 
            // labelTypeName
            // 
            resources.ApplyResources(this.labelTypeName, "labelTypeName");
            this.labelTypeName.Name = "labelTypeName";
            // 
            // textBoxTypeName
            // 
            resources.ApplyResources(this.textBoxTypeName, "textBoxTypeName");
            this.textBoxTypeName.Name = "textBoxTypeName";
            this.textBoxTypeName.Tag = "MessageTypeName";
            this.textBoxTypeName.TextChanged += new System.EventHandler(this.OnTextBoxTextChanged);
            // 
            // labelNamespace
            // 
            resources.ApplyResources(this.labelNamespace, "labelNamespace");
            this.labelNamespace.Name = "labelNamespace";
            // 
            // checkBoxGenerateResponse
            // 
            resources.ApplyResources(this.checkBoxGenerateResponse, "checkBoxGenerateResponse");
            this.checkBoxGenerateResponse.Name = "checkBoxGenerateResponse";
            this.checkBoxGenerateResponse.UseVisualStyleBackColor = true;
            this.checkBoxGenerateResponse.CheckedChanged += new System.EventHandler(this.checkBoxGenerateResponse_CheckedChanged);
            // 
            // textBoxNamespace
            // 
            resources.ApplyResources(this.textBoxNamespace, "textBoxNamespace");
            this.textBoxNamespace.Name = "textBoxNamespace";
            this.textBoxNamespace.Tag = "MessageTypeNamespace";
            this.textBoxNamespace.TextChanged += new System.EventHandler(this.OnTextBoxTextChanged);
            // 
            // labelRequestClassName
            // 
            resources.ApplyResources(this.labelRequestClassName, "labelRequestClassName");
            this.labelRequestClassName.Name = "labelRequestClassName";
            // 
            // textBoxRequestClassName
            // 
            resources.ApplyResources(this.textBoxRequestClassName, "textBoxRequestClassName");
            this.textBoxRequestClassName.Name = "textBoxRequestClassName";
            this.textBoxRequestClassName.Tag = "MessageTypeRequestClassName";
            this.textBoxRequestClassName.TextChanged += new System.EventHandler(this.OnTextBoxTextChanged);
            // 
            // labelResponseClassName
            // 
            resources.ApplyResources(this.labelResponseClassName, "labelResponseClassName");
            this.labelResponseClassName.Name = "labelResponseClassName";
            // 
            // textBoxResponseClassName
            // 
            resources.ApplyResources(this.textBoxResponseClassName, "textBoxResponseClassName");
            this.textBoxResponseClassName.Name = "textBoxResponseClassName";
            this.textBoxResponseClassName.Tag = "MessageTypeResponseClassName";
            this.textBoxResponseClassName.TextChanged += new System.EventHandler(this.OnTextBoxTextChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // errorProviderNamespace
            // 
            this.errorProviderNamespace.ContainerControl = this;
            // 
            // errorProviderRequestClassName
            // 
            this.errorProviderRequestClassName.ContainerControl = this;
            // 
            // errorProviderResponseClassName
            // 
            this.errorProviderResponseClassName.ContainerControl = this;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.InfoRTBoxSize = new System.Drawing.Size(500, 74);
            this.Name = "ASMXMessageTypePropertiesPage";
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderNamespace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderRequestClassName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderResponseClassName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
