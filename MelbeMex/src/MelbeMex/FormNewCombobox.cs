using System.Collections.Generic;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Asks for one value from a drop-down list (FixedSelection) or typed freely. FormText is the
    /// title, MarkText the label, Source the list and SelectValue the value it starts on;
    /// SelectedText is the answer.
    /// </summary>
    public class FormNewCombobox : SimpleDialog
    {
        private ComboBox comboBox1;

        public string FormText { get; set; }
        public string MarkText { get; set; }
        public bool FixedSelection { get; set; }
        public List<string> Source { get; set; }
        public string SelectValue { get; set; }
        public string SelectedText { get; private set; }

        public FormNewCombobox()
            : base("FormNewCombobox", string.Empty)
        {
            comboBox1 = AddField("Value", string.Empty, new ComboBox());
            Load += (sender, e) =>
            {
                Text = FormText;
                panelFields.Controls["lblValue"].Text = MarkText;
                comboBox1.DropDownStyle = FixedSelection ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
                if (Source != null)
                    comboBox1.Items.AddRange(Source.ToArray());
                if (!string.IsNullOrEmpty(SelectValue))
                    comboBox1.SelectedItem = SelectValue;
                if (comboBox1.SelectedIndex < 0 && comboBox1.Items.Count > 0 && FixedSelection)
                    comboBox1.SelectedIndex = 0;
            };
        }

        protected override bool Accept()
        {
            SelectedText = comboBox1.Text;
            return !string.IsNullOrEmpty(SelectedText);
        }
    }
}
