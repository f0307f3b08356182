/*
 * Collects drawing entities into a list of EInfo records that groups identical elements and counts
 * them. GetElemInfoList clears both the EInfo entries and the entity buffer ItemsEnt, then fills
 * ItemsEnt from a source chosen by the list type: all entities, a selection, or one clicked
 * entity. For Table it instead adds EInfo entries straight from an info loop. ProcessList then
 * turns the buffered entities into EInfo entries. An optional FormProgress is shown, updated and
 * hidden across these steps, and its abort flag stops processing early. The remaining methods look
 * up, rename and copy entries already in the list.
 */
using AlsaZo;
using System;
using System.Collections.Generic;
using System.Linq;
using MelbeMex;
using System.Windows.Forms;
using VelraLin.LanguageSupport;

namespace ElvoRix
{
    public class EInfoList : List<EInfo>
    {
        /// <summary>
        /// Optional; every use is guarded by a null check, so a list built with the parameterless
        /// constructor runs without any UI feedback.
        /// </summary>
        FormProgress formProgress;
        /// <summary>
        /// Selects which entity source GetElemInfoList reads; the parameterless constructor uses
        /// All.
        /// </summary>
        EInfoListTypes type;
        /// <summary>
        /// Entities gathered by the callbacks or by a click before ProcessList groups them; cleared
        /// at the start of each GetElemInfoList run.
        /// </summary>
        public List<CMegaEntity> ItemsEnt;

        public EInfoList()
        {
            type = EInfoListTypes.All;
            ItemsEnt = new List<CMegaEntity>();
        }

        public EInfoList(FormProgress form, EInfoListTypes type)
            : base()
        {
            formProgress = form;
            this.type = type;
            ItemsEnt = new List<CMegaEntity>();
        }
        
        /// <summary>
        /// Called once per entity by the entity loop or selection. It shows the progress form on
        /// the first call and pumps window messages so the UI stays responsive during long loops.
        /// It buffers only entities whose iID is positive, since iID is what ProcessList turns into
        /// an EInfo.
        /// </summary>
        private CB_Return GetElemInfoList_callback(CMegaEntity ent, object para)
        {
            if (formProgress != null)
            {
                if (!formProgress.Visible) formProgress.Show();
            }
            Application.DoEvents();

            if (ent.attr.iID > 0)
            {
                ItemsEnt.Add(ent);              
            }

            return 0;
        }

        /// <summary>
        /// Used only for the Table type: adds one EInfo per info record id without touching
        /// ItemsEnt.
        /// </summary>
        private CB_Return EntInfoLoop_callback(CEntInfo info, object para)
        {
            Add(new EInfo(info.id));
            return CB_Return.CONTINUE;
        }

        public void GetElemInfoList()
        {
            this.Clear();
            this.ItemsEnt.Clear();

            if (formProgress != null) formProgress.label.Text = LangSupp.MTpro.LoadString("Msg.Count3DObjects", "Štetje 3D objektov...");
            switch (this.type)
            {
                case EInfoListTypes.All:
                    MegaTypeFlags allFilter = (MegaTypeFlags)0x8008100;

                    EntityList.EntityLoop(allFilter, GetElemInfoList_callback);
                    break;
                case EInfoListTypes.Sel:
                    MegaTypeFlags selFilter = MegaTypeFlags.OBJECTS;
                    EntityList.SelectEntities(selFilter, GetElemInfoList_callback, null, false);
                    break;
                case EInfoListTypes.SelP:
                    MegaTypeFlags selPFilter = MegaTypeFlags.POLY_MESH | MegaTypeFlags.MACRO2 | MegaTypeFlags.SOLIDUM;
                    EntityList.SelectEntities(selPFilter, GetElemInfoList_callback, null, false);
                    break;
                case EInfoListTypes.Single:
                    MegaTypeFlags singlePFilter = MegaTypeFlags.POLY_MESH | MegaTypeFlags.MACRO2 | MegaTypeFlags.SOLIDUM;
                    // Single takes one clicked entity; a cancelled click (null) or an entity
                    // without a positive iID leaves ItemsEnt empty.
                    CMegaEntity ent = Entity.ClickEntity(singlePFilter);
                    if (ent != null)
                    {
                        if (ent.attr.iID > 0)
                        {
                            ItemsEnt.Add(ent);
                        }
                    }
                    
                    break;

                case EInfoListTypes.Table:
                    this.Clear();
                    // Table fills the list directly and ItemsEnt stays empty, so the following
                    // ProcessList only initializes the progress form with a count of zero.
                    Megacad.Call.InfoLoop(EntInfoLoop_callback, null);
                    break;
            }

            ProcessList();

            if (formProgress != null) formProgress.Hide();
        }

