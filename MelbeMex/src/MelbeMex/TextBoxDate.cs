/*
 * A TextBox for dates that keeps its text as dd.MM.yyyy. It filters keys as they are typed and
 * expands short entries such as 0909 or 10.12 when focus leaves. On double-click it shows a
 * DateTimePicker over itself. The picker is created once in the constructor but is only added to
 * the parent's controls on double-click. Its ValueChanged handler writes the chosen date back into
 * Text, and CloseUp, its own Leave, Backspace/Delete or DatePickerHide hide it again.
 */
using System;
using System.Windows.Forms;

namespace MelbeMex
{
	public class TextBoxDate: TextBox
	{   
		/// <summary>
		/// The picker is shared by all handlers, and it has no parent until the first double-click.
		/// </summary>
		private DateTimePicker dateTimePicker;

		public TextBoxDate()
		{
			this.dateTimePicker = new DateTimePicker();
			this.dateTimePicker.Format = DateTimePickerFormat.Custom;
			this.dateTimePicker.CustomFormat = null;
			this.dateTimePicker.ValueChanged += new EventHandler(this.dateTimePicker_ValueChanged);
			this.dateTimePicker.Leave += new EventHandler(this.dateTimePicker_Leave);
			this.dateTimePicker.CloseUp += new EventHandler(this.dateTimePicker_CloseUp);
			// Ten characters is exactly the length of dd.MM.yyyy.
			this.MaxLength = 10;
			this.MinimumSize = new System.Drawing.Size(100, 22);
		}
	
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Backspace (\b) and Delete (127) close the picker so the date can be edited by hand.
			if (e.KeyChar == '\b' || e.KeyChar == 127)
            {
                this.dateTimePicker.Visible = false;
			}
			else if ((char.ToUpper(e.KeyChar)) == 'D' || (char.ToUpper(e.KeyChar)) == 'T' || (char.ToUpper(e.KeyChar)) == 'H')
			{
				// D, T or H, in either case, replace the whole text with today's date.
				this.Text = System.DateTime.Now.ToString("dd.MM.yyyy");
			}
			else if (!char.IsNumber(e.KeyChar) && e.KeyChar != Convert.ToChar(".") && e.KeyChar != Convert.ToChar("\\") && e.KeyChar != Convert.ToChar("/") && !char.IsControl(e.KeyChar))
				e.Handled = true;
			// Keys other than digits, '.', '\\', '/' and control keys were marked Handled above,
			// so the base TextBox does not insert them.
			base.OnKeyPress(e);
		}

		protected override void OnLeave(System.EventArgs e)
		{
			try
			{
				// Blank text is left as it is, with no parsing and no message.
				if (this.Text.ToString().Trim() == "")
                { // přeskočit proběhnutí kódu pro prázdný datum
                    return;
                }
				this.Text = this.Text.Trim();
				Logger.Error("Format datum: ", this.Text.Trim());
                if (this.Text.Length == 8)
                { // pokud je vstup bez oddělovačů .
                    this.Text = this.Text.Substring(0, 2) + "." + this.Text.Substring(2, 2) + "." + this.Text.Substring(4, 4);
				}
				else if (this.Text.Length >= 4 && this.Text.Length <= 6)
				{  // Zadaný formát , bez roku -> přidáme aktuální rok
					if (this.Text.Length == 4 || this.Text.Length == 6)
					{ //Format 09.09 nebo 090902
						if (this.Text.Substring(this.Text.Length - 1, 1) == ".")
						{
							// For six characters ending in a dot, such as 09.09., the day is at
							// index 0 and the month at index 3, giving 09.09 plus the current
							// year.
							this.Text = this.Text.Substring(0, 2) + "." + this.Text.Substring(3, 2) + "." + System.DateTime.Now.Year;
						}
						else
						{
							// Without a dot, "0909" or "090902" keeps the first four digits as day
							// and month; the last two of a six-digit entry are the year, and a
							// four-digit entry gets the current year.
							this.Text = this.Text.Substring(0, 2) + "." + this.Text.Substring(2, 2) + "." + (this.Text.Length == 6 ? this.Text.Substring(4, 2) : System.DateTime.Now.Year.ToString());
						}
					}
					else if (this.Text.Length == 5)
					{//Format 10.12
						if (this.Text.Substring(this.Text.Length - 1, 1) == ".")
						{
							// Five characters ending in a dot, such as 1012., hold day and month
							// without a separator, giving 10.12 plus the current year.
							this.Text = this.Text.Substring(0, 2) + "." + this.Text.Substring(2, 2) + "." + System.DateTime.Now.Year;
						}
						else
						{
							// Otherwise 10.12 already has its dot at index 2, so the month is read
							// from index 3.
							this.Text = this.Text.Substring(0, 2) + "." + this.Text.Substring(3, 2) + "." + System.DateTime.Now.Year;
						}
					}
				}
                // The result is parsed with the current culture, and the next line rewrites the
                // text as dd.MM.yyyy from the picker's value.
                this.dateTimePicker.Value = DateTime.Parse(this.Text);
				this.Text = string.Format("{0:dd.MM.yyyy}", this.dateTimePicker.Value);
			}
			catch
			{
				// A failure in slicing or parsing lands here, and focus is put back so the entry
				// can be corrected.
				MessageBoxes.ShowInfo("Please enter a valid date.\nAllowed formats: dd.MM.yyyy");
				this.Focus();
			}
			base.OnLeave(e);
		}

