/*
 * Supplies localized user-interface text from spreadsheet files. Each LangSupp instance reads the
 * first worksheet of a workbook into a key-to-text dictionary for one language column. Its methods
 * then walk a WinForms control tree and replace form titles, control texts, tooltips, tab captions
 * and combo items, looked up by composite keys built from the form name and control names. The
 * Write methods walk the same kinds of trees and dump keys in the same schemes, with the current
 * texts, to CSV files, so the key formats of the writers and the translators must stay in step.
 * The static instances and the static Dic are read by the form-text properties and by
 * DisplayNameExAttribute and CategoryExAttribute, which turn attribute arguments into translated
 * text. TranslateCustomFields and the static LoadDictionary separately read a Custom.xlsx workbook
 * to override labels and grid headers or to build a standalone dictionary.
 */
using Excel;
using MelbeMex;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using static MelbeMex.MessageBoxes;

namespace VelraLin.LanguageSupport
{

    public class LangSupp
    {
        /// <summary>
        /// Shared translators, reached by name through the "Prefix;Key" attribute arguments handled
        /// at the bottom of this file. Nothing in this class assigns them, so they stay null until
        /// other code constructs and stores instances.
        /// </summary>
        public static LangSupp MTpro;
        public static LangSupp Common;
        public static LangSupp TableFields;
        public static LangSupp Data;

        #region Form translations

        /// <summary>
        /// Each of these properties looks the key up in Common on every read and falls back to the
        /// built-in text when the key is absent. Common itself is dereferenced without a null
        /// check, so reading any of them before Common is assigned throws NullReferenceException.
        /// </summary>
        public static String Ok
        {
            get { return Common.LoadString("Ok", "V redu"); }
        }
        public static String Cancel
        {
            get { return Common.LoadString("Cancel", "Prekliči"); }
        }
        public static String Confirm
        {
            get { return Common.LoadString("Confirm", "Potrdi"); }
        }
        public static String Yes
        {
            get { return Common.LoadString("Yes", "Da"); }
        }
        public static String No
        {
            get { return Common.LoadString("No", "Ne"); }
        }
        public static String Macro
        {
            get { return Common.LoadString("Macro", "Makro"); }
        }
        public static String Element
        {
            get { return Common.LoadString("Element", "Element"); }
        }
        public static String Tool
        {
            get { return Common.LoadString("Tool", "Orodje"); }
        }
        public static String NewRecord
        {
            get { return Common.LoadString("NewRecord", "Nov zapis"); }
        }
        public static String Copy
        {
            get { return Common.LoadString("Copy", "Kopiraj"); }
        }
        public static String Save
        {
            get { return Common.LoadString("Save", "Shrani"); }
        }
        public static String Delete
        {
            get { return Common.LoadString("Delete", "Briši"); }
        }
        public static String First
        {
            get { return Common.LoadString("First", "Prvi"); }
        }
        public static String Previous
        {
            get { return Common.LoadString("Previous", "Prejšnji"); }
        }
        public static String Next
        {
            get { return Common.LoadString("Next", "Naslednji"); }
        }
        public static String Last
        {
            get { return Common.LoadString("Last", "Zadnji"); }
        }
        public static String CurrentRecord
        {
            get { return Common.LoadString("CurrentRecord", "Trenutni zapis"); }
        }
        public static String TotalRecord
        {
            get { return Common.LoadString("TotalRecord", "Skupno število zapisov"); }
        }


        #endregion

    /////////////////////////////////////////////////////////////////////////
        internal static Dictionary<String, string> Dic;

        /// <summary>
        /// Path of the workbook this instance was loaded from. It is also quoted in the "Missing
        /// string" text that LoadString returns.
        /// </summary>
        private string fileName;
        /// <summary>
        /// Set by WriteFormControlNames and LoadFormStrings before their recursive helpers run. The
        /// helpers prefix most keys with it, so those helpers give wrong keys if called without
        /// going through an entry point first.
        /// </summary>
        private string formName;
        /// <summary>
        /// Filled once by LoadDictionary in the constructor and only read afterwards. All instance
        /// lookups go through this dictionary rather than the static Dic.
        /// </summary>
        private Dictionary<string, string> dic;
        private int langIndex;      // 0 = Slovenian, 1 = English ,2 = Italian


        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="lang"></param>
        public LangSupp(string fileName, Languages lang)
        {
            this.fileName = fileName;
            dic = new Dictionary<string, string>();
            // The enum value becomes the column offset: LoadDictionary reads column langIndex + 1,
            // because column 0 holds the keys.
            langIndex = (int)lang;


            LoadDictionary(langIndex);

            // The static Dic is overwritten by every construction, so it always holds the
            // dictionary of the most recently created instance, whichever file that was.
            Dic = this.dic;         // used in DisplayNameExAttribute and CategoryExAttribute
        }

        #region vse slone prevesti

