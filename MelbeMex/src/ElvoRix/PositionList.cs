/*
 * Builds a bindable list of position infos in three passes: infos of the given macros first, then
 * stored positions whose names are not yet listed, then bare infos for macro names still missing,
 * the last two marked as not in MegaCAD.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using MelbeMex;
using ElvoRix.MTpro;

namespace ElvoRix
{
    public class PositionList : BindingList<MTproBasicInfo>
    {
        public PositionList() : base() { }

        public void GetPositionList(MTproMacroList macList)
        {
            this.Clear();

            foreach (MTproMacro m in macList)
            {
                m.BasicInfo.DisableElementList = m.NodeData == null; ;
                this.Add(m.BasicInfo);
            }

            foreach (MTproBasicInfo info in Global.Mgt.Positions)
            {
                if (this.FirstOrDefault(minfo => minfo.PosName == info.PosName) == null)
                {
                    // This sets MegaCAD on the shared object taken from Global.Mgt.Positions, not
                    // on a copy.
                    info.MegaCAD = false;
                    this.Add(info);
                }
            }

            foreach (string name in macList.macNames.Where(m => this[m] == null).ToList())
            {
                MTproBasicInfo info = new MTproBasicInfo(name);
                info.MegaCAD = false;
                this.Add(info);
            }

        }

        public MTproBasicInfo this[string posName]
        {
            get
            {
                foreach (MTproBasicInfo info in this)
                {
                    if (info.PosName == posName) return info;
                }
                return null;
            }
        }

        public double GetMacQtyInDrawing(string name)
        {
            MTproBasicInfo info = this.FirstOrDefault(m => m.PosName == name);
            // Missing names and quantities of zero or less both count as 1, e.g. 0 gives 1 and 3
            // gives 3.
            if (info == null) return 1;
            if (info.QtyInDrawing > 0) return info.QtyInDrawing;
            return 1;
        }
    }
}
