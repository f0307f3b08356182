/*
 * Merges selected element nodes into one cuboid "BLOK" element. CreateBlock runs a fixed chain of
 * steps that share static fields, and each step reads what an earlier one set. The selection fills
 * the node list, the source macro and the newPosition, allKs4 and parametric flags. A dialog then
 * sets the block's size. Next come the block and element IDs, the position node, a drawn block
 * macro and the estimate infos. When the selection came from one existing position, the block
 * moves into that macro and, if parametric, gets L and W formulas spanning the source elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElvoRix.MTpro;
using AlsaZo;
using VelraLin;
using ElvoRix.Locator;

namespace ElvoRix.MTpro
{
    #region Class BlockFunc

    /// <summary>
    /// Creates a new instance of <see cref="CuboidNode"/> composed of passed
    /// <see cref="ElementNode"/> instances.
    /// </summary>
    public static class BlockFunc
    {
        /// <summary>
        /// Entities picked by the user. list and elementNodeEntities hold only the entries that
        /// resolved to an ElementNode, added together so that equal indexes pair a node with its
        /// entity.
        /// </summary>
        static EntityList elemList;
        static List<ElementNode> list;
        static List<CMegaEntity> elementNodeEntities;
        /// <summary>
        /// True when the selection spans more than one master macro, or when the first macro's root
        /// is not a PositionNode; the block then gets its own position.
        /// </summary>
        static bool newPosition;
        static bool allKs4;
        /// <summary>
        /// Starts as !newPosition &amp;&amp; allKs4; a fixed-dimension choice in the dialog clears
        /// it.
        /// </summary>
        static bool parametric;

        /// <summary>
        /// "B" plus a number. blok_el_ID is advanced once per selected entity in SetEInfos, and
        /// blokElemDesc collects those IDs joined by dashes.
        /// </summary>
        static string blokID;
        static string blokElemDesc;
        static string blok_el_ID;

        static MTproMacro mac;
        static MTproMacro blockMac;
        static CuboidNode blok;
        static PositionNode posNode;
        static string posName;

        #region CreateBlock

        public static void CreateBlock()
        {
            if (!SelectEntities()) return;

            using (FormBlock frm = new FormBlock())
            {
                frm.BlockList = FillElementNodeList();
                // An empty list means no selected entity resolved to an ElementNode, so the dialog
                // is never shown.
                if (list.Count == 0) return;

                // When every element has Ks 4, the dialog is preset with the measured extent of
                // all elements. Otherwise it uses the first element's L and W. Index 1 of the sums
                // is the vertical extent, index 0 the horizontal one.
                if (allKs4)
                {
                    double[] sums = GetSizeSum();
                    frm.BlockLength = sums[1].Round(3);
                    frm.BlockWidth = sums[0].Round(3);
                }
                else
                {
                    frm.BlockLength = list[0].L.Value.Round(3);
                    frm.BlockWidth = list[0].W.Value.Round(3);
                }

                if (frm.ShowDialog() == DialogResult.Cancel) return;
                // IDs are taken only after the dialog is confirmed, so a cancel reserves none.
                SetBlockId();
                CreateBlockElement(frm);
            }

            SetPosName();
            SetPositionNode();
            // A null block macro stops the command here, before infos are written or the position
            // counter moves.
            if (!DrawBlock()) return;
            SetEInfos();

            // The global position counter is saved and advanced only when the block opened a new
            // position.
            if (newPosition)
            {
                MelbeMex.Global.SettingsMTpro.Save();
                MelbeMex.Global.PosNr.IncreaseNr(false);
            }

            SetBlockEInfo(blockMac);

            // For an existing position, the block moves into the source macro. For a new one,
            // blockMac stays as its own macro.
            if (!newPosition) TransferBlockToMacro(blockMac);

            Megacad.Savecount();
            Megacad.Redraw();
        }

        /// <summary>
        /// Returns the horizontal and vertical extents of all selected elements. Each transformed
        /// point is projected with the % operator onto the x axis rotated by the largest macro Phi,
        /// and onto world z. Points projecting to x 0..600 and z 100..820 give {600, 720}.
        /// </summary>
        private static double[] GetSizeSum()
        {
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double minY = double.MaxValue;
            double maxY = double.MinValue;

            CMat44 m = new CMat44();
            m.RotateAxisZ(list.Select(v => v.Root.MTproMac.Phi).Max());

            CVector3D x = new CVector3D(1, 0, 0);
            x = m * x;

            CVector3D y = new CVector3D(0, 0, 1);

            int c = 0;

            foreach (var node in list)
            {
                // c walks elementNodeEntities in step with list, so each node is wrapped with the
                // entity it came from.
                ElementNode v = MultiplyWrapperNode.Wrap(elementNodeEntities[c++], node);
                CAdf adf = v.GetTransformedMegacadObject().ToAdf();

                foreach (var p in adf.pnt_lst)
                {
                    var pp = adf.ecs * p;

                    double xi = x % pp.ToVector3D();
                    double yi = y % pp.ToVector3D();

                    minX = Math.Min(minX, xi);
                    maxX = Math.Max(maxX, xi);
                    minY = Math.Min(minY, yi);
                    maxY = Math.Max(maxY, yi);
                }
            }

            return new double[] { (maxX - minX), (maxY - minY) };
        }

        /// <summary>
        /// Creates an <see cref="EntityList"/> and selects <see cref="CMegaEntity"/>
        /// instances which will be used to initialize a new list of <see cref="ElementNode"/>
        /// instances. Returns false if entity list count is 0; otherwise true. 
        /// </summary>
        /// <returns></returns>
        private static bool SelectEntities()
        {
            elemList = new EntityList(MegaTypeFlags.AllVisible);
            list = new List<ElementNode>();
            elemList.SelectEntities();
            if (elemList.Items.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Sets the block Id to continue from the last one in a database table.
        /// </summary>
        private static void SetBlockId()
        {
            EInfoList tmpList = new EInfoList();
            tmpList.GetElemInfoList();

            int blockId = 0;

            // The ID is the next number after the highest suffix in stored infos. For example, B3
            // and B7 give "B8", and no IDs with a suffix give "B1". Element IDs follow the same
            // rule with "E".
            var q = tmpList.Where(info => info.BlokID.Length >= 2).ToList();
            if (q.Count > 0)
                blockId = q.Max(einfo => einfo.BlokID.Substring(1).StrToInt());

            blokID = "B" + (++blockId);

            int blok_elementId = 0;

            var qq = tmpList.Where(info => info.BlokElemID.Length >= 2).ToList();
            if (qq.Count > 0)
                blok_elementId = qq.Max(einfo => einfo.BlokElemID.Substring(1).StrToInt());

            blok_el_ID = "E" + (++blok_elementId);
        }

        /// <summary>
        /// Fills a new list of <see cref="ElementNode"/> instances 
        /// and returns a stringlist of their names and dimensions.
        /// </summary>
        /// <returns></returns>
        private static List<String> FillElementNodeList()
        {
            MtEntity mte = null;
            uint masterId = 0;

            newPosition = false;
            allKs4 = true;
            elementNodeEntities = new List<CMegaEntity>();

            List<string> s = new List<string>();
            Dictionary<uint, MTproMacro> macroDictionary = new Dictionary<uint, MTproMacro>();

            for (int i = 0; i < elemList.Items.Count; i++)
            {
                mte = new MtEntity();
                mte.GetEntity(elemList.Items[i].id);

                MTproMacro newMac;
                // Each master macro is created once and reused for later entities of the same
                // macro. The first entity's macro becomes mac.
                if (!macroDictionary.ContainsKey(mte.MasterMacId))
                {
                    newMac = MTproMacro.Create(mte);
                    macroDictionary[newMac.id] = newMac;
                }

                if (i == 0)
                {
                    masterId = mte.MasterMacId;
                    mac = macroDictionary[masterId];
                }

                // Entities that are not ElementNodes still count here, so they can force a new
                // position even though they are left out of list.
                if ((mte.MasterMacId != masterId) || (!(mac.NodeData is PositionNode))) newPosition = true;
                NodeObject node = macroDictionary[mte.MasterMacId].GetNode(mte);
                if (node is ElementNode)
                {
                    allKs4 &= (node as ElementNode).Ks.Value == 4;
                    list.Add(node as ElementNode);
                    elementNodeEntities.Add(elemList.Items[i]);
                    // One line per element for the dialog: name, then L and W with three decimals.
                    s.Add(node.Name + ": " + (node as ElementNode).L.Value.FormatUni(3) + " x " +
                        (node as ElementNode).W.Value.FormatUni(3));
                }
            }

            parametric = !newPosition && allKs4;
            return s;
        }

        /// <summary>
        /// Creates a <see cref="CuboidNode"/> instance of element "BLOK" and sets
        /// its element properties. Parametric settings are turned off for a fixed dimension.
        /// </summary>
        /// <param name="frm"></param>
        private static void CreateBlockElement(FormBlock frm)
        {
            blok = new CuboidNode("Blok");
            blok.Elem.Value = "BLOK";
            blok.Parameters["ETyp"].Value = MelbeMex.ElementTypes.Block;

            // Both actions add the over-dimension, so a length of 720 with 10 extra becomes 730.
            // Only FixedDimension also turns off the parametric formulas. Any other action leaves
            // L and W unset.
            switch (frm.ButtonAction)
            {
                case BlockActions.FixedDimension:
                    blok.L.Value = frm.BlockLength + frm.OverDimLength;
                    blok.W.Value = frm.BlockWidth + frm.OverDimWidth;
                    parametric = false;
                    break;
                case BlockActions.Parametric:
                    blok.L.Value = frm.BlockLength + frm.OverDimLength;
                    blok.W.Value = frm.BlockWidth + frm.OverDimWidth;
                    break;
            }

            // Thickness formula and value and Ks are taken from the first element only.
            blok.T.Formula = list[0].T.Formula;
            blok.T.Value = list[0].T.Value;
            blok.Ks.Value = list[0].Ks.Value;
        }

        /// <summary>
        /// Picks the elements with the lowest and highest X, ties keeping the first one found. The
        /// result is the formula highest X + its W - lowest X, relative to the block. With X 0 and
        /// 582 and W 18 this gives 600; a single element gives its own W.
        /// </summary>
        private static Formulizer GetParametricX()
        {
            double minX = double.MaxValue;
            double maxX = double.MinValue;

            ElementNode minE = null;
            ElementNode maxE = null;

            foreach (var node in list)
            {
                double nodeX = node.X.Value; // ali centroid, najdi minimalni X in njegovo dolzino pripeti v formulo

                if (nodeX < minX)
                {
                    minX = nodeX;
                    minE = node;
                }

                if (nodeX > maxX)
                {
                    maxX = nodeX;
                    maxE = node;
                }
            }

            maxE.SetParametersParent();
            minE.SetParametersParent();

            return maxE.X.RelTo(blok) + maxE.W.RelTo(blok) - minE.X.RelTo(blok);
        }

        
        /// <summary>
        /// Like GetParametricX, but along Z, using each node wrapped with its entity and the
        /// highest element's L. With Z 0 and 702 and L 18 this gives 720.
        /// </summary>
        private static Formulizer GetParametricZ()
        {
            double minZ = double.MaxValue;
            double maxZ = double.MinValue;

            ElementNode minE = null;
            ElementNode maxE = null;

            int nodeIndex = 0;
            foreach (var enode in list)
            {
                ElementNode node = MultiplyWrapperNode.Wrap(elementNodeEntities[nodeIndex], enode);

                double nodeZ = node.Z.Value; // najdi minimalni Z in njegovo dolzino pripeti v formulo

                if (nodeZ < minZ)
                {
                    minZ = nodeZ;
                    minE = node;
                }

                if (nodeZ > maxZ)
                {
                    maxZ = nodeZ;
                    maxE = node;
                }

                nodeIndex++;
            }


            maxE.SetParametersParent();
            minE.SetParametersParent();

            return maxE.Z.RelTo(blok) + maxE.L.RelTo(blok) - minE.Z.RelTo(blok);
        }


        private static void SetEInfos()
        {
            blokElemDesc = "";
            EInfo v = null;

            foreach (var ent in elemList.Items)
            {
                // Every selected entity, including those outside list, gets the block ID and its
                // own element ID. Starting from E5, three entities get E5, E6 and E7, blokElemDesc
                // becomes "E5-E6-E7" and blok_el_ID ends at E8.
                v = new EInfo(ent.attr.iID);

                if (!newPosition)
                {
                    v.PosKey = mac.BasicInfo.PosName;
                }

                v.BlokID = blokID;
                v.BlokElemID = blok_el_ID;

                if (blokElemDesc == "")
                {
                    blokElemDesc = blok_el_ID;
                }
                else
                {
                    blokElemDesc += "-" + blok_el_ID;
                }

                int blok_elementId = blok_el_ID.Substring(1).StrToInt();
                blok_el_ID = "E" + (++blok_elementId);
                v.ExChangeInfo();
            }
        }

        /// <summary>
        /// Determines position name either by incrementing existing one or building a new one.
        /// </summary>
        private static void SetPosName()
        {
            // "XX" is kept when the block goes into an existing position; otherwise the next
            // position name comes from the global counter.
            posName = "XX";
            if (newPosition)
                posName = MelbeMex.Global.PosNr.GetNextPos();
        }

        /// <summary>
        /// Creates and adds a <see cref="CuboidNode"/> instance to a new <see cref="PositionNode"/>,
        /// which is needed to create a <see cref="MTproMacro"/> istance.
        /// </summary>
        private static void SetPositionNode()
        {
            posNode = new PositionNode(posName, 800, 560, 720);
            posNode.Nodes.Add(blok);

            // Materials, edge data and texture for the block are copied from the first selected
            // entity's info.
            EInfo v = new EInfo(elemList.Items[0].attr.iID);
            MelbeMex.Element e = new MelbeMex.Element(
                "BLOK", new MelbeMex.ExtraMaterialList(), new MelbeMex.EinfoCncSettingList());

            e.Mat1_key = v.Mat1key;
            e.Mat1_qty = v.Mat1qty;
            e.Mat2_key = v.Mat2key;
            e.Mat2_qty = v.Mat2qty;
            e.EFmat = v.EFmat;
            e.EFthk = v.EFthk;
            e.EFba = v.EFba;
            e.EBmat = v.EBmat;
            e.EBthk = v.EBthk;
            e.EBba = v.EBba;
            e.ELmat = v.ELmat;
            e.ELthk = v.ELthk;
            e.ELba = v.ELba;
            e.ERmat = v.ERmat;
            e.ERthk = v.ERthk;
            e.ERba = v.ERba;
            e.SFmat = v.SFmat;
            e.SBmat = v.SBmat;
            e.Texture = v.Texture;

            blok.ElementProperties = e;
        }

        /// <summary>
        /// Creates a new <see cref="MTproMacro"/> instance and returns true if a Megacad entity is created.
        /// </summary>
        /// <returns></returns>
        private static bool DrawBlock()
        {
            // The temporary macro is named after posName and described as "Blok".
            MTproBasicInfo info = new MTproBasicInfo(posName);
            info.Description = "Blok";
            blockMac = MTproMacro.Create(posNode, info);
            // No macro (Create gives null when no entity was created, as when the placing is
            // cancelled): CreateBlock then stops before any IDs are written.
            if (blockMac == null) return false;

            return true;
        }

        /// <summary>
        /// Rewrites the Global Estimate Infolist (EInfo for a block Megacad item).
        /// </summary>
        /// <param name="blockMac"></param>
        private static void SetBlockEInfo(MTproMacro blockMac)
        {
            EInfo v = new EInfo(blockMac.Items[1].attr.iID); // blockMac.Items[1] je blok
            v.BlokID = blokID;
            v.ElemDesc = blokElemDesc;

            if (!newPosition)
            {
                v.PosKey = mac.BasicInfo.PosName;
                // Post-increment: with LastEid 12 the block gets Eid 12 and the position moves on
                // to 13. The same value is stored on the info and on the node.
                v.Eid = (mac.NodeData as PositionNode).LastEid++;
                blok.Eid = v.Eid;
            }

            v.ExChangeInfo();
        }

        /// <summary>
        /// Tranfers everything from a new Block macro to the MTpro macro.
        /// </summary>
        /// <param name="blockMac"></param>
        private static void TransferBlockToMacro(MTproMacro blockMac)
        {
            // The block's X, Y and Z become the offset of the temporary macro from the source
            // macro, so the block keeps its drawn location once inside the source macro.
            CVector3D cv = blockMac.Position - mac.Position; // new - old
            blok.X.Value = cv.x;
            blok.Y.Value = cv.y;
            blok.Z.Value = cv.z;

            // The block joins the source node tree before its parameters are parented and the span
            // formulas are built, since those are expressed relative to it.
            mac.NodeData.Nodes.Add(blok);
            if (parametric)
            {
                blok.SetParametersParent();
                blok.L.AssignFormula(GetParametricZ());
                blok.W.AssignFormula(GetParametricX());
            }
            mac.Append(blok);

            // The temporary macro is deleted only after the block has been appended to the source
            // macro.
            blockMac.DeleteMacro();
            mac.SaveEmbededData();
        }
        #endregion
    }
    #endregion
}