        /// <summary>
        /// Groups the buffered entities into EInfo entries, one per stored info id, with Qty
        /// counting how many entities share it and EntList holding them. Invisible entities are
        /// skipped, and so are those whose group is ushort.MaxValue or whose EInfo fails
        /// IsMTproElement. Progress advances only for kept elements, and an abort breaks out of the
        /// whole loop, leaving the list partly built.
        /// </summary>
        private void ProcessList()
        {
            if (formProgress != null)
            {
                formProgress.label.Text = LangSupp.MTpro.LoadString("Msg.ReadInf3DElements", "Branje podatkov elementov...");
                formProgress.Init(this.ItemsEnt.Count);
                System.Windows.Forms.Application.DoEvents();
            }
            EInfo info;
            foreach (CMegaEntity ent in this.ItemsEnt)
            {
                if (ent.IsInvisible) continue;
                if (ent.attr.grp == ushort.MaxValue) continue;

                info = new EInfo(ent.attr.iID);

                if (info.IsMTproElement())
                {
                    if (formProgress != null)
                    {
                        if (formProgress.progressBar1.Value < formProgress.progressBar1.Maximum) formProgress.progressBar1.Value += 1;
                        System.Windows.Forms.Application.DoEvents();
                        if (formProgress.Aborted) break;
                    }

                    double prop1, prop2, prop3;

                    // Looks for an entry already created for this iID earlier in the same run.
                    EInfo valEi = FindIID(ent.attr.iID);
                    // Ends by adding a new entry or by matching an existing one. When a 3D
                    // object's size differs from the matched entry, it stores a new info record
                    // under a new id and goes round again with that id.
                    while (true)
                    {
                        if (valEi == null)      //neues Item fuer die Liste
                        {
                            if (ent is CMegaObj3D)
                            {
                                ((CMegaObj3D)ent).GetCuboidDimensions(out prop1, out prop2, out prop3);
                                // Dimensions come from the object's bounding cuboid, rounded to
                                // two decimals, e.g. 1200.004 becomes 1200; a negative stored
                                // value is left as it is.
                                if (info.L >= 0) info.L = Math.Round(prop1, 2);     //Laenge
                                if (info.W >= 0) info.W = Math.Round(prop2, 2);
                                if (info.T >= 0) info.T = Math.Round(prop3, 2);
                            }

                            // Quantity starts at 1, except for a block type whose stored Qty is
                            // neither 0 nor 1, which keeps that value.
                            if (info.IsMTproBlock() == MtBlockTypes.MTPRO_BLOCK)
                            {
                                if (info.Qty != 1.0)
                                {
                                    if (info.Qty != 0.0)
                                    {
                                        info.Qty = info.Qty;
                                    }
                                    else
                                    {
                                        info.Qty = 1;
                                    }
                                }
                                else
                                {
                                    info.Qty = 1;
                                }
                            }
                            else
                            {
                                info.Qty = 1;
                            }

                            info.EntList.Add(ent);
                            Add(info);
                            break;
                        }

                        // Bemassung schon vorhandenes Item berechnen
                        if (!(ent is CMegaObj3D)) break;
                        ((CMegaObj3D)ent).GetCuboidDimensions(out prop1, out prop2, out prop3);
                        prop1 = Math.Round(prop1, 2);
                        prop2 = Math.Round(prop2, 2);
                        prop3 = Math.Round(prop3, 2);
                        // Compares after rounding to two decimals, the same rounding used when the
                        // entry was created, so tiny float differences do not split entries.
                        if (prop1 == valEi.L && prop2 == valEi.W && prop3 == valEi.T)   //prueft ob die Groessenwerte passen
                        {
                            break;
                        }
                        else
                        {
                            info.L = prop1;
                            info.W = prop2;
                            info.T = prop3;
                        }

                        // The differing sizes are stored as a separate info record and StoreInfo
                        // returns its id. If an entry with that id is already in the list, the
                        // entity is counted there. Otherwise the entity is given the new id, its
                        // attributes are written back, and the next pass creates the entry.
                        ushort usIid = info.StoreInfo();
                        valEi = FindIID(usIid);
                        if (valEi == null)
                        {
                            info = new EInfo(usIid);
                            ent.attr.iID = usIid;
                            ent.ExChangeAttribs();
                            valEi = null;
                        }
                        else
                        {
                            break;
                        }
                    }

                    // Non-null here only when the entity matched an existing entry rather than
                    // creating one.
                    if (valEi != null)
                    {
                        valEi.Qty += 1;                                     //die Stueckzahl im MTproListe wird hoeher gesetzt
                        valEi.EntList.Add(ent);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the list, then appends the given entries as they are, without checking for
        /// duplicate ids.
        /// </summary>
        public void GetElemInfoList(List<EInfo> list)
        {
            this.GetElemInfoList();
            if (list != null)
            {
                foreach (EInfo info in list)
                {
                    this.Add(info);
                }
            }
        }

        /// <summary>
        /// All four keys must match; eidM defaults to 0, so callers that leave it out only find
        /// entries whose EidM is 0.
        /// </summary>
        public EInfo Find(string poz, string elemKey, uint eid, uint eidM = 0)
        {
            return this.FirstOrDefault(info => info.PosKey == poz && info.ElemKey == elemKey && info.Eid == eid && info.EidM == eidM);
        }

        /// <summary>
        /// Same match as Find but ignores EidM, returning every entry for the position, key and
        /// Eid; the result is empty when none match.
        /// </summary>
        public List<EInfo> GetEinfosIID(string poz, string elemKey, uint eid)
        {
            return this.Where(info => info.PosKey == poz && info.ElemKey == elemKey && info.Eid == eid).ToList();
        }

        /// <summary>
        /// Linear search on the id field; the first match wins, null when absent.
        /// </summary>
        public EInfo FindIID(int iid)
        {
            for (int i = 0; i < this.Count; i++)
            {
                if (iid == this[i].id) return this[i];
            }
            return null;
        }

        /// <summary>
        /// Einen Eintrag in der Element Liste per Element-Nr suchen
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public EInfo FindElemNr(int id)
        {
            try
            {
                // First throws on an empty result; the catch turns that into null.
                return this.Where<EInfo>(info => info.ElemNr == id).First<EInfo>();
            }
            catch
            {
                return null;
            }
        }

        public EInfo AddIfNotExists(EInfo eInfo)
        {
            EInfo iPart = FindIID(eInfo.Id);
            if (iPart == null) // keine Daten fuer Element vorhanden
            {
                MessageBox.Show("ToDo!! AddIfNotExists");
                return null;
            }
            return iPart;
        }

        /// <summary>
        /// Creates and stores a default info record for the position and key; a StoreInfo result of
        /// 0 means nothing was stored, and null is returned. An existing list entry with the same
        /// id is returned in its place; otherwise the new EInfo is returned without being added to
        /// this list.
        /// </summary>
        public EInfo AddNewInfo(string poz, string sif_el)
        {
            EInfo newEInfo = new EInfo(0);
            newEInfo.SetDefaultElemData(poz, sif_el); //Defaultproperten bei neue Infoliste
            if (newEInfo.StoreInfo() == 0)
            {
                return null;
            }
            EInfo met = this.AddIfNotExists(newEInfo);
            if (met != null)
            {
                return met;
            }
            return newEInfo;
        }

        /// <summary>
        /// Alles neu berechnen
        /// </summary>
        public void Refresh()
        {
            this.Clear();
            this.GetElemInfoList();
        }

        /// <summary>
        /// Renames a position in two passes and writes each changed entry back. Entries already
        /// called newName are first moved aside to "$$$" + newName, so they do not merge with the
        /// renamed ones. Then every entry equal to oldName, ignoring case, gets newName. Example:
        /// renaming "p1" to "P2" turns existing "P2" entries into "$$$P2", and "P1" or "p1" entries
        /// into "P2".
        /// </summary>
        internal void ExChangePosName(string oldName, string newName)
        {
            foreach (EInfo info in this)
            {
                if (info.PosKey == newName)
                {
                    info.PosKey = "$$$" + newName;
                    info.ExChangeInfo();
                }
            }

            // ToList takes a snapshot of the matches before any PosKey changes.
            foreach (EInfo info in this.Where<EInfo>(einfo => einfo.PosKey.ToUpper() == oldName.ToUpper()).ToList<EInfo>())
            {
                info.PosKey = newName;
                info.ExChangeInfo();
            }
        }

        /// <summary>
        /// Duplicates each entry of the old position, matched ignoring case, under newName; each
        /// clone is stored to obtain its own id and then appended. The ToList snapshot keeps the
        /// loop off the list being appended to, which would otherwise throw for modification during
        /// enumeration.
        /// </summary>
        internal void CopyPositionEinfo(string oldName, string newName)
        {
            List<EInfo> temp = this.Where<EInfo>(einfo => einfo.PosKey.ToUpper() == oldName.ToUpper()).ToList<EInfo>();
            EInfo ei;
            foreach (EInfo info in temp)
            {
                ei = info.Clone();
                ei.PosKey = newName;
                ei.id = ei.StoreInfo();
                this.Add(ei);
            }
        }
    }

}
