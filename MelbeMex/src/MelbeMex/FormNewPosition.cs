using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// Key of a new order position, proposed by the caller.
    /// </summary>
    public class FormNewPosition : SimpleDialog
    {
        private TextBox textPosKey;

        public string PosKey { get; private set; }

        public FormNewPosition(string pos)
            : base("FormNewPosition", "Nova pozicija")
        {
            textPosKey = AddText("PosKey", "Pozicija:");
            textPosKey.Text = pos;
        }

        protected override bool Accept()
        {
            PosKey = textPosKey.Text.Trim();
            return PosKey.Length > 0;
        }
    }
}