        protected override void OnDoubleClick(EventArgs e)
        {
            try
            {
				System.Windows.Forms.Control parent = this.Parent;
                parent.Controls.Add(this.dateTimePicker); // DTP musí být sourozenec i v designeru jinak se vyhazuje chyba.

				if (this.Text != "")
				{
					// Setting Value fires ValueChanged when the date differs, which rewrites Text
					// as dd.MM.yyyy.
					this.dateTimePicker.Value = System.Convert.ToDateTime(this.Text);
				}
				else
				{
					// With no text, today's date is filled in, and the picker keeps whatever Value
					// it already holds.
					this.Text = System.DateTime.Parse(System.DateTime.Now.ToString()).ToString("dd.MM.yyyy", null);
				}
                // The picker shares the box's parent, so copying Location and Width lays it
                // exactly over the box.
                this.dateTimePicker.Location = this.Location;
                this.dateTimePicker.Width = this.Width;
                this.dateTimePicker.BringToFront();
                this.dateTimePicker.Visible = true;

            }
            catch (System.SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
            base.OnDoubleClick(e);
        }

        protected override void OnEnter(System.EventArgs e)
        {
            if (this.Text != "")
            {
                try
                {
					// Parsable text is normalised to dd.MM.yyyy on entry, and unparsable text is
					// left for OnLeave to reject.
					this.Text = System.DateTime.Parse(this.Text).ToString("dd.MM.yyyy", null);
				}
				catch
                {
                }
            }
            base.OnEnter(e);
        }

		private void dateTimePicker_Leave(object sender, System.EventArgs e)
		{
			this.dateTimePicker.Visible = false;
		}

		private void dateTimePicker_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				System.DateTime dateTime = this.dateTimePicker.Value;
				// Every picker change overwrites the box's text.
				this.Text = string.Format("{0:dd.MM.yyyy}", this.dateTimePicker.Value);
			}
			catch (System.SystemException ex)
			{
				MessageBoxes.ShowErrorException(ex);
			}
		}

        private void dateTimePicker_CloseUp(object sender, System.EventArgs e)
        {
            this.dateTimePicker.Visible = false;
            // Focus returns to the box, so its OnLeave check runs when the user moves on.
            this.Focus();
            this.SelectionStart = this.Text.Length; // přesuneme kurzor za text do boxu

        }

		// zavolání metody pro skrytí DateTime Pickeru, necháno pro budoucí featury, pokud budeme chtít
		// někde pokračovat v jeho použití a potřebovali ho schovat
		public void DatePickerHide() 
		{
			this.dateTimePicker.Visible = false;
		}
	}
}
