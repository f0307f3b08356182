using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlsaZo;
using Microsoft.Win32;
using Xunit;

namespace MTpro.Tests
{
    /// <summary>
    /// The plug-in's start, done once for every test class of the "MTpro" collection: MegaInvoke's
    /// constructor as the CAD host's loader calls it, in the program folder that 005's build lays out
    /// (this output folder, where the runner runs) against the database named in MTconn.xml. Start
    /// holds what opened meanwhile (see Dialogs).
    /// </summary>
    public sealed class MTproStart
    {
        public readonly MegaInvoke Invoke;
        public readonly List<string> Shown;

        public MTproStart()
        {
            // The key of every Windows user where the start records its date (Mono's registry lacks it).
            Registry.CurrentUser.CreateSubKey(@"System\CurrentControlSet").Dispose();
            MegaInvoke invoke = null;
            Shown = Dialogs.Closing(() => { invoke = new MegaInvoke(new CMegaEnvironment(1, 1)); Answer.Loaded(invoke); });
            Invoke = invoke;
        }
    }

    [CollectionDefinition("MTpro")]
    public class MTproCollection : ICollectionFixture<MTproStart> { }

    /// <summary>Runs code while a timer on the same thread closes each dialog it opens.</summary>
    public static class Dialogs
    {
        /// <summary>
        /// Returns the dialogs in the order they opened: "FormType: caption", or "MessageBox: text".
        /// Modeless forms (such as the progress form) stay open.
        /// </summary>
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
                        // Cancel, not Close: under Mono a form shown again keeps the result of its last showing.
                        form.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }
    }
}
