using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix.MTpro;

namespace ExportRooms.Tests
{
    /// <summary>The CAD host stand-in's drawing and scripted picks (internal to AlsaZo), reached by reflection.</summary>
    public static class Host
    {
        private static readonly Type module1 = typeof(CMegaEntity).Assembly.GetType("Module1", true);

        private static object Field(string name)
        {
            return module1.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        /// <summary>Empties the drawing and answers the next picks from these lines.</summary>
        public static void Reset(params string[] picks)
        {
            module1.GetMethod("ResetDrawing", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, picks);
            module1.GetField("PicksFile", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, file);
        }

        public static void SetField(string name, object value)
        {
            module1.GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }

        /// <summary>The next picks are answered from these lines.</summary>
        public static void Picks(params string[] picks)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, picks);
            module1.GetField("PicksFile", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, file);
            module1.GetField("sm_picks", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        public static List<CMegaEntity> Entities()
        {
            var list = new List<CMegaEntity>();
            var all = (IDictionary)Field("sm_entities");
            foreach (uint id in (IEnumerable)Field("sm_order")) list.Add((CMegaEntity)all[id]);
            return list;
        }

        public static List<string> Log()
        {
            return (List<string>)Field("sm_log");
        }

        /// <summary>
        /// A cabinet built as the construction code builds a position: a 600 x 560 x 720 position
        /// holding one 720 x 560 x 18 side, placed at x.
        /// </summary>
        public static MTproMacro Cabinet(string name, double x = 0)
        {
            // The host asks where to place the new position.
            Picks("point " + x + " 0 0");
            var pos = new PositionNode(name, 600, 560, 720);
            var side = new CuboidNode("Side");
            side.L.Value = 720; side.W.Value = 560; side.T.Value = 18; side.Ks.Value = 1;
            pos.Nodes.Add(side, false);
            return MTproMacro.Create(pos, new MTproBasicInfo(name));
        }
    }

    /// <summary>
    /// Runs code while a timer presses OK on the named dialogs and closes every other one; a file
    /// dialog named so (Mono's "DialogForm") is answered with File.
    /// </summary>
    public static class Answer
    {
        public static string File;

        private static IEnumerable<Control> All(Control c)
        {
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
        }

        public static List<string> Accepting(Action action, params string[] accept)
        {
            var shown = new List<string>();
            var seen = new HashSet<Form>();
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // One answered but still open is closed.
                        if (!seen.Add(form)) { form.Close(); continue; }
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        shown.Add(text != null ? "MessageBox: " + text.GetValue(form) : form.GetType().Name + ": " + form.Text);
                        if (accept.Contains(form.GetType().Name) && form.GetType().Name == "DialogForm")
                        {
                            All(form).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = File;
                            All(form).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                        }
                        else if (accept.Contains(form.GetType().Name) && form.AcceptButton != null)
                            form.AcceptButton.PerformClick();
                        else if (accept.Contains(form.GetType().Name))
                            form.DialogResult = DialogResult.OK;
                        else
                            form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }
    }
}
