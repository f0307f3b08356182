using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlsaZo;

namespace MTpro.Tests
{
    /// <summary>
    /// The CAD host stand-in's drawing (internal class Module1 in AlsaZo.dll, reached by reflection):
    /// an empty drawing, scripted picks, what was recorded.
    /// </summary>
    public static class Host
    {
        private static readonly Type module1 = typeof(CMegaEntity).Assembly.GetType("Module1", true);

        /// <summary>Empties the drawing; the picks are answered from these lines (none: cancel).</summary>
        public static void Reset(params string[] picks)
        {
            module1.GetMethod("ResetDrawing", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            Picks(picks);
        }

        /// <summary>The next picks are answered from these lines.</summary>
        public static void Picks(params string[] picks)
        {
            // One file a test run: runs side by side in one folder must not answer each other's picks.
            string file = Path.Combine(Path.GetTempPath(), "picks-" + System.Diagnostics.Process.GetCurrentProcess().Id + ".txt");
            File.WriteAllLines(file, picks);
            module1.GetField("PicksFile", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, file);
            module1.GetField("sm_picks", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        /// <summary>Commands, prompts and picks the host recorded.</summary>
        public static List<string> Log
        {
            get { return (List<string>)module1.GetField("sm_log", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); }
        }

        /// <summary>A static field of the stand-in (the view's projection, the current file ...).</summary>
        public static object Field(string name)
        {
            return module1.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        public static void SetField(string name, object value)
        {
            module1.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }

        /// <summary>The body's box as it lies in the drawing: its points placed by its ecs (GetBodyBox measures in the ecs).</summary>
        public static CBox3D PlacedBox(CMegaObj3D body)
        {
            CAdf adf = body.ToAdf();
            var p = adf.pnt_lst.Select(q => adf.ecs * q).ToList();
            return new CBox3D { LowerLeft = new CPoint3D(p.Min(q => q.x), p.Min(q => q.y), p.Min(q => q.z)), UpperRight = new CPoint3D(p.Max(q => q.x), p.Max(q => q.y), p.Max(q => q.z)) };
        }

        /// <summary>Runs SQL on the test database with the values @p0, @p1 ...; returns the first value it reads.</summary>
        public static object Sql(string sql, params object[] values)
        {
            using (var conn = new FirebirdSql.Data.FirebirdClient.FbConnection(MelbeMex.Global.DB.ConnectionString))
            {
                conn.Open();
                using (var cmd = new FirebirdSql.Data.FirebirdClient.FbCommand(sql, conn))
                {
                    for (int i = 0; i < values.Length; i++)
                        cmd.Parameters.AddWithValue("@p" + i, values[i]);
                    return cmd.ExecuteScalar();
                }
            }
        }

        /// <summary>The entities of the drawing in drawing order.</summary>
        public static List<CMegaEntity> Entities
        {
            get
            {
                var order = (List<uint>)module1.GetField("sm_order", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                return order.Select(id => CMegaEntity.GetEntity(id)).ToList();
            }
        }
    }

    /// <summary>Runs a command as MegaInvoke.MegaMain does after its licence checks.</summary>
    public static class Command
    {
        /// <summary>
        /// MegaMain's steps before the dispatch, then the command, while each dialog it opens is
        /// answered (answer, see Answer.Dialogs) or closed; returns what opened.
        /// </summary>
        public static List<string> Run(Action command, Func<Form, bool> answer = null, string yes = null)
        {
            return Answer.Dialogs(answer ?? (f => false), () =>
            {
                MelbeMex.Global.CorrectCurrentCulture();
                Megacad.Call.ApplicationStatus_SetMacUpdate(1, StatusValMacUpdateValue.Saved);
                ElvoRix.MTpro.JointCache.Clear();
                MelbeMex.Global.ClearCache();
                MelbeMex.Global.Mgt = ElvoRix.Mgt.Create();
                command();
            }, yes);
        }
    }

    /// <summary>
    /// Runs code while a timer answers each modal dialog it opens: answer(form) returns true when
    /// it handled the form (set its entries and closed it), else the form is closed (cancel).
    /// </summary>
    public static class Answer
    {
        public static List<string> Dialogs(Func<Form, bool> answer, Action action, string yes = null)
        {
            var shown = new List<string>();
            var seen = new HashSet<Form>();
            // An exception that a screen's handler leaves is recorded: unhandled, Mono's application exits and the dialog's loop waits on.
            System.Threading.ThreadExceptionEventHandler thrown = (sender, e) => shown.Add(e.Exception.GetType().Name + ": " + e.Exception.Message);
            Application.ThreadException += thrown;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        if (!seen.Add(form)) continue;
                        // A form shown again (after a measure or a refused entry) is answered again: it
                        // is hidden between its showings, often before the next tick.
                        form.VisibleChanged += (s, a) => { if (!form.Visible) seen.Remove(form); };
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        shown.Add(text != null ? "MessageBox: " + text.GetValue(form) : form.GetType().Name + ": " + form.Text);
                        try
                        {
                            // Cancel, not Close: under Mono a form shown again keeps the result of its last showing.
                            // The message box whose text is yes (a question) is answered Yes.
                            if (text != null && yes != null && (string)text.GetValue(form) == yes) form.DialogResult = DialogResult.Yes;
                            else if (text != null || !answer(form)) form.DialogResult = DialogResult.Cancel;
                        }
                        catch (Exception ex)
                        {
                            // A failed answer is recorded and its form cancelled, so the test fails instead of waiting.
                            shown.Add(ex.GetType().Name + ": " + ex.Message);
                            form.DialogResult = DialogResult.Cancel;
                        }
                    }
                };
                timer.Start();
                try { action(); }
                finally { Application.ThreadException -= thrown; }
            }
            return shown;
        }

        /// <summary>
        /// An answer for Command.Run: each file dialog (Mono's "DialogForm") gets the next of these
        /// files and is confirmed; a form shown as the last of them stays unanswered (cancel).
        /// </summary>
        public static Func<Form, bool> Files(params string[] files)
        {
            var next = new Queue<string>(files);
            return form =>
            {
                if (form.GetType().Name != "DialogForm" || next.Count == 0) return false;
                Answer.Controls(form).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = next.Dequeue();
                var held = StopThumbnails(form);
                try
                {
                    Answer.Controls(form).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                }
                finally
                {
                    foreach (object lockobject in held) System.Threading.Monitor.Exit(lockobject);
                }
                return true;
            };
        }

        /// <summary>
        /// Mono's file view lists the folder on a thread, then makes thumbnails of the pictures it lists
        /// on another that holds a lock while it invokes the dialog's thread, and closing the dialog waits
        /// on that lock: the two would wait on each other. Once the list is there, the thread is told to
        /// stop, what it invokes is run, and its lock is held (returned) until the dialog has closed.
        /// </summary>
        private static List<object> StopThumbnails(Form dialog)
        {
            const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
            var held = new List<object>();
            foreach (ListView view in Controls(dialog).OfType<ListView>())
            {
                var listed = DateTime.Now.AddSeconds(3);
                while (view.Items.Count == 0 && DateTime.Now < listed)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
                object creator = view.GetType().GetField("thumbCreator", own)?.GetValue(view);
                if (creator == null) continue;
                creator.GetType().GetField("stopped", own).SetValue(creator, true);
                object lockobject = creator.GetType().GetField("lockobject", own).GetValue(creator);
                var until = DateTime.Now.AddSeconds(10);
                do Application.DoEvents();
                while (!System.Threading.Monitor.TryEnter(lockobject, 50) && DateTime.Now < until);
                if (System.Threading.Monitor.IsEntered(lockobject)) held.Add(lockobject);
            }
            return held;
        }

        /// <summary>
        /// Waits, as a user does, until the background workers of a form (a screen loads its other
        /// grids on one) or of the start have finished: what is worked or closed meanwhile shares its
        /// data with them.
        /// </summary>
        public static void Loaded(object owner)
        {
            var until = DateTime.Now.AddSeconds(60);
            foreach (FieldInfo field in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Where(f => f.FieldType == typeof(System.ComponentModel.BackgroundWorker)))
                while (((System.ComponentModel.BackgroundWorker)field.GetValue(owner))?.IsBusy == true)
                {
                    if (DateTime.Now > until) throw new TimeoutException(field.Name + " still runs");
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(10);
                }
        }

        /// <summary>All controls of a form, in depth.</summary>
        public static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control cc in Controls(c)) yield return cc;
            }
        }

        /// <summary>The form's text boxes in order, without those inside number boxes.</summary>
        public static List<TextBox> Boxes(Form form)
        {
            return Controls(form).OfType<TextBox>().Where(t => !(t.Parent is UpDownBase)).ToList();
        }

        /// <summary>Presses the form's button with this text.</summary>
        public static void Press(Form form, string text)
        {
            Controls(form).OfType<Button>().First(b => b.Text == text).PerformClick();
        }
    }
}
