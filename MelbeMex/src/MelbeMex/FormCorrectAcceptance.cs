using System;
using System.Globalization;
using System.Windows.Forms;
using VelraLin;

namespace MelbeMex
{
    /// <summary>
    /// Correction of a realised acceptance or debiting line. For an acceptance the price mode
    /// (pr) opens price and discount, the quantity mode (liq) the quantity, and the delete mode
    /// (del) offers a delete button that closes with Retry; for a debiting the first mode opens
    /// the quantity. The corrected values are read back from the MDL_ properties.
    /// </summary>
    public class FormCorrectAcceptance : SimpleDialog
    {
        public enum AcceptanceDebiting
        {
            Acceptance,
            Debiting
        }

        private TextBox textQty;
        private TextBox textPrice;
        private TextBox textDisc1;

        public string MDL_MAT_KEY { get; private set; }
        public string MDL_MAT_SUPP_NR { get; private set; }
        public double MDL_QTY { get; private set; }
        public double MDL_PRICE { get; private set; }
        public double MDL_DISC1 { get; private set; }

        public FormCorrectAcceptance(string matKey, string matKey2, string matDesc, double qty, double price, double disc1, int mdStatus,
            bool pr, bool liq, bool del, AcceptanceDebiting type, string suppNr)
            : base("FormCorrectAcceptance", "Popravek")
        {
            MDL_MAT_KEY = matKey;
            MDL_MAT_SUPP_NR = suppNr;
            MDL_QTY = qty;
            MDL_PRICE = price;
            MDL_DISC1 = disc1;

            AddText("MatKey", "Material:", true).Text = matKey;
            AddText("MatKey2", "Šifra 2:", true).Text = matKey2;
            AddText("MatDesc", "Opis:", true).Text = matDesc;
            textQty = AddText("Qty", "Količina:", true);
            textQty.Text = qty.ToString(CultureInfo.CurrentCulture);
            textPrice = AddText("Price", "Cena:", true);
            textPrice.Text = price.ToString(CultureInfo.CurrentCulture);
            textDisc1 = AddText("Disc1", "Popust:", true);
            textDisc1.Text = disc1.ToString(CultureInfo.CurrentCulture);

            if (type == AcceptanceDebiting.Acceptance)
            {
                textPrice.ReadOnly = textDisc1.ReadOnly = !pr;
                textQty.ReadOnly = !liq;
            }
            else
            {
                textQty.ReadOnly = !pr;
            }

            if (del)
            {
                var btnDelete = new Button { Text = VelraLin.LanguageSupport.LangSupp.Common?.LoadString("Delete", "Briši") ?? "Briši", DialogResult = DialogResult.Retry, Width = 75 };
                btnOK.Parent.Controls.Add(btnDelete);
            }
            ClientSize = new System.Drawing.Size(420, 260);
        }

        protected override bool Accept()
        {
            MDL_QTY = MtConvert.StrToFloatCC(textQty.Text);
            MDL_PRICE = MtConvert.StrToFloatCC(textPrice.Text);
            MDL_DISC1 = MtConvert.StrToFloatCC(textDisc1.Text);
            return true;
        }
    }
}
