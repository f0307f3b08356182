/*
 * Date dialog that passes its value as text. OnLoad parses Date into the picker, and OnFormClosed
 * writes the picker back as a short-date string only when the dialog closed with OK. Callers set
 * Date before ShowDialog and read it afterwards. On Cancel, Date keeps whatever it held before.
 */
using System;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace Obdevan
{
    /// <summary>
    /// Asks for one date. Date is the date as text (the current culture's short date); a date
    /// given before the dialog opens is preselected, otherwise today.
    /// </summary>
    public class FormSelectDate : Form
    {
        private readonly DateTimePicker picker;

        public FormSelectDate()
        {
            Name = "FormSelectDate";
            Text = LangSupp.Data.LoadString("FormSelectDate", "Izberi datum");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            picker = new DateTimePicker { Format = DateTimePickerFormat.Short, Dock = DockStyle.Top };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = LangSupp.Data.LoadString("Cancel", "Prekliči"), DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.Add(picker);
            Controls.Add(buttons);
            // Date starts as an empty string rather than null. OnLoad falls back to today whenever
            // the text does not parse.
            Date = string.Empty;
        }

        public string Date { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DateTime date;
            // Date is parsed with the current culture, the same culture ToShortDateString writes
            // in, so text this form produced reads back to the same day. Text such as "abc" does
            // not parse, and the picker quietly starts on today instead.
            picker.Value = DateTime.TryParse(Date, out date) ? date : DateTime.Today;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The value is read in OnFormClosed, once the result is final, so Escape, Cancel or
            // the close box leave Date untouched. Any time of day is dropped, because only the
            // short date is written.
            if (DialogResult == DialogResult.OK)
                Date = picker.Value.ToShortDateString();
            base.OnFormClosed(e);
        }
    }
}
