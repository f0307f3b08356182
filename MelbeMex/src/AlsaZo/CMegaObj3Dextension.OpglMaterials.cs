/*
 * Assigns render materials or fallback colours to the planar faces of a cuboid body. Each public
 * method turns material names into "MATERIALS" lookups and then into material-library numbers. It
 * packs these, together with the body's sizes, into a travOPGLdata and walks the body with
 * TraverseBody. The callback picks faces by their plane normal and base point and hands each one
 * to UpdateSubMaterial. Edge faces are expected at x=0, x=len, y=0 and y=wid, and the two main
 * faces at z=0 and z=thk. This assumes the body sits in its own coordinate frame from the origin,
 * as GetCuboidDimensions measures it.
 */
using System;
using static System.Math;
using ElvoRix.Locator;
using MTpro;
using MelbeMex;
using static ElvoRix.Compare;
using VelraLin;
using static MelbeMex.Data;
using System.Drawing;

namespace AlsaZo
{
    public static class CMegaObj3Dextension
    {
        #region Private classes
        /// <summary>
        /// Carries the traversal parameter. Each callback reads only the fields its own entry
        /// method fills, and a colour field is set only when its material number is 0.
        /// </summary>
        private class travOPGLdata
        {
            public Double len, wid, thk;
            public uint efMatNo, ebMatNo, elMatNo, erMatNo;
            public System.Drawing.Color efCol, ebCol, elCol, erCol;
            public uint psMatNo, pzMatNo;
            public System.Drawing.Color psCol, pzCol;
        }
        #endregion

        #region Traverse and material functions
        /// <summary>
        /// Uses IsEqual so that rounding in normals and positions still matches. A face matches at
        /// most one branch, and faces with any other orientation or position are left untouched.
        /// CONTINUE lets the traversal visit every sub-entity.
        /// </summary>
        private static CB_Return cbTraverseEdgeMat(CTrvObjSub trv, object para)
        {
            travOPGLdata data = para as travOPGLdata;

            if (trv.sub != null && trv.type == TraverseTypes.TP_PLANE)
            {
                CPlane p = trv.gdata as CPlane;

                // The front edge faces -Y at y=0, and the back edge faces +Y at y=wid. Left and
                // right work the same way along X.
                if (IsEqual(p.normal.y, -1) && IsEqual(p.bpt.y, 0))
                {
                    trv.sub.UpdateSubMaterial(data.efMatNo, data.efCol);
                }
                else if (IsEqual(p.normal.y, 1) && IsEqual(p.bpt.y, data.wid))
                {
                    trv.sub.UpdateSubMaterial(data.ebMatNo, data.ebCol);
                }
                else if (IsEqual(p.normal.x, -1) && IsEqual(p.bpt.x, 0))
                {
                    trv.sub.UpdateSubMaterial(data.elMatNo, data.elCol);
                }
                else if (IsEqual(p.normal.x, 1) && IsEqual(p.bpt.x, data.len))
                {
                    trv.sub.UpdateSubMaterial(data.erMatNo, data.erCol);
                }
            }

            return CB_Return.CONTINUE;
        }

        /// <summary>
        /// Sets the materials of child entities of an object to empty/white if their name is not found in the material library
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="matKey">Material key</param>
        /// <param name="len">Length in MegaCAD, unaffected by texture</param>
        /// <param name="wid">Width in MegaCAD, unaffected by texture</param>
        /// <param name="texture">Kd</param>
        /// <param name="ef">Face front/ face garnituur</param>
        /// <param name="eb">Edge back/ edge achter</param>
        /// <param name="el">Edge left/ edge links</param>
        /// <param name="er">Edge right/ edge rechts</param>
        public static void UpdateEdgeOPGLmaterials(this CMegaObj3D obj, string matKey, Double len, Double wid, int texture, string ef, string eb, string el, string er)
        {
            // This default material is used for any edge whose name is empty.
            string matDefault = MelbeMex.Data.ReadString("MATERIALS", "MAT_MC_MAT_NO_EDGE", matKey);

            // Any texture other than 0 turns the edge names a quarter turn: front takes er, back
            // takes el, left takes ef and right takes eb. Only texture 1 also swaps len and wid
            // below.
            string matEf = texture == 0 ? ef : er;
            string matEb = texture == 0 ? eb : el;
            string matEl = texture == 0 ? el : ef;
            string matEr = texture == 0 ? er : eb;

            string matEfReal = string.IsNullOrEmpty(matEf) ? matDefault : MelbeMex.Data.ReadString("MATERIALS", "MAT_MC_MAT", matEf);
            string matEbReal = string.IsNullOrEmpty(matEb) ? matDefault : MelbeMex.Data.ReadString("MATERIALS", "MAT_MC_MAT", matEb);
            string matElReal = string.IsNullOrEmpty(matEl) ? matDefault : MelbeMex.Data.ReadString("MATERIALS", "MAT_MC_MAT", matEl);
            string matErReal = string.IsNullOrEmpty(matEr) ? matDefault : MelbeMex.Data.ReadString("MATERIALS", "MAT_MC_MAT", matEr);

            travOPGLdata data = new travOPGLdata();

            // When texture is 1, the sizes are swapped. For example, len 600 and wid 300 become
            // data.len 300 and data.wid 600, so the right edge is then matched at x=300.
            if(texture == 1)
            {
                data.len = wid;
                data.wid = len;
            }
            else
            {
                data.len = len;
                data.wid = wid;
            }

            // A number of 0 makes UpdateSubMaterial fall back to a colour, so colours are read
            // only in that case.
            data.efMatNo = MelbeMex.Material.SelectMaterialLib(matEfReal);
            data.ebMatNo = MelbeMex.Material.SelectMaterialLib(matEbReal);
            data.elMatNo = MelbeMex.Material.SelectMaterialLib(matElReal);
            data.erMatNo = MelbeMex.Material.SelectMaterialLib(matErReal);

            // The colour lookup is keyed by the unresolved edge name, not by the MAT_MC_MAT
            // result.
            if (data.efMatNo == 0) data.efCol = Color.FromArgb(MelbeMex.Data.ReadInteger("MATERIALS", "MAT_COL", matEf));
            if (data.ebMatNo == 0) data.ebCol = Color.FromArgb(MelbeMex.Data.ReadInteger("MATERIALS", "MAT_COL", matEb));
            if (data.elMatNo == 0) data.elCol = Color.FromArgb(MelbeMex.Data.ReadInteger("MATERIALS", "MAT_COL", matEl));
            if (data.erMatNo == 0) data.erCol = Color.FromArgb(MelbeMex.Data.ReadInteger("MATERIALS", "MAT_COL", matEr));

            // The traversal runs last so that the callback sees every field already filled.
            obj.TraverseBody(TraverseBodyFlags.OB_TB_DEFAULT, cbTraverseEdgeMat, data);

        }

