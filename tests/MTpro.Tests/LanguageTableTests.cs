/*
 * Checks that the language tables hold every key the code needs, in two ways. The first test
 * builds each translating form inside Dialogs.Closing and collects every box it raises, plus the
 * text of every control and tool strip item, then fails on any missing-key text. The second scans
 * the method bodies of both add-on assemblies for the instruction pattern of a one-argument
 * LangSupp LoadString call, reads the language attributes as well, and looks each key up in its
 * loaded table. Both rely on a missing key coming back as text that begins with "Missing string".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelbeMex;
using VelraLin.LanguageSupport;
using Xunit;

namespace MTpro.Tests
{
    /// <summary>
    /// The language tables (Vellavik/Text/*.xlsx) hold the keys the code looks up: the forms that
    /// LoadFormStrings translates and the LoadString calls that give no default.
    /// </summary>
    [Collection("MTpro")]
    public class LanguageTableTests
    {
        public LanguageTableTests(MTproStart start)
        {
        }

        [Fact]
        public void TranslatedForms_OpenWithoutMissingKeys()
        {
            // The 15 forms that call LoadFormStrings, made as their callers make them (FormManager
            // translates again when it loads).
            var forms = new List<Func<Form>> {
                () => new FormMain(FormMainModes.Full, ""), () => new FormSpecialForms(), () => new FormManager(),
                () => new FormElements(), () => new FormLookup(LookupTypes.LookupMaterials), () => new FormEdgeStrip(),
                () => new FormMatOrder(), () => new FormAcceptance(string.Empty), () => new FormMaterials(),
                () => new FormDebiting(), () => new FormPrintForCustomers(), () => new FormPrintWorkshop(0, "", ""),
                () => new FormOrders(null), () => new FormExport("", 0) };
            var texts = new List<string>();
            // Dialogs.Closing runs the body and returns the texts of the boxes raised meanwhile,
            // which the first assertion searches for key errors.
            var shown = Dialogs.Closing(() =>
            {
                foreach (var create in forms)
                    using (Form form = create())
                    {
                        // Showing FormManager lets its second translation at load run as well, so
                        // keys used only there are covered.
                        if (form is FormManager) form.ShowDialog();
                        Answer.Loaded(form);
                        // Each text is labelled FormName.ControlName, so a failure points at the
                        // control whose key is missing.
                        texts.AddRange(Answer.Controls(form).Select(c => form.Name + "." + c.Name + ": " + c.Text));
                        // Tool strip items are not controls, so they are read in a second pass,
                        // tooltips included.
                        texts.AddRange(Answer.Controls(form).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).Select(i => form.Name + "." + i.Name + ": " + i.Text + " " + i.ToolTipText));
                    }
            });

            // Other boxes belong to the screens' own jobs; here none is about a key.
            Assert.DoesNotContain(shown, s => s.Contains("Error translating") || s.Contains("not present") || s.Contains("Missing string"));
            // LoadString answers a missing key with text beginning "Missing string", so such a key
            // shows up as a caption.
            Assert.DoesNotContain(texts, t => t.Contains("Missing string"));
        }

        [Fact]
        public void KeysWithoutDefault_AreInTheirTables()
        {
            // Every call LangSupp.<table>.LoadString("key") in the add-on's code: ldsfld, ldstr, call.
            var tables = typeof(LangSupp).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(LangSupp)).ToList();
            var missing = new List<string>();
            int count = 0;
            foreach (Type type in typeof(LangSupp).Assembly.GetTypes().Concat(typeof(MegaInvoke).Assembly.GetTypes()))
                foreach (MethodBase m in type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Cast<MethodBase>()
                         .Concat(type.GetConstructors(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                {
                    // Abstract and extern methods have no body, and the empty array makes the loop
                    // skip them.
                    byte[] il = m.GetMethodBody()?.GetILAsByteArray() ?? new byte[0];
                    // The pattern is 15 bytes: ldsfld and its field token at i, ldstr and its
                    // string token at i + 5, and call or callvirt with its method token at i + 10,
                    // ending at i + 15.
                    for (int i = 0; i + 15 <= il.Length; i++)
                    {
                        // 0x7E is ldsfld, 0x72 ldstr, 0x6F callvirt and 0x28 call, and any other
                        // sequence is passed over.
                        if (il[i] != 0x7E || il[i + 5] != 0x72 || (il[i + 10] != 0x6F && il[i + 10] != 0x28)) continue;
                        try
                        {
                            // Each token is the little-endian Int32 right after its opcode. A
                            // token of the wrong kind throws ArgumentException, which is caught
                            // below.
                            var table = m.Module.ResolveField(BitConverter.ToInt32(il, i + 1));
                            var call = m.Module.ResolveMethod(BitConverter.ToInt32(il, i + 11));
                            // Only the one-parameter LoadString, the overload with no default, is
                            // checked, and only when it loads through one of the tables.
                            if (!tables.Contains(table) || call.DeclaringType != typeof(LangSupp) || call.Name != "LoadString" || call.GetParameters().Length != 1) continue;
                            string key = m.Module.ResolveString(BitConverter.ToInt32(il, i + 6));
                            count++;
                            // The key is looked up in the table the field holds at run time, so
                            // the real language files are read.
                            if (((LangSupp)table.GetValue(null)).LoadString(key).StartsWith("Missing string"))
                                missing.Add(table.Name + ": " + key);
                        }
                        catch (ArgumentException)
                        {
                            // Bytes that only look like the three instructions.
                        }
                    }
                }

            // And each [DisplayNameEx("Table;Key")], [CategoryEx(...)] or [DescriptionEx(...)] (key + ".Description").
            foreach (Type type in typeof(LangSupp).Assembly.GetTypes().Concat(typeof(MegaInvoke).Assembly.GetTypes()))
                foreach (MemberInfo member in new MemberInfo[] { type }.Concat(type.GetMembers(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)))
                    foreach (CustomAttributeData a in member.GetCustomAttributesData().Where(a => a.AttributeType.Namespace == "VelraLin.LanguageSupport" && a.ConstructorArguments.Count == 1))
                    {
                        // DescriptionEx values get ".Description" before the split, so
                        // "Common;Size" becomes the key "Size.Description" in table Common.
                        string[] id = (a.ConstructorArguments[0].Value + (a.AttributeType.Name == "DescriptionExAttribute" ? ".Description" : "")).Split(';');
                        // A value without exactly one semicolon, or naming no known table, gives
                        // null and is skipped.
                        var table = tables.FirstOrDefault(f => id.Length == 2 && f.Name == id[0]);
                        if (table == null) continue;
                        count++;
                        if (((LangSupp)table.GetValue(null)).LoadString(id[1]).StartsWith("Missing string"))
                            missing.Add(table.Name + ": " + id[1]);
                    }

            // The count guards against a scan that matches nothing, which would leave the missing
            // list empty and the test passing.
            Assert.True(count > 280);
            Assert.Empty(missing);
        }
    }
}
