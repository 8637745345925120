// Stand-in for the wizard host's ValueEditor: a drop-down of its converter's standard values,
// each shown through the converter, whose choice is the editor's Value.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Microsoft.Practices.WizardFramework
{
    public class ValueEditor : UserControl, ISupportInitialize, ITypeDescriptorContext
    {
        private readonly ComboBox values = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private object value;

        public ValueEditor()
        {
            Controls.Add(values);
            values.SelectedIndexChanged += delegate
            {
                Value = values.SelectedItem == null ? null : ((Choice)values.SelectedItem).Value;
            };
        }

        public event ComponentChangedEventHandler ValueChanged;

        public TypeConverter ConverterInstance { get; set; }
        public UITypeEditor EditorInstance { get; set; }
        public Type EditorType { get; set; }
        public Type ValueType { get; set; }
        public bool ValueRequired { get; set; }
        public string ToolTip { get; set; }

        public bool ReadOnly
        {
            get { return !values.Enabled; }
            set { values.Enabled = !value; }
        }

        public object Value
        {
            get { return value; }
            set
            {
                if (Equals(this.value, value))
                {
                    return;
                }
                object old = this.value;
                this.value = value;
                values.SelectedIndex = values.Items.IndexOf(new Choice(value, null));
                ValueChanged?.Invoke(this, new ComponentChangedEventArgs(this, null, old, value));
            }
        }

        public void BeginInit()
        {
        }

        /// <summary>Fills the drop-down with the converter's standard values.</summary>
        public void EndInit()
        {
            values.Items.Clear();
            if (ConverterInstance == null || !ConverterInstance.GetStandardValuesSupported(this))
            {
                return;
            }
            foreach (object standardValue in ConverterInstance.GetStandardValues(this))
            {
                values.Items.Add(new Choice(standardValue, ConverterInstance.ConvertToString(this, standardValue)));
            }
            values.SelectedIndex = values.Items.IndexOf(new Choice(value, null));
        }

        #region ITypeDescriptorContext

        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType);
        }

        IContainer ITypeDescriptorContext.Container
        {
            get { return Site == null ? null : Site.Container; }
        }

        object ITypeDescriptorContext.Instance
        {
            get { return this; }
        }

        PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
        {
            get { return null; }
        }

        void ITypeDescriptorContext.OnComponentChanged()
        {
        }

        bool ITypeDescriptorContext.OnComponentChanging()
        {
            return true;
        }

        #endregion

        private class Choice
        {
            public readonly object Value;
            private readonly string text;

            public Choice(object value, string text)
            {
                Value = value;
                this.text = text;
            }

            public override bool Equals(object obj)
            {
                return obj is Choice && Equals(((Choice)obj).Value, Value);
            }

            public override int GetHashCode()
            {
                return Value == null ? 0 : Value.GetHashCode();
            }

            public override string ToString()
            {
                return text;
            }
        }
    }
}
