using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The code under test keeps its state in statics (Global, LangSupp, the Excel reader's shared
// strings), so the test classes of this assembly run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelbeMex.Tests
{
    /// <summary>Runs code while a timer on the same thread closes each modal dialog it opens.</summary>
    public static class Dialogs
    {
        /// <summary>The dialogs in the order they opened: "FormType: caption", or "MessageBox: text".</summary>
        public static List<string> Closing(Action action)
        {
            var shown = new List<string>();
            var seen = new HashSet<Form>();
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        if (seen.Add(form))
                        {
                            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                            shown.Add(text != null ? "MessageBox: " + text.GetValue(form) : form.GetType().Name + ": " + form.Text);
                        }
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
