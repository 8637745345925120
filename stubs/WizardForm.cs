// Stand-in for the wizard host's WizardForm: shows its pages one at a time with Back, Next, Finish
// and Cancel, holds the recipe arguments and serves them, with the other services, to the pages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Microsoft.Practices.WizardFramework
{
    public class WizardForm : Form, IDictionaryService
    {
        private readonly Hashtable arguments = new Hashtable();
        private readonly HashSet<object> syncing = new HashSet<object>();
        private readonly List<CustomWizardPage> pages = new List<CustomWizardPage>();
        private readonly ServiceContainer services = new ServiceContainer();
        private readonly PageContainer container;
        private readonly Panel pagePanel = new Panel { Dock = DockStyle.Fill };
        private readonly Button back = new Button { Name = "back", Text = "< Back" };
        private readonly Button next = new Button { Name = "next", Text = "Next >" };
        private readonly Button finish = new Button { Name = "finish", Text = "Finish" };
        private readonly Button cancel = new Button { Name = "cancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
        private int current = -1;

        public WizardForm()
        {
            container = new PageContainer(services);
            services.AddService(typeof(IDictionaryService), this);
            services.AddService(typeof(IUIService), new UIService(this));
            Text = "Wizard";
            Size = new System.Drawing.Size(720, 560);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.AddRange(new Control[] { cancel, finish, next, back });
            Controls.Add(pagePanel);
            Controls.Add(buttons);
            back.Click += delegate { ShowPage(current - 1); };
            next.Click += delegate { ShowPage(current + 1); };
            finish.Click += delegate { DialogResult = DialogResult.OK; Close(); };
            CancelButton = cancel;
        }

        /// <summary>The recipe arguments, by name.</summary>
        public IDictionary Arguments
        {
            get { return arguments; }
        }

        /// <summary>Adds a service, replacing the wizard's own of that type.</summary>
        public void AddService(Type serviceType, object service)
        {
            services.RemoveService(serviceType);
            services.AddService(serviceType, service);
        }

        public void AddPage(CustomWizardPage page)
        {
            pages.Add(page);
            container.Add(page);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowPage(0);
        }

        private void ShowPage(int index)
        {
            current = index;
            pagePanel.Controls.Clear();
            pages[index].Dock = DockStyle.Fill;
            pagePanel.Controls.Add(pages[index]);
            pages[index].OnActivated();
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            if (current < 0)
            {
                return;
            }
            bool valid = pages[current].IsDataValid;
            back.Enabled = current > 0;
            next.Enabled = valid && current < pages.Count - 1;
            finish.Enabled = valid;
        }

        #region IDictionaryService

        public object GetKey(object value)
        {
            foreach (DictionaryEntry entry in arguments)
            {
                if (Equals(entry.Value, value))
                {
                    return entry.Key;
                }
            }
            return null;
        }

        public object GetValue(object key)
        {
            return arguments[key];
        }

        public void Remove(object key)
        {
            arguments.Remove(key);
        }

        /// <summary>
        /// Sets an argument and every page property marked with RecipeArgument of that name.
        /// </summary>
        public void SetValue(object key, object value)
        {
            arguments[key] = value;
            // A page that sets the argument again while its property is being set (a text box
            // given null reads back "") is not set again.
            if (!syncing.Add(key))
            {
                return;
            }
            foreach (CustomWizardPage page in pages)
            {
                // Reflection, not TypeDescriptor: TypeDescriptor keeps its cache in a sited
                // component's IDictionaryService, which here holds the arguments.
                PropertyInfo property = page.GetType().GetProperty(key as string ?? "");
                if (property != null && property.IsDefined(typeof(CustomWizardPage.RecipeArgumentAttribute), true)
                    && !Equals(property.GetValue(page), value))
                {
                    property.SetValue(page, value);
                }
            }
            syncing.Remove(key);
            UpdateButtons();
        }

        #endregion

        private class PageContainer : Container
        {
            private readonly IServiceProvider services;

            public PageContainer(IServiceProvider services)
            {
                this.services = services;
            }

            protected override object GetService(Type service)
            {
                return base.GetService(service) ?? services.GetService(service);
            }
        }

        private class UIService : IUIService
        {
            private readonly IWin32Window owner;

            public UIService(IWin32Window owner)
            {
                this.owner = owner;
            }

            public IDictionary Styles { get; } = new Hashtable();
            public bool CanShowComponentEditor(object component) { return false; }
            public IWin32Window GetDialogOwnerWindow() { return owner; }
            public void SetUIDirty() { }
            public bool ShowComponentEditor(object component, IWin32Window parent) { return false; }
            public DialogResult ShowDialog(Form form) { return form.ShowDialog(owner); }
            public void ShowError(string message) { ShowError(null, message); }
            public void ShowError(Exception ex) { ShowError(ex, null); }
            public void ShowError(Exception ex, string message) { MessageBox.Show(owner, message ?? ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            public void ShowMessage(string message) { ShowMessage(message, null); }
            public void ShowMessage(string message, string caption) { ShowMessage(message, caption, MessageBoxButtons.OK); }
            public DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, message, caption, buttons); }
            public bool ShowToolWindow(Guid toolWindow) { return false; }
        }
    }
}
