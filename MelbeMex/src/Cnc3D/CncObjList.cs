using System.Collections.Generic;
using System.Linq;
using AlsaZo;

namespace Cnc3D
{
    /// <summary>
    /// Data base array of cncObject
    /// </summary>
    public class CncObjList
    {
        /// <summary>
        /// Holds CncObjects in the order they were collected; GetCncObject indexes into it.
        /// </summary>
        List<CncObject> pCncObjects;
        protected CncCreateTypes mode;
        /// <summary>
        /// Caches parsed position info by PosKey, so parts of the same position share one parsed
        /// quantity.
        /// </summary>
        Dictionary<string, ElvoRix.MTpro.MTproBasicInfo> mtproBasicInfos;

        /// <summary>
        /// Quantity in the project list
        /// </summary>
        protected int Count
        {
            get
            {
                return pCncObjects.Count;
            }
        }
        /// <summary>
        /// Construktor
        /// </summary>
        /// <param name="m">create mode- 2 or 3D</param>
        public CncObjList(CncCreateTypes m)
        {
            mode = m;
            pCncObjects = new List<CncObject>();
            mtproBasicInfos = new Dictionary<string, ElvoRix.MTpro.MTproBasicInfo>();
        }

        /// <summary>
        /// The Callback function which assembly all 3D-parts to the list
        /// </summary>
        /// <param name="ent">one entity</param>
        /// <param name="objPara">no parameter here</param>
        /// <returns>return status</returns>
        CB_Return GetEntities3D_callback(CMegaEntity ent, object objPara)
        {
            //important line
            if (ent.type == MegaType.BODY_EXT)
            {
                // Bodies without an element ID, bodies that are not MTpro elements, and bodies not
                // flagged for CNC are skipped.
                if (ent.attr.iID > 0)
                {
                    ElvoRix.EInfo einfo = new ElvoRix.EInfo(ent.attr.iID);

                    einfo.GetElemInfo();

                    if (!einfo.IsMTproElement())
                    {
                        return CB_Return.CONTINUE;
                    }

                    if (!einfo.Cnc)
                    {
                        return CB_Return.CONTINUE;
                    }

                    CncObject tmp;
                    ElvoRix.MtEntity ntt = new ElvoRix.MtEntity();
                    ntt.GetEntity(ent.id);
                    ElvoRix.Macro3D c3d = new ElvoRix.Macro3D();
                    c3d.GetMacEntity(ntt.MasterMacId);

                    //cnc Entety wird kreiert und liste wird mit werte aufgefüllt 
                    //ExtractData3D fuellt alle listen auf die in core wouser deffiniert werden 
                    tmp = new CncObject(ent.attr.iID);
                    tmp.ExtractData3D(ent as CMegaObj3D);
                    // Position info is read only when the macro info has more than 24 entries.
                    // Otherwise posQty stays 0.
                    if (c3d.Info.Count > 24)
                    {
                        if (mtproBasicInfos.ContainsKey(einfo.PosKey))
                        {
                            tmp.posQty = mtproBasicInfos[einfo.PosKey].QtyOrdered;
                        }
                        else
                        {
                            // A failed parse sets the quantity to 1 and caches nothing, so the
                            // parse is tried again for the next part of the same position.
                            try
                            {
                                ElvoRix.MTpro.MTproBasicInfo posinfo = (ElvoRix.MTpro.MTproBasicInfo)VelraLin.XmlSettings.ReadFromXmlList(c3d.Info, typeof(ElvoRix.MTpro.MTproBasicInfo));
                                tmp.posQty = posinfo.QtyOrdered;
                                mtproBasicInfos.Add(einfo.PosKey, posinfo);
                            }
                            catch
                            {

                                tmp.posQty = 1;
                            }

                        }
                    }
                    pCncObjects.Add(tmp);
                }
                else
                {
                    return CB_Return.CONTINUE;
                }
            }
            return CB_Return.CONTINUE;
        }

        /// <summary>
        /// Fill the list of the 3D cnc objects from Element list
        /// </summary>
        private void GetEntitiesFromElementList()
        {
            ElvoRix.EInfo einfo;
            CncObject tmp;

            foreach (CncEntity cncent in Cnc.ElementList)
            {
                if (cncent.Entity.type == MegaType.BODY_EXT && cncent.Entity.attr.iID > 0)
                {
                    einfo = new ElvoRix.EInfo(cncent.Entity.attr.iID);
                    einfo.GetElemInfo();

                    if (!einfo.IsMTproElement())
                    {
                        continue;
                    }

                    if (!einfo.Cnc)
                    {
                        continue;
                    }

                    ElvoRix.MtEntity ntt = new ElvoRix.MtEntity();
                    ntt.GetEntity(cncent.Entity.id);
                    ElvoRix.Macro3D c3d = new ElvoRix.Macro3D();
                    c3d.GetMacEntity(ntt.MasterMacId);


                    tmp = new CncObject(cncent.Entity.attr.iID);
                    tmp.ExtractData3D(cncent.Entity as CMegaObj3D);
                    // Reads the mirror flag only when the macro info has more than 17 entries. In
                    // this path posQty is never set.
                    if (c3d.Info.Count > 17)
                    {
                        tmp.mirxy = VelraLin.MtConvert.StrToBool(c3d.Info[17]);
                    }

                    pCncObjects.Add(tmp);
                }
            }
        }

        /// <summary>
        /// Fill the list of the cnc objects from Element list or via SelectEntities 
        /// depends on parameter
        /// and other mode
        /// </summary>
        /// <param name="fromElementList"> get objects from ElementList</param>
        public void GetEntities(bool fromElementList = false)
        {
            if (fromElementList)
            {
                GetEntitiesFromElementList();
            }
            else
            {
                if (mode == CncCreateTypes.Mode3D)
                {
                    //für 3D
                    MegaTypeFlags flag = MegaTypeFlags.BODY_EXT;

                    Megacad.Call.SelectInit(flag);
                    Megacad.Call.SelectEntities(GetEntities3D_callback, null);
                }
                else if (mode == CncCreateTypes.Mode2D)
                {
                    // In 2D mode a single object is built with element ID 0 and filled by
                    // CncObj2D.
                    CncObject tmp = new CncObject(0);
                    CncObj2D obj = new CncObj2D(tmp);
                    obj.ExtractData2D();
                    pCncObjects.Add(tmp);
                }
            }
        }

        /// <summary>
        /// get cncObject from index
        /// </summary>
        /// <param name="idx"></param>
        /// <returns>a cnc object</returns>
        internal CncObject GetCncObject(int idx)
        {
            // Throws for an index outside 0..Count-1.
            return pCncObjects[idx];
        }
    }
}
