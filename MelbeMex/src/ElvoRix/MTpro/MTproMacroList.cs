/*
 * Builds a list of drawing macros by walking the drawing's entities. It keeps visible 3D macros
 * whose first info line is "<Basic>", can filter them by a name list, and either merges them by
 * name or keeps them distinct. The first two constructors set the option fields and then call
 * LoadMacros, because the callback reads those fields during the walk. LoadMacros first runs a
 * name check over every macro, then walks macros and block references through callback_GetMacros,
 * which adds or merges MTproMacro entries. The finished list is sorted by name, and Replace and
 * ExChangeItem change single entries afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using System.IO;
using System.Xml.Serialization;

namespace ElvoRix.MTpro
{
    public class MTproMacroList : List<MTproMacro>
    {
        /// <summary>
        /// Optional progress form. When it is set, its label shows each macro name as it loads, and
        /// its Aborted flag stops the entity walk.
        /// </summary>
        private MelbeMex.FormProgress formProgress = null;
        /// <summary>
        /// Passed to each MTproMacro constructor created during the walk.
        /// </summary>
        private bool loadStructure;
        /// <summary>
        /// Label text captured in LoadMacros, used as the prefix for the per-macro progress text.
        /// </summary>
        private string progressText;
        [XmlIgnore]
        public List<string> macNames = null;
        /// <summary>
        /// Running counter during the walk: it goes up for each macro entity and down, but not
        /// below zero, for each block reference. It is reset to zero before the walk.
        /// </summary>
        private Int32 cnt = 0;
        /// <summary>
        /// When true, macros with the same name share one entry, whose quantities and id list grow
        /// with each repeat.
        /// </summary>
        bool join;
        /// <summary>
        /// When true, a macro whose name is already in the list is skipped instead of being added
        /// or joined.
        /// </summary>
        bool distinct;

        /// <summary>
        /// Loads from the drawing right away. The fields are assigned before LoadMacros because the
        /// callback reads them.
        /// </summary>
        public MTproMacroList(bool _join = true, bool _loadStructure = true, bool _distinct = false)
        {
            loadStructure = _loadStructure;
            join = _join;
            distinct = _distinct;
            LoadMacros(join);
        }

        /// <summary>
        /// Loads only the named macros and shows progress. Joining is always on here, and distinct
        /// keeps its default of false.
        /// </summary>
        public MTproMacroList(MelbeMex.FormProgress formProgress, bool loadStructure, List<string> macNames)
        {
            this.loadStructure = loadStructure;
            this.formProgress = formProgress;
            this.macNames = macNames;
            join = true;
            LoadMacros(join);
        }

        /// <summary>
        /// Wraps one existing macro without reading the drawing; a null macro gives an empty list.
        /// </summary>
        public MTproMacroList(MTproMacro mac)
        {
            if (mac != null)
                Add(mac);
        }

        /// <summary>
        /// Swaps mac in at the first non-null entry with the same id. It returns false, leaving the
        /// list unchanged, when no entry matches.
        /// </summary>
        public bool Replace(MTproMacro mac)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i] != null && this[i].id == mac.id)
                {
                    this[i] = mac;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs once per macro or block-reference entity. Returning ST_STOP ends the walk; ST_OK
        /// either skips this entity or carries on.
        /// </summary>
        private CB_Return callback_GetMacros(CMegaEntity ent, object para)
        {
            // Pumps window messages so the progress form can repaint and register an abort between
            // entities.
            Application.DoEvents();

            if (formProgress != null && formProgress.Aborted)
                return CB_Return.ST_STOP;

            if (ent.type == MegaType.CU_BLOCK_REF)
            {
                if(cnt > 0)
                    cnt--;
            }
            else if (ent.type == MegaType.CU_MACRO)
            {
                cnt++;
                CMegaMacro mac = ent as CMegaMacro;

                // A name whose second character is ':', such as "C:\parts\frame.prt", is treated
                // as a drive path and cut down to "frame".
                if (mac.name.Length > 1 && mac.name.Substring(1, 1) == ":")
                    mac.name = Path.GetFileNameWithoutExtension(mac.name);

                bool exclusive = AlsaZo.Megacad.Call.IsMacroExclusive(mac.id);
                // The extension is read from the name as it stands after the shortening above;
                // exclusive macros whose name ends in .PRT, in any case, are left out.
                bool prt = Path.GetExtension(mac.name).ToUpper() == ".PRT";

                if(exclusive)
                    if (prt)
                        return CB_Return.ST_OK;

                if (macNames != null && !macNames.Contains(mac.name))
                    return CB_Return.ST_OK;

                if (mac.info == null)
                    return CB_Return.ST_OK;
                if (mac.info.Length == 0)
                    return CB_Return.ST_OK;
                if (mac.info[0] != "<Basic>")
                    return CB_Return.ST_OK;
                if (mac.IsInvisible)
                    return CB_Return.ST_OK;
                if (distinct && this.FirstOrDefault(m => { return m.name == mac.name; }) != null)
                    return CB_Return.ST_OK;

                AlsaZo.Macro m = new AlsaZo.Macro(mac);
                if (!m.Is3D)
                    return CB_Return.ST_OK; // Should not compute non 3d!

                MTproMacro newMP = new MTproMacro(mac, loadStructure);

                // A macro whose BasicInfo is null produces no list entry at all.
                if (newMP.BasicInfo != null)
                {
                    if (formProgress != null)
                    {
                        formProgress.label.Text = progressText + " " + newMP.name;
                        Application.DoEvents();
                    }

                    // When joining, a repeated name raises the count of the entry already
                    // present, and the new macro's id is added to it.
                    if (join)
                    {
                        for (int i = 0; i < Count; i++)
                        {
                            if (newMP.name == this[i].name)
                            {
                                this[i].BasicInfo.QtyInDrawing++;
                                this[i].BasicInfo.Ids.Add(mac.id);

                                // The ordered quantity follows the drawing count when it falls
                                // behind, or always when AllwaysSameQty is set. For example,
                                // ordered 1 with the drawing count now 2 gives ordered 2.
                                if (this[i].BasicInfo.QtyOrdered < this[i].BasicInfo.QtyInDrawing || MelbeMex.Global.SettingsData.AllwaysSameQty)
                                {
                                    this[i].BasicInfo.QtyOrdered = this[i].BasicInfo.QtyInDrawing;
                                }

                                return CB_Return.ST_OK;
                            }
                        }

                        // With AllwaysSameQty on, the first occurrence of a name starts at an
                        // ordered quantity of one.
                        if(MelbeMex.Global.SettingsData.AllwaysSameQty)
                            newMP.BasicInfo.QtyOrdered = 1;
                    }

                    // The first occurrence records its own id here and each joined repeat adds its
                    // id above, so Ids ends up with one id per occurrence.
                    newMP.BasicInfo.Ids.Add(mac.id);
                    Add(newMP);
                }
            }
            return CB_Return.ST_OK;
        }

        /// <summary>
        /// First-pass callback: for macros whose info starts with "&lt;Basic&gt;", it lets
        /// CheckAndCorrectMacroName adjust the name before the collecting walk reads it.
        /// </summary>
        private CB_Return callback_GetMacrosChk(CMegaEntity ent, Object para)
        {
            Application.DoEvents();
            CMegaMacro mac = ent as CMegaMacro;

            if (mac.info == null)
                return CB_Return.ST_OK;
            if (mac.info.Length == 0)
                return CB_Return.ST_OK;
            if (mac.info[0] != "<Basic>")
                return CB_Return.ST_OK;

            CMegaMacroExtension.CheckAndCorrectMacroName(mac);

            return CB_Return.ST_OK;
        }

        void LoadMacros(bool join = true)
        {
            if (formProgress != null)
            {
                progressText = formProgress.label.Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.LoadMacro", "Nalaganje podatkov o makrih");
                formProgress.Show();
                Application.DoEvents();
            }
            // Name correction runs over every macro before the collecting walk, since the filters
            // and the joining compare names.
            AlsaZo.Megacad.Call.MacroLoop(MegaTypeFlags.CU_MACRO, 0, callback_GetMacrosChk, null);
            cnt = 0;
            // Block references are included in the walk; the callback uses them only to lower cnt.
            EntityList.EntityLoopEx(MegaTypeFlags.CU_MACRO | MegaTypeFlags.CU_BLOCK_REF, callback_GetMacros, null);
            if (formProgress != null)
                formProgress.Hide();
            // Sorted by name with string.CompareTo, so the result does not keep drawing order.
            this.Sort(delegate(MTproMacro mac1, MTproMacro mac2) { return mac1.name.CompareTo(mac2.name); });
        }

        public bool MacroNameExists(string name)
        {
            if (this.FirstOrDefault(mac => { return mac.name == name; }) != null)
                return true;
            return false;
        }

        /// <summary>
        /// Replaces the entry that has the same name as mac, or appends mac when no entry has that
        /// name.
        /// </summary>
        public void ExChangeItem(MTproMacro mac)
        {
            MTproMacro m = this.FirstOrDefault(macro => { return macro.name == mac.name; });
            
            if(m == null)
                this.Add(mac);
            int i = this.IndexOf(m);
            if (i >= 0)
                this[i] = mac;
        }
    }

}