        private static CB_Return cbTraversePsPzMat(CTrvObjSub trv, object para)
        {
            travOPGLdata data = para as travOPGLdata;

            if (trv.sub != null && trv.type == TraverseTypes.TP_PLANE)
            {
                CPlane p = trv.gdata as CPlane;

                // The top face, with normal +Z at z=thk, gets Ps, and the bottom face, with normal
                // -Z at z=0, gets Pz.
                if (IsEqual(p.normal.z, 1) && IsEqual(p.bpt.z, data.thk))
                {
                    trv.sub.UpdateSubMaterial(data.psMatNo, data.psCol);
                }
                else if (IsEqual(p.normal.z, -1) && IsZero(p.bpt.z))
                {
                    trv.sub.UpdateSubMaterial(data.pzMatNo, data.pzCol);
                }
            }

            return CB_Return.CONTINUE;
        }

        /// <summary>
        /// Sets the materials of child entities of an object to empty/white if their name is not found in the material library
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="thk">Thickness in MegaCAD, unaffected by texture</param>
        /// <param name="texture">Kd</param>
        /// <param name="psMat">Material name for Ps (face back/ face binnenkant)</param>
        /// <param name="pzMat">Material name for Pz (face front/ face buitenkant)</param>
        public static void UpdatePsPzOPGLmaterials(this CMegaObj3D obj, string psMat, string pzMat, Double thk, int texture)
        {
            // An empty name gives a null resolved name, which is then passed on to the MAT_ROT and
            // library lookups.
            string matPsReal = string.IsNullOrEmpty(psMat) ? null : MelbeMex.Data.ReadString("MATERIALS", "MAT_MC_MAT", psMat);
            string matPzReal = string.IsNullOrEmpty(pzMat) ? null : MelbeMex.Data.ReadString("MATERIALS", "MAT_MC_MAT", pzMat);

            bool matPsRot = MelbeMex.Data.ReadBool("MATERIALS", "MAT_ROT", matPsReal);
            bool matPzRot = MelbeMex.Data.ReadBool("MATERIALS", "MAT_ROT", matPzReal);

            // When texture is 1 and the material is not marked MAT_ROT, "#Z90" is appended to the
            // name before the library lookup.
            if (texture == 1 && !matPsRot) matPsReal += "#Z90";
            if (texture == 1 && !matPzRot) matPzReal += "#Z90";

            travOPGLdata data = new travOPGLdata();
            data.thk = thk;
            data.psMatNo = MelbeMex.Material.SelectMaterialLib(matPsReal);
            data.pzMatNo = MelbeMex.Material.SelectMaterialLib(matPzReal);

            // As with the edges, the fallback colour is read by the raw name and only when no
            // library material was found.
            if (data.psMatNo == 0) data.psCol = Color.FromArgb(MelbeMex.Data.ReadInteger("MATERIALS", "MAT_COL", psMat));
            if (data.pzMatNo == 0) data.pzCol = Color.FromArgb(MelbeMex.Data.ReadInteger("MATERIALS", "MAT_COL", pzMat));

            obj.TraverseBody(TraverseBodyFlags.OB_TB_DEFAULT, cbTraversePsPzMat, data);
        }
        #endregion

        /// <summary>
        /// The sizes come from the body's exact bounding box along the X, Y and Z of its ecs.
        /// </summary>
        public static void GetCuboidDimensions(this CMegaObj3D obj, out Double len, out Double wid, out Double thk)
        {
            // The three sizes are the extents of the exact body box along X, Y and Z respectively.
            CBox3D box = obj.GetExactBodyBox(GetExactBodyBoxFlags.DEFAULT);
            len = box.UpperRight.x - box.LowerLeft.x;
            wid = box.UpperRight.y - box.LowerLeft.y;
            thk = box.UpperRight.z - box.LowerLeft.z;
        }

    }
}
