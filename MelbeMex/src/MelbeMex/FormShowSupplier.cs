using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VelraLin;

namespace MelbeMex
{
    /// <summary>
    /// Chooser among the suppliers of a material order. suppliers is a list of quoted keys
    /// ('A','B'); Suppliers returns the chosen ones in the same form.
    /// </summary>
    public class FormShowSupplier : SimpleDialog
    {
        private CheckedListBox clbSuppliers;

        public string Suppliers { get; private set; }

        public FormShowSupplier(string suppliers)
            : base("FormShowSupplier", "Dobavitelji")
        {
            clbSuppliers = AddField("Suppliers", "Dobavitelji:", new CheckedListBox { CheckOnClick = true, Height = 140 });
            foreach (string key in suppliers.Split(','))
            {
                string plain = key.Trim().Trim('\'');
                clbSuppliers.Items.Add(plain + " - " + Data.ReadString("SUPPLIERS", "SUPP_NAME1", plain));
            }
            ClientSize = new System.Drawing.Size(420, 240);
        }

        protected override bool Accept()
        {
            var keys = new List<string>();
            foreach (string item in clbSuppliers.CheckedItems)
                keys.Add(item.Substring(0, item.IndexOf(" - ")).Quoted());
            if (keys.Count == 0)
                return false;
            Suppliers = string.Join(",", keys);
            return true;
        }
    }
}
