// Stand-in for the wizard host's CustomWizardPage: a page of the WizardForm, sited by the wizard
// so that GetService reaches the wizard's services, with the recipe arguments read by name.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Practices.WizardFramework
{
    public class CustomWizardPage : UserControl, ISupportInitialize
    {
        protected Panel infoPanel = new Panel();

        public CustomWizardPage()
        {
            infoPanel.Name = "infoPanel";
            Controls.Add(infoPanel);
        }

        public CustomWizardPage(WizardForm wizard) : this()
        {
        }

        public Size InfoRTBoxSize { get; set; }

        public Image InfoRTBoxIcon { get; set; }

        public virtual bool IsDataValid
        {
            get { return true; }
        }

        public virtual void OnActivated()
        {
        }

        public object this[string argumentName]
        {
            get { return ((IDictionaryService)GetService(typeof(IDictionaryService))).GetValue(argumentName); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>
        /// Marks a page property that the wizard keeps equal to the recipe argument of its name.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public sealed class RecipeArgumentAttribute : Attribute
        {
        }
    }
}