        /// <summary>
        /// napiše ime forme in ime kontrole v .csv file
        /// </summary>
        /// <param name="form"></param>
        public void WriteFormControlNames(Form form)
        {
            // The output path is fixed, and each call overwrites the previous file.
            string csv = @"e:\Form.csv";

            List<string> list = new List<string>();
            formName = form.Name;
            // The first entry pairs the form name with its caption. The translator reads the
            // caption back with the bare form name as key.
            list.Add(formName + ";" + form.Text);
            WriteFormControlNames(form, list);
            // When no control entry was collected beyond that first line, nothing is written.
            if (list.Count > 1)
            {
                try
                {
                    File.WriteAllLines(csv, list, Encoding.Default);
                }
                catch
                {
                    MessageBox.Show("WriteFormControlNames: Cannot write file to: " + csv);
                }
            }
        }

        private void WriteFormControlNames(Control control, List<string> list)
        {
            // Only direct children are enumerated here; nested controls are reached through the
            // recursive calls in each branch.
            foreach (Control item in control.Controls)
            {
                if (item is Label || item is Button || item is CheckBox || item is RadioButton || item is GroupBox)
                {
                    if (!String.IsNullOrWhiteSpace(item.Text))
                    {
                        // Inserting at index 0 puts these entries before the form line, in reverse
                        // visit order. For example, label A and then label B give [B, A, form
                        // line], while menu, tool strip and tab entries are appended after the
                        // form line.
                        list.Insert(0, formName + "." + item.Name + ";" + item.Text);
                    }
                    if (item.Controls.Count > 0)
                    {
                        WriteFormControlNames(item, list);
                    }
                }
                else if (item is MenuStrip)
                {
                    MenuStrip items = item as MenuStrip;
                    foreach (ToolStripMenuItem tsm in items.Items)
                    {
                        if (!String.IsNullOrWhiteSpace(tsm.Text) && tsm != null)
                        {
                            // Top-level menu keys carry no form prefix, so same-named menu items
                            // on different forms share one dictionary entry. TranslateControls
                            // looks them up with the same bare name.
                            list.Add(tsm.Name + ";" + tsm.Text);

                            if (tsm.DropDownItems.Count > 0)
                            {
                                // Drop-down children are written with "parent.child" keys by
                                // WriteToolStripNames.
                                WriteToolStripNames(tsm, list);
                            }
                        }
                    }
                }
                else if (item is ToolStrip)
                {
                    ToolStrip items = item as ToolStrip;
                    foreach (ToolStripItem tsb in items.Items)
                    {
                        if (!String.IsNullOrWhiteSpace(tsb.ToolTipText))
                        {
                            if (tsb is ToolStripButton || tsb is ToolStripDropDownButton)
                            {
                                // The key is form name, tool strip name and item name, for example
                                // "FormA.tsMain.tsbSave". The tooltip is written under this key,
                                // and the item text goes under the same key plus ".Text".
                                list.Add(formName + "." + item.Name + "." + tsb.Name + ";" + tsb.ToolTipText);

                                if (tsb.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText || tsb.DisplayStyle == ToolStripItemDisplayStyle.Text)
                                {
                                    list.Add(formName + "." + item.Name + "." + tsb.Name + ".Text;" + tsb.Text);
                                }
                            }
                        }
                    }

                }
                else if (item is TabControl)
                {
                    TabControl items = item as TabControl;
                    foreach (TabPage tbp in items.TabPages)
                    {
                        // Tab page keys skip the TabControl's own name: form name plus page name.
                        list.Add(formName + "." + tbp.Name + ";" + tbp.Text);
                    }
                    if (item.Controls.Count > 0)
                    {
                        // The recursion visits the tab pages themselves, which fall into the final
                        // else branch and so reach their contents.
                        WriteFormControlNames(item, list);
                    }   
                }
                else
                {
                    if (item.Controls.Count > 0)
                    {
                        WriteFormControlNames(item, list);
                    }
                }
            }
        }

        /// <summary>
        /// Recurses through a menu item's drop-down tree. The key is the immediate parent's name
        /// plus the child's name, matching TranslateToolStripNames. Children that are not
        /// ToolStripMenuItem, such as separators, give null from the as-cast and are skipped.
        /// </summary>
        private void WriteToolStripNames(ToolStripMenuItem item, List<string> list)
        {
            foreach (ToolStripItem tsi in item.DropDownItems)
            {
                ToolStripMenuItem tsm = tsi as ToolStripMenuItem;
                if (tsm != null && !String.IsNullOrWhiteSpace(tsm.Text) && tsm != null)
                {
                    list.Add(item.Name + "." + tsm.Name + ";" + tsm.Text);
                    if (tsm.DropDownItems.Count > 0)
                    {
                        WriteToolStripNames(tsm, list);
                    }
                }
            }
        }


