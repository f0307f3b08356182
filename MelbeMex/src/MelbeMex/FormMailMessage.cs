/*
 * Collects a free-text message in a multiline box, and Accept copies the text into Message.
 * AcceptButton is cleared so Enter adds a line break in the box instead of closing the dialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// A message to send with an order for checking.
    /// </summary>
    public class FormMailMessage : SimpleDialog
    {
        private TextBox textMessage;

        public string Message { get; private set; }

        public FormMailMessage()
            : base("FormMailMessage", "Sporočilo")
        {
            textMessage = AddField("Message", "Sporočilo:", new TextBox { Multiline = true, Height = 120, ScrollBars = ScrollBars.Vertical });
            ClientSize = new Size(460, 220);
            AcceptButton = null;
        }

        protected override bool Accept()
        {
            Message = textMessage.Text;
            return true;
        }
    }
}
