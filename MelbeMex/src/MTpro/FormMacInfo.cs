/*
 * Copies the BasicInfo fields into three controls when the form is shown, and writes them back
 * when it closes with OK. BasicInfo is created when null, so the caller can read a filled object
 * afterwards.
 */
using System.Windows.Forms;
using ElvoRix.MTpro;

namespace MTpro
{
    /// <summary>
    /// Edits room, position type and ordered quantity of BasicInfo; the values are written to it
    /// only on OK.
    /// </summary>
    public class FormMacInfo : FormPlain
    {
        public MTproBasicInfo BasicInfo { get; set; }

        private TextBox txtRoom;
        private TextBox txtPositionArt;
        private NumericUpDown numQty;

        public FormMacInfo() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("MacInfo", "Podatki pozicije"))
        {
            txtRoom = AddRow("Room", new TextBox());
            txtPositionArt = AddRow("Position type", new TextBox());
            numQty = AddRow("Quantity", Number(0, 0, int.MaxValue));
            AddButtons();
            Shown += FormMacInfo_Shown;
            FormClosing += FormMacInfo_FormClosing;
        }

        private void FormMacInfo_Shown(object sender, System.EventArgs e)
        {
            // A missing object is created here so that the closing handler always has a target to
            // write to.
            if (BasicInfo == null) BasicInfo = new MTproBasicInfo();
            txtRoom.Text = BasicInfo.Room;
            txtPositionArt.Text = BasicInfo.PositionArt;
            numQty.Value = BasicInfo.QtyOrdered;
        }

        private void FormMacInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // On Cancel or any other result, BasicInfo keeps exactly the values it had before the
            // dialog opened.
            if (DialogResult != DialogResult.OK) return;
            BasicInfo.Room = txtRoom.Text;
            BasicInfo.PositionArt = txtPositionArt.Text;
            // The numeric control holds a decimal, so it is cast back to the int that QtyOrdered
            // takes.
            BasicInfo.QtyOrdered = (int)numQty.Value;
        }
    }
}