        public void WriteContextMenuStripNames(ContextMenuStrip menu)
        {
            string csv = @"e:\Context.csv";
            List<string> list = new List<string>();
            foreach (ToolStripItem item in menu.Items)
            {
                if (!(item is ToolStripSeparator))
                {
                    // Keys are menu name plus item name, the same format that
                    // TranslateContextMenuStripNames reads.
                    list.Add(menu.Name + "." + item.Name + ";" + item.Text);
                }                
            }
            // The file is written only when two or more non-separator items were collected.
            if (list.Count > 1)
            {
                try
                {
                    // This overload writes UTF-8, whereas the other writers use Encoding.Default.
                    System.IO.File.WriteAllLines(csv, list);
                }
                catch
                {
                    MessageBox.Show("WriteContextMenuStripNames: Cannot write file to: " + csv);
                }
            }
        }

        /// <summary>
        /// napiše display name, category in description za vse properties v .csv file
        /// </summary>
        /// <param name="obj"></param>
        public void WriteObjectsProperties(object obj)
        {
            string csv = @"e:\Object.csv";

            List<string> list = new List<string>();
            string displayName;
            string category;
            string description;

            Type type = obj.GetType();
            object[] customAttributes;
            // GetProperties() with no flags returns the public properties only, and passing true
            // to GetCustomAttributes includes inherited attributes.
            foreach (PropertyInfo info in type.GetProperties())
            {
                customAttributes = info.GetCustomAttributes(true);
                displayName = category = description = "";

                foreach (object attribute in customAttributes)
                {
                    if (attribute is DisplayNameAttribute)
                    {
                        displayName = (attribute as DisplayNameAttribute).DisplayName;
                    }
                    if (attribute is CategoryExAttribute)
                    {
                        category = (attribute as CategoryAttribute).Category;
                    }
                    if (attribute is DescriptionExAttribute)
                    {
                        description = (attribute as DescriptionAttribute).Description;
                    }

                    if (displayName != "")
                    {
                        // Display names and categories are written with the same text in both
                        // columns, as "text;text". Description lines are written as the text plus
                        // ".Description", with no separator.
                        list.Add(displayName + ";" + displayName);
                    }
                    if (category != "")
                    {
                        list.Add(category + ";" + category);
                    }
                    if (description != "")
                    {
                        list.Add(description + ".Description");
                    }
                }
            }
            if (list.Count > 1)
            {
                try
                {
                    File.WriteAllLines(csv, list, Encoding.Default);
                }
                catch
                {
                    MessageBox.Show("WriteObjectsProperties: Cannot write file to: " + csv);
                }
            
            }
        }

        #endregion /////////////////////////////////////////////////////////////////////////

        /// <summary>
        ///  prevedi vse kontrole in vstavi iz slovarja values 
        /// </summary>
        /// <param name="form"></param>
        public void LoadFormStrings(Form form)
        {
            // TranslateControls builds its keys from this field, so it must be set before the tree
            // walk starts.
            formName = form.Name;
            try
            {
                // When the form name is missing from the dictionary, the KeyNotFoundException is
                // swallowed and the caption keeps its designer value.
                form.Text = dic[formName];
            }
            catch
            {
            }
            TranslateControls(form);
        }

