using System.Collections.Generic;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Asks for one value from a list. FormText is the title, MarkText the label, Source the
    /// list; SelectedText is the chosen entry. FixedSelection starts on the first entry.
    /// </summary>
    public class FormNewListBox : SimpleDialog
    {
        private ListBox listBox1;

        public string FormText { get; set; }
        public string MarkText { get; set; }
        public bool FixedSelection { get; set; }
        public List<string> Source { get; set; }
        public string SelectedText { get; private set; }

        public FormNewListBox()
            : base("FormNewListBox", string.Empty)
        {
            listBox1 = AddField("Value", string.Empty, new ListBox { Height = 160 });
            listBox1.DoubleClick += (sender, e) => btnOK.PerformClick();
            ClientSize = new System.Drawing.Size(420, 260);
            Load += (sender, e) =>
            {
                Text = FormText;
                panelFields.Controls["lblValue"].Text = MarkText;
                if (Source != null)
                    listBox1.Items.AddRange(Source.ToArray());
                if (FixedSelection && listBox1.Items.Count > 0)
                    listBox1.SelectedIndex = 0;
            };
        }

        protected override bool Accept()
        {
            if (listBox1.SelectedItem == null)
                return false;
            SelectedText = listBox1.SelectedItem.ToString();
            return true;
        }
    }
}
