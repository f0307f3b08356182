using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix.MTpro;

namespace MTpro.Tests
{
    /// <summary>
    /// The CAD host stand-in's drawing (internal class Module1 in AlsaZo.dll): emptied before a
    /// test, scripted picks handed in, entities and the record read back.
    /// </summary>
    public static class Drawing
    {
        private static readonly Type module1 = typeof(CMegaInterface).Assembly.GetType("Module1");

        private static object Field(string name)
        {
            return module1.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        /// <summary>Empties the drawing; the picks are answered from these lines.</summary>
        public static void Reset(params string[] picks)
        {
            module1.GetMethod("ResetDrawing", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            Picks(picks);
        }

        /// <summary>The next picks are answered from these lines (then cancel).</summary>
        public static void Picks(params string[] picks)
        {
            string file = Path.Combine(Path.GetTempPath(), "machining-picks.txt");
            File.WriteAllLines(file, picks);
            module1.GetField("PicksFile", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, file);
            module1.GetField("sm_picks", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        public static List<CMegaEntity> Entities
        {
            get
            {
                var ents = (IDictionary)Field("sm_entities");
                return ((List<uint>)Field("sm_order")).Select(id => (CMegaEntity)ents[id]).ToList();
            }
        }

        public static List<string> Log { get { return (List<string>)Field("sm_log"); } }

        /// <summary>
        /// A cabinet position (600 x 560 x 720) with its left side (Ks 4, 720 x 560 x 18), built by
        /// the project's construction code: macro header, the side's solid (id 2), end, tree file.
        /// </summary>
        public static MTproMacro Cabinet(string name = "P1")
        {
            var pos = new PositionNode(name, 600, 560, 720);
            var side = new CuboidNode("Side");
            side.Ks.Value = 4;
            side.L.Value = 720;
            side.W.Value = 560;
            side.T.Value = 18;
            pos.Nodes.Add(side, false);
            return MTproMacro.Create(pos, new MTproBasicInfo(name) { Width = 600, Depth = 560, Height = 720 });
        }

        /// <summary>
        /// Runs code while a timer answers each modal dialog that opens (or opens again) with the next of these
        /// answers (once they are used up, the dialog is closed; a message box is closed); returns the dialogs as
        /// Dialogs.Closing does.
        /// </summary>
        public static List<string> Answering(Action action, params Action<Form>[] answers)
        {
            var shown = new List<string>();
            var seen = new HashSet<Form>();
            var next = new Queue<Action<Form>>(answers);
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    // A dialog shown again is answered again.
                    seen.RemoveWhere(f => !f.Visible);
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && seen.Add(f)).ToList())
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        shown.Add(text != null ? "MessageBox: " + text.GetValue(form) : form.GetType().Name + ": " + form.Text);
                        try
                        {
                            // Cancel, not Close: a dialog shown again keeps the result of its last showing.
                            if (text == null && next.Count > 0) next.Dequeue()(form); else form.DialogResult = DialogResult.Cancel;
                        }
                        catch (Exception ex)
                        {
                            // A failed answer is recorded and its dialog closed, so the test fails instead of waiting.
                            shown.Add(ex.GetType().Name + ": " + ex.Message);
                            form.Close();
                        }
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        /// <summary>An answer: presses the dialog's button with this text.</summary>
        public static Action<Form> Press(string text)
        {
            return form => Controls(form).OfType<Button>().First(b => b.Text == text).PerformClick();
        }

        public static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Controls(c)) yield return d;
            }
        }
    }
}