        /// <summary>
        /// Recursively translates a control's children by type, using instance-dictionary keys in
        /// the same formats the writers produce. A text in square brackets is instead looked up in
        /// Common. Failures inside the Label/Button/CheckBox/ComboBox/RadioButton/GroupBox branch
        /// are swallowed per control. A missing key in the menu, tool strip or tab branches reaches
        /// the outer handler, which stops this level's loop. Because every recursive call has its
        /// own handler, the parent level continues afterwards.
        /// </summary>
        private void TranslateControls(Control control)
        {
            // Declared outside the loop so the outer catch can report the last key that was tried.
            string key = "";
            try
            {
                foreach (Control item in control.Controls)
                {
                    if (item is Label || item is Button || item is CheckBox || item is ComboBox || item is RadioButton || item is GroupBox)
                    {
                        try
                        {
                            if (item is ComboBox)
                            {
                                ComboBox cb = item as ComboBox;
                                // Each combo item is replaced by index. For a combo "cbMode" on
                                // "FormA" with two items, the keys are "FormA.cbMode.Items.0" and
                                // "FormA.cbMode.Items.1". If the second key is missing, the first
                                // item is already replaced and the inner catch skips the rest of
                                // this control's handling.
                                for (int i = 0; i < cb.Items.Count; i++)
                                {
                                    key = formName + "." + item.Name + ".Items." + i;
                                    cb.Items[i] = dic[key];
                                }
                            }
                            else if (!String.IsNullOrWhiteSpace(item.Text))
                            {
                                if (item.Text.StartsWith("["))
                                {
                                    // The first and last characters are stripped: "[Ok]" (length
                                    // 4) gives Substring(1, 2) = "Ok". A one-character text "["
                                    // makes Substring throw, and the inner catch absorbs that.
                                    key = item.Text.Substring(1, item.Text.Length - 2);
                                    // The single-argument LoadString is used here, so a missing
                                    // key shows the "Missing string …" text on the control instead
                                    // of throwing.
                                    item.Text = Common.LoadString(key);
                                }
                                else
                                {
                                    key = formName + "." + item.Name;
                                    item.Text = dic[key];
                                }
                            }
                            if (item is Button)
                            {
                                Button button = item as Button;
                                // DpiRecalc(10) returning something other than 10 is used as the
                                // test that display scaling is in effect. Only then are button
                                // images replaced with resized copies.
                                if (Global.DpiRecalc(10) != 10 && button.Image != null)
                                    button.Image = ImageExtension.GetDPIresizedImage(button.Image);
                            }
                            // Recursion sits inside the inner try, so a failed lookup on a
                            // container also leaves its children untranslated.
                            if (item.Controls.Count > 0)
                            {
                                TranslateControls(item);
                            }
                        }
                        catch { }
                    }
                    else if (item is MenuStrip)
                    {
                        MenuStrip items = item as MenuStrip;
                        foreach (ToolStripMenuItem tsm in items.Items)
                        {
                            if (!String.IsNullOrWhiteSpace(tsm.Text) && tsm != null)
                            {
                                key = tsm.Name;
                                // Not covered by an inner try: a missing top-level menu key goes
                                // to the outer catch, and the remaining children of this control
                                // level are not processed.
                                tsm.Text = dic[key];
                                if (tsm.DropDownItems.Count > 0)
                                {
                                    TranslateToolStripNames(tsm);
                                }
                            }
                        }
                    }
                    else if (item is ToolStrip)
                    {
                        ToolStrip items = item as ToolStrip;
                        // Both dimensions of the strip's image size are passed through DpiRecalc
                        // under the same scaling test as the button images.
                        if (Global.DpiRecalc(10) != 10)
                            items.ImageScalingSize = new Size(Global.DpiRecalc(items.ImageScalingSize.Width), Global.DpiRecalc(items.ImageScalingSize.Height));
                        foreach (ToolStripItem tsb in items.Items)
                        {
                            if (tsb is ToolStripButton || tsb is ToolStripDropDownButton)
                            {
                                // For bracketed items only Text is translated, from Common, and
                                // the tooltip is left unchanged. (Under Mono an item given no text has null Text.)
                                if (tsb.Text != null && tsb.Text.StartsWith("["))
                                {
                                    key = tsb.Text.Substring(1, tsb.Text.Length - 2);
                                    tsb.Text = Common.LoadString(key);
                                }
                                else
                                {
                                    key = formName + "." + item.Name + "." + tsb.Name;
                                    // For non-bracketed buttons the tooltip is always replaced, so
                                    // the key "form.strip.item" must exist or the outer catch
                                    // stops this level.
                                    tsb.ToolTipText = dic[key];

                                    if (tsb.DisplayStyle == ToolStripItemDisplayStyle.ImageAndText || tsb.DisplayStyle == ToolStripItemDisplayStyle.Text)
                                    {
                                        // The item text is looked up under the ".Text" key only
                                        // when the display style shows text and the current text
                                        // is not blank.
                                        if (!String.IsNullOrWhiteSpace(tsb.Text))
                                        {
                                            key = formName + "." + item.Name + "." + tsb.Name + ".Text";
                                            tsb.Text = dic[key];
                                        }
                                    }
                                }
                                // mtsx_tsb ne rescalamo saj je to ass force size image zaradi visokih resolucij in FHD
                                if (items.Name != "tsMtsx" && Global.DpiRecalc(10) != 10)
                                    tsb.ImageScaling = ToolStripItemImageScaling.SizeToFit;
                            }
                            else if (tsb is ToolStripTextBox || tsb is ToolStripLabel)
                            {
                                // Tooltips of text boxes and labels are resolved through Common
                                // first. Bracketed tooltips use the bracket content as the key;
                                // other tooltips use "form.strip.item".
                                if (tsb.ToolTipText != null)
                                {
                                    if (tsb.ToolTipText.StartsWith("["))
                                    {
                                        key = tsb.ToolTipText.Substring(1, tsb.ToolTipText.Length - 2);
                                    }
                                    else
                                    {
                                        key = formName + "." + item.Name + "." + tsb.Name;
                                    }
                                    tsb.ToolTipText = Common.LoadString(key);
                                    // Detects the prefix of the single-argument LoadString's
                                    // failure text. For example, if "FormA.tsMain.tslInfo" is
                                    // absent from Common, the instance dictionary is tried with
                                    // the same key, and that lookup throws when it is absent too.
                                    if (tsb.ToolTipText.StartsWith("Missing"))
                                    {
                                        key = formName + "." + item.Name + "." + tsb.Name;
                                        tsb.ToolTipText = dic[key];
                                    }
                                }
                                else
                                {
                                    // A null tooltip skips Common and reads the instance
                                    // dictionary directly.
                                    key = formName + "." + item.Name + "." + tsb.Name;
                                    tsb.ToolTipText = dic[key];
                                }
                                // Unlike the buttons, these items are resized directly with both
                                // dimensions passed through DpiRecalc.
                                if (Global.DpiRecalc(10) != 10)
                                    tsb.Size = new Size(Global.DpiRecalc(tsb.Size.Width), Global.DpiRecalc(tsb.Size.Height));
                            }
                        }
                    }
                    else if (item is TabControl)
                    {
                        TabControl items = item as TabControl;
                        foreach (TabPage tbp in items.TabPages)
                        {
                            key = formName + "." + tbp.Name;
                            // As in the writer, the key is form name plus page name, without the
                            // TabControl name.
                            tbp.Text = dic[key];
                        }
                        if (item.Controls.Count > 0)
                        {
                            TranslateControls(item);
                        }
                    }
                    else
                    {
                        if (item.Controls.Count > 0)
                        {
                            TranslateControls(item);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Two separate message boxes: the first names the form, and the second gives the
                // failing key and the exception message.
                MessageBox.Show("Error translating " + formName);
                MessageBox.Show("Key: " + key + "\n" + ex.Message);
            }
        }

        /// <summary>
        /// The lookup reads this instance's dictionary, not the shared static Dic. Keys are the
        /// parent item name followed by "." and the child name. A missing key is not caught here
        /// and ends up in the caller's handler.
        /// </summary>
        private void TranslateToolStripNames(ToolStripMenuItem item)
        {
            foreach (ToolStripItem tsi in item.DropDownItems)
            {
                ToolStripMenuItem tsm = tsi as ToolStripMenuItem;
                // Non-menu children such as separators become null through the as-cast and are
                // skipped.
                if (tsm != null && !String.IsNullOrWhiteSpace(tsm.Text) && tsm != null)
                {
                    string key = item.Name + "." + tsm.Name;
                    tsm.Text = dic[key];
                    if (tsm.DropDownItems.Count > 0)
                    {
                        TranslateToolStripNames(tsm);
                    }
                }
            }
        }


        public void TranslateContextMenuStripNames(ContextMenuStrip menu)
        {
            foreach (ToolStripItem item in menu.Items)
            {
                if (!(item is ToolStripSeparator))
                {
                    try
                    {
                        // Each item is handled on its own, so one missing key shows a message box
                        // and the loop goes on with the next item.
                        item.Text = dic[menu.Name + "." + item.Name];
                    }
                    catch
                    {
                        MessageBox.Show("Translation missing: " + menu.Name + "." + item.Name);
                    }
                }
            }
        }

        /// <summary>
        /// populates the dictionary with the file's translations
        /// </summary>
        /// <param name="idx"></param>
        private void LoadDictionary(int idx)
        {
            try
            {
                // When the Excel library returns null the dictionary stays empty, and every lookup
                // then falls back to defaults or "Missing string" text.
                var sheets = Workbook.Worksheets(fileName);
                if (sheets == null)
                    return;
                // Only the first worksheet is read, and any further sheets are ignored.
                var worksheet = sheets.ElementAt(0);
                foreach (Row row in worksheet.Rows)
                {
                    // Rows with a blank key cell are skipped. A row whose language cell is null is
                    // still added, with an empty value.
                    if (row.Cells[0] != null && row.Cells[0].Text != "")
                    {
                        string value = "";
                        // The language column is the enum value plus one; for example, a langIndex
                        // of 1 reads Cells[2].
                        if (row.Cells[idx + 1] != null)
                        {
                            value = row.Cells[idx + 1].Text;
                        }
                        try
                        {
                            // A repeated key makes Add throw. The first value is kept, and a
                            // message box naming the key is shown for each duplicate.
                            dic.Add(row.Cells[0].Text, value);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(row.Cells[0].Text + "\n" + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An error while opening or reading the workbook ends loading; rows already added
                // stay in the dictionary.
                MessageBox.Show("Error on LoadDictionary:\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// ex. LoadString:  lvFields.HeaderText
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>  
        public string LoadString(String key)
        {
            // Both a missing key and a null key end in the catch, because the dictionary field is
            // never null.
            try
            {
                return dic[key];
            }
            catch
            {
            }
            // The text starts with "Missing"; TranslateControls tests that prefix to detect a
            // failed lookup, and the attribute classes return it as the display text.
            return "Missing string " + key + " in localization file: " + fileName;
        }

        /// <summary>
        /// ex. LoadString:  lvFields.HeaderText
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>  
        public string LoadString(String key, String defValue)
        {
            try
            {
                return dic[key];
            }
            catch
            {
            }
            // Silent fallback, used by the static form-text properties.
            return defValue;
        }

        //Public Functions

        public enum FormTypes
        {
            /// <summary>
            /// Chooses which prefix-matching branch of TranslateCustomFields applies to each row of
            /// the custom workbook.
            /// </summary>
            Elements,
            Materials,
            Orders,
            OrPositions,
            TableFieldsMaterialsEdit,
            LabelOrders,
            TableFieldsOrders,
            TableFieldsElements,
            TableFieldsMaterials,
            LookupOrdersLabel,
            Activities,
            TableFieldsActivities,
            ObdevanSifrant,
            Projects

        }

        /// <summary>
        /// Popravek prevoda za slovensko verzijo
        /// 
        /// </summary>
        /// <param name="form">instanca forme v kateri so objekti ki jih je potrebno prevesti</param>
        /// <param name="formType">tip te forme</param>
        /// <param name="vellavikGridView">če je to data</param>
        public static void TranslateCustomFields(Form form, FormTypes formType, VellavikGridView vellavikGridView = null, DataGridView dataGridView = null)
        {
            // Every row is read and tested only against the branch for the given form type. Any
            // SystemException, including a failed Label cast or a null grid, ends the whole pass
            // and shows one error dialog.
            try
            {

                // This workbook lives under IniPath, while the static LoadDictionary reads
                // Custom.xlsx under TextPath. When the file is absent the method returns without
                // any change.
                string fileName = Path.Combine(Global.Params.IniPath, "Custom.xlsx");
                if (!File.Exists(fileName))
                {
                    return;
                }

                // This stays 0, so the custom text always comes from column 1, whatever language
                // the LangSupp instances use.
                int langIndex = 0;
                var sheets = Workbook.Worksheets(fileName);
                if (sheets == null)
                    return;
                var worksheet = sheets.ElementAt(0);
                foreach (Row row in worksheet.Rows)
                {
                    if (row.Cells[0] != null && !string.IsNullOrEmpty(row.Cells[0].Text))
                    {
                        string text = string.Empty;
                        if (row.Cells[langIndex + 1] != null)
                        {
                            text = row.Cells[langIndex + 1].Text;
                        }

                        if (formType == FormTypes.Elements)
                        {
                            // The prefix test is case-insensitive because the text is uppercased
                            // first. The Replace that follows is case-sensitive, and its remainder
                            // is prefixed with "lbl" to find a label anywhere in the form's
                            // control tree.
                            if (row.Cells[0].Text.ToUpper().StartsWith("ELEMENTS."))
                            {
                                string elementKey = row.Cells[0].Text.Replace("ELEMENTS.", "");
                                // The found control is cast to Label, so a match of another type
                                // throws InvalidCastException and ends the pass.
                                Label lblElement = (Label)form.Controls.Find("lbl" + elementKey, true).FirstOrDefault();
                                if (lblElement != null)
                                {
                                    // An empty custom text leaves the label unchanged.
                                    if (!string.IsNullOrEmpty(text))
                                    {
                                        lblElement.Text = text;
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.Materials)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("MATERIALS."))
                            {
                                string elementKey = row.Cells[0].Text.Replace("MATERIALS.", "");
                                Label lblElement = (Label)form.Controls.Find("lbl" + elementKey, true).FirstOrDefault();
                                if (lblElement != null)
                                {
                                    if (!string.IsNullOrEmpty(text))
                                    {
                                        lblElement.Text = text;
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.Orders)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("ORDERS."))
                            {
                                string elementKey = row.Cells[0].Text.Replace("ORDERS.", "");
                                Label lblElement = (Label)form.Controls.Find("lbl" + elementKey, true).FirstOrDefault();
                                if (lblElement != null)
                                {
                                    if (!string.IsNullOrEmpty(text))
                                    {
                                        lblElement.Text = text;
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.OrPositions)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("ORPOSITIONS."))
                            {
                                string elementKey;
                                // vellavikGridView must be passed for this form type, or the loop
                                // throws. The grid-based branches below depend likewise on
                                // whichever grid they iterate.
                                foreach (DataGridViewColumn dgvColumn in vellavikGridView.Columns)
                                {
                                    elementKey = row.Cells[0].Text.Replace("ORPOSITIONS.", "");
                                    if (dgvColumn.DataPropertyName.ToString() == elementKey)
                                    {
                                        // Colons are removed for column headers, so a text of
                                        // "Qty:" becomes "Qty". An empty text still replaces the
                                        // header, unlike the label branches.
                                        dgvColumn.HeaderText = text.Replace(":", "");
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.TableFieldsMaterialsEdit)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("MATERIALS."))
                            {
                                string elementKey;
                                foreach (DataGridViewColumn dgvColumn in vellavikGridView.Columns)
                                {
                                    elementKey = row.Cells[0].Text.Replace("MATERIALS.", "");
                                    if (dgvColumn.DataPropertyName.ToString() == elementKey)
                                    {
                                        dgvColumn.HeaderText = text.Replace(":", "");
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.LabelOrders)
                        {
                            // "FormOrders." is 11 characters, so the length test requires at least
                            // one character after the prefix. This branch matches case-sensitively
                            // and, unlike the others, accepts any control type.
                            if (row.Cells[0].Text.Length > 11 && row.Cells[0].Text.StartsWith("FormOrders."))
                            {
                                // The control name is taken by the Parse extension with '.' and 1,
                                // and is used as-is without a "lbl" prefix.
                                string key = row.Cells[0].Text.Parse('.', 1, "");
                                var control = form.Controls.Find(key, true).FirstOrDefault();
                                if (control != null)
                                {
                                    if (!string.IsNullOrEmpty(text))
                                    {
                                        control.Text = text;
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.TableFieldsOrders)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("ORDERS."))
                            {
                                string elementKey;
                                // Order, element, material and activity headers come from the
                                // plain DataGridView argument, which must be supplied for these
                                // form types.
                                foreach (DataGridViewColumn dgvColumn in dataGridView.Columns)
                                {
                                    elementKey = row.Cells[0].Text.Replace("ORDERS.", "");
                                    if (dgvColumn.DataPropertyName.ToString() == elementKey)
                                    {
                                        dgvColumn.HeaderText = text.Replace(":", "");
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.TableFieldsElements)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("ELEMENTS."))
                            {
                                string elementKey;
                                foreach (DataGridViewColumn dgvColumn in dataGridView.Columns)
                                {
                                    elementKey = row.Cells[0].Text.Replace("ELEMENTS.", "");
                                    if (dgvColumn.DataPropertyName.ToString() == elementKey)
                                    {
                                        dgvColumn.HeaderText = text.Replace(":", "");
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.TableFieldsMaterials)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("MATERIALS."))
                            {
                                string elementKey;
                                foreach (DataGridViewColumn dgvColumn in dataGridView.Columns)
                                {
                                    elementKey = row.Cells[0].Text.Replace("MATERIALS.", "");
                                    if (dgvColumn.DataPropertyName.ToString() == elementKey)
                                    {
                                        dgvColumn.HeaderText = text.Replace(":", "");
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.LookupOrdersLabel)
                        {
                            // "LookupOrders." is 13 characters, and the matched control must be a
                            // Label or the cast throws.
                            if (row.Cells[0].Text.Length > 13 && row.Cells[0].Text.StartsWith("LookupOrders."))
                            {
                                string key = row.Cells[0].Text.Parse('.', 1, "");
                                Label control = (Label)form.Controls.Find(key, true).FirstOrDefault();
                                if (control != null)
                                {
                                    if (!string.IsNullOrEmpty(text))
                                    {
                                        control.Text = text;
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.Activities)
                        {
                            // "FormActivities." is 15 characters; the same length rule and Label
                            // cast apply.
                            if (row.Cells[0].Text.Length > 15 && row.Cells[0].Text.StartsWith("FormActivities."))
                            {
                                string key = row.Cells[0].Text.Parse('.', 1, "");
                                Label control = (Label)form.Controls.Find(key, true).FirstOrDefault();
                                if (control != null)
                                {
                                    if (!string.IsNullOrEmpty(text))
                                    {
                                        control.Text = text;
                                    }
                                }
                            }
                        } 
                        else if (formType == FormTypes.TableFieldsActivities)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("ACTIVITIES."))
                            {
                                string elementKey;
                                foreach (DataGridViewColumn dgvColumn in dataGridView.Columns)
                                {
                                    elementKey = row.Cells[0].Text.Replace("ACTIVITIES.", "");
                                    if (dgvColumn.DataPropertyName.ToString() == elementKey)
                                    {
                                        dgvColumn.HeaderText = text.Replace(":", "");
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.ObdevanSifrant)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("MELUSIFRANT."))
                            {
                                string elementKey;
                                foreach (DataGridViewColumn dgvColumn in vellavikGridView.Columns)
                                {
                                    elementKey = row.Cells[0].Text.Replace("MELUSIFRANT.", "");
                                    if (dgvColumn.DataPropertyName.ToString() == elementKey)
                                    {
                                        dgvColumn.HeaderText = text.Replace(":", "");
                                    }
                                }
                            }
                        }
                        else if (formType == FormTypes.Projects)
                        {
                            if (row.Cells[0].Text.ToUpper().StartsWith("ROOMMATRIX."))
                            {
                                // The form's top-level form is cast to FormProjects, so this type
                                // is only valid when called with such a form.
                                FormProjects frm = (FormProjects)form.FindForm(); 
                                if (frm.TranslateRoomMatrix != null)
                                {
                                    // These are prefix matches checked in order, so any key
                                    // starting with "ROOMMATRIX.LEFT" sets Left.
                                    if (row.Cells[0].Text.ToUpper().StartsWith("ROOMMATRIX.LEFT"))
                                    {
                                        frm.TranslateRoomMatrix.Left = text;
                                    }
                                    else if (row.Cells[0].Text.ToUpper().StartsWith("ROOMMATRIX.RIGHT"))
                                    {
                                        frm.TranslateRoomMatrix.Right = text;
                                    }
                                    else if (row.Cells[0].Text.ToUpper().StartsWith("ROOMMATRIX.NEUTRAL"))
                                    {
                                        frm.TranslateRoomMatrix.Neutral = text;
                                    }

                                }
                            }
                        }
                    }
                }

            }          
            catch (SystemException exc)            
            {
                MessageBoxes.ShowErrorException(exc);
            }
        }

        /// <summary>
        /// Builds a standalone dictionary from Custom.xlsx under TextPath, always from column 1. It
        /// returns null when the library gives no worksheets. On a read error it returns whatever
        /// rows were added before the failure, possibly none.
        /// </summary>
        public static Dictionary<string, string> LoadDictionary()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            try
            {
                var sheets = Workbook.Worksheets(Path.Combine(Global.Params.TextPath, "Custom.xlsx"));
                if (sheets == null)
                    return null;
                var worksheet = sheets.ElementAt(0);
                foreach (Row row in worksheet.Rows)
                {
                    if (row.Cells[0] != null && !(row.Cells[0].Text == ""))
                    {
                        string value = "";
                        if (row.Cells[1] != null)
                        {
                            value = row.Cells[1].Text;
                        }
                        try
                        {
                            // Duplicate keys keep the first value and show a message box for each
                            // repeat, as in the instance loader.
                            dic.Add(row.Cells[0].Text, value);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(row.Cells[0].Text + "\n" + ex.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error on LoadDictionary:\r\n" + ex.Message);
            }
            return dic;
        }

    }


    // used in DisplayNameExAttribute in Custom.ini
#pragma warning disable CS0436 // Type conflicts with imported type
    public class DisplayNameExAttribute : DisplayNameAttribute
#pragma warning restore CS0436 // Type conflicts with imported type
    {
        /// <summary>
        /// With no argument, CallerMemberName supplies the name of the member the attribute is
        /// placed on. The text is resolved once, when the attribute object is created, so it
        /// reflects whichever LangSupp instances exist at that moment.
        /// </summary>
        public DisplayNameExAttribute([CallerMemberName] string propertyName = null) : base(GetMessageFromResource(propertyName))
        {
        }

        /// <summary>
        /// An argument of exactly two ';'-separated parts, such as "Common;Ok", is looked up in the
        /// named static instance. Any other form is looked up whole in the static Dic. An unknown
        /// prefix, a null instance, a null Dic or a missing Dic key all give "", and the method
        /// then returns the resource id unchanged.
        /// </summary>
        static string GetMessageFromResource(string resourceId)
        {
            string st = "";
            try
            {
                string[] st2 = resourceId.Split(';');
                if (st2.Length == 2)
                {
                    switch (st2[0])
                    {
                        case "MTpro":
                            if (LangSupp.MTpro != null)
                                st = LangSupp.MTpro.LoadString(st2[1]);
                            break;
                        case "Data":
                            if (LangSupp.Data != null)
                                st = LangSupp.Data.LoadString(st2[1]);
                            break;
                        case "Common":
                            if (LangSupp.Common != null)
                                st = LangSupp.Common.LoadString(st2[1]);
                            break;
                        case "TableFields":
                            if (LangSupp.TableFields != null)
                                st = LangSupp.TableFields.LoadString(st2[1]);
                            break;
                    }
                }
                else
                    st = LangSupp.Dic[resourceId];
            }
            catch
            {
                st = "";
            }
            if (st == "")
                return resourceId;
            else
                return st;
        }
    }

    // used in CategoryExAttribute in Custom.ini
#pragma warning disable CS0436 // Type conflicts with imported type
    public class CategoryExAttribute : CategoryAttribute
#pragma warning restore CS0436 // Type conflicts with imported type
    {
        /// <summary>
        /// Same resolution as DisplayNameExAttribute, except that the resource id must be passed
        /// explicitly.
        /// </summary>
        public CategoryExAttribute(string resourceId) : base(GetMessageFromResource(resourceId))
        {
        }

        static string GetMessageFromResource(string resourceId)
        {
            string st = "";
            try
            {
                string[] st2 = resourceId.Split(';');
                if (st2.Length == 2)
                {
                    switch (st2[0])
                    {
                        case "MTpro":
                            // There is no null check on the static instances here, but a null
                            // instance throws NullReferenceException, which the catch turns into
                            // "". The method then returns the resource id, the same result as the
                            // checked version.
                            st = LangSupp.MTpro.LoadString(st2[1]);
                            break;
                        case "Data":
                            st = LangSupp.Data.LoadString(st2[1]);
                            break;
                        case "Common":
                            st = LangSupp.Common.LoadString(st2[1]);
                            break;
                        case "TableFields":
                            st = LangSupp.TableFields.LoadString(st2[1]);
                            break;
                    }
                }
                else
                    st = LangSupp.Dic[resourceId];
            }
            catch
            {
                st = "";
            }
            if (st == "")
                return resourceId;
            else
                return st;
        }
    }


}
