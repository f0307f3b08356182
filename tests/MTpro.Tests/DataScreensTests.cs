/*
 * Drives the screens that DATA's FormData opens, as a user would, and checks what they store. Each
 * test seeds rows with Host.Sql under keys made unique by a tick-based suffix. It then calls Open,
 * which runs DATA, clicks one of FormData's buttons and hands the screen to a work callback before
 * closing it. An answer callback and a yes text deal with the lookups, input boxes and message
 * boxes that show up along the way. Open returns the shown forms as "Type: text" entries, which
 * Shown compares by type; the database or values captured in work are then asserted. Private
 * fields and handlers are reached by reflection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using Xunit;

namespace MTpro.Tests
{
    /// <summary>
    /// The screens that DATA's data screen (FormData) opens: each through its button, a record added
    /// with the screen's own buttons and read back from the database.
    /// </summary>
    [Collection("MTpro")]
    public class DataScreensTests
    {
        /// <summary>
        /// The collection fixture; Open needs it to invoke MegaMain.
        /// </summary>
        private readonly MTproStart start;

        public DataScreensTests(MTproStart start)
        {
            this.start = start;
        }

        /// <summary>
        /// DATA, then FormData's button; the screen is worked by work (after its first tick) and
        /// closed, the other dialogs by answer. Returns what opened.
        /// </summary>
        private List<string> Open(string button, Action<Form> work, Func<Form, bool> answer = null, string yes = null)
        {
            // clicked and opened make the first FormData and the first screen the only ones worked
            // here, so a second showing of either falls to answer; failed carries an exception out
            // of the posted UI callback, which runs inside the dialog's message loop rather than
            // on this call's stack.
            bool clicked = false, opened = false;
            Exception failed = null;
            // MegaMain runs DATA from MTpro.dll; each form shown during the run, the screen's own
            // dialogs included, passes through this callback, and yes is handed to Command.Run
            // unchanged.
            var shown = Command.Run(() => start.Invoke.MegaMain("MTpro.dll", "DATA"), form =>
            {
                if (form is MelbeMex.FormData && !clicked)
                {
                    clicked = true;
                    // Posted, so the click happens once FormData's message loop is running; if the
                    // button shows the screen modally, PerformClick returns only after the screen
                    // has closed, and Cancel then closes FormData so that Command.Run can return.
                    form.BeginInvoke((MethodInvoker)(() =>
                    {
                        Answer.Controls(form).OfType<Button>().Single(b => b.Name == button).PerformClick();
                        form.DialogResult = DialogResult.Cancel;
                    }));
                    // true tells Command.Run that this form has been dealt with.
                    return true;
                }
                // The screen, not a message box that its opening shows (also owned by FormData).
                if (form.Owner is MelbeMex.FormData && form.GetType().Assembly != typeof(Form).Assembly && !opened)
                {
                    // The assembly check also leaves plain Form input boxes, whose type comes from
                    // the System.Windows.Forms assembly, to answer; only the screen class itself,
                    // owned by FormData, is worked here.
                    opened = true;
                    // A failing work still closes the screen (its failure is the test's), so nothing waits on it;
                    // a screen that refuses to close fails the test and is closed unvalidated.
                    form.BeginInvoke((MethodInvoker)(() =>
                    {
                        // Answer.Loaded runs first so that work starts on a loaded screen;
                        // whatever work throws is kept in failed and rethrown after Command.Run
                        // has returned.
                        try { Answer.Loaded(form); work(form); } catch (Exception ex) { failed = ex; }
                        form.Close();
                        // A form still visible after Close was kept open by one of its handlers;
                        // such a form is recorded as a failure below.
                        if (!form.Visible) return;
                        failed = failed ?? new InvalidOperationException(form.Name + " refused to close");
                        // With validation switched off on every control, no Validating handler can
                        // stop the second Close.
                        foreach (Control c in Answer.Controls(form)) c.CausesValidation = false;
                        form.Close();
                    }));
                    return true;
                }
                // Any other form goes to answer; with no answer given, false is returned for it.
                return answer != null && answer(form);
            }, yes);
            // The message lists everything shown so far and the captured failure becomes the inner
            // exception, so the test fails with both.
            if (failed != null) throw new AggregateException(string.Join(" | ", shown), failed);
            return shown;
        }

        /// <summary>What opened was these forms in turn (a failure names each with its text, and the error log's end).</summary>
        private static void Shown(IEnumerable<string> expected, List<string> shown)
        {
            // A missing log file gives an empty text instead of an exception.
            string log = File.Exists(MelbeMex.Logger.LogFilePath) ? File.ReadAllText(MelbeMex.Logger.LogFilePath) : string.Empty;
            // Only the log's last 3000 characters go into the message: a 10000-character log
            // contributes characters 7000 to 9999, and Math.Max(0, ...) keeps a shorter log whole.
            Assert.True(expected.SequenceEqual(shown.Select(s => s.Split(':')[0])), "shown: " + string.Join(" | ", shown) + "\nerror log: " + log.Substring(Math.Max(0, log.Length - 3000)));
        }

        private static T Field<T>(Form form, string name)
        {
            // The field is looked up on the form's runtime type, public or not; a private field
            // declared on a base type is not found this way, and the null FieldInfo then throws on
            // GetValue.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>Types text into a box as a user does (the screens mark a change on a key press).</summary>
        private static void Type(TextBox box, string text)
        {
            // Setting Text raises no KeyPress, so OnKeyPress is invoked through reflection
            // afterwards; the 'x' is never inserted into the box, it only makes the screen's
            // key-press handling run.
            box.Text = text;
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyPressEventArgs('x') });
        }

        /// <summary>The user picks the order in the list and double-clicks it: its header page opens.</summary>
        private static void PickOrder(Form form, string key)
        {
            // The header page is selected before the order is positioned, and DoEvents lets the
            // handlers of the tab change run before that.
            Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPonDelNalog");
            Application.DoEvents();
            ((MelbeMex.FormOrders)form).SetCurrentPosition(Field<BindingSource>(form, "oRDERSBindingSource").Find("OR_KEY", key));
            ((MelbeMex.FormOrders)form).OrdersDataGridViewDobleClick();
        }

        /// <summary>
        /// Elements key + "A" and key + "B", described desc + their key. They name a board: the materials page
        /// shows its thickness.
        /// </summary>
        private static void AddElements(string key, string desc)
        {
            // UPDATE OR INSERT ... MATCHING (MAT_KEY) keeps a single board row across runs;
            // MAX(MAT_ID) + 1 picks the next id, and COALESCE makes it 1 on an empty table.
            Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_THICK, MAT_ID, MAT_FACT, MAT_REST) VALUES ('VL-BOARD18', 'Board 18', 18, (SELECT COALESCE(MAX(MAT_ID), 0) + 1 FROM MATERIALS), 1, 0) MATCHING (MAT_KEY)");
            // @p2 fills all six material columns, so both faces and all four edges of each element
            // name the 18 thick board.
            foreach (string k in new[] { key + "A", key + "B" })
                Host.Sql("INSERT INTO ELEMENTS (EL_KEY, EL_DESC, EL_ID, EL_MAT1_KEY, EL_MAT2_KEY, EL_EF_MAT, EL_EB_MAT, EL_EL_MAT, EL_ER_MAT) VALUES (@p0, @p1, (SELECT COALESCE(MAX(EL_ID), 0) + 1 FROM ELEMENTS), @p2, @p2, @p2, @p2, @p2, @p2)", k, desc + k, "VL-BOARD18");
        }

        /// <summary>Materials described by their keys.</summary>
        private static void AddMaterials(params string[] keys)
        {
            // @p0 serves as both key and description; the MATCHING upsert leaves a material that
            // already exists as one row.
            foreach (string m in keys)
                Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_ID, MAT_FACT, MAT_REST) VALUES (@p0, @p0, (SELECT COALESCE(MAX(MAT_ID), 0) + 1 FROM MATERIALS), 1, 0) MATCHING (MAT_KEY)", m);
        }

        /// <summary>The elements of AddElements with their extra materials, CNC lines and activities.</summary>
        private static void RemoveElements(string key)
        {
            // STARTING WITH the key matches both key + "A" and key + "B"; the extra materials, CNC
            // lines and activities go before the elements themselves.
            foreach (string sql in new[] { "DELETE FROM ELEMEXTRAMAT WHERE EEM_EL_KEY STARTING WITH @p0", "DELETE FROM ELEMCNC WHERE EC_EL_KEY STARTING WITH @p0",
                "DELETE FROM ELEMACT WHERE EAC_EL_KEY STARTING WITH @p0", "DELETE FROM ELEMENTS WHERE EL_KEY STARTING WITH @p0" })
                Host.Sql(sql, key);
        }

        /// <summary>The lookups' answers: these keys in turn, each picked; then cancel.</summary>
        private static Func<Form, bool> Lookup(params string[] keys)
        {
            // The queue lives in the returned closure, so the lookups of one Open take the keys in
            // order; once it is empty, false hands the lookup back to Command.Run.
            var next = new Queue<string>(keys);
            return form =>
            {
                if (!(form is MelbeMex.FormLookup) || next.Count == 0) return false;
                ((MelbeMex.FormLookup)form).KeyValue = next.Dequeue();
                // OK closes the lookup as a user's pick does, with KeyValue holding the key.
                form.DialogResult = DialogResult.OK;
                return true;
            };
        }

        /// <summary>The input boxes' answers: these keys in turn, each confirmed; then cancel.</summary>
        private static Func<Form, bool> Key(params string[] keys)
        {
            var next = new Queue<string>(keys);
            return form =>
            {
                // Type equality matches only a plain Form, the input box, and no subclass of Form
                // such as the screens.
                if (form.GetType() != typeof(Form) || next.Count == 0) return false;
                // Single throws if the input box holds other than exactly one text box.
                Answer.Boxes(form).Single().Text = next.Dequeue();
                Answer.Press(form, "OK");
                return true;
            };
        }

        [Fact]
        public void Materials_NewMaterial_IsSavedWithWhatWasTyped()
        {
            // Ticks modulo 100000000 gives up to eight digits, so each run gets a new key: ticks
            // ending in 12345678 give VL-OAK.12345678.
            string key = "VL-OAK." + DateTime.Now.Ticks % 100000000;
            string desc = null;

            // New asks for the key in a plain input box that Key answers; that box is the "Form"
            // among the shown entries.
            var shown = Open("btnMaterials", form =>
            {
                Field<ToolStripButton>(form, "btnNew").PerformClick();
                // DoEvents lets the new record bind to the boxes before they are typed into.
                Application.DoEvents();
                Type(Field<TextBox>(form, "textMAT_DESC"), "Oak veneer board");
                Type(Field<TextBox>(form, "textMAT_THICK"), "18.5");
                Field<ToolStripButton>(form, "btnSave").PerformClick();
                // Read after Save, so the assertion shows the save left the description in its
                // box.
                desc = Field<TextBox>(form, "textMAT_DESC").Text;
            }, Key(key));

            Shown(new[] { "FormData", "FormMaterials", "Form" }, shown);
            Assert.Equal("Oak veneer board", Host.Sql("SELECT MAT_DESC FROM MATERIALS WHERE MAT_KEY = @p0", key));
            Assert.Equal(18.5m, Host.Sql("SELECT MAT_THICK FROM MATERIALS WHERE MAT_KEY = @p0", key));
            // MAT_FACT was never typed; 1 is the value the new material gets without it.
            Assert.Equal(1m, Host.Sql("SELECT MAT_FACT FROM MATERIALS WHERE MAT_KEY = @p0", key));
            Assert.Equal("Oak veneer board", desc);
        }

        [Fact]
        public void Materials_KeyWithIllegalCharacters_IsAskedAgain_AndNothingSaved()
        {
            // Spaces make the key illegal; the tick suffix keeps it unique all the same.
            string key = "VL OAK " + DateTime.Now.Ticks % 100000000;

            var shown = Open("btnMaterials", form => Field<ToolStripButton>(form, "btnNew").PerformClick(), Key(key));

            // Key holds one key, so after the refusal box the input box shown again goes
            // unanswered; shown[3] is the refusal box, checked by a word of its text.
            Shown(new[] { "FormData", "FormMaterials", "Form", "MessageBox", "Form" }, shown);
            Assert.Contains("nedovoljene znake", shown[3]);
            Assert.Equal(0L, Host.Sql("SELECT COUNT(*) FROM MATERIALS WHERE MAT_KEY = @p0", key.ToUpper()));
        }

        [Fact]
        public void Materials_TranslationCancelled_KeepsTheTypedDescriptionToSaveOnClosing()
        {
            string key = "VL-TR" + DateTime.Now.Ticks % 100000000;
            AddMaterials(key);
            // The record-changed question's text, looked up as the program looks it up; passed as
            // yes, it names the box that is answered Yes when the screen closes.
            string changed = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.RecordChanged", "Podatek je spremenjen. Ali želite shraniti spremembe?");

            // The user types a description, presses Ctrl+P in it and cancels the translations; the screen closed, the change is saved (Yes).
            var shown = Open("btnMaterials", form =>
            {
                var list = Field<BindingSource>(form, "mATERIALSBindingSource");
                // Find gives the index of the row with this key, and setting Position makes that
                // row current.
                list.Position = list.Find("MAT_KEY", key);
                Field<TabControl>(form, "tabControlMaterials").SelectedTab = Field<TabPage>(form, "tabPageOsnPodatki");
                Application.DoEvents();
                var desc = Field<TextBox>(form, "textMAT_DESC");
                Type(desc, "Oak veneer board");
                // Focus puts the description box in line for the keys that xdotool sends to the
                // window.
                desc.Focus();
                // Ctrl+P pressed on the X server; P's key-down reaches this handler after the screen's (its dialog closed).
                bool pressed = false;
                desc.KeyDown += (o, e) => pressed |= e.KeyCode == Keys.P;
                // xdotool sends a real Ctrl+P to the screen's window handle through the X server;
                // with UseShellExecute false it is started directly as a program.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("xdotool", "key --window " + form.Handle + " ctrl+p") { UseShellExecute = false });
                // Messages are pumped every 10 ms for up to 20 seconds so that the key events are
                // dispatched; the loop ends as soon as pressed is set.
                for (var until = DateTime.Now.AddSeconds(20); !pressed && DateTime.Now < until; System.Threading.Thread.Sleep(10)) Application.DoEvents();
                Assert.True(pressed, "Ctrl+P did not arrive");
            }, null, changed);

            // The translation screen that Ctrl+P opened has no answer and is cancelled; the
            // MessageBox is the record-changed question on closing, answered Yes through changed.
            Shown(new[] { "FormData", "FormMaterials", "FormTranslateMaterials", "MessageBox" }, shown);
            Assert.Equal("Oak veneer board", Host.Sql("SELECT MAT_DESC FROM MATERIALS WHERE MAT_KEY = @p0", key));
        }

        [Fact]
        public void Orders_NewOffer_IsSavedAsAnOrder()
        {
            // "VL-" plus up to eight tick digits, the key the input box is given for the new
            // order.
            string key = "VL-" + DateTime.Now.Ticks % 100000000;

            // In the CAD host the screen hides its New button (one order a drawing); its handler
            // is what that button runs.
            var shown = Open("btnOrders", form =>
            {
                ((MelbeMex.FormOrders)form).btnNew_Click(null, null);
                // The order's header page, as a user opens it.
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPonDelNalog");
                // Lets the page switch finish before anything is typed on it.
                Application.DoEvents();
                Type(Field<TextBox>(form, "textOR_ORDER_NR"), "NAR-2611-B");
                Type(Field<TextBox>(form, "textOR_WORK_LEADER"), "VL-MIHA");
                // OnClick is invoked directly because Button.PerformClick does nothing when the
                // button cannot be selected, whereas OnClick raises Click regardless.
                typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Button>(form, "btnSave"), new object[] { EventArgs.Empty });
            }, Key(key));

            // The "Form" is the input box for the new order's key, answered by Key.
            Shown(new[] { "FormData", "FormOrders", "Form" }, shown);
            Assert.Equal("NAR-2611-B", Host.Sql("SELECT OR_ORDER_NR FROM ORDERS WHERE OR_KEY = @p0", key));
            Assert.Equal("VL-MIHA", Host.Sql("SELECT OR_WORK_LEADER FROM ORDERS WHERE OR_KEY = @p0", key));
        }

        [Fact]
        public void Orders_WithNoSavedLayout_OpensAtItsMinimumSize()
        {
            // No layout saved by an earlier opening.
            File.Delete(Path.Combine(MelbeMex.Global.Params.IniPath, "FormOrders.xml"));
            // Captured inside work while the screen is open, asserted once it has closed.
            System.Drawing.Size size = default, min = default;
            System.Drawing.Rectangle client = default, grid = default;

            var shown = Open("btnOrders", form =>
            {
                size = form.Size;
                min = form.MinimumSize;
                client = form.ClientRectangle;
                var dgv = Field<DataGridView>(form, "dgvORPOSMAT");
                // The grid's client rectangle is taken to screen coordinates and back into the
                // form's, so it can be compared directly with the form's client rectangle.
                grid = form.RectangleToClient(dgv.RectangleToScreen(dgv.ClientRectangle));
            });

            Shown(new[] { "FormData", "FormOrders" }, shown);
            // Width and height are each checked against the minimum: a size of 800 by 600 against
            // a minimum of 900 by 500 fails on the width.
            Assert.True(size.Width >= min.Width && size.Height >= min.Height, size + " < " + min);
            // The order list and the first page's grid beside it are whole.
            Assert.True(client.Contains(grid), grid + " outside " + client);
        }

        [Fact]
        public void MatOrders_NewOrderWithALine_IsSavedAndShownAgain()
        {
            string mat = "VL-MO" + DateTime.Now.Ticks % 100000000;
            // The counter is seeded from the ticks plus one, so it is never 0: ticks ending in
            // 123456 give 123457. A fresh number each run gives the new order a key earlier runs
            // did not use.
            Host.Sql("UPDATE OR INSERT INTO SETTINGS (SET_KEY, SET_VAL) VALUES ('MatOrderNextNr', @p0) MATCHING (SET_KEY)", (DateTime.Now.Ticks % 1000000 + 1).ToString());
            // The key the saved order is expected under, derived from the counter just seeded.
            string key = "X" + MelbeMex.SettingsData.GetNextDocNr(MelbeMex.SettingsData.DocNumberTypes.MatOrder);
            // MAT_O_UN gives the material an order unit; this is the material the line's lookup is
            // answered with.
            Host.Sql("INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_O_UN) VALUES (@p0, 'Oak board', 'm2')", mat);

            var shown = Open("btnMatOrder", form =>
            {
                // The order header is created and saved before its line is added.
                Field<ToolStripButton>(form, "btnNewToolStrip").PerformClick();
                Type(Field<TextBox>(form, "textMO_TEXT"), "Oak for kitchen Novak");
                Field<ToolStripButton>(form, "btnSave").PerformClick();
                // New line opens the material lookup, which Lookup(mat) answers.
                Field<ToolStripButton>(form, "btnNewMatOrderDet").PerformClick();
                // The quantity typed into the new line, then saved.
                var lines = Field<DataGridView>(form, "dgvMATORDERDET");
                // The current row is the line just added; its quantity cell is addressed by the
                // designer's column name.
                lines.CurrentCell = lines.CurrentRow.Cells["mODQTYDataGridViewTextBoxColumn"];
                lines.BeginEdit(true);
                lines.EditingControl.Text = "7.5";
                lines.EndEdit();
                // The lines have a save button of their own, apart from the header's.
                Field<ToolStripButton>(form, "btnSaveMatOrderDet").PerformClick();
            }, Lookup(mat));

            // FormLookup is the material pick for the new line; no other dialog appears.
            Shown(new[] { "FormData", "FormMatOrder", "FormLookup" }, shown);
            Assert.Equal("Oak for kitchen Novak", Host.Sql("SELECT MO_TEXT FROM MATORDER WHERE MO_KEY = @p0", key));
            // The typed 7.5 arrives in the database as decimal 7.5.
            Assert.Equal(7.5m, Host.Sql("SELECT MOD_QTY FROM MATORDERDET WHERE MOD_MO_KEY = @p0 AND MOD_MAT = @p1", key, mat));

            // Opened again, the screen lists the order with its line.
            string text = null, line = null;
            // A second run of DATA, so what is read comes from the database and not from the first
            // screen's memory.
            shown = Open("btnMatOrder", form =>
            {
                var orders = Field<BindingSource>(form, "mATORDERBindingSource");
                orders.Position = orders.Find("MO_KEY", key);
                text = Field<TextBox>(form, "textMO_TEXT").Text;
                // The detail binding source follows the current order, so its Current is that
                // order's line.
                var current = (System.Data.DataRowView)Field<BindingSource>(form, "mATORDERDETBindingSource").Current;
                line = current["MOD_MAT"] + " " + current["MOD_QTY"];
            });
            Shown(new[] { "FormData", "FormMatOrder" }, shown);
            Assert.Equal("Oak for kitchen Novak", text);
            Assert.Equal(mat + " 7.5", line);
        }

        /// <summary>
        /// A screen of records with lines, worked step by step: a key picks that record in the list (on
        /// the list's tab) and double-clicks it, which opens its lines; a number clicks that line.
        /// Returns the lines (material and quantity) shown after each pick.
        /// </summary>
        private static List<string> Picked(Form form, int listTab, string list, string lines, string key, string mat, string qty, params object[] steps)
        {
            // One entry is read per key step and none per line step: the steps (A, 1, B, A) give
            // three entries.
            var read = new List<string>();
            var listGrid = Field<DataGridView>(form, list);
            var linesGrid = Field<DataGridView>(form, lines);
            foreach (object step in steps)
            {
                if (step is int)
                {
                    // The first visible cell is used because a hidden cell cannot be made current.
                    linesGrid.CurrentCell = linesGrid.Rows[(int)step].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    continue;
                }
                // Each key step starts by selecting the list's tab by index.
                Field<TabControl>(form, "tabControl1").SelectedIndex = listTab;
                Application.DoEvents();
                // Equals compares the bound key with the step object, so a step must have the
                // column's type; Single fails when no row, or more than one, matches.
                listGrid.CurrentCell = listGrid.Rows.Cast<DataGridViewRow>().Single(r => ((System.Data.DataRowView)r.DataBoundItem)[key].Equals(step)).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // The double-click handler is called by name with a null sender and null
                // arguments, so it must do its work without them.
                form.GetType().GetMethod(list + "_CellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, null });
                Application.DoEvents();
                // Read after DoEvents, once the lines grid shows the picked record's lines.
                read.Add(Lines(linesGrid, mat, qty));
            }
            return read;
        }

        /// <summary>The lines a grid shows (material and quantity).</summary>
        private static string Lines(DataGridView lines, string mat, string qty)
        {
            // The new-row placeholder has no bound record and is left out; a record without lines
            // gives an empty string.
            return string.Join(", ", lines.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => ((System.Data.DataRowView)r.DataBoundItem)[mat] + " " + ((System.Data.DataRowView)r.DataBoundItem)[qty]));
        }

        /// <summary>
        /// A receipt's or debiting's lines (Picked), then a line added in their grid's new row as a user adds it: the key
        /// cell entered, F9 in its editor (the lookup is answered), the quantity typed, save clicked. Returns the lines
        /// shown before and after.
        /// </summary>
        private static List<string> AddLine(Form form, int listTab, string key, string qty, string save)
        {
            // The lines read as the record is picked become the first entry.
            var read = Picked(form, listTab, "dgvMATERIALDOC", "dgvMATERIALDOCLINE", "MD_KEY", "MDL_MAT_KEY", "MDL_QTY", key);
            var grid = Field<DataGridView>(form, "dgvMATERIALDOCLINE");
            // Making the new row's key cell current is expected to open its editor; the assertion
            // checks for it before F9 is sent and names the cell if it is missing.
            grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["MDL_MAT_KEY"];
            Assert.True(grid.EditingControl != null, "not in edit: " + grid.CurrentCell.OwningColumn.Name + " of row " + grid.CurrentCell.RowIndex);
            // The row is noted now because, once the lookup fills it, the new row becomes a line
            // and a fresh placeholder appears below it.
            int row = grid.CurrentCell.RowIndex;
            // F9 reaches the editor through OnPreviewKeyDown and opens the material lookup that
            // the caller's Lookup answers.
            typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid.EditingControl, new object[] { new PreviewKeyDownEventArgs(Keys.F9) });
            grid.CurrentCell = grid.Rows[row].Cells["MDL_QTY"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = qty;
            grid.EndEdit();
            // save names the button: btnSaveLine on receipts, btnSave on debitings.
            Field<ToolStripButton>(form, save).PerformClick();
            read.Add(Lines(grid, "MDL_MAT_KEY", "MDL_QTY"));
            return read;
        }

        [Fact]
        public void MatOrders_MovedFromALaterLine_ToOneWithFewerLines_ShowsItsOwnLines()
        {
            // A and B are appended to this key for the two orders.
            string key = "VL" + DateTime.Now.Ticks % 100000000;
            foreach (string order in new[] { key + "A", key + "B" })
                Host.Sql("INSERT INTO MATORDER (MO_KEY, MO_DATE, MO_TEXT) VALUES (@p0, @p1, 'Doors Kranjc')", order, DateTime.Now);
            // A's two lines carry MOD_IDX 1 and 2, and B's single line carries 1.
            Host.Sql("INSERT INTO MATORDERDET (MOD_ID, MOD_MO_KEY, MOD_MAT, MOD_QTY, MOD_IDX) VALUES (GEN_ID(MATORDERDET_ID_GEN, 1), @p0, 'VL-BEECH', 3, 1)", key + "A");
            Host.Sql("INSERT INTO MATORDERDET (MOD_ID, MOD_MO_KEY, MOD_MAT, MOD_QTY, MOD_IDX) VALUES (GEN_ID(MATORDERDET_ID_GEN, 1), @p0, 'VL-OAK', 2, 2)", key + "A");
            Host.Sql("INSERT INTO MATORDERDET (MOD_ID, MOD_MO_KEY, MOD_MAT, MOD_QTY, MOD_IDX) VALUES (GEN_ID(MATORDERDET_ID_GEN, 1), @p0, 'VL-ASH', 1, 1)", key + "B");

            // The first order's second line clicked, then the order with one line picked, and back.
            List<string> read = null;
            // Line step 1 makes A's second line current before B, which has only row 0, is picked;
            // then A is picked again.
            var shown = Open("btnMatOrder", form => read = Picked(form, 0, "dgvMATORDER", "dgvMATORDERDET", "MO_KEY", "MOD_MAT", "MOD_QTY", key + "A", 1, key + "B", key + "A"));

            Shown(new[] { "FormData", "FormMatOrder" }, shown);
            // One entry for each of the three key steps.
            Assert.Equal(new[] { "VL-BEECH 3, VL-OAK 2", "VL-ASH 1", "VL-BEECH 3, VL-OAK 2" }, read);
        }

        [Fact]
        public void MatOrders_DeletedOrder_TakesItsLinesAlong()
        {
            string key = "VL" + DateTime.Now.Ticks % 100000000;
            Host.Sql("INSERT INTO MATORDER (MO_KEY, MO_DATE, MO_TEXT) VALUES (@p0, @p1, 'Doors Kranjc')", key, DateTime.Now);
            Host.Sql("INSERT INTO MATORDERDET (MOD_ID, MOD_MO_KEY, MOD_MAT, MOD_QTY, MOD_IDX) VALUES (GEN_ID(MATORDERDET_ID_GEN, 1), @p0, 'VL-BEECH', 3, 1)", key);

            var shown = Open("btnMatOrder", form =>
            {
                var orders = Field<BindingSource>(form, "mATORDERBindingSource");
                // The order to delete is made current; btnDelete acts on it.
                orders.Position = orders.Find("MO_KEY", key);
                Field<ToolStripButton>(form, "btnDelete").PerformClick();
            }, null, "Ali ste prepričani, da želite izbrisati zapis " + key + " iz tabele  Naročanje materialov?");

            // MessageBox is the delete question, answered Yes through the text passed to Open.
            Shown(new[] { "FormData", "FormMatOrder", "MessageBox" }, shown);
            Assert.Equal(0L, Host.Sql("SELECT COUNT(*) FROM MATORDER WHERE MO_KEY = @p0", key));
            // No lines remain under the deleted order's key.
            Assert.Equal(0L, Host.Sql("SELECT COUNT(*) FROM MATORDERDET WHERE MOD_MO_KEY = @p0", key));
        }

        [Fact]
        public void MatOrders_OKWithYes_WhenTheSaveFails_StaysOpenWithTheEdit()
        {
            string key = "VL" + DateTime.Now.Ticks % 100000000;
            Host.Sql("INSERT INTO MATORDER (MO_KEY, MO_DATE, MO_TEXT) VALUES (@p0, @p1, 'Doors Kranjc')", key, DateTime.Now);
            string changed = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.RecordChanged", "Podatek je spremenjen. Ali želite shraniti spremembe?");
            // Visible is recorded after the failed OK and again after Close.
            var stayed = new List<bool>();

            // The user types a text with an arrow, which the database's character set lacks, clicks OK and saves (Yes):
            // the save fails. The screen stays open, and again when closed and saved (Yes); the arrow taken out, OK saves.
            var shown = Open("btnMatOrder", form =>
            {
                Picked(form, 0, "dgvMATORDER", "dgvMATORDERDET", "MO_KEY", "MOD_MAT", "MOD_QTY", key);
                Type(Field<TextBox>(form, "textMO_TEXT"), "Doors Kranjc \u2192 oak");
                Field<ToolStripButton>(form, "btnOK").PerformClick();
                // True here means the failed save kept the screen open after OK.
                stayed.Add(form.Visible);
                form.Close();
                // Close asks again, the save fails again, and the screen stays open.
                stayed.Add(form.Visible);
                // Without the arrow the text fits the character set, so the last OK saves.
                Type(Field<TextBox>(form, "textMO_TEXT"), "Doors Kranjc, oak");
                Field<ToolStripButton>(form, "btnOK").PerformClick();
            }, null, changed);

            Assert.True(stayed.SequenceEqual(new[] { true, true }), string.Join(" | ", shown));
            // Question entries keep their text and the others only their type: question and error
            // box after OK, question and error box after Close, and the final question, after
            // which the save succeeds; seven entries in all.
            Assert.Equal(new[] { "FormData", "FormMatOrder", "MessageBox: " + changed, "MessageBox", "MessageBox: " + changed, "MessageBox", "MessageBox: " + changed },
                shown.Select(s => s.StartsWith("MessageBox: " + changed) ? s : s.Split(':')[0]));
            // Only the text without the arrow reached the database.
            Assert.Equal("Doors Kranjc, oak", Host.Sql("SELECT MO_TEXT FROM MATORDER WHERE MO_KEY = @p0", key));
        }

        [Fact]
        public void MatOrders_PrintedForOneOfTwoSuppliers_OrdersOnlyThatSuppliersLines()
        {
            // Two suppliers, the one's key inside the other's; the first line already ordered, so Print orders at once.
            string key = "VL" + DateTime.Now.Ticks % 100000000, supp = "VLS" + key;
            // Order key and supplier key are tick-based; supp + "X" begins with supp.
            Host.Sql("INSERT INTO MATORDER (MO_KEY, MO_DATE, MO_TEXT) VALUES (@p0, @p1, 'Doors Kranjc')", key, DateTime.Now);
            // The first line has status 2, the one already ordered; the second line, with status
            // 0, is open.
            Host.Sql("INSERT INTO MATORDERDET (MOD_ID, MOD_MO_KEY, MOD_MAT, MOD_QTY, MOD_IDX, MOD_SUPP, MOD_STATUS) VALUES (GEN_ID(MATORDERDET_ID_GEN, 1), @p0, 'VL-BEECH', 3, 1, @p1, 2)", key, supp + "X");
            Host.Sql("INSERT INTO MATORDERDET (MOD_ID, MOD_MO_KEY, MOD_MAT, MOD_QTY, MOD_IDX, MOD_SUPP, MOD_STATUS) VALUES (GEN_ID(MATORDERDET_ID_GEN, 1), @p0, 'VL-OAK', 2, 2, @p1, 0)", key, supp);

            // Both lines selected, the first line's supplier chosen: its order previewed holds its line alone; then Print.
            int previewed = 0;
            var shown = Open("btnMatOrder", form =>
            {
                // The order is picked and its first line made current.
                Picked(form, 0, "dgvMATORDER", "dgvMATORDERDET", "MO_KEY", "MOD_MAT", "MOD_QTY", key, 0);
                // Every real line is selected and the placeholder left out.
                foreach (DataGridViewRow row in Field<DataGridView>(form, "dgvMATORDERDET").Rows) row.Selected = !row.IsNewRow;
                Field<Button>(form, "btnPreview").PerformClick();
                // The rows in the report's MatOrderData source after the preview: one, the chosen
                // supplier's line.
                previewed = Field<FastReport.Report>(form, "report1").GetDataSource("MatOrderData").Table.Rows.Count;
                // Print shows the supplier choice again and then a preview, as the expected list
                // below records.
                Field<Button>(form, "btnPrint").PerformClick();
            }, f =>
            {
                // The custom box is answered by pressing the button with this text.
                if (f is MelbeMex.CustomMessageBoxMatOrder) { Answer.Press(f, "Naročilo"); return true; }
                if (!(f is MelbeMex.FormShowSupplier)) return false;
                var list = Answer.Controls(f).OfType<CheckedListBox>().Single();
                // FindIndex over the item texts finds the chosen supplier's entry; since supp is a
                // prefix of supp + "X", the match includes the space after the key.
                list.SetItemChecked(list.Items.Cast<string>().ToList().FindIndex(i => i.StartsWith(supp + "X ")), true);
                Answer.Press(f, "OK");
                return true;
            });

            // Preview shows the supplier choice, the custom box and a preview form; Print shows
            // the supplier choice and a preview form.
            Shown(new[] { "FormData", "FormMatOrder", "FormShowSupplier", "CustomMessageBoxMatOrder", "PreviewForm", "FormShowSupplier", "PreviewForm" }, shown);
            Assert.Equal(1, previewed);
            // Each line as supplier, status and batch number in MOD_IDX order: the chosen
            // supplier's line has status 2 and batch 1, while the other line stays at status 0
            // with no batch, shown as "-".
            Assert.Equal(supp + "X 2 1, " + supp + " 0 -", Host.Sql("SELECT LIST(MOD_SUPP || ' ' || MOD_STATUS || ' ' || COALESCE(MOD_BATCH_NR, '-'), ', ') FROM (SELECT * FROM MATORDERDET WHERE MOD_MO_KEY = @p0 ORDER BY MOD_IDX)", key));
        }

        /// <summary>The list's position, then those of its records whose field starts with key (in key order).</summary>
        private static string Listed(BindingSource list, string field, string key)
        {
            // With no record listed Position is -1, so the result reads "-1: "; other tests'
            // records are left out by the key prefix.
            return list.Position + ": " + string.Join(", ", list.List.Cast<System.Data.DataRowView>().Select(r => r[field].ToString()).Where(k => k.StartsWith(key)).OrderBy(k => k));
        }

        [Fact]
        public void MatOrders_MonthTabsToAnEmptyMonthAndBack_ListTheMonthsOrders_TheFirstCurrent()
        {
            // Orders alone in their year, in December: January lists none.
            string key = "VM" + DateTime.Now.Ticks % 100000000;
            // The fixed date puts both orders on the year tab and month tab the test selects.
            foreach (string order in new[] { key + "A", key + "B" })
                Host.Sql("INSERT INTO MATORDER (MO_KEY, MO_DATE, MO_TEXT) VALUES (@p0, '2019-12-10', 'Doors Kranjc')", order);
            var read = new List<string>();

            var shown = Open("btnMatOrder", form =>
            {
                var years = Field<TabControl>(form, "tabControlFirst");
                var months = Field<TabControl>(form, "tabControlSecond");
                // TabPages[name] finds the year page by its Name.
                years.SelectedTab = years.TabPages["2019"];
                foreach (string month in new[] { "1", "12", "tabPageAll4" })
                {
                    // Month pages are named by their number; tabPageAll4 is the last page visited,
                    // listing both orders again.
                    months.SelectedTab = months.TabPages[month];
                    Application.DoEvents();
                    read.Add(Listed(Field<BindingSource>(form, "mATORDERBindingSource"), "MO_KEY", key));
                }
            });

            Shown(new[] { "FormData", "FormMatOrder" }, shown);
            // The empty month gives position -1; the month of the orders and tabPageAll4 both list
            // the two orders with the first, index 0, current.
            Assert.Equal(new[] { "-1: ", "0: " + key + "A, " + key + "B", "0: " + key + "A, " + key + "B" }, read);
        }

        /// <summary>The base-data screens (TableEditForm): Add, the fields typed, Save.</summary>
        private List<string> AddRecord(string button, params string[] fieldsAndValues)
        {
            return Open(button, form =>
            {
                var navigator = Answer.Controls(form).OfType<BindingNavigator>().Single();
                navigator.AddNewItem.PerformClick();
                // The arguments come in pairs: ("PR_KEY", key, "PR_DESC", "Kitchen Novak") sets
                // textPR_KEY and then textPR_DESC; an odd count would index past the end.
                for (int i = 0; i < fieldsAndValues.Length; i += 2)
                    Answer.Controls(form).OfType<TextBox>().Single(t => t.Name == "text" + fieldsAndValues[i]).Text = fieldsAndValues[i + 1];
                // Save is found among the navigator's items, not as a field of the form.
                navigator.Items.OfType<ToolStripButton>().Single(b => b.Name == "btnSave").PerformClick();
            });
        }

        [Fact]
        public void Projects_NewProject_IsSaved()
        {
            string key = "VLP" + DateTime.Now.Ticks % 1000000;
            // COUNT(*) comes back as a boxed long, cast before it is compared below.
            object before = Host.Sql("SELECT COUNT(*) FROM PROJECTS");

            var shown = AddRecord("btnProjects", "PR_KEY", key, "PR_DESC", "Kitchen Novak");

            Shown(new[] { "FormData", "FormProjects" }, shown);
            Assert.Equal("Kitchen Novak", Host.Sql("SELECT PR_DESC FROM PROJECTS WHERE PR_KEY = @p0", key));
            // A new row, not the current one renamed.
            Assert.Equal((long)before + 1, Host.Sql("SELECT COUNT(*) FROM PROJECTS"));
        }

        [Fact]
        public void Projects_ClosedWithoutEdits_AsksNothing()
        {
            string key = "VLQ" + DateTime.Now.Ticks % 1000000;
            // A record with an empty field and one with values, so the boxes show both.
            Host.Sql("INSERT INTO PROJECTS (PR_KEY, PR_DESC) VALUES (@p0, NULL)", key + "A");
            // A has PR_DESC NULL and B has values, so the boxes show an empty field and then
            // filled ones.
            Host.Sql("INSERT INTO PROJECTS (PR_KEY, PR_DESC, PR_DATE) VALUES (@p0, 'Bath Kranjc', '2026-03-01')", key + "B");

            // The save question, should it come, is answered Yes (a cancel keeps the screen open).
            var shown = Open("btnProjects", form =>
            {
                var list = Answer.Controls(form).OfType<BindingNavigator>().Single().BindingSource;
                // A, then B: the move off the record with the empty field must not mark it
                // changed.
                list.Position = list.Find("PR_KEY", key + "A");
                Application.DoEvents();
                list.Position = list.Find("PR_KEY", key + "B");
                Application.DoEvents();
            }, null, "Shranim spremembe?");

            // No MessageBox entry: no save question was asked on closing.
            Shown(new[] { "FormData", "FormProjects" }, shown);
            // A's description is still NULL and not an empty string written back from its box.
            Assert.Equal(DBNull.Value, Host.Sql("SELECT PR_DESC FROM PROJECTS WHERE PR_KEY = @p0", key + "A"));
        }

        [Fact]
        public void Projects_YearTabsAndDescriptionSearch_ListWhatTheProjectsLookupLists()
        {
            string key = "VXP" + DateTime.Now.Ticks % 1000000;
            Host.Sql("INSERT INTO PROJECTS (PR_KEY, PR_DESC) VALUES (@p0, 'Hiša Jereb, Kranj')", key + "H");
            Host.Sql("INSERT INTO PROJECTS (PR_KEY, PR_DESC) VALUES (@p0, 'Datum test')", key + "I");
            Host.Sql("INSERT INTO PROJECTS (PR_KEY, PR_DESC, PR_DATE) VALUES (@p0, 'Datum test', '2026-03-14')", key + "S");
            var listed = new List<string[]>();

            // The tabs "2026", the one with no text and "Vsi" (tabPageAll5) in turn, then "Hi" typed into the description search.
            var shown = Open("btnProjects", form =>
            {
                var lookup = Field<MelbeMex.UcLookup>(form, "ucLookup1");
                var list = Answer.Controls(form).OfType<BindingNavigator>().Single().BindingSource;
                // The year page, the page whose Name is empty, then tabPageAll5.
                foreach (string tab in new[] { "2026", "", "tabPageAll5" })
                {
                    // Single by Name, so exactly one page must have that name.
                    lookup.tabControlFirst.SelectedTab = lookup.tabControlFirst.TabPages.Cast<TabPage>().Single(t => t.Name == tab);
                    Application.DoEvents();
                    listed.Add(list.Cast<System.Data.DataRowView>().Select(r => (string)r["PR_KEY"]).ToArray());
                }
                var box = Answer.Controls(lookup).OfType<TextBox>().Single(t => t.Name == "txtFilterDesc");
                box.Text = "Hi";
                // The description filter runs in the key-up handler, called here with the box as
                // sender.
                lookup.GetType().GetMethod("txtFilterDesc_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lookup, new object[] { box, new KeyEventArgs(Keys.I) });
                Application.DoEvents();
                listed.Add(list.Cast<System.Data.DataRowView>().Select(r => (string)r["PR_KEY"]).ToArray());
            });

            Shown(new[] { "FormData", "FormProjects" }, shown);
            // Of this test's projects: the dated one, all three twice, the one described "Hi..."; and as many as the database holds.
            var ours = new[] { key + "H", key + "I", key + "S" };
            // Each listing is reduced to this test's key suffixes, sorted and joined: a listing
            // holding key + "S", key + "H" and others gives "HS".
            Assert.Equal(new[] { "S", "HIS", "HIS", "H" }, listed.Select(l => string.Concat(l.Where(ours.Contains).OrderBy(k => k).Select(k => k.Substring(key.Length)))));
            // Each list length is checked against a database count; both sides are boxed longs, so
            // Assert.Equal compares values of the same type.
            Assert.Equal(new object[] { Host.Sql("SELECT COUNT(*) FROM PROJECTS WHERE EXTRACT(YEAR FROM PR_DATE) = 2026"), Host.Sql("SELECT COUNT(*) FROM PROJECTS"),
                Host.Sql("SELECT COUNT(*) FROM PROJECTS"), Host.Sql("SELECT COUNT(*) FROM PROJECTS WHERE PR_DESC LIKE '%Hi%'") }, listed.Select(l => (object)(long)l.Length));
        }

        /// <summary>The user double-clicks the grid's current row.</summary>
        private static void DoubleClick(DataGridView grid)
        {
            // Raises CellDoubleClick for the current cell, as the grid does on a user's
            // double-click.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, grid.CurrentCell.RowIndex) });
            Application.DoEvents();
        }

        [Fact]
        public void Projects_KeyTypedAndRowDoubleClicked_MoveToAndChooseTheProject()
        {
            string key = "VXK" + DateTime.Now.Ticks % 1000000;
            // The keys end DATI, DATS and HISA7, each described by itself.
            foreach (string k in new[] { "DATI", "DATS", "HISA7" })
                Host.Sql("INSERT INTO PROJECTS (PR_KEY, PR_DESC) VALUES (@p0, @p0)", key + k);
            string found = null, chosen = null;
            var result = DialogResult.None;

            // The key up to its "H" typed into the key search box; then the project ...DATS double-clicked.
            var shown = Open("btnProjects", form =>
            {
                var lookup = Field<MelbeMex.UcLookup>(form, "ucLookup1");
                var list = Answer.Controls(form).OfType<BindingNavigator>().Single().BindingSource;
                var box = Answer.Controls(lookup).OfType<TextBox>().Single(t => t.Name == "txtFilterCode");
                // key + "H" is a prefix of key + "HISA7" alone, so the search lands on that
                // project.
                box.Text = key + "H";
                lookup.GetType().GetMethod("txtFilterCode_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lookup, new object[] { box, new KeyEventArgs(Keys.H) });
                Application.DoEvents();
                // The project the key search made current.
                found = (string)((System.Data.DataRowView)list.Current)["PR_KEY"];
                list.Position = list.Find("PR_KEY", key + "DATS");
                Application.DoEvents();
                DoubleClick(lookup.dataGridView1);
                // The chosen key and DialogResult OK show that the double-click chose the project
                // and ended the screen.
                chosen = ((MelbeMex.FormProjects)form).SelectedPrKey;
                result = form.DialogResult;
            });

            Shown(new[] { "FormData", "FormProjects" }, shown);
            Assert.Equal(key + "HISA7", found);
            Assert.Equal(key + "DATS", chosen);
            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void Currencies_RowDoubleClicked_KeepsTheScreenOpenOnIt()
        {
            string key = "VXC" + DateTime.Now.Ticks % 1000000;
            Host.Sql("INSERT INTO CURRENCY (CUR_KEY, CUR_VAL) VALUES (@p0, 1.5)", key);
            string current = null;
            bool open = false;

            var shown = Open("btnCurrency", form =>
            {
                var list = Answer.Controls(form).OfType<BindingNavigator>().Single().BindingSource;
                list.Position = list.Find("CUR_KEY", key);
                Application.DoEvents();
                // Double-clicking the currency's row must leave the screen open on it.
                DoubleClick(Field<MelbeMex.UcLookup>(form, "ucLookup1").dataGridView1);
                current = (string)((System.Data.DataRowView)list.Current)["CUR_KEY"];
                // Visible is read straight after the double-click, while the screen would already
                // be closing if the double-click had closed it.
                open = form.Visible;
            });

            Shown(new[] { "FormData", "FormCurrency" }, shown);
            Assert.Equal(key, current);
            Assert.True(open);
        }

        [Fact]
        public void MatStock_StockTyped_IsSavedAgainAfterCorrecting_AndListedByItsTab()
        {
            string key = "VLS" + DateTime.Now.Ticks % 1000000;
            // key + "P", with a positive stock of 12, shares the prefix but must stay off the
            // negative tab.
            Host.Sql("INSERT INTO MATSTOCK (MST_MAT_KEY, MST_QTY) VALUES (@p0, 12)", key + "P");
            var listed = new List<string>();
            string read = null;
            bool inList = false;

            var shown = Open("btnMatStock", form =>
            {
                var navigator = Answer.Controls(form).OfType<BindingNavigator>().Single();
                var save = navigator.Items.OfType<ToolStripButton>().Single(b => b.Name == "btnSave");
                try
                {
                    navigator.AddNewItem.PerformClick();
                    // Type marks each box as changed; Box finds it by name.
                    Type(Box(form, "textMST_MAT_KEY"), key);
                    Type(Box(form, "textMST_QTY"), "-4");
                    Type(Box(form, "textMST_QTY_MIN"), "5");
                    // The first save inserts the new row.
                    save.PerformClick();
                    // The quantity corrected and saved again (the new row is found by the id the database gave it).
                    Type(Box(form, "textMST_QTY"), "-6");
                    // The second save, after the correction; the count of 1 below shows it updated
                    // the inserted row.
                    save.PerformClick();
                    // From the last row (the list holds a positive one) to the negative quantities' tab.
                    navigator.MoveLastItem.PerformClick();
                    var lookup = Field<MelbeMex.UcLookup>(form, "ucLookup1");
                    // The negative-stock page, found by its Name.
                    lookup.tabControlFirst.SelectedTab = lookup.tabControlFirst.TabPages["NegStock"];
                    Application.DoEvents();
                    // The keys the filtered list holds after the tab change.
                    listed.AddRange(navigator.BindingSource.List.Cast<System.Data.DataRowView>().Select(r => r["MST_MAT_KEY"].ToString()));
                }
                finally
                {
                    // A position past the listed rows is noted, the list shown whole and a failed save dropped, so the screen closes.
                    inList = navigator.BindingSource.Position < navigator.BindingSource.Count;
                    // Count was the filtered list's until now, so inList was compared before the
                    // filter was removed.
                    navigator.BindingSource.RemoveFilter();
                    navigator.BindingSource.CancelEdit();
                    // table is the screen's DataTable field; RejectChanges takes every row back to
                    // its last accepted state.
                    Field<System.Data.DataTable>(form, "table").RejectChanges();
                }
            });
            // A second run reads the saved row afresh.
            Open("btnMatStock", form =>
            {
                var list = Answer.Controls(form).OfType<BindingNavigator>().Single().BindingSource;
                list.Position = list.Find("MST_MAT_KEY", key);
                Application.DoEvents();
                // Quantity and minimum as the boxes show them, joined by a space.
                read = Box(form, "textMST_QTY").Text + " " + Box(form, "textMST_QTY_MIN").Text;
            });

            Shown(new[] { "FormData", "FormMatStock" }, shown);
            Assert.Equal(-6m, Host.Sql("SELECT MST_QTY FROM MATSTOCK WHERE MST_MAT_KEY = @p0", key));
            // One row only, so the second save updated rather than inserted.
            Assert.Equal(1L, Host.Sql("SELECT COUNT(*) FROM MATSTOCK WHERE MST_MAT_KEY = @p0", key));
            Assert.Contains(key, listed);
            Assert.DoesNotContain(key + "P", listed);
            Assert.True(inList, "the current row is one of those listed");
            // The boxes show four decimal places, stripped here: "-6.0000 5.0000" becomes "-6 5".
            Assert.Equal("-6 5", read.Replace(".0000", ""));
        }

        [Fact]
        public void Exports_NewExport_IsSavedWithTheIdTheDatabaseGives()
        {
            string key = "VLE" + DateTime.Now.Ticks % 1000000;
            string read = null;

            var shown = Open("btnExports", form =>
            {
                var navigator = Answer.Controls(form).OfType<BindingNavigator>().Single();
                try
                {
                    navigator.AddNewItem.PerformClick();
                    Type(Box(form, "textEXP_NAME"), key);
                    // A verbatim string, so the backslashes are typed as they stand.
                    Type(Box(form, "textEXP_PATH"), @"c:\cnc\export");
                    Type(Box(form, "textEXP_EXTENSION"), "csv");
                    // The Save button is one of the navigator's items.
                    navigator.Items.OfType<ToolStripButton>().Single(b => b.Name == "btnSave").PerformClick();
                }
                finally
                {
                    // A failed save is dropped, so the screen closes without asking.
                    navigator.BindingSource.CancelEdit();
                    // Reverts whatever a failed save left in the table, as in the stock test.
                    Field<System.Data.DataTable>(form, "table").RejectChanges();
                }
            });
            // A second run, positioned on the export by its name, reads the boxes back.
            Open("btnExports", form =>
            {
                var list = Answer.Controls(form).OfType<BindingNavigator>().Single().BindingSource;
                list.Position = list.Find("EXP_NAME", key);
                Application.DoEvents();
                read = Box(form, "textEXP_PATH").Text + " " + Box(form, "textEXP_EXTENSION").Text;
            });

            Shown(new[] { "FormData", "FormExports" }, shown);
            Assert.Equal("csv", Host.Sql("SELECT EXP_EXTENSION FROM EXPORTS WHERE EXP_NAME = @p0", key));
            // Path and extension read back as typed.
            Assert.Equal(@"c:\cnc\export csv", read);
        }

        /// <summary>The one-table screens' box of a column (made when the table is read).</summary>
        private static TextBox Box(Form form, string name)
        {
            // Found among all controls by name, since these boxes exist only once the table has
            // been read.
            return Answer.Controls(form).OfType<TextBox>().Single(t => t.Name == name);
        }

        [Fact]
        public void Elements_NewElement_IsSavedWithWhatWasTyped()
        {
            // Elements A and C are inserted around the new key + "B".
            string key = "VL-EL" + DateTime.Now.Ticks % 100000000;
            // An element before and one after the new one: Mono's lookup grid scrolls to it.
            foreach (string k in new[] { key + "A", key + "C" })
                Host.Sql("INSERT INTO ELEMENTS (EL_KEY, EL_DESC, EL_ID) VALUES (@p0, @p1, (SELECT COALESCE(MAX(EL_ID), 0) + 1 FROM ELEMENTS))", k, "Side panel");

            var shown = Open("btnElements", form =>
            {
                Field<ToolStripButton>(form, "btnNew").PerformClick();
                Application.DoEvents();
                // DoEvents has let the new record bind before the description is typed.
                Type(Field<TextBox>(form, "textEL_DESC"), "Cabinet door left");
                // The last box typed in, still focused when Save is clicked.
                Field<TextBox>(form, "textEL_REMARK").Focus();
                Type(Field<TextBox>(form, "textEL_REMARK"), "Glass insert");
                // Save is clicked with the remarks box still focused, and its text must reach the
                // record all the same.
                Field<ToolStripButton>(form, "btnSave").PerformClick();
            }, Key(key + "B"));

            // The "Form" is the input box that New shows for the element's key.
            Shown(new[] { "FormData", "FormElements", "Form" }, shown);
            Assert.Equal("Cabinet door left", Host.Sql("SELECT EL_DESC FROM ELEMENTS WHERE EL_KEY = @p0", key + "B"));
            // The remark typed last was saved too.
            Assert.Equal("Glass insert", Host.Sql("SELECT EL_REMARK FROM ELEMENTS WHERE EL_KEY = @p0", key + "B"));
        }

        [Fact]
        public void Elements_DescriptionFilter_ListsOnlyTheMatchingElements()
        {
            // The descriptions are "Plinth " plus the element's key.
            string key = "VL-EF" + DateTime.Now.Ticks % 100000000;
            foreach (string k in new[] { key + "A", key + "B" })
                Host.Sql("INSERT INTO ELEMENTS (EL_KEY, EL_DESC, EL_ID) VALUES (@p0, @p1, (SELECT COALESCE(MAX(EL_ID), 0) + 1 FROM ELEMENTS))", k, "Plinth " + k);
            var listed = new List<string>();

            var shown = Open("btnElements", form =>
            {
                // Taken as a UserControl; the handler is found by name on its runtime type.
                var lookup = Field<UserControl>(form, "ucLookup1");
                var box = Answer.Controls(lookup).OfType<TextBox>().Single(t => t.Name == "txtFilterDesc");
                // B's full description, so only B matches.
                box.Text = "Plinth " + key + "B";
                lookup.GetType().GetMethod("txtFilterDesc_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lookup, new object[] { box, new KeyEventArgs(Keys.B) });
                Application.DoEvents();
                // Read from the binding source once the filter has run.
                listed.AddRange(Field<BindingSource>(form, "eLEMENTSBindingSource").Cast<System.Data.DataRowView>().Select(r => (string)r["EL_KEY"]));
            });

            Shown(new[] { "FormData", "FormElements" }, shown);
            Assert.Equal(new[] { key + "B" }, listed);
        }

        [Fact]
        public void Elements_ExtraMaterialEdited_IsSavedAndReadBack()
        {
            // Listed first (the screen opens at the first element), each with an extra material and an activity.
            string key = "0VL-EX" + DateTime.Now.Ticks % 100000000;
            // Elements key + "A" and key + "B", both pointing at the board material.
            AddElements(key, "Drawer ");
            AddMaterials("HINGE-35");
            foreach (string k in new[] { key + "A", key + "B" })
            {
                // Each element gets extra material HINGE-35 with quantity 2 and activity MONT with
                // factor 1.5.
                Host.Sql("INSERT INTO ELEMEXTRAMAT (EEM_EL_KEY, EEM_MAT_KEY, EEM_QTY) VALUES (@p0, 'HINGE-35', 2)", k);
                Host.Sql("INSERT INTO ELEMACT (EAC_EL_KEY, EAC_ACT_KEY, EAC_DIFF_FAC) VALUES (@p0, 'MONT', 1.5)", k);
            }
            object read = null;
            // The user picks the other element in the list, then this one, and opens its materials page.
            Func<Form, DataGridView> select = form =>
            {
                // B and then A, so that A becomes current through a real move even if it was
                // current on opening.
                var list = Field<BindingSource>(form, "eLEMENTSBindingSource");
                foreach (string k in new[] { key + "B", key + "A" })
                {
                    list.Position = list.Find("EL_KEY", k);
                    Application.DoEvents();
                }
                // The materials page holds the extra-materials grid.
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPageMaterial");
                Application.DoEvents();
                return Field<DataGridView>(form, "dgvELEMEXTRAMAT");
            };
            try
            {
                var shown = Open("btnElements", form =>
                {
                    var grid = select(form);
                    // The grid takes focus first, as a click gives it.
                    grid.Focus();
                    // Row 0's quantity cell, A's only extra material.
                    grid.CurrentCell = grid[grid.Columns["EEM_QTY"].Index, 0];
                    grid.BeginEdit(true);
                    Application.DoEvents();
                    grid.EditingControl.Text = "5";
                    // A D5 key-down through PreviewKeyDown marks the change; no EndEdit is called,
                    // so the save has to take the value from the open editor.
                    typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid.EditingControl, new object[] { new PreviewKeyDownEventArgs(Keys.D5) });
                    Field<ToolStripButton>(form, "btnSave").PerformClick();
                });
                // Reopened; read gets the first row's quantity as the grid shows it.
                shown.AddRange(Open("btnElements", form => read = select(form)["EEM_QTY", 0].Value));

                Shown(new[] { "FormData", "FormElements", "FormData", "FormElements" }, shown);
                // A's quantity is now 5.
                Assert.Equal(5m, Host.Sql("SELECT EEM_QTY FROM ELEMEXTRAMAT WHERE EEM_EL_KEY = @p0", key + "A"));
                // B's row, never edited, still has 2.
                Assert.Equal(2m, Host.Sql("SELECT EEM_QTY FROM ELEMEXTRAMAT WHERE EEM_EL_KEY = @p0", key + "B"));
                // Both elements still have their activities after the save.
                Assert.Equal(2L, Host.Sql("SELECT COUNT(*) FROM ELEMACT WHERE EAC_EL_KEY STARTING WITH @p0", key));
                // The grid reads back decimal 5 after reopening.
                Assert.Equal(5m, read);
            }
            finally
            {
                // Listed first, they would be every later opening's first element.
                RemoveElements(key);
            }
        }

        [Fact]
        public void Elements_MovedToAnElementWithNoExtraMaterialsAndBack_ShowsEachOnesRows()
        {
            // Listed first (the screen opens at the first element): A with two extra materials, B with none.
            string key = "0VL-EM" + DateTime.Now.Ticks % 100000000;
            AddElements(key, "Door ");
            // The extra materials are materials (the grid checks them).
            AddMaterials("VL-KNOB", "VL-CATCH");
            // Element A gets both materials, quantity 2 each; B gets none.
            foreach (string m in new[] { "VL-KNOB", "VL-CATCH" })
                Host.Sql("INSERT INTO ELEMEXTRAMAT (EEM_EL_KEY, EEM_MAT_KEY, EEM_QTY) VALUES (@p0, @p1, 2)", key + "A", m);
            var rows = new List<string>();
            try
            {
                var shown = Open("btnElements", form =>
                {
                    var list = Field<BindingSource>(form, "eLEMENTSBindingSource");
                    var grid = Field<DataGridView>(form, "dgvELEMEXTRAMAT");
                    // The materials page stays open through all the picks.
                    Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPageMaterial");
                    // The user picks them in turn with the materials page open.
                    foreach (string k in new[] { key + "A", key + "B", key + "A" })
                    {
                        list.Position = list.Find("EL_KEY", k);
                        Application.DoEvents();
                        // Entries such as "A:VL-KNOB,VL-CATCH": the key's suffix, then the
                        // material keys of the real rows.
                        rows.Add(k.Substring(key.Length) + ":" + string.Join(",", grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["EEM_MAT_KEY"].Value)));
                    }
                });

                Shown(new[] { "FormData", "FormElements" }, shown);
                // B's entry is "B:", with none of A's rows left in the grid.
                Assert.Equal(new[] { "A:VL-KNOB,VL-CATCH", "B:", "A:VL-KNOB,VL-CATCH" }, rows);
            }
            finally
            {
                // Listed first, they would be every later opening's first element.
                RemoveElements(key);
            }
        }

        [Fact]
        public void Elements_SavedAndMovedToAnotherAndBack_KeepTheirActivity()
        {
            // Listed first (the screen opens at the first element): A with an activity and an extra material, B with none.
            string key = "0VL-EA" + DateTime.Now.Ticks % 100000000;
            // Elements A and B as AddElements makes them, with the board.
            AddElements(key, "Door ");
            // The activity is upserted so that the grid has a description to show for it.
            Host.Sql("UPDATE OR INSERT INTO ACTIVITIES (ACT_KEY, ACT_DESC) VALUES ('VL-MONT', 'Montaža') MATCHING (ACT_KEY)");
            Host.Sql("INSERT INTO ELEMACT (EAC_EL_KEY, EAC_ACT_KEY, EAC_DIFF_FAC) VALUES (@p0, 'VL-MONT', 1.5)", key + "A");
            Host.Sql("INSERT INTO ELEMEXTRAMAT (EEM_EL_KEY, EEM_MAT_KEY, EEM_QTY) VALUES (@p0, 'VL-BOARD18', 2)", key + "A");
            var rows = new List<string>();
            try
            {
                var shown = Open("btnElements", form =>
                {
                    var list = Field<BindingSource>(form, "eLEMENTSBindingSource");
                    var grid = Field<DataGridView>(form, "dgvELEMACT");
                    Action<string> pick = k => { list.Position = list.Find("EL_KEY", key + k); Application.DoEvents(); };
                    Action read = () => rows.Add(string.Join(",", grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["EAC_ACT_KEY"].Value + " " + r.Cells["ACT_DESC"].Value)));
                    // Clicks the element screen's Save.
                    Action save = () => Field<ToolStripButton>(form, "btnSave").PerformClick();
                    // The user picks A, types its description and saves; then picks B and A again, and saves.
                    pick("A");
                    // The description is changed so that the save has something to store.
                    Type(Field<TextBox>(form, "textEL_DESC"), "Door with fittings");
                    save();
                    // Read after the first save.
                    read();
                    pick("B");
                    pick("A");
                    // Read again after moving to B and back, before the second save.
                    read();
                    save();
                });

                Shown(new[] { "FormData", "FormElements" }, shown);
                // The activity and its description are shown both times.
                Assert.Equal(new[] { "VL-MONT Montaža", "VL-MONT Montaža" }, rows);
                // The activity row survived both saves.
                Assert.Equal("VL-MONT", Host.Sql("SELECT EAC_ACT_KEY FROM ELEMACT WHERE EAC_EL_KEY = @p0", key + "A"));
                // The extra material is untouched.
                Assert.Equal("VL-BOARD18", Host.Sql("SELECT EEM_MAT_KEY FROM ELEMEXTRAMAT WHERE EEM_EL_KEY = @p0", key + "A"));
                // The typed description was saved.
                Assert.Equal("Door with fittings", Host.Sql("SELECT EL_DESC FROM ELEMENTS WHERE EL_KEY = @p0", key + "A"));
            }
            finally
            {
                // Listed first, they would be every later opening's first element.
                RemoveElements(key);
            }
        }

        [Fact]
        public void Elements_ExtraMaterialsAndCncLinesAdded_AreSavedAndShownAgain()
        {
            // Listed first (the screen opens at the first element): A with two extra materials and two CNC lines, B with none.
            string key = "0VL-EN" + DateTime.Now.Ticks % 100000000;
            // Both elements are built on the board material.
            AddElements(key, "Door ");
            // VL-HINGE is the material the lookups give.
            AddMaterials("VL-KNOB", "VL-CATCH", "VL-HINGE");
            foreach (string m in new[] { "VL-KNOB", "VL-CATCH" })
                Host.Sql("INSERT INTO ELEMEXTRAMAT (EEM_EL_KEY, EEM_MAT_KEY, EEM_QTY) VALUES (@p0, @p1, 2)", key + "A", m);
            foreach (string c in new[] { "BOHR", "NUT" })
                Host.Sql("INSERT INTO ELEMCNC (EC_EL_KEY, EC_COMMAND, EC_PARAM) VALUES (@p0, @p1, 'P1')", key + "A", c);
            var rows = new List<string>();
            try
            {
                var shown = Open("btnElements", form =>
                {
                    var list = Field<BindingSource>(form, "eLEMENTSBindingSource");
                    var mats = Field<DataGridView>(form, "dgvELEMEXTRAMAT");
                    var cnc = Field<DataGridView>(form, "dgvELEMCNC");
                    // The materials page is opened once for all the picks.
                    Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPageMaterial");
                    Action<string> pick = k => { list.Position = list.Find("EL_KEY", key + k); Application.DoEvents(); };
                    // The cell entered (a click) and typed in; a key press marks the change.
                    Action<DataGridView, int, string, string> type = (grid, row, column, text) =>
                    {
                        // Making the cell current opens its editor, whose text is then set.
                        grid.CurrentCell = grid[column, row];
                        grid.EditingControl.Text = text;
                        // An A key-down through PreviewKeyDown marks the change.
                        typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid.EditingControl, new object[] { new PreviewKeyDownEventArgs(Keys.A) });
                    };
                    foreach (string k in new[] { "B", "A" })
                    {
                        // On each element: an extra material by the lookup (F9 in the new row's key cell) and one typed,
                        // each with its quantity, and a CNC line typed; saved.
                        pick(k);
                        // The new row's key cell.
                        mats.CurrentCell = mats[mats.Columns["EEM_MAT_KEY"].Index, mats.NewRowIndex];
                        // F9 opens the lookup, answered with VL-HINGE.
                        typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(mats.EditingControl, new object[] { new PreviewKeyDownEventArgs(Keys.F9) });
                        // CurrentCellAddress.Y is the row the lookup just filled.
                        type(mats, mats.CurrentCellAddress.Y, "EEM_QTY", "3");
                        // A second material typed into the new row that follows it.
                        type(mats, mats.NewRowIndex, "EEM_MAT_KEY", "VL-KNOB");
                        type(mats, mats.CurrentCellAddress.Y, "EEM_QTY", "4");
                        // A CNC line typed into its grid's new row: the command, then the
                        // parameter in the same row.
                        type(cnc, cnc.NewRowIndex, "EC_COMMAND", "SAW");
                        type(cnc, cnc.CurrentCellAddress.Y, "EC_PARAM", "P9");
                        // Saved per element, B first, then A.
                        Field<ToolStripButton>(form, "btnSave").PerformClick();
                    }
                    // Then each picked again.
                    foreach (string k in new[] { "B", "A" })
                    {
                        pick(k);
                        // "0.##" drops trailing zeros, so 3.0000 shows as 3; each entry reads key
                        // suffix, materials, CNC lines.
                        rows.Add(k + ":" + string.Join(",", mats.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["EEM_MAT_KEY"].Value + " " + Convert.ToDecimal(r.Cells["EEM_QTY"].Value).ToString("0.##")))
                            + ":" + string.Join(",", cnc.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["EC_COMMAND"].Value + " " + r.Cells["EC_PARAM"].Value)));
                    }
                }, Lookup("VL-HINGE", "VL-HINGE"));

                // One lookup for each element's F9.
                Shown(new[] { "FormData", "FormElements", "FormLookup", "FormLookup" }, shown);
                // B gets the lookup's VL-HINGE 3, the typed VL-KNOB 4 and SAW P9; A keeps its own
                // rows and adds the same three.
                Assert.Equal(new[] { "B:VL-HINGE 3,VL-KNOB 4:SAW P9", "A:VL-KNOB 2,VL-CATCH 2,VL-HINGE 3,VL-KNOB 4:BOHR P1,NUT P1,SAW P9" }, rows);
                Func<string, string, object> stored = (sql, k) => Host.Sql(sql, key + k);
                // LIST joins with commas; the subqueries' ORDER BY EEM_IDX and EC_IDX puts the
                // rows in stored order, and quantities keep four decimal places.
                Assert.Equal(new object[] { "VL-HINGE 3.0000,VL-KNOB 4.0000", "VL-KNOB 2.0000,VL-CATCH 2.0000,VL-HINGE 3.0000,VL-KNOB 4.0000", "SAW P9", "BOHR P1,NUT P1,SAW P9" }, new[]
                {
                    stored("SELECT LIST(EEM_MAT_KEY || ' ' || EEM_QTY) FROM (SELECT EEM_MAT_KEY, EEM_QTY FROM ELEMEXTRAMAT WHERE EEM_EL_KEY = @p0 ORDER BY EEM_IDX)", "B"),
                    stored("SELECT LIST(EEM_MAT_KEY || ' ' || EEM_QTY) FROM (SELECT EEM_MAT_KEY, EEM_QTY FROM ELEMEXTRAMAT WHERE EEM_EL_KEY = @p0 ORDER BY EEM_IDX)", "A"),
                    stored("SELECT LIST(EC_COMMAND || ' ' || EC_PARAM) FROM (SELECT EC_COMMAND, EC_PARAM FROM ELEMCNC WHERE EC_EL_KEY = @p0 ORDER BY EC_IDX)", "B"),
                    stored("SELECT LIST(EC_COMMAND || ' ' || EC_PARAM) FROM (SELECT EC_COMMAND, EC_PARAM FROM ELEMCNC WHERE EC_EL_KEY = @p0 ORDER BY EC_IDX)", "A"),
                });
            }
            finally
            {
                // Listed first, they would be every later opening's first element.
                RemoveElements(key);
            }
        }

        [Fact]
        public void Elements_MovedToAnElementWithNoThicknessOnTheMaterialsPage_Closes()
        {
            // Listed first (the screen opens at the first element), as New makes them: no material, no thickness.
            string key = "0VL-EC" + DateTime.Now.Ticks % 100000000;
            // Elements with no material, so the thickness box of each is empty.
            foreach (string k in new[] { key + "A", key + "B" })
                Host.Sql("INSERT INTO ELEMENTS (EL_KEY, EL_DESC, EL_ID) VALUES (@p0, @p1, (SELECT COALESCE(MAX(EL_ID), 0) + 1 FROM ELEMENTS))", k, "Door " + k);
            try
            {
                // The user picks B in the list and opens its materials page (its thickness box empty), then closes the screen.
                var shown = Open("btnElements", form =>
                {
                    var list = Field<BindingSource>(form, "eLEMENTSBindingSource");
                    // B is made current before the materials page opens.
                    list.Position = list.Find("EL_KEY", key + "B");
                    Application.DoEvents();
                    Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPageMaterial");
                    Application.DoEvents();
                });

                // Only FormData and the screen: neither the move nor the close raised any message.
                Shown(new[] { "FormData", "FormElements" }, shown);
            }
            finally
            {
                // Listed first, they would be every later opening's first element.
                RemoveElements(key);
            }
        }

        [Fact]
        public void Orders_ExistingOrderEdited_ReadsBackAfterReopening()
        {
            // worker drops "VO" and the first two digits: "VO12345678" gives "W345678".
            string key = "VO" + DateTime.Now.Ticks % 100000000, worker = "W" + key.Substring(4);
            Host.Sql("INSERT INTO CUSTOMERS (CUST_KEY, CUST_NAME1) VALUES (@p0, 'Mizarstvo Kos')", key + "C");
            Host.Sql("INSERT INTO WORKERS (WORK_KEY, WORK_NAME1) VALUES (@p0, 'Janez Hribar')", worker);
            Host.Sql("INSERT INTO PROJECTS (PR_KEY, PR_DESC) VALUES (@p0, 'House Kos')", key + "P");
            // An order whose dates and statuses are preset; the test overwrites them.
            Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, '2026-01-05', 0, 0, 0)", key);
            // boxes and typed pair by index: boxes[i] is given typed[i].
            string[] boxes = { "textOR_CUST", "textOR_ORDER_NR", "textOR_WORK_LEADER", "textOR_WORK_OFFER", "txtOR_PROJECT", "textOR_DATE_OFF",
                "textOR_DATE_OR", "textOR_DATE_CON_OFF", "textOR_MEMO_CUST", "textOR_MEMO_PROD", "textOR_MEMO_END", "textOR_CALC_VAL", "textOR_PAY_COND" };
            string[] typed = { key + "C", "NAR-3104", worker, worker, key + "P", "03.02.2026", "04.02.2026", "05.02.2026", "Oak, oiled", "Edges 2 mm", "Mounted", "CALC-7", "30" };
            Action<Form> select = form =>
            {
                // PickOrder makes the order current and opens its header page.
                PickOrder(form, key);
                Application.DoEvents();
            };

            var shown = Open("btnOrders", form =>
            {
                select(form);
                // Each box typed as a user types it, marking the change.
                for (int i = 0; i < boxes.Length; i++) Type(Field<TextBox>(form, boxes[i]), typed[i]);
                // The delivery term is a date picker, so it is set through Value.
                Field<DateTimePicker>(form, "textOR_DATE_DEL_TERM").Value = new DateTime(2026, 3, 9);
                // The offer's second status button and the order's third are clicked.
                Field<RadioButton>(form, "rbOR_OFFER_STATUS2").PerformClick();
                Field<RadioButton>(form, "rbOR_ORDER_STATUS3").PerformClick();
                typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Button>(form, "btnSave"), new object[] { EventArgs.Empty });
            });
            string[] read = null;
            // Reopened and positioned again to read each box.
            shown.AddRange(Open("btnOrders", form =>
            {
                select(form);
                read = boxes.Select(b => Field<TextBox>(form, b).Text).ToArray();
            }));

            Shown(new[] { "FormData", "FormOrders", "FormData", "FormOrders" }, shown);
            // Every box reads back as typed, dates in the typed form.
            Assert.Equal(typed, read);
            string[] columns = { "OR_CUST", "OR_ORDER_NR", "OR_WORK_LEADER", "OR_WORK_OFFER", "OR_PROJECT", "OR_CALC_VAL", "OR_PAY_COND", "OR_DATE_OR", "OR_DATE_DEL_TERM", "OR_OFFER_STATUS", "OR_ORDER_STATUS" };
            // The second offer button stores 1 and the third order button 3; OR_PAY_COND's "30" is
            // stored as int 30; the order-date box's day.month.year text arrives as a date with
            // day and month in that order.
            Assert.Equal(new object[] { key + "C", "NAR-3104", worker, worker, key + "P", "CALC-7", 30, new DateTime(2026, 2, 4), new DateTime(2026, 3, 9), 1, 3 },
                columns.Select(c => Host.Sql("SELECT " + c + " FROM ORDERS WHERE OR_KEY = @p0", key)));
            // OR_MEMO_CUST is a blob, decoded as UTF-8 to compare.
            Assert.Equal("Oak, oiled", System.Text.Encoding.UTF8.GetString((byte[])Host.Sql("SELECT OR_MEMO_CUST FROM ORDERS WHERE OR_KEY = @p0", key)));
        }

        [Fact]
        public void Orders_NewPosition_IsSavedWithWhatWasTyped()
        {
            string key = "VQ" + DateTime.Now.Ticks % 100000000;
            Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, '2026-01-05', 0, 0, 0)", key);
            // Button's protected OnClick, invoked for each click below.
            var click = typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);

            Action<Form> select = form =>
            {
                // The header page first, where the order is made current; then the positions page.
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPonDelNalog");
                Application.DoEvents();
                ((MelbeMex.FormOrders)form).SetCurrentPosition(Field<BindingSource>(form, "oRDERSBindingSource").Find("OR_KEY", key));
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPozicije");
                Application.DoEvents();
            };

            var shown = Open("btnOrders", form =>
            {
                select(form);
                // New opens FormNewPosition. The answer below handles any dialog and puts P-7 into
                // its single box, so that dialog is expected to be the only one.
                click.Invoke(Field<Button>(form, "btnNewOrPosition"), new object[] { EventArgs.Empty });
                Type(Field<TextBox>(form, "textOP_POS_DESC"), "Kitchen wall unit");
                Type(Field<TextBox>(form, "textOP_NR_DELIVERY"), "DOB-44");
                // The positions have their own Save.
                click.Invoke(Field<Button>(form, "btnSaveOrPosition"), new object[] { EventArgs.Empty });
            }, f => { Answer.Boxes(f).Single().Text = "P-7"; Answer.Press(f, "OK"); return true; });
            // New gives the position quantity 1; the insert leaves it to the database's default.
            object qty = null;
            // Reopened to read the quantity the database gave the new position.
            shown.AddRange(Open("btnOrders", form =>
            {
                select(form);
                // The row with position key P-7, its quantity cell.
                qty = Field<DataGridView>(form, "dgvORPOSITIONS").Rows.Cast<DataGridViewRow>().Single(r => "P-7".Equals(r.Cells["OP_POS_KEY"].Value)).Cells["OP_QTY"].Value;
            }));

            Shown(new[] { "FormData", "FormOrders", "FormNewPosition", "FormData", "FormOrders" }, shown);
            // OP_QTY is 1 in the database too.
            Assert.Equal(new object[] { "Kitchen wall unit", "DOB-44", 1m }, new[] { "OP_POS_DESC", "OP_NR_DELIVERY", "OP_QTY" }
                .Select(c => Host.Sql("SELECT " + c + " FROM ORPOSITIONS WHERE OP_OR_KEY = @p0 AND OP_POS_KEY = 'P-7'", key)));
            Assert.Equal(1m, qty);
        }

        [Fact]
        public void Orders_DrawingsOfferOfAFileWithAnApostrophe_ShowsAndKeepsItsName()
        {
            // The drawing's placeholder offer, as the element list leaves it; the drawing's file name has an apostrophe.
            string key = "VF" + DateTime.Now.Ticks % 100000000, dummy = MelbeMex.FormOrders.GetDummyOrKey(), file = "/tmp/O'Brien kitchen.prt";
            // The placeholder is deleted and inserted again, so it starts from these columns
            // alone.
            Host.Sql("DELETE FROM ORDERS WHERE OR_KEY = @p0", dummy);
            Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, '2026-01-05', 0, 0, 0)", dummy);
            // The current drawing is kept here and restored in finally.
            object drawing = Host.Field("sm_currentFile");
            Host.SetField("sm_currentFile", file);
            string shownFile = null;
            try
            {
                // The offer's header page gives it the typed key; the order number typed, saved.
                var shown = Open("btnOrders", form =>
                {
                    ((MelbeMex.FormOrders)form).OrderNo = dummy;
                    Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPonDelNalog");
                    Application.DoEvents();
                    // The CAD file name as the header page shows it.
                    shownFile = Field<Label>(form, "lblOR_CAD_FILEValue").Text;
                    Type(Field<TextBox>(form, "textOR_ORDER_NR"), "NAR-0412");
                    typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Button>(form, "btnSave"), new object[] { EventArgs.Empty });
                }, Key(key));

                // The "Form" is the input box asking for the offer's key, answered by Key.
                Shown(new[] { "FormData", "FormOrders", "Form" }, shown);
                Assert.Equal(file, shownFile);
                Assert.Equal("NAR-0412", Host.Sql("SELECT OR_ORDER_NR FROM ORDERS WHERE OR_KEY = @p0", key));
                // The file name, apostrophe included, is stored in OR_CAD_FILE under the typed
                // key.
                Assert.Equal(file, Host.Sql("SELECT OR_CAD_FILE FROM ORDERS WHERE OR_KEY = @p0", key));
            }
            finally
            {
                // Restored even when an assertion fails, so later tests see the drawing they
                // expect.
                Host.SetField("sm_currentFile", drawing);
            }
        }

        [Fact]
        public void Orders_ReopenedOnAnOrder_ShowsItsSavedPositionsInTheGrid()
        {
            string key = "VP" + DateTime.Now.Ticks % 100000000;
            foreach (string order in new[] { key, key + "B" })
                Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, '2026-01-05', 0, 0, 0)", order);
            // Positions P-11 and P-12 belong to key, and P-1 to key + "B".
            Host.Sql("INSERT INTO ORPOSITIONS (OP_OR_KEY, OP_POS_KEY, OP_POS_DESC, OP_NR_DELIVERY) VALUES (@p0, 'P-11', 'Vitrina leva', 'DOB-1')", key);
            Host.Sql("INSERT INTO ORPOSITIONS (OP_OR_KEY, OP_POS_KEY, OP_POS_DESC, OP_NR_DELIVERY) VALUES (@p0, 'P-12', 'Vitrina desna', 'DOB-2')", key);
            Host.Sql("INSERT INTO ORPOSITIONS (OP_OR_KEY, OP_POS_KEY, OP_POS_DESC, OP_NR_DELIVERY) VALUES (@p0, 'P-1', 'Omara', 'DOB-3')", key + "B");
            var read = new List<string>();
            object[] listed = null;

            // The order picked in the list (double-click), its positions page; then another order and back.
            var shown = Open("btnOrders", form =>
            {
                // PickOrder opens the order's header page.
                PickOrder(form, key);
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPozicije");
                // key, key + "B", key: away and back.
                foreach (string k in new[] { key, key + "B", key })
                {
                    // The positions page is selected again before each move.
                    Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPozicije");
                    ((MelbeMex.FormOrders)form).SetCurrentPosition(Field<BindingSource>(form, "oRDERSBindingSource").Find("OR_KEY", k));
                    Application.DoEvents();
                    // Each row as key, description, delivery number and quantity in "0.##"; the
                    // quantity, never inserted, reads 1.
                    read.Add(string.Join(", ", Field<DataGridView>(form, "dgvORPOSITIONS").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                        .Select(r => string.Join(" ", new[] { "OP_POS_KEY", "OP_POS_DESC", "OP_NR_DELIVERY" }.Select(c => r.Cells[c].Value)) + " " + Convert.ToDecimal(r.Cells["OP_QTY"].Value).ToString("0.##"))));
                }
                // The order key of every row the positions' binding source holds.
                listed = Field<BindingSource>(form, "oRPOSITIONSBindingSource").Cast<System.Data.DataRowView>().Select(v => v["OP_OR_KEY"]).ToArray();
            });

            Shown(new[] { "FormData", "FormOrders" }, shown);
            Assert.Equal(new[] { "P-11 Vitrina leva DOB-1 1, P-12 Vitrina desna DOB-2 1", "P-1 Omara DOB-3 1", "P-11 Vitrina leva DOB-1 1, P-12 Vitrina desna DOB-2 1" }, read);
            // No empty row (one without order or key) besides the order's positions.
            Assert.Equal(new object[] { key, key }, listed);
        }

        [Fact]
        public void Orders_PickedOrder_ShowsItsAndItsPositionsMaterialsAndActivities()
        {
            string key = "VG" + DateTime.Now.Ticks % 100000000;
            foreach (string order in new[] { key, key + "B" })
                Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, '2026-01-05', 0, 0, 0)", order);
            // Position P-21 gets one material and one activity, and the order itself one of each.
            Host.Sql("INSERT INTO ORPOSITIONS (OP_OR_KEY, OP_POS_KEY, OP_POS_DESC) VALUES (@p0, 'P-21', 'Vitrina')", key);
            Host.Sql("INSERT INTO ORPOSMAT (OPM_OR_KEY, OPM_POS_KEY, OPM_MAT_KEY, OPM_QTY) VALUES (@p0, 'P-21', 'VL-ROPE', 2.5)", key);
            Host.Sql("INSERT INTO ORPOSACT (OPA_OR_KEY, OPA_POS_KEY, OPA_ACT_KEY, OPA_QTY) VALUES (@p0, 'P-21', 'VA-MONT', 3)", key);
            Host.Sql("INSERT INTO ORMATERIALS (OM_OR_KEY, OM_MAT_KEY, OM_QTY) VALUES (@p0, 'VL-GLASS', 4)", key);
            Host.Sql("INSERT INTO ORACTIVITIES (OA_OR_KEY, OA_ACT_KEY, OA_QTY) VALUES (@p0, 'VA-TRANS', 1.5)", key);
            var read = new List<string>();
            // Each grid's page, the grid, its key and quantity columns.
            string[][] grids = { new[] { "tabMaterials", "dgvORMATERIALS", "OM_MAT_KEY", "OM_QTY" }, new[] { "tabAddData", "dgvORACTIVITIES", "OA_ACT_KEY", "OA_QTY" },
                new[] { "tabPozMaterial", "dgvORPOSMAT", "OPM_MAT_KEY", "OPM_QTY" }, new[] { "tabPozicije", "dgvORPOSACT", "OPA_ACT_KEY", "OPA_QTY" } };

            // The order picked in the list (double-click), each grid's page (its position current); then an order without rows and back.
            var shown = Open("btnOrders", form =>
            {
                // PickOrder opens the order's header page.
                PickOrder(form, key);
                foreach (string k in new[] { key, key + "B", key })
                {
                    Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPozicije");
                    ((MelbeMex.FormOrders)form).SetCurrentPosition(Field<BindingSource>(form, "oRDERSBindingSource").Find("OR_KEY", k));
                    Application.DoEvents();
                    // Each grid's page is selected in turn and its real rows read as key and
                    // quantity; the grids are joined with "; ".
                    read.Add(string.Join("; ", grids.Select(g =>
                    {
                        Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, g[0]);
                        Application.DoEvents();
                        return g[1] + ": " + string.Join(", ", Field<DataGridView>(form, g[1]).Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                            .Select(r => r.Cells[g[2]].Value + " " + Convert.ToDecimal(r.Cells[g[3]].Value).ToString("0.##")));
                    })));
                }
            });

            Shown(new[] { "FormData", "FormOrders" }, shown);
            string mine = "dgvORMATERIALS: VL-GLASS 4; dgvORACTIVITIES: VA-TRANS 1.5; dgvORPOSMAT: VL-ROPE 2.5; dgvORPOSACT: VA-MONT 3";
            // key + "B" has no rows, so every grid is empty; going back to key shows its rows
            // again.
            Assert.Equal(new[] { mine, "dgvORMATERIALS: ; dgvORACTIVITIES: ; dgvORPOSMAT: ; dgvORPOSACT: ", mine }, read);
        }

        [Fact]
        public void Orders_NewElement_IsSavedWithWhatWasTyped()
        {
            string key = "VE" + DateTime.Now.Ticks % 100000000;
            Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, '2026-01-05', 0, 0, 0)", key);
            Host.Sql("INSERT INTO ORPOSITIONS (OP_OR_KEY, OP_POS_KEY, OP_POS_DESC) VALUES (@p0, 'P-3', 'Kitchen')", key);
            // VL-SIDE is upserted with EL_NR 7.
            Host.Sql("UPDATE OR INSERT INTO ELEMENTS (EL_KEY, EL_DESC, EL_NR) VALUES (@p0, 'Side panel', 7) MATCHING (EL_KEY)", "VL-SIDE");
            var click = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            // Column names paired with the values typed into them.
            string[] typed = { "OE_QTY", "4", "OE_LEN", "812.5", "OE_WID", "396", "OE_EL_DESC", "Left side" };
            // The order picked in the list, then its elements page.
            Action<Form> select = form =>
            {
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPonDelNalog");
                Application.DoEvents();
                ((MelbeMex.FormOrders)form).SetCurrentPosition(Field<BindingSource>(form, "oRDERSBindingSource").Find("OR_KEY", key));
                // The elements page, where New and the grid are.
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabElementi");
                Application.DoEvents();
            };

            // New asks for the position, then the element; the user types into the row and the boxes.
            var shown = Open("btnOrders", form =>
            {
                select(form);
                // New asks for the position first, then the element: Lookup("P-3", "VL-SIDE").
                click.Invoke(Field<Button>(form, "btnNewOrElements"), new object[] { EventArgs.Empty });
                var grid = Field<DataGridView>(form, "dgvORELEMENTS");
                for (int i = 0; i < typed.Length; i += 2)
                {
                    // Each column of the current row in turn: made current, edit begun, text set,
                    // edit ended.
                    grid.CurrentCell = grid.CurrentRow.Cells[typed[i]];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = typed[i + 1];
                    grid.EndEdit();
                }
                // The remark and the material quantity go into text boxes, not the grid.
                Type(Field<TextBox>(form, "textOE_REMARK"), "Grain vertical");
                Type(Field<TextBox>(form, "textOE_MAT1_QTY"), "2");
                // Click toggles the check box as a user's click does, ticking it.
                click.Invoke(Field<CheckBox>(form, "chbOE_SAW"), new object[] { EventArgs.Empty });
                click.Invoke(Field<Button>(form, "btnSaveOrElements"), new object[] { EventArgs.Empty });
            }, Lookup("P-3", "VL-SIDE"));
            string[] read = null;
            shown.AddRange(Open("btnOrders", form =>
            {
                select(form);
                var row = Field<DataGridView>(form, "dgvORELEMENTS").CurrentRow;
                // The grid columns first, then the two boxes and the check box's state as text.
                read = new[] { "OE_POS_KEY", "OE_EL_KEY", "OE_QTY", "OE_LEN", "OE_WID", "OE_EL_DESC" }.Select(c => Convert.ToString(row.Cells[c].Value))
                    .Concat(new[] { Field<TextBox>(form, "textOE_REMARK").Text, Field<TextBox>(form, "textOE_MAT1_QTY").Text, Field<CheckBox>(form, "chbOE_SAW").Checked.ToString() }).ToArray();
            }));

            Shown(new[] { "FormData", "FormOrders", "FormLookup", "FormLookup", "FormData", "FormOrders" }, shown);
            Assert.Equal(new[] { "P-3", "VL-SIDE", "4", "812.5", "396", "Left side", "Grain vertical", "2", "True" }, read);
            // Quantities and sizes come back as decimals, OE_MAT1_QTY and OE_SAW as short; the
            // ticked box stores 1.
            Assert.Equal(new object[] { 4m, 812.5m, 396m, "Left side", "Grain vertical", (short)2, (short)1 },
                new[] { "OE_QTY", "OE_LEN", "OE_WID", "OE_EL_DESC", "OE_REMARK", "OE_MAT1_QTY", "OE_SAW" }.Select(c => Host.Sql("SELECT " + c + " FROM ORELEMENTS WHERE OE_OR_KEY = @p0 AND OE_POS_KEY = 'P-3'", key)));
        }

        [Fact]
        public void Orders_ElementExtraMaterial_IsSavedWithItsQuantity()
        {
            string key = "VM" + DateTime.Now.Ticks % 100000000;
            Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, '2026-01-05', 0, 0, 0)", key);
            Host.Sql("INSERT INTO ORPOSITIONS (OP_OR_KEY, OP_POS_KEY, OP_POS_DESC) VALUES (@p0, 'P-1', 'Kitchen')", key);
            // Element 100001 of position P-1, with no extra materials.
            Host.Sql("INSERT INTO ORELEMENTS (OE_OR_KEY, OE_EL_ID, OE_IDX, OE_POS_KEY, OE_EL_DESC, OE_QTY) VALUES (@p0, 100001, 1, 'P-1', 'Door', 2)", key);
            foreach (string m in new[] { "VL-HINGE", "VL-KNOB" })
                Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_W_UN) VALUES (@p0, @p0, 'kos') MATCHING (MAT_KEY)", m);
            // Another order's extra material, stored at index 0 as this screen stored its new ones before.
            Host.Sql("UPDATE OR INSERT INTO ORELEMEXTRAMAT (OEEM_IDX, OEEM_OR_KEY, OEEM_EL_ID, OEEM_MAT_KEY, OEEM_QTY) VALUES (0, 'VM-OTHER', 100001, 'VL-HINGE', 9) MATCHING (OEEM_IDX)");
            // The other order's row at index 0 has to keep its quantity of 9 through this order's
            // save.
            var click = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            // The order picked in the list, then its elements page.
            Action<Form> select = form =>
            {
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPonDelNalog");
                Application.DoEvents();
                ((MelbeMex.FormOrders)form).SetCurrentPosition(Field<BindingSource>(form, "oRDERSBindingSource").Find("OR_KEY", key));
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabElementi");
                Application.DoEvents();
            };

            // Two materials, each picked with the lookup (double-click in the grid's new row) and its quantity typed; saved.
            var shown = Open("btnOrders", form =>
            {
                select(form);
                var grid = Field<DataGridView>(form, "dgvORELEMEXTRAMAT");
                // Two materials, quantities 3 and 5.
                foreach (string qty in new[] { "3", "5" })
                {
                    // The new row's material key cell.
                    grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells["OEEM_MAT_KEY"];
                    // The double-click opens the material lookup.
                    DoubleClick(grid);
                    grid.CurrentCell = grid.CurrentRow.Cells["OEEM_QTY"];
                    grid.BeginEdit(true);
                    grid.EditingControl.Text = qty;
                    // A key-down marks the change before the edit ends.
                    typeof(Control).GetMethod("OnPreviewKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid.EditingControl, new object[] { new PreviewKeyDownEventArgs(Keys.D3) });
                    grid.EndEdit();
                }
                // The elements' Save stores the extra materials.
                click.Invoke(Field<Button>(form, "btnSaveOrElements"), new object[] { EventArgs.Empty });
            }, Lookup("VL-HINGE", "VL-KNOB"));
            string[] read = null;
            shown.AddRange(Open("btnOrders", form =>
            {
                select(form);
                // The real rows as key and quantity in "0.##".
                read = Field<DataGridView>(form, "dgvORELEMEXTRAMAT").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                    .Select(r => r.Cells["OEEM_MAT_KEY"].Value + " " + Convert.ToDecimal(r.Cells["OEEM_QTY"].Value).ToString("0.##")).ToArray();
            }));

            Shown(new[] { "FormData", "FormOrders", "FormLookup", "FormLookup", "FormData", "FormOrders" }, shown);
            Assert.Equal(new[] { "VL-HINGE 3", "VL-KNOB 5" }, read);
            // In OEEM_IDX order, four decimal places.
            Assert.Equal("VL-HINGE 3.0000,VL-KNOB 5.0000", Host.Sql("SELECT LIST(OEEM_MAT_KEY || ' ' || OEEM_QTY) FROM (SELECT OEEM_MAT_KEY, OEEM_QTY FROM ORELEMEXTRAMAT WHERE OEEM_OR_KEY = @p0 AND OEEM_EL_ID = 100001 ORDER BY OEEM_IDX)", key));
            // The other order's row is untouched.
            Assert.Equal(9m, Host.Sql("SELECT OEEM_QTY FROM ORELEMEXTRAMAT WHERE OEEM_OR_KEY = 'VM-OTHER'"));
        }

        [Fact]
        public void Orders_NewElementOnAPositionTab_IsSavedInThatPosition()
        {
            string key = "VT" + DateTime.Now.Ticks % 100000000;
            Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, '2026-01-05', 0, 0, 0)", key);
            foreach (string pos in new[] { "P-1", "P-2" })
                Host.Sql("INSERT INTO ORPOSITIONS (OP_OR_KEY, OP_POS_KEY, OP_POS_DESC) VALUES (@p0, @p1, 'Kitchen')", key, pos);
            Host.Sql("UPDATE OR INSERT INTO ELEMENTS (EL_KEY, EL_DESC, EL_NR) VALUES (@p0, 'Side panel', 7) MATCHING (EL_KEY)", "VL-SIDE");
            var click = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            // The order picked in the list, then its elements page and the second position's tab.
            Action<Form> select = form =>
            {
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPonDelNalog");
                Application.DoEvents();
                ((MelbeMex.FormOrders)form).SetCurrentPosition(Field<BindingSource>(form, "oRDERSBindingSource").Find("OR_KEY", key));
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabElementi");
                Application.DoEvents();
                // The position's page, found by its Name P-2.
                Field<TabControl>(form, "tabControlFirst").SelectedTab = Field<TabControl>(form, "tabControlFirst").TabPages["P-2"];
                Application.DoEvents();
            };

            // New asks for the element only; its quantity typed into the new row, saved.
            var shown = Open("btnOrders", form =>
            {
                select(form);
                // On a position's page New asks only for the element, so Lookup has a single key.
                click.Invoke(Field<Button>(form, "btnNewOrElements"), new object[] { EventArgs.Empty });
                var grid = Field<DataGridView>(form, "dgvORELEMENTS");
                // The new row's quantity cell.
                grid.CurrentCell = grid.CurrentRow.Cells["OE_QTY"];
                grid.BeginEdit(true);
                grid.EditingControl.Text = "5";
                grid.EndEdit();
                click.Invoke(Field<Button>(form, "btnSaveOrElements"), new object[] { EventArgs.Empty });
            }, Lookup("VL-SIDE"));
            string[] read = null;
            shown.AddRange(Open("btnOrders", form =>
            {
                select(form);
                var row = Field<DataGridView>(form, "dgvORELEMENTS").CurrentRow;
                read = new[] { "OE_POS_KEY", "OE_EL_KEY", "OE_QTY", "OE_EL_DESC" }.Select(c => Convert.ToString(row.Cells[c].Value)).ToArray();
            }));

            Shown(new[] { "FormData", "FormOrders", "FormLookup", "FormData", "FormOrders" }, shown);
            // The element belongs to P-2, the page's position, and carries the element's
            // description.
            Assert.Equal(new[] { "P-2", "VL-SIDE", "5", "Side panel" }, read);
            // Exactly one element under the order, in P-2.
            Assert.Equal("P-2 VL-SIDE 5.0000", Host.Sql("SELECT LIST(OE_POS_KEY || ' ' || OE_EL_KEY || ' ' || OE_QTY) FROM ORELEMENTS WHERE OE_OR_KEY = @p0", key));
        }

        [Fact]
        public void Orders_TypeTabsToAnEmptyListAndBack_ListTheWorkOrders_TheFirstCurrent()
        {
            // Work orders alone in their year: its offers' tab lists none.
            string key = "VW" + DateTime.Now.Ticks % 100000000;
            // The order number equals the key; the fixed date keeps both orders alone in their
            // year.
            foreach (string k in new[] { key + "A", key + "B" })
                Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_ORDER_NR, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, @p0, '2019-05-10', 0, 0, 0)", k);
            var read = new List<string>();

            var shown = Open("btnOrders", form =>
            {
                var lookup = Field<MelbeMex.UcLookup>(form, "ucLookup1");
                // The year page, found by its Name.
                lookup.tabControlFirst.SelectedTab = lookup.tabControlFirst.TabPages["2019"];
                // The type pages by name: offers first, then work orders.
                foreach (string type in new[] { "Ponudbe", "Delovni nalogi" })
                {
                    lookup.tabControlSecond.SelectedTab = lookup.tabControlSecond.TabPages[type];
                    Application.DoEvents();
                    read.Add(Listed(Field<BindingSource>(form, "oRDERSBindingSource"), "OR_KEY", key));
                }
            });

            Shown(new[] { "FormData", "FormOrders" }, shown);
            // Offers: none and position -1; work orders: both, with the first current.
            Assert.Equal(new[] { "-1: ", "0: " + key + "A, " + key + "B" }, read);
        }

        [Fact]
        public void Receipts_NewReceipt_IsSavedWithWhatWasTyped()
        {
            string key = "PRV-" + DateTime.Now.Ticks % 100000000;

            var shown = Open("btnAcceptance", form =>
            {
                // The lines page, as a user sees a receipt's lines before New.
                Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
                // The lines page (index 1) has just been selected.
                Application.DoEvents();
                // The hook is installed before New, so the concurrent insert lands as New stores
                // its row.
                AnotherClientAddsADocumentOnNew(form, key + "X");
                Field<ToolStripButton>(form, "btnNewToolStrip").PerformClick();
                Application.DoEvents();
                Type(Field<TextBox>(form, "textMD_DELIVERY"), "DOB-5521");
                Type(Field<TextBox>(form, "textMD_TEXT"), "Board delivery");
                Field<ToolStripButton>(form, "btnSave").PerformClick();
            }, f =>
            {
                if (!(f is MelbeMex.FormNewAcceptance)) return false;
                // The first box gets the receipt's key.
                Answer.Boxes(f)[0].Text = key;
                Answer.Press(f, "OK");
                return true;
            });

            // The supplier lookup that New opens is cancelled.
            Shown(new[] { "FormData", "FormAcceptance", "FormNewAcceptance", "FormLookup" }, shown);
            Assert.Equal("DOB-5521", Host.Sql("SELECT MD_DELIVERY FROM MATERIALDOC WHERE MD_KEY = @p0", key));
            Assert.Equal("Board delivery", Host.Sql("SELECT MD_TEXT FROM MATERIALDOC WHERE MD_KEY = @p0", key));
            // MD_DATE is today's date, though none was typed.
            Assert.Equal(DateTime.Today, Host.Sql("SELECT MD_DATE FROM MATERIALDOC WHERE MD_KEY = @p0", key));
            // Two distinct ids: the screen's receipt and the concurrent one did not share an
            // MD_ID.
            Assert.Equal(2L, Host.Sql("SELECT COUNT(DISTINCT MD_ID) FROM MATERIALDOC WHERE MD_KEY IN (@p0, @p1)", key, key + "X"));
        }

        /// <summary>Another client adds a document (its id from the generator) while New stores the screen's one.</summary>
        private static void AnotherClientAddsADocumentOnNew(Form form, string key)
        {
            // added keeps the insert to the first Add only.
            bool added = false;
            // RowChanged fires with Add when New's row enters the screen's MATERIALDOC table.
            Field<System.Data.DataSet>(form, "dsMaterials").Tables["MATERIALDOC"].RowChanged += (s, e) =>
            {
                if (e.Action != System.Data.DataRowAction.Add || added) return;
                added = true;
                // No MD_ID is given, so the database supplies it.
                Host.Sql("INSERT INTO MATERIALDOC (MD_KEY, MD_TYPE, MD_STATUS, MD_DATE) VALUES (@p0, 1, 0, @p1)", key, DateTime.Today);
            };
        }

        [Fact]
        public void Receipts_ReceiptWithALine_IsPreviewed()
        {
            string key = "PRV-" + DateTime.Now.Ticks % 100000000;
            // GEN_ID returns a BIGINT, a boxed long, cast down to int.
            int id = (int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE");
            Host.Sql("INSERT INTO MATERIALDOC (MD_ID, MD_KEY, MD_TYPE, MD_STATUS, MD_DATE) VALUES (@p0, @p1, 1, 0, @p2)", id, key, DateTime.Today);
            Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY, MDL_PRICE) VALUES (@p0, 1, 'VL-PLY18', 4, 12.5)", id);

            var shown = Open("btnAcceptance", form =>
            {
                var docs = Field<BindingSource>(form, "mATERIALDOCBindingSource");
                // The receipt is made current before its lines page is selected.
                docs.Position = docs.Find("MD_KEY", key);
                Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
                Application.DoEvents();
                // Print shows the preview form.
                Field<Button>(form, "btnPrint").PerformClick();
            });

            Shown(new[] { "FormData", "FormAcceptance", "PreviewForm" }, shown);
        }

        [Fact]
        public void Receipts_MovedToOneWithoutLines_AndBack_EachShowsItsOwnLines()
        {
            // Two ids from the generator: with for the receipt given lines, none for the one
            // without.
            int with = (int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE");
            int none = (int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE");
            foreach (int id in new[] { with, none })
                Host.Sql("INSERT INTO MATERIALDOC (MD_ID, MD_KEY, MD_TYPE, MD_STATUS, MD_DATE) VALUES (@p0, @p1, 1, 0, @p2)", id, "PRV-" + id, DateTime.Today);
            Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY, MDL_PRICE) VALUES (@p0, 1, 'VL-PLY18', 4, 12.5)", with);
            Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY, MDL_PRICE) VALUES (@p0, 2, 'VL-PLY19', 6, 12.5)", with);

            List<string> read = null;
            // Steps: with, none, with, none.
            var shown = Open("btnAcceptance", form => read = Picked(form, 0, "dgvMATERIALDOC", "dgvMATERIALDOCLINE", "MD_KEY", "MDL_MAT_KEY", "MDL_QTY", "PRV-" + with, "PRV-" + none, "PRV-" + with, "PRV-" + none));

            Shown(new[] { "FormData", "FormAcceptance" }, shown);
            // The receipt without lines shows an empty string each time.
            Assert.Equal(new[] { "VL-PLY18 4, VL-PLY19 6", "", "VL-PLY18 4, VL-PLY19 6", "" }, read);
        }

        [Fact]
        public void Receipts_LinesAddedWithTheLookup_AreSavedAsGiven()
        {
            int id = (int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE");
            Host.Sql("INSERT INTO MATERIALDOC (MD_ID, MD_KEY, MD_TYPE, MD_STATUS, MD_DATE) VALUES (@p0, @p1, 1, 0, @p2)", id, "PRV-" + id, DateTime.Today);
            // Both materials exist, with an order unit.
            foreach (string m in new[] { "VL-BEECH18", "VL-PLY18" })
                Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_O_UN) VALUES (@p0, @p0, 'm2') MATCHING (MAT_KEY)", m);
            var read = new List<string>();
            try
            {
                // The receipt without lines gets one, Save line; opened again, with that line, a second.
                var shown = Open("btnAcceptance", form => read.AddRange(AddLine(form, 0, "PRV-" + id, "5", "btnSaveLine")), Lookup("VL-BEECH18"));
                // The second run reads the first run's line before and both lines after.
                shown.AddRange(Open("btnAcceptance", form => read.AddRange(AddLine(form, 0, "PRV-" + id, "6", "btnSaveLine")), Lookup("VL-PLY18")));

                Shown(new[] { "FormData", "FormAcceptance", "FormLookup", "FormData", "FormAcceptance", "FormLookup" }, shown);
                // The first run yields "" and one line; the second yields that line and then both.
                Assert.Equal(new[] { "", "VL-BEECH18 5", "VL-BEECH18 5", "VL-BEECH18 5, VL-PLY18 6" }, read);
                // The lines are numbered 1 and 2 in MDL_IDX, in the order added.
                Assert.Equal("1 VL-BEECH18 5.0000, 2 VL-PLY18 6.0000", Host.Sql("SELECT LIST(COALESCE(MDL_IDX, '-') || ' ' || COALESCE(MDL_MAT_KEY, '-') || ' ' || COALESCE(MDL_QTY, '-'), ', ') FROM MATERIALDOCLINE WHERE MDL_MD_ID = @p0", id));
            }
            finally
            {
                // Lines before their document.
                Host.Sql("DELETE FROM MATERIALDOCLINE WHERE MDL_MD_ID = @p0", id);
                Host.Sql("DELETE FROM MATERIALDOC WHERE MD_ID = @p0", id);
            }
        }

        [Fact]
        public void Debitings_NewDebiting_IsSavedWithWhatWasTyped_AndShownAgain()
        {
            int year = DateTime.Now.Year - 1;
            // The accounting year and the debitings' counter, as configured, read as the start reads them.
            Host.Sql("UPDATE OR INSERT INTO SETTINGS (SET_KEY, SET_VAL) VALUES ('MatCommCalcYear', @p0) MATCHING (SET_KEY)", year.ToString());
            // The debitings' counter is seeded from the ticks, plus one so that it is never 0.
            Host.Sql("UPDATE OR INSERT INTO SETTINGS (SET_KEY, SET_VAL) VALUES ('MatCommRazknjizbaNextNr', @p0) MATCHING (SET_KEY)", (DateTime.Now.Ticks % 1000000 + 1).ToString());
            // SettingsData is rebuilt so that the program reads the values just written.
            MelbeMex.Global.SettingsData = new MelbeMex.SettingsData(true);
            // The key New is expected to give, upper-cased.
            string key = MelbeMex.SettingsData.GetNextDocNr(MelbeMex.SettingsData.DocNumberTypes.Razknjizba).ToUpper();
            int id = (int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE");
            // An existing debiting of the accounting year with one line, so the list holds a
            // debiting with lines.
            Host.Sql("INSERT INTO MATERIALDOC (MD_ID, MD_KEY, MD_TYPE, MD_STATUS, MD_DATE) VALUES (@p0, @p1, 3, 0, @p2)", id, "RAZ-" + id, new DateTime(year, 12, 30));
            Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY) VALUES (@p0, 1, 'VL-PLY18', 2)", id);

            // New over the listed debitings (on a new database the first one read has lines), the remark typed, Save;
            // meanwhile another client adds a document.
            var shown = Open("btnDebiting", form =>
            {
                // The second page, the lines.
                Field<TabControl>(form, "tabControl1").SelectedIndex = 1;
                Application.DoEvents();
                // Another document is inserted the moment New adds its row.
                AnotherClientAddsADocumentOnNew(form, key + "X");
                Field<ToolStripButton>(form, "btnNewToolStrip").PerformClick();
                Application.DoEvents();
                Type(Field<TextBox>(form, "textMD_TEXT"), "Beech for kitchen Novak");
                Field<ToolStripButton>(form, "btnSave").PerformClick();
                // A debiting that could not be stored closes without the save prompt; its error box fails the test.
                form.GetType().GetField("skipClosePrompt", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
            });

            Shown(new[] { "FormData", "FormDebiting" }, shown);
            Assert.Equal("Beech for kitchen Novak", Host.Sql("SELECT MD_TEXT FROM MATERIALDOC WHERE MD_KEY = @p0", key));
            // The new debiting is dated on the last day of the accounting year set above.
            Assert.Equal(new DateTime(year, 12, 31), Host.Sql("SELECT MD_DATE FROM MATERIALDOC WHERE MD_KEY = @p0", key));
            // The screen's debiting and the concurrent one have distinct ids.
            Assert.Equal(2L, Host.Sql("SELECT COUNT(DISTINCT MD_ID) FROM MATERIALDOC WHERE MD_KEY IN (@p0, @p1)", key, key + "X"));

            // Opened again, the screen lists the debiting with its remark.
            string text = null;
            shown = Open("btnDebiting", form =>
            {
                var docs = Field<BindingSource>(form, "mATERIALDOCBindingSource");
                // docs[index] is the DataRowView at that position.
                text = (string)((System.Data.DataRowView)docs[docs.Find("MD_KEY", key)])["MD_TEXT"];
            });
            Shown(new[] { "FormData", "FormDebiting" }, shown);
            Assert.Equal("Beech for kitchen Novak", text);
        }

        [Fact]
        public void Debitings_LineAddedToOneWithoutLines_IsSavedAndShownAgain()
        {
            int id = (int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE");
            // A debiting of last year with no lines yet.
            Host.Sql("INSERT INTO MATERIALDOC (MD_ID, MD_KEY, MD_TYPE, MD_STATUS, MD_DATE) VALUES (@p0, @p1, 3, 0, @p2)", id, "RAZ-" + id, new DateTime(DateTime.Now.Year - 1, 12, 30));
            Host.Sql("UPDATE OR INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_O_UN) VALUES ('VL-BEECH18', 'Beech board', 'm2') MATCHING (MAT_KEY)");
            var read = new List<string>();
            try
            {
                // The line added, Save; the screen opened again on the debiting.
                var shown = Open("btnDebiting", form => read.AddRange(AddLine(form, 1, "RAZ-" + id, "4", "btnSave")), Lookup("VL-BEECH18"));
                // Reopened, the debiting picked again: its lines, now one.
                shown.AddRange(Open("btnDebiting", form => read.AddRange(Picked(form, 1, "dgvMATERIALDOC", "dgvMATERIALDOCLINE", "MD_KEY", "MDL_MAT_KEY", "MDL_QTY", "RAZ-" + id))));

                Shown(new[] { "FormData", "FormDebiting", "FormLookup", "FormData", "FormDebiting" }, shown);
                // Before, after and on reopening.
                Assert.Equal(new[] { "", "VL-BEECH18 4", "VL-BEECH18 4" }, read);
                Assert.Equal("1 VL-BEECH18 4.0000", Host.Sql("SELECT LIST(COALESCE(MDL_IDX, '-') || ' ' || COALESCE(MDL_MAT_KEY, '-') || ' ' || COALESCE(MDL_QTY, '-'), ', ') FROM MATERIALDOCLINE WHERE MDL_MD_ID = @p0", id));
            }
            finally
            {
                Host.Sql("DELETE FROM MATERIALDOCLINE WHERE MDL_MD_ID = @p0", id);
                Host.Sql("DELETE FROM MATERIALDOC WHERE MD_ID = @p0", id);
            }
        }

        [Fact]
        public void Debitings_MovedToOneWithoutLines_AndBack_EachShowsItsOwnLines()
        {
            int with = (int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE");
            int none = (int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE");
            foreach (int id in new[] { with, none })
                Host.Sql("INSERT INTO MATERIALDOC (MD_ID, MD_KEY, MD_TYPE, MD_STATUS, MD_DATE) VALUES (@p0, @p1, 3, 0, @p2)", id, "RAZ-" + id, new DateTime(DateTime.Now.Year - 1, 12, 30));
            Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY) VALUES (@p0, 1, 'VL-PLY18', 2)", with);
            // with has two lines, none has none.
            Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY) VALUES (@p0, 2, 'VL-PLY19', 3)", with);

            // To the debiting without lines and back, twice: the second time from the first one's second line.
            List<string> read = null;
            // Line step 1 makes the second line current before the debiting without lines is
            // picked.
            var shown = Open("btnDebiting", form => read = Picked(form, 1, "dgvMATERIALDOC", "dgvMATERIALDOCLINE", "MD_KEY", "MDL_MAT_KEY", "MDL_QTY", "RAZ-" + with, "RAZ-" + none, "RAZ-" + with, 1, "RAZ-" + none, "RAZ-" + with));

            Shown(new[] { "FormData", "FormDebiting" }, shown);
            // Each pick shows that debiting's own lines, and the empty one shows "".
            Assert.Equal(new[] { "VL-PLY18 2, VL-PLY19 3", "", "VL-PLY18 2, VL-PLY19 3", "", "VL-PLY18 2, VL-PLY19 3" }, read);
        }

        [Fact]
        public void Debitings_NotFirstInTheList_IsRun_PostedWithTheStockReduced()
        {
            // A receipt of 20, then debitings A, C and B listed in turn; B takes 2 and 1 of the material.
            string mat = "VL-BUK" + DateTime.Now.Ticks % 100000000;
            var ids = new List<int>();
            // Types 1, 3, 3, 3: a receipt posted with status 1, then three open debitings; ids[3]
            // is B.
            foreach (int type in new[] { 1, 3, 3, 3 })
            {
                ids.Add((int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE"));
                Host.Sql("INSERT INTO MATERIALDOC (MD_ID, MD_KEY, MD_TYPE, MD_STATUS, MD_DATE) VALUES (@p0, @p1, @p2, @p3, @p4)", ids.Last(), "RAZ-" + ids.Last(), type, type == 1 ? 1 : 0, new DateTime(DateTime.Now.Year - 1, 12, 30));
            }
            // The receipt's line of 20; B's two lines of 2 and 1.
            Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY) VALUES (@p0, 1, @p1, 20)", ids[0], mat);
            Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY) VALUES (@p0, 1, @p1, 2)", ids[3], mat);
            Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY) VALUES (@p0, 2, @p1, 1)", ids[3], mat);
            // Stock starts at 20.
            Host.Sql("INSERT INTO MATSTOCK (MST_MAT_KEY, MST_QTY) VALUES (@p0, 20)", mat);

            // B picked and run (Razknjiži, Yes).
            var shown = Open("btnDebiting", form =>
            {
                Picked(form, 1, "dgvMATERIALDOC", "dgvMATERIALDOCLINE", "MD_KEY", "MDL_MAT_KEY", "MDL_QTY", "RAZ-" + ids[3]);
                // Run, with the question answered Yes through the text passed to Open.
                Field<Button>(form, "btnExecute").PerformClick();
                Application.DoEvents();
            }, null, "Želite izvesti razknjižbo?");

            Shown(new[] { "FormData", "FormDebiting", "MessageBox" }, shown);
            // B is now posted.
            Assert.Equal(1, Host.Sql("SELECT MD_STATUS FROM MATERIALDOC WHERE MD_ID = @p0", ids[3]));
            // 20 - 2 - 1 = 17.
            Assert.Equal(17m, Host.Sql("SELECT MST_QTY FROM MATSTOCK WHERE MST_MAT_KEY = @p0", mat));
        }

        // Last year's receipt of 20 and issue of 5 at its start, and a work order's document at its end taking 3.
        static List<int> WorkOrderDocumentOfLastYear(string mat)
        {
            var ids = new List<int>();
            // Types 1, 3 and 5: the receipt and the issue posted at the start of last year, the
            // type 5 document open near its end.
            foreach (int type in new[] { 1, 3, 5 })
            {
                ids.Add((int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE"));
                // The key is the id as text; type 5 gets status 0, the others 1.
                Host.Sql("INSERT INTO MATERIALDOC (MD_ID, MD_KEY, MD_TYPE, MD_STATUS, MD_DATE) VALUES (@p0, @p1, @p2, @p3, @p4)", ids.Last(), ids.Last().ToString(), type, type == 5 ? 0 : 1, new DateTime(DateTime.Now.Year - 1, type == 5 ? 12 : 1, type == 5 ? 30 : 1));
                // Quantities: 20 for the receipt, 5 for the issue, 3 for the type 5 document.
                Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY) VALUES (@p0, 1, @p1, @p2)", ids.Last(), mat, type == 1 ? 20 : type == 3 ? 5 : 3);
            }
            return ids;
        }

        static void PickWorkOrderDocument(Form form, int id)
        {
            var docs = Field<DataGridView>(form, "dgvMATERIALDOC2");
            // MD_ID is compared by Equals with a boxed int, so the column must hold an int.
            docs.CurrentCell = docs.Rows.Cast<DataGridViewRow>().Single(r => ((System.Data.DataRowView)r.DataBoundItem)["MD_ID"].Equals(id)).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            Application.DoEvents();
        }

        [Fact]
        public void Debitings_WorkOrderDocumentPicked_ShowsTheStockAtItsDate()
        {
            string mat = "VL-WO" + DateTime.Now.Ticks % 100000000;
            var ids = WorkOrderDocumentOfLastYear(mat);

            string stock = null;
            var shown = Open("btnDebiting", form =>
            {
                PickWorkOrderDocument(form, ids[2]);
                // The first line's stock cell, by its designer column name.
                stock = Convert.ToString(Field<DataGridView>(form, "dgvMATERIALDOCLINE2").Rows[0].Cells["dataGridViewTextBoxColumn27_MST_QTY"].Value);
            });

            Shown(new[] { "FormData", "FormDebiting" }, shown);
            // 15 = 20 received - 5 issued; the open document's own 3 is not taken off.
            Assert.Equal("15", stock);
        }

        [Fact]
        public void Debitings_WorkOrderDocumentLineTransferred_IsDebitedUnderItsOrderNumber()
        {
            // The work order's document has its order number as its key.
            string mat = "VL-WO" + DateTime.Now.Ticks % 100000000;
            var ids = WorkOrderDocumentOfLastYear(mat);
            // Each line's order number is set to its document's id.
            Host.Sql("UPDATE MATERIALDOCLINE SET MDL_ORDER_NR = MDL_MD_ID WHERE MDL_MD_ID = @p0", ids[2]);

            // The document picked, its line clicked, "V razknjižbo".
            var shown = Open("btnDebiting", form =>
            {
                PickWorkOrderDocument(form, ids[2]);
                var lines = Field<DataGridView>(form, "dgvMATERIALDOCLINE2");
                lines.CurrentCell = lines.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // The current line is sent to the debiting.
                Field<Button>(form, "btnInDebiting").PerformClick();
                Application.DoEvents();
            });

            Shown(new[] { "FormData", "FormDebiting" }, shown);
            // A debiting (type 3) now has the material's 3 under the document's id as order
            // number.
            Assert.Equal(mat + " 3.0000", Host.Sql("SELECT LIST(l.MDL_MAT_KEY || ' ' || l.MDL_QTY, ', ') FROM MATERIALDOCLINE l JOIN MATERIALDOC d ON d.MD_ID = l.MDL_MD_ID WHERE d.MD_TYPE = 3 AND l.MDL_ORDER_NR = @p0", ids[2].ToString()));
            // The document is posted once its line is sent.
            Assert.Equal(1, Host.Sql("SELECT MD_STATUS FROM MATERIALDOC WHERE MD_ID = @p0", ids[2]));
        }

        [Fact]
        public void Debitings_WorkOrderDocumentLinesNotSaved_AreNotTransferred_AndKeepTheirEdits()
        {
            // The work order's document with a second line.
            string mat = "VL-WO" + DateTime.Now.Ticks % 100000000;
            var ids = WorkOrderDocumentOfLastYear(mat);
            // A second line, material mat + "B", quantity 2.
            Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY) VALUES (@p0, 2, @p1, 2)", ids[2], mat + "B");
            Host.Sql("UPDATE MATERIALDOCLINE SET MDL_ORDER_NR = MDL_MD_ID WHERE MDL_MD_ID = @p0", ids[2]);

            // The first line's quantity typed, the second's a number the database cannot hold (a code
            // scanned into it); the first line clicked, "V razknjižbo"; then the second corrected, Save.
            var shown = Open("btnDebiting", form =>
            {
                PickWorkOrderDocument(form, ids[2]);
                var lines = Field<DataGridView>(form, "dgvMATERIALDOCLINE2");
                Action<int, string> qty = (row, text) =>
                {
                    lines.CurrentCell = lines.Rows[row].Cells["dataGridViewTextBoxColumn14_MDL_QTY"];
                    lines.BeginEdit(true);
                    lines.EditingControl.Text = text;
                    lines.EndEdit();
                };
                qty(0, "4");
                // Too large for the column, so this line cannot be stored.
                qty(1, "10000000000000000");
                lines.CurrentCell = lines.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                // Sent with the second line's value still unstorable.
                Field<Button>(form, "btnInDebiting").PerformClick();
                Application.DoEvents();
                // The second line corrected.
                qty(1, "2.5");
                Field<ToolStripButton>(form, "btnSaveMatDoc2").PerformClick();
            });

            // The MessageBox reports the line that could not be stored.
            Shown(new[] { "FormData", "FormDebiting", "MessageBox" }, shown);
            // Nothing arrived in a debiting.
            Assert.Equal(0L, Host.Sql("SELECT COUNT(*) FROM MATERIALDOCLINE l JOIN MATERIALDOC d ON d.MD_ID = l.MDL_MD_ID WHERE d.MD_TYPE = 3 AND l.MDL_ORDER_NR = @p0", ids[2].ToString()));
            // Both edits kept: 4 and the corrected 2.5.
            Assert.Equal(mat + " 4.0000, " + mat + "B 2.5000", Host.Sql("SELECT LIST(MDL_MAT_KEY || ' ' || MDL_QTY, ', ') FROM (SELECT MDL_MAT_KEY, MDL_QTY FROM MATERIALDOCLINE WHERE MDL_MD_ID = @p0 ORDER BY MDL_IDX)", ids[2]));
        }

        [Fact]
        public void EdgeStrip_Generated_AreSavedWithTheCategoriesPicked_ReadBackOnReopening()
        {
            string dec = "D" + DateTime.Now.Ticks % 100000;
            // id in the range 100000 to 1099999, from the ticks.
            int id = (int)(DateTime.Now.Ticks % 1000000) + 100000;
            // The parent category (MA_PAR_ID -1) and its child.
            Host.Sql("INSERT INTO MATART (MA_ID, MA_IDX, MA_PAR_ID, MA_DESC) VALUES (@p0, @p0, -1, 'Edges')", id);
            Host.Sql("INSERT INTO MATART (MA_ID, MA_IDX, MA_PAR_ID, MA_DESC) VALUES (@p0, @p0, @p1, 'ABS edges')", id + 1, id);
            string[] read = null;

            var shown = Open("btnEdgeStrip", form =>
            {
                Field<TextBox>(form, "textDecore").Text = dec;
                // Focus moves between boxes as a user's does, so each box is left before the next.
                Field<TextBox>(form, "textEdgePrefix").Focus();
                Field<TextBox>(form, "textEdgePrefix").Text = "VX";
                Field<ComboBox>(form, "cmbMAT_ART1").SelectedValue = id;
                Field<ComboBox>(form, "cmbMAT_ART2").SelectedValue = id + 1;
                // The button takes focus before the click, so the last box is left first.
                Field<Button>(form, "btnGenerateEdge").Focus();
                Field<Button>(form, "btnGenerateEdge").PerformClick();
            });
            shown.AddRange(Open("btnEdgeStrip", form => read = new[] { "textDecore", "textEdgePrefix" }.Select(b => Field<TextBox>(form, b).Text)
                .Concat(new[] { "cmbMAT_ART1", "cmbMAT_ART2" }.Select(c => Convert.ToString(Field<ComboBox>(form, c).SelectedValue))).ToArray()));

            // Forms are compared by type, message boxes with their whole text.
            Assert.Equal(new[] { "FormData", "FormEdgeStrip", "MessageBox: Generator robnih trakov je končan!", "FormData", "FormEdgeStrip" }, shown.Select(s => s.StartsWith("Form") ? s.Split(':')[0] : s));
            // Four thicknesses by five widths, each with the categories picked.
            Assert.Equal(20L, Host.Sql("SELECT COUNT(*) FROM MATERIALS WHERE MAT_KEY STARTING 'VX_' AND MAT_DECORE = @p0 AND MAT_ART1 = @p1 AND MAT_ART2 = @p2", dec, id, id + 1));
            // The edge 0.8 thick and 23 wide: its key ends A0823, and its description ends in a
            // space.
            Assert.Equal("ABS " + dec + " 0.8/23 mm ", Host.Sql("SELECT MAT_DESC FROM MATERIALS WHERE MAT_KEY = @p0", "VX_" + dec + "_A0823"));
            // The typed values and the chosen categories are shown again on reopening.
            Assert.Equal(new[] { dec, "VX", id.ToString(), (id + 1).ToString() }, read);
        }

        [Fact]
        public void Manager_MaterialCopiedToAnotherDatabase_IsSavedThere_AndExportedToCsv()
        {
            string key = "VLM" + DateTime.Now.Ticks % 100000000;
            // MAT_MEMO_ENG holds a three-byte blob, compared byte for byte below.
            Host.Sql("INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_THICK, MAT_MEMO_ENG) VALUES (@p0, 'Walnut board', 21.5, @p1)", key, new byte[] { 79, 105, 108 });
            // Another database, made from the program's schema script as a new one is.
            string other = Path.Combine(Path.GetDirectoryName(MelbeMex.Global.DB.Database), "manager-" + Guid.NewGuid().ToString("N") + ".fdb");
            var builder = MelbeMex.Global.DB.GetConnectionStringBuilder("localhost", other, 3050, FbServerType.Default);
            // The other database is created with the WIN1250 character set.
            builder.Charset = "WIN1250";
            FbConnection.CreateDatabase(builder.ToString());
            try
            {
                using (var conn = new FbConnection(builder.ToString()))
                using (var schema = new StreamReader(typeof(MelbeMex.Global).Assembly.GetManifestResourceStream("MelbeMex.Schema.sql")))
                {
                    // The schema script is parsed into statements, then run as one batch.
                    var script = new FirebirdSql.Data.Isql.FbScript(schema.ReadToEnd());
                    script.Parse();
                    var batch = new FirebirdSql.Data.Isql.FbBatchExecution(conn);
                    batch.AppendSqlStatements(script);
                    batch.Execute();
                }

                var shown = Open("btnManager", form =>
                {
                    Field<TextBox>(form, "textDatasource").Text = "localhost";
                    // Taken as a Control, so only its Text is needed.
                    Field<Control>(form, "textDatabase").Text = other;
                    Field<TextBox>(form, "textPort").Text = "3050";
                    Field<Button>(form, "btnConnect").PerformClick();
                    // Only the test's material selected on the local side.
                    foreach (DataGridViewRow row in Field<DataGridView>(form, "dgvLocal").Rows) row.Selected = (string)row.Cells["MAT_KEY"].Value == key;
                    // Copied to the other database; the overwrite question is answered Yes.
                    Field<Button>(form, "btnRight").PerformClick();
                    foreach (DataGridViewRow row in Field<DataGridView>(form, "dgvRemote").Rows) row.Selected = (string)row.Cells["MAT_KEY"].Value == key;
                    // The remote row selected, then exported to CSV.
                    Field<Button>(form, "btnCsvExport").PerformClick();
                }, null, "Ali prepišem obstoječe podatke?");

                // The question, the success box and the export box naming the file.
                Assert.Equal(new[] { "FormData", "FormManager", "MessageBox: Ali prepišem obstoječe podatke?", "MessageBox: Uspešno kopirano!",
                    "MessageBox: Uspešno ustvarjena datoteka: " + Path.Combine(MelbeMex.Global.Params.DataPath, "Materials.csv") }, shown.Select(s => s.StartsWith("Form") ? s.Split(':')[0] : s));
                using (var conn = new FbConnection(builder.ToString()))
                {
                    conn.Open();
                    var cmd = new FbCommand("SELECT MAT_DESC, MAT_THICK, MAT_MEMO_ENG FROM MATERIALS WHERE MAT_KEY = @p0", conn);
                    cmd.Parameters.AddWithValue("@p0", key);
                    using (var reader = cmd.ExecuteReader())
                    {
                        Assert.True(reader.Read());
                        // Description, thickness and the blob arrive unchanged.
                        Assert.Equal(new object[] { "Walnut board", 21.5m, new byte[] { 79, 105, 108 } }, new[] { reader[0], reader[1], reader[2] });
                    }
                }
                string csv = File.ReadAllText(Path.Combine(MelbeMex.Global.Params.DataPath, "Materials.csv"));
                Assert.StartsWith("MAT_KEY;", csv);
                // Separated by semicolons: the key, one column skipped, then the description.
                Assert.Matches("\n" + key + ";[^;]*;Walnut board;", csv);
            }
            finally
            {
                // Pooled connections are cleared first, since Firebird refuses to drop a database
                // that still has them attached.
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(builder.ToString());
            }
        }

        [Fact]
        public void Stock_RecalculatedWhenTheYearStartsWithAnIssue_IsReducedByIt()
        {
            // The material's only line of the calculation year is an issue of 3, posted.
            int year = DateTime.Now.Year - 1;
            // The accounting year is set, and SettingsData reread so that the calculation uses it.
            Host.Sql("UPDATE OR INSERT INTO SETTINGS (SET_KEY, SET_VAL) VALUES ('MatCommCalcYear', @p0) MATCHING (SET_KEY)", year.ToString());
            MelbeMex.Global.SettingsData = new MelbeMex.SettingsData(true);
            string mat = "VL-RC" + DateTime.Now.Ticks % 100000000;
            int id = (int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE");
            Host.Sql("INSERT INTO MATERIALDOC (MD_ID, MD_KEY, MD_TYPE, MD_STATUS, MD_DATE) VALUES (@p0, @p1, 3, 1, @p2)", id, "RAZ-" + id, new DateTime(year, 1, 10));
            Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY) VALUES (@p0, 1, @p1, 3)", id, mat);
            // A table holding only the material key column, one row.
            var stock = new System.Data.DataTable("MATSTOCK");
            stock.Columns.Add("MST_MAT_KEY");
            stock.Rows.Add(mat);

            // Calculated from that row's view.
            MelbeMex.CalculateStock.Calcuate(stock.DefaultView[0]);

            // -3, because the year's only line takes 3 from nothing.
            Assert.Equal(-3m, Host.Sql("SELECT MST_QTY FROM MATSTOCK WHERE MST_MAT_KEY = @p0", mat));
        }

        [Fact]
        public void Receipts_PartOfAnOrderedQuantityReceived_IsStoredAsDeliveredOnTheOrderLine()
        {
            string mat = "VL-OD" + DateTime.Now.Ticks % 100000000;
            Host.Sql("INSERT INTO MATORDER (MO_KEY, MO_DATE, MO_TEXT) VALUES (@p0, @p1, 'Doors Kranjc')", mat, DateTime.Now);
            // An order line of 10, open.
            Host.Sql("INSERT INTO MATORDERDET (MOD_ID, MOD_MO_KEY, MOD_MAT, MOD_QTY, MOD_IDX, MOD_STATUS) VALUES (GEN_ID(MATORDERDET_ID_GEN, 1), @p0, @p0, 10, 1, @p1)", mat, (int)MelbeMex.MaterialOrderDocLineStatus.Odprto);
            int id = (int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE");
            Host.Sql("INSERT INTO MATERIALDOC (MD_ID, MD_KEY, MD_TYPE, MD_STATUS, MD_DATE) VALUES (@p0, @p1, 1, 0, @p2)", id, "PRV-" + id, DateTime.Today);
            // A receipt line of 4 for the same material.
            Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY, MDL_PRICE) VALUES (@p0, 1, @p1, 4, 12.5)", id, mat);

            // The receipt of 4 of the 10 ordered picked and run (Prevzem, Yes).
            var shown = Open("btnAcceptance", form =>
            {
                Picked(form, 0, "dgvMATERIALDOC", "dgvMATERIALDOCLINE", "MD_KEY", "MDL_MAT_KEY", "MDL_QTY", "PRV-" + id);
                Field<Button>(form, "btnExecute").PerformClick();
                Application.DoEvents();
            }, null, "Želite izvesti prevzem?");

            Shown(new[] { "FormData", "FormAcceptance", "MessageBox" }, shown);
            Assert.Equal(1, Host.Sql("SELECT MD_STATUS FROM MATERIALDOC WHERE MD_ID = @p0", id));
            // 4 delivered and status Delno: the line is partly received.
            Assert.Equal("4.0000 " + (int)MelbeMex.MaterialOrderDocLineStatus.Delno, Host.Sql("SELECT COALESCE(MOD_QTY_DELIVERY, '-') || ' ' || MOD_STATUS FROM MATORDERDET WHERE MOD_MAT = @p0", mat));
        }

        [Theory]
        [InlineData("btnDebiting", "FormDebiting", 3, "RAZ-", 1)]
        [InlineData("btnAcceptance", "FormAcceptance", 1, "PRV-", 0)]
        public void MaterialDocument_FirstOfThreeLinesDeleted_TheOthersAreRenumbered(string button, string screen, int type, string prefix, int listTab)
        {
            // A debiting of last year (its list's second tab), a receipt of today.
            int id = (int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE");
            // listTab 1 dates the document at the end of last year, 0 dates it today.
            Host.Sql("INSERT INTO MATERIALDOC (MD_ID, MD_KEY, MD_TYPE, MD_STATUS, MD_DATE) VALUES (@p0, @p1, @p2, 0, @p3)", id, prefix + id, type, listTab == 1 ? new DateTime(DateTime.Now.Year - 1, 12, 30) : DateTime.Today);
            foreach (int idx in new[] { 1, 2, 3 })
                Host.Sql("INSERT INTO MATERIALDOCLINE (MDL_MD_ID, MDL_IDX, MDL_MAT_KEY, MDL_QTY, MDL_PRICE) VALUES (@p0, @p1, @p2, 4, 12.5)", id, idx, "VL-PLY1" + idx);
            try
            {
                // The first line clicked, Delete line, Yes.
                var shown = Open(button, form =>
                {
                    Picked(form, listTab, "dgvMATERIALDOC", "dgvMATERIALDOCLINE", "MD_KEY", "MDL_MAT_KEY", "MDL_QTY", prefix + id, 0);
                    // Delete line, answered Yes.
                    Field<ToolStripButton>(form, "btnDeleteLine").PerformClick();
                }, null, "Ali ste prepričani, da želite izbrisati zapis iz baze?");

                Shown(new[] { "FormData", screen, "MessageBox" }, shown);
                Assert.Equal("1 VL-PLY12, 2 VL-PLY13", Host.Sql("SELECT LIST(COALESCE(MDL_IDX, '-') || ' ' || COALESCE(MDL_MAT_KEY, '-'), ', ') FROM MATERIALDOCLINE WHERE MDL_MD_ID = @p0", id));
            }
            finally
            {
                Host.Sql("DELETE FROM MATERIALDOCLINE WHERE MDL_MD_ID = @p0", id);
                Host.Sql("DELETE FROM MATERIALDOC WHERE MD_ID = @p0", id);
            }
        }

        [Fact]
        public void Elements_ClosedWithYes_WhenTheSaveFails_StaysOpenWithTheEdit()
        {
            // Listed first (the screen opens at the first element).
            string key = "0VL-EY" + DateTime.Now.Ticks % 100000000;
            AddElements(key, "Door ");
            string changed = VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.RecordChanged", "Podatek je spremenjen. Ali želite shraniti spremembe?");
            bool stayed = false;
            try
            {
                // The user types a description longer than the database takes, closes and saves (Yes): the save fails.
                // The screen stays open; the description shortened, it is closed and saved (Yes) again.
                var shown = Open("btnElements", form =>
                {
                    var list = Field<BindingSource>(form, "eLEMENTSBindingSource");
                    list.Position = list.Find("EL_KEY", key + "A");
                    Application.DoEvents();
                    // 70 characters, longer than the column takes.
                    Type(Field<TextBox>(form, "textEL_DESC"), new string('D', 70));
                    form.Close();
                    // True means the failed save kept the screen open.
                    stayed = form.Visible;
                    // Shortened; the closing that follows saves it.
                    Type(Field<TextBox>(form, "textEL_DESC"), "Door with a long name");
                }, null, changed);

                Assert.True(stayed, string.Join(" | ", shown));
                // The question and error box, then the question whose save succeeds.
                Assert.Equal(new[] { "FormData", "FormElements", "MessageBox: " + changed, "MessageBox", "MessageBox: " + changed }, shown.Select(s => s.StartsWith("MessageBox: " + changed) ? s : s.Split(':')[0]));
                Assert.Equal("Door with a long name", Host.Sql("SELECT EL_DESC FROM ELEMENTS WHERE EL_KEY = @p0", key + "A"));
            }
            finally
            {
                // Listed first, they would be every later opening's first element.
                RemoveElements(key);
            }
        }

        [Fact]
        public void MatOrders_LineLookupSearchedWithAnApostrophe_ListsTheMaterial()
        {
            string key = "VL-AP" + DateTime.Now.Ticks % 100000000;
            // A description with an apostrophe, and the level columns set to 1.
            Host.Sql("INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_W_UN, MAT_NO_ORDER, MAT_LEVEL1, MAT_LEVEL2, MAT_LEVEL3) VALUES (@p0, @p1, 'm2', 0, 1, 1, 1)", key, "Oak's board " + key);
            var listed = new List<string>();

            var shown = Open("btnMatOrder", form => Field<ToolStripButton>(form, "btnNewMatOrderDet").PerformClick(), form =>
            {
                if (!(form is MelbeMex.FormLookup)) return false;
                // Typed after this answer returns, so that an error box the search shows is answered too.
                form.BeginInvoke((MethodInvoker)(() =>
                {
                    try
                    {
                        var box = Answer.Controls(form).OfType<TextBox>().Single(t => t.Name == "txtFilterDesc");
                        // Typed in lower case; the material still has to be found.
                        box.Text = "oak's board " + key;
                        // The key-up raises the search.
                        typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyEventArgs(Keys.D) });
                        listed.AddRange(((MelbeMex.FormLookup)form).ucLookup1.dataGridView1.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => Convert.ToString(r.Cells["MAT_KEY"].Value)));
                    }
                    finally
                    {
                        // Cancelled even if reading the rows failed.
                        form.DialogResult = DialogResult.Cancel;
                    }
                }));
                return true;
            });

            Shown(new[] { "FormData", "FormMatOrder", "FormLookup" }, shown);
            Assert.Equal(new[] { key }, listed);
        }

        [Fact]
        public void MaterialsLookup_WithTheEmptyRow_ListsTheDeleteMaterialRow()
        {
            string delete = VelraLin.LanguageSupport.LangSupp.Data.LoadString("DeleteMaterial", "Izbriši material");
            var listed = new List<string>();

            // The lookup as the edge tool (EEDG) opens it: the user sees what its grid lists.
            var shown = Command.Run(() =>
            {
                // The lookup configured as the edge tool opens it: with an empty row and a delete
                // check box.
                using (var lookup = new MelbeMex.FormLookup(MelbeMex.LookupTypes.LookupMaterials) { DisableCloseSelected = true, AddEmptyRow = true, ShowDeleteCheckBox = true, LookUpSettings = "textEL_EF_MAT" })
                    lookup.ShowDialog();
            }, form =>
            {
                if (!(form is MelbeMex.FormLookup)) return false;
                // Read after this answer returns, so that an error box the lookup shows is answered too.
                form.BeginInvoke((MethodInvoker)(() =>
                {
                    try
                    {
                        // Each real row as key and description.
                        listed.AddRange(((MelbeMex.FormLookup)form).ucLookup1.dataGridView1.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells["MAT_KEY"].Value + " " + r.Cells["MAT_DESC"].Value));
                    }
                    finally
                    {
                        form.DialogResult = DialogResult.Cancel;
                    }
                }));
                return true;
            });

            Assert.Equal(new[] { "FormLookup" }, shown.Select(s => s.Split(':')[0]));
            // The delete row has key -1.
            Assert.Contains("-1 " + delete, listed);
        }

        [Fact]
        public void Materials_SearchForAWordAndAlternatives_ListsTheMaterialsWithTheWordAndEither()
        {
            string n = (DateTime.Now.Ticks % 100000000).ToString();
            // The first character of each text is the key's last letter; the rest plus n is the
            // description.
            foreach (string m in new[] { "AOak board ", "BWalnut board ", "CBeech board " })
                Host.Sql("INSERT INTO MATERIALS (MAT_KEY, MAT_DESC, MAT_ID, MAT_FACT, MAT_REST) VALUES (@p0, @p1, (SELECT COALESCE(MAX(MAT_ID), 0) + 1 FROM MATERIALS), 1, 0)", "VL-SR" + n + m[0], m.Substring(1) + n);
            var listed = new List<string>();

            // The user types the number and either wood into the description search.
            var shown = Open("btnMaterials", form =>
            {
                var lookup = Field<UserControl>(form, "ucLookup1");
                var box = Answer.Controls(lookup).OfType<TextBox>().Single(t => t.Name == "txtFilterDesc");
                // The number n plus "Oak+Walnut".
                box.Text = n + " Oak+Walnut";
                lookup.GetType().GetMethod("txtFilterDesc_KeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lookup, new object[] { box, new KeyEventArgs(Keys.T) });
                Application.DoEvents();
                listed.AddRange(Field<BindingSource>(form, "mATERIALSBindingSource").Cast<System.Data.DataRowView>().Select(r => (string)r["MAT_KEY"]));
            });

            Shown(new[] { "FormData", "FormMaterials" }, shown);
            // A and B are listed, C is not.
            Assert.Equal(new[] { "VL-SR" + n + "A", "VL-SR" + n + "B" }, listed.OrderBy(k => k));
        }

        [Fact]
        public void Orders_IssuedDeliveryNotePrintedAgain_ListsItsPositions_AndNumbersNoOpenOne()
        {
            // An order with a delivered position and an open one, and a delivery note template.
            string key = "VP" + DateTime.Now.Ticks % 100000000;
            // A LIST_ID from 20000 to 29999, which fits a short.
            short list = (short)(20000 + DateTime.Now.Ticks % 10000);
            Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, '2026-01-05', 0, 0, 0)", key);
            // P-1 is delivered with a delivery number; P-2 has none.
            Host.Sql("INSERT INTO ORPOSITIONS (OP_OR_KEY, OP_POS_KEY, OP_POS_DESC, OP_OPTION, OP_NR_DELIVERY, OP_DATE_DELIVERY) VALUES (@p0, 'P-1', 'Kitchen', 0, 'DOB-1', '2026-02-01')", key);
            Host.Sql("INSERT INTO ORPOSITIONS (OP_OR_KEY, OP_POS_KEY, OP_POS_DESC, OP_OPTION) VALUES (@p0, 'P-2', 'Wardrobe', 0)", key);
            // A template of type 3 used for delivery notes.
            Host.Sql("INSERT INTO LISTS (LIST_ID, LIST_ART, LIST_TYPE, LIST_FRX, LIST_NAME_SLO) VALUES (@p0, 0, 3, 'Dobavnica.frx', 'Dobavnica')", list);
            var printed = new List<string>();
            try
            {
                // The template picked, the delivery note picked on the selection page (the open position
                // stays preselected), Preview.
                var shown = Open("btnOrders", form =>
                {
                    PickOrder(form, key);
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Button>(form, "btnPrintCustomers"), new object[] { EventArgs.Empty });
                }, f =>
                {
                    if (!(f is MelbeMex.FormPrintForCustomers)) return false;
                    f.BeginInvoke((MethodInvoker)(() =>
                    {
                        try
                        {
                            // The template picked by its id.
                            Field<ListBox>(f, "lBoxReports").SelectedValue = (int)list;
                            Field<TabControl>(f, "tabControl1").SelectedIndex = 1;
                            // The first document on the selection page.
                            Field<ListView>(f, "listViewPrintDocument").Items[0].Selected = true;
                            Field<Button>(f, "btnPreview").PerformClick();
                            // The report is a static private field of MelbeMex.Print, read after
                            // preview.
                            var report = (FastReport.Report)typeof(MelbeMex.Print).GetField("report", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                            // The positions that the report's PositionData source holds.
                            printed.AddRange(report.GetDataSource("PositionData").Table.Rows.Cast<System.Data.DataRow>().Select(r => (string)r["OP_POS_KEY"]));
                        }
                        finally
                        {
                            // Cancelled even if anything above failed.
                            f.DialogResult = DialogResult.Cancel;
                        }
                    }));
                    return true;
                });

                Shown(new[] { "FormData", "FormOrders", "FormPrintForCustomers", "PreviewForm" }, shown);
                // Only the delivered P-1 is printed.
                Assert.Equal(new[] { "P-1" }, printed);
                // P-2 still has no delivery number.
                Assert.Equal("P-1 DOB-1, P-2 -", Host.Sql("SELECT LIST(OP_POS_KEY || ' ' || COALESCE(OP_NR_DELIVERY, '-'), ', ') FROM (SELECT * FROM ORPOSITIONS WHERE OP_OR_KEY = @p0 ORDER BY OP_POS_KEY)", key));
            }
            finally
            {
                Host.Sql("DELETE FROM LISTS WHERE LIST_ID = @p0", list);
            }
        }

        [Fact]
        public void Orders_TwoPositionsDeleted_TakeBothTheirElementsAlong()
        {
            string key = "VD" + DateTime.Now.Ticks % 100000000;
            Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, '2026-01-05', 0, 0, 0)", key);
            foreach (var pos in new[] { new object[] { "P-1", 100001 }, new object[] { "P-2", 100002 } })
            {
                Host.Sql("INSERT INTO ORPOSITIONS (OP_OR_KEY, OP_POS_KEY, OP_POS_DESC) VALUES (@p0, @p1, 'Kitchen')", key, pos[0]);
                // Each position has one element, id 100001 or 100002.
                Host.Sql("INSERT INTO ORELEMENTS (OE_OR_KEY, OE_EL_ID, OE_IDX, OE_POS_KEY, OE_EL_DESC, OE_QTY) VALUES (@p0, @p1, @p1, @p2, 'Door', 1)", key, pos[1], pos[0]);
            }

            // The order picked in the list, its positions page; both positions selected and deleted.
            var shown = Open("btnOrders", form =>
            {
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPonDelNalog");
                Application.DoEvents();
                ((MelbeMex.FormOrders)form).SetCurrentPosition(Field<BindingSource>(form, "oRDERSBindingSource").Find("OR_KEY", key));
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPozicije");
                Application.DoEvents();
                // Both positions selected, the placeholder left out.
                foreach (DataGridViewRow row in Field<DataGridView>(form, "dgvORPOSITIONS").Rows) row.Selected = !row.IsNewRow;
                // The question names the first position; it is answered Yes.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Button>(form, "btnDeleteOrPosition"), new object[] { EventArgs.Empty });
            }, null, "Ali ste prepričani, da želite izbrisati zapis P-1-Kitchen iz tabele Pozicije?");

            Shown(new[] { "FormData", "FormOrders", "MessageBox" }, shown);
            // No element of the order remains.
            Assert.Equal(0L, Host.Sql("SELECT COUNT(*) FROM ORELEMENTS WHERE OE_OR_KEY = @p0", key));
        }

        [Fact]
        public void Orders_StatusTabAndOrderNumberSearch_ListOnlyTheMatchingWorkOrder()
        {
            // Work orders in work (status 1) alone in their year, with their own order numbers.
            string key = "VS" + DateTime.Now.Ticks % 100000000;
            // Work orders in status 1, numbered NAR-A and NAR-B followed by the key.
            foreach (string k in new[] { "A", "B" })
                Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_ORDER_NR, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, @p1, '2018-05-10', 0, 1, 0)", key + k, "NAR-" + k + key);
            string listed = null;

            // The year, type and status tabs; the order number typed into the search box.
            var shown = Open("btnOrders", form =>
            {
                var lookup = Field<MelbeMex.UcLookup>(form, "ucLookup1");
                lookup.tabControlFirst.SelectedTab = lookup.tabControlFirst.TabPages["2018"];
                lookup.tabControlSecond.SelectedTab = lookup.tabControlSecond.TabPages["Delovni nalogi"];
                Application.DoEvents();
                lookup.tabControlThird.SelectedTab = lookup.tabControlThird.TabPages["V delu"];
                Application.DoEvents();
                // "NAR-B" is a prefix of B's number only.
                lookup.txtFilterCode2.Text = "NAR-B";
                // The key-up raises the search.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(lookup.txtFilterCode2, new object[] { new KeyEventArgs(Keys.B) });
                Application.DoEvents();
                listed = Listed(Field<BindingSource>(form, "oRDERSBindingSource"), "OR_KEY", key);
            });

            Shown(new[] { "FormData", "FormOrders" }, shown);
            // Only B is listed, and it is current.
            Assert.Equal("0: " + key + "B", listed);
        }

        [Fact]
        public void Orders_PositionMaterialKeyHeaderDoubleClicked_OpensNoLookup()
        {
            string key = "VH" + DateTime.Now.Ticks % 100000000;
            Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, '2026-01-05', 0, 0, 0)", key);
            Host.Sql("INSERT INTO ORPOSITIONS (OP_OR_KEY, OP_POS_KEY, OP_POS_DESC) VALUES (@p0, 'P-1', 'Vitrina')", key);
            // The material the lookup would give if it opened.
            AddMaterials("VL-ROPE");

            // The order picked in the list, its position's materials page; the key column's header double-clicked.
            var shown = Open("btnOrders", form =>
            {
                PickOrder(form, key);
                Field<TabControl>(form, "tabControl1").SelectedTab = Field<TabPage>(form, "tabPozMaterial");
                Application.DoEvents();
                // The position materials grid, whose header is double-clicked.
                var grid = Field<DataGridView>(form, "dgvORPOSMAT");
                // What the grid hands its handler when a column's header is double-clicked.
                typeof(MelbeMex.FormOrders).GetMethod("dgvORPOSMAT_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["OPM_MAT_KEY"].Index, -1) });
                // A row index of -1 is how the grid reports a header.
                Application.DoEvents();
            }, Lookup("VL-ROPE"));

            Shown(new[] { "FormData", "FormOrders" }, shown);
            // No row was added, so no lookup ran.
            Assert.Equal(0L, Host.Sql("SELECT COUNT(*) FROM ORPOSMAT WHERE OPM_OR_KEY = @p0", key));
        }

        /// <summary>Another database made from the program's schema script (dropped after work), given its connection string.</summary>
        private static void OtherDatabase(Action<string> work)
        {
            // A new database file beside the program's, its name unique through the GUID.
            string other = Path.Combine(Path.GetDirectoryName(MelbeMex.Global.DB.Database), "manager-" + Guid.NewGuid().ToString("N") + ".fdb");
            var builder = MelbeMex.Global.DB.GetConnectionStringBuilder("localhost", other, 3050, FbServerType.Default);
            builder.Charset = "WIN1250";
            // Created empty, then given the schema.
            FbConnection.CreateDatabase(builder.ToString());
            try
            {
                using (var conn = new FbConnection(builder.ToString()))
                using (var schema = new StreamReader(typeof(MelbeMex.Global).Assembly.GetManifestResourceStream("MelbeMex.Schema.sql")))
                {
                    var script = new FirebirdSql.Data.Isql.FbScript(schema.ReadToEnd());
                    script.Parse();
                    var batch = new FirebirdSql.Data.Isql.FbBatchExecution(conn);
                    batch.AppendSqlStatements(script);
                    batch.Execute();
                }
                // Work gets the connection string.
                work(builder.ToString());
            }
            finally
            {
                // Pooled connections are cleared before the drop.
                FbConnection.ClearAllPools();
                FbConnection.DropDatabase(builder.ToString());
            }
        }

        /// <summary>Runs SQL on that database with the values @p0, @p1 ...; returns the first value it reads.</summary>
        private static object OtherSql(string connection, string sql, params object[] values)
        {
            using (var conn = new FbConnection(connection))
            {
                conn.Open();
                using (var cmd = new FbCommand(sql, conn))
                {
                    // Values are bound as @p0, @p1 and so on, in order.
                    for (int i = 0; i < values.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i, values[i]);
                    // ExecuteScalar returns the first column of the first row.
                    return cmd.ExecuteScalar();
                }
            }
        }

        [Fact]
        public void Manager_OrderWithActivityCopiedAgain_OverwritesIt()
        {
            string key = "VLA" + DateTime.Now.Ticks % 100000000;
            Host.Sql("INSERT INTO ORDERS (OR_KEY, OR_DATE_OFF, OR_PAY_COND, OR_ORDER_STATUS, OR_OFFER_STATUS) VALUES (@p0, '2026-01-05', 0, 0, 0)", key);
            Host.Sql("INSERT INTO ORACTIVITIES (OA_OR_KEY, OA_ACT_KEY, OA_QTY) VALUES (@p0, 'VL-SAW', 2)", key);
            OtherDatabase(other =>
            {
                var done = new List<bool>();
                // f => false answers no dialog; the list of what was shown is expected empty.
                var shown = Answer.Dialogs(f => false, () =>
                {
                    done.Add(MelbeMex.ManagerHelper.TransferOrders(MelbeMex.Global.DB.ConnectionString, other, key));
                    // Copied a second time over the first.
                    done.Add(MelbeMex.ManagerHelper.TransferOrders(MelbeMex.Global.DB.ConnectionString, other, key));
                });
                Assert.Equal(new string[0], shown);
                Assert.Equal(new[] { true, true }, done);
                // One activity row: the second copy replaced the first.
                Assert.Equal(1L, OtherSql(other, "SELECT COUNT(*) FROM ORACTIVITIES WHERE OA_OR_KEY = @p0", key));
            });
        }

        [Fact]
        public void Manager_TemplateCopiedToAnotherDatabase_ArrivesThere()
        {
            string desc = "VLT" + DateTime.Now.Ticks % 100000000;
            Host.Sql("INSERT INTO TEMPLATES (TPL_DESC, TPL_TYPE) VALUES (@p0, 3)", desc);
            OtherDatabase(other =>
            {
                bool done = false;
                // Templates of type 3 with this description are copied.
                var shown = Answer.Dialogs(f => false, () => done = MelbeMex.ManagerHelper.TransferTemplates(MelbeMex.Global.DB.ConnectionString, other, desc, "3"));
                Assert.Equal(new string[0], shown);
                Assert.True(done);
                // The template arrived.
                Assert.Equal(1L, OtherSql(other, "SELECT COUNT(*) FROM TEMPLATES WHERE TPL_DESC = @p0 AND TPL_TYPE = 3", desc));
            });
        }

        [Fact]
        public void Receipts_DateTypedWithATwoDigitYear_KeepsThatYear()
        {
            int id = (int)(long)Host.Sql("SELECT GEN_ID(MATERIALDOC_MD_ID_GEN, 1) FROM RDB$DATABASE");
            Host.Sql("INSERT INTO MATERIALDOC (MD_ID, MD_KEY, MD_TYPE, MD_STATUS, MD_DATE) VALUES (@p0, @p1, 1, 0, @p2)", id, "PRV-" + id, DateTime.Today);
            string read = null;
            try
            {
                var shown = Open("btnAcceptance", form =>
                {
                    var box = Field<TextBox>(form, "textMD_DEL_DATE");
                    // 1 January, whichever order the culture reads day and month in.
                    box.Text = "010124";
                    // Leaving the box parses and reformats the date.
                    typeof(Control).GetMethod("OnLeave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
                    read = box.Text;
                });

                Shown(new[] { "FormData", "FormAcceptance" }, shown);
                // The two-digit year 24 comes back as 2024.
                Assert.Equal("01.01.2024", read);
            }
            finally
            {
                Host.Sql("DELETE FROM MATERIALDOC WHERE MD_ID = @p0", id);
            }
        }
    }
}
