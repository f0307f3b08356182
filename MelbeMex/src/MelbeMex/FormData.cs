/*
 * Builds a menu dialog of buttons stacked top-down in one flow panel, with bold group headings
 * between them. Each button holds a factory delegate, and a click passes it to Open, which creates
 * that screen only then, shows it modally over this dialog and disposes it afterward. All captions
 * go through LoadText, so they come from language data when it is loaded and fall back to the
 * built-in text otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    /// <summary>
    /// The data screen (DATA command): one button per data screen, grouped into orders,
    /// materials and stock, partners and base data. Each button opens its screen modally.
    /// </summary>
    public class FormData : Form
    {
        /// <summary>
        /// Holds every heading and button, and the top-down flow makes the order of AddGroup and
        /// AddButton calls the order on screen.
        /// </summary>
        private FlowLayoutPanel panelButtons;

        public FormData()
        {
            panelButtons = new FlowLayoutPanel();
            // Layout is suspended while about twenty controls are added, so the panel lays out
            // once at ResumeLayout instead of after each addition.
            SuspendLayout();

            panelButtons.Dock = DockStyle.Fill;
            panelButtons.FlowDirection = FlowDirection.TopDown;
            panelButtons.Padding = new Padding(8);
            panelButtons.Name = "panelButtons";

            AddGroup("Orders", "Naročila");
            AddButton("btnOrders", "FormOrders", "Ponudbe/Delovni nalogi", () => new FormOrders(null));
            AddButton("btnElements", "FormElements", "Elementi", () => new FormElements());

            AddGroup("Materials", "Materiali");
            AddButton("btnMaterials", "FormMaterials", "Materiali", () => new FormMaterials());
            AddButton("btnMatStock", "FormMatStock", "Zaloga", () => new FormMatStock());
            AddButton("btnMatOrder", "FormMatOrder", "Naročila materiala", () => new FormMatOrder());
            AddButton("btnAcceptance", "FormAcceptance", "Prevzemnice", () => new FormAcceptance(string.Empty));
            AddButton("btnDebiting", "FormDebiting", "Razknjižbe", () => new FormDebiting());
            AddButton("btnEdgeStrip", "FormEdgeStrip", "Robni trakovi", () => new FormEdgeStrip());

            AddGroup("Partners", "Partnerji");
            AddButton("btnCustomers", "FormCustomers", "Kupci", () => new FormCustomers());
            AddButton("btnSuppliers", "FormSuppliers", "Dobavitelji", () => new FormSuppliers());
            AddButton("btnWorkers", "FormWorkers", "Delavci", () => new FormWorkers());
            AddButton("btnProjects", "FormProjects", "Projekti", () => new FormProjects());

            AddGroup("BaseData", "Šifranti");
            AddButton("btnActivities", "FormActivities", "Dejavnosti", () => new FormActivities());
            // The caption keys for units and currencies name menu entries rather than form names,
            // so these two buttons share their translated text with those entries.
            AddButton("btnUnits", "AuxiliaryDataMenu.Units", "Enote", () => new FormUnits());
            AddButton("btnCurrency", "AuxiliaryDataMenu.Currencies", "Valute", () => new FormCurrency());
            AddButton("btnLists", "FormLists", "Izpisi", () => new FormLists());
            AddButton("btnExports", "FormExports", "Izvozi", () => new FormExports());
            AddButton("btnManager", "FormManager", "Upravljanje podatkov", () => new FormManager());

            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(560, 470);
            Controls.Add(panelButtons);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormData";
            StartPosition = FormStartPosition.CenterScreen;
            Text = LoadText("FormData", "Podatki");
            ResumeLayout(false);
        }

        private static string LoadText(string key, string defValue)
        {
            // Without language data the built-in text is used as is; otherwise defValue is passed
            // on as the fallback for a missing key.
            return LangSupp.Data == null ? defValue : LangSupp.Data.LoadString(key, defValue);
        }

        private void AddGroup(string name, string text)
        {
            var label = new Label();
            label.AutoSize = true;
            label.Font = new Font(Font, FontStyle.Bold);
            label.Margin = new Padding(3, 10, 3, 3);
            label.Name = "lbl" + name;
            // Heading keys get the form's prefix, so "Orders" is looked up as "FormData.Orders".
            label.Text = LoadText("FormData." + name, text);
            panelButtons.Controls.Add(label);
        }

        private void AddButton(string name, string key, string text, Func<Form> create)
        {
            var button = new Button();
            button.Name = name;
            button.Size = new Size(250, 27);
            button.Text = LoadText(key, text);
            // The lambda captures create, so each click builds a new screen instance instead of
            // reusing one.
            button.Click += (sender, e) => Open(create);
            panelButtons.Controls.Add(button);
        }

        private void Open(Func<Form> create)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                // The using block disposes the screen when its modal dialog closes, so each
                // opening starts with fresh state.
                using (Form form = create())
                {
                    // The wait cursor covers only construction and is reset before ShowDialog, so
                    // the cursor is back to normal while the screen is open.
                    Cursor = Cursors.Default;
                    form.ShowDialog(this);
                }
            }
            catch (SystemException ex)
            {
                // Only SystemException and its subclasses are caught and reported; any other
                // exception propagates to the caller.
                MessageBoxes.ShowErrorException(ex);
            }
            finally
            {
                // Also resets the cursor when construction throws before the reset inside the
                // using block.
                Cursor = Cursors.Default;
            }
        }
    }
}
