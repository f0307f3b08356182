using System;
using System.Drawing;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// Asks whether a material order is printed as an enquiry or as an order (answerMatOrder;
    /// Cancel when closed). reportTypeMatOrder says whether the print opens the report designer
    /// or the preview; it is shown in the title.
    /// </summary>
    public class CustomMessageBoxMatOrder : Form
    {
        public ReportTypeMatOrder reportTypeMatOrder { get; set; }
        public AnswerMatOrder answerMatOrder { get; private set; } = AnswerMatOrder.Cancel;

        public CustomMessageBoxMatOrder()
        {
            var lblMessage = new Label();
            var btnEnquiry = new Button();
            var btnOrder = new Button();
            var btnCancel = new Button();
            var panelButtons = new FlowLayoutPanel();
            SuspendLayout();

            lblMessage.Dock = DockStyle.Fill;
            lblMessage.Name = "lblMessage";
            lblMessage.Padding = new Padding(12);
            lblMessage.Text = LangSupp.Data?.LoadString("CustomMessageBoxMatOrder.Text", "Natisni povpraševanje ali naročilo?") ?? "Natisni povpraševanje ali naročilo?";

            btnEnquiry.AutoSize = true;
            btnEnquiry.Name = "btnEnquiry";
            btnEnquiry.Text = LangSupp.Data?.LoadString("CustomMessageBoxMatOrder.Enquiry", "Povpraševanje") ?? "Povpraševanje";
            btnEnquiry.Click += (sender, e) => { answerMatOrder = AnswerMatOrder.Enquiry; DialogResult = DialogResult.OK; };

            btnOrder.AutoSize = true;
            btnOrder.Name = "btnOrder";
            btnOrder.Text = LangSupp.Data?.LoadString("CustomMessageBoxMatOrder.Order", "Naročilo") ?? "Naročilo";
            btnOrder.Click += (sender, e) => { answerMatOrder = AnswerMatOrder.Order; DialogResult = DialogResult.OK; };

            btnCancel.AutoSize = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.Text = LangSupp.Common?.LoadString("Cancel", "Prekliči") ?? "Prekliči";

            panelButtons.Controls.Add(btnCancel);
            panelButtons.Controls.Add(btnOrder);
            panelButtons.Controls.Add(btnEnquiry);
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            panelButtons.Height = 40;

            CancelButton = btnCancel;
            ClientSize = new Size(420, 130);
            Controls.Add(lblMessage);
            Controls.Add(panelButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CustomMessageBoxMatOrder";
            StartPosition = FormStartPosition.CenterParent;
            Load += (sender, e) => Text = reportTypeMatOrder.ToString();
            ResumeLayout(false);
        }
    }
}
