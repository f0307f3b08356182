using System;

namespace MelbeMex
{
    /// <summary>
    /// The screens' date picker, which can also hold no date, as the order screen uses its end
    /// date and delivery term: a value before MinDate (the code's DateTime.MinValue) or an empty
    /// Text sets it to MinDate, which stands for no date: its Value is then DateTime.MinValue and
    /// its Text is empty.
    /// </summary>
    public class DateTimePicker : System.Windows.Forms.DateTimePicker
    {
        private bool Empty => base.Value <= MinDate;

        public new DateTime Value
        {
            get { return Empty ? DateTime.MinValue : base.Value; }
            set { base.Value = value < MinDate ? MinDate : value; }
        }

        public override string Text
        {
            // In the custom format (the order screen's "dd.MM.yyyy") the text is the value's, also
            // while the picker's page has not been shown.
            get { return Empty ? string.Empty : Format == System.Windows.Forms.DateTimePickerFormat.Custom ? base.Value.ToString(CustomFormat) : base.Text; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    base.Value = MinDate;
                else
                    base.Text = value;
            }
        }
    }
}
