/*
 * Reads and writes named attributes of a sub-entity and sets its material or colour.
 * ReadSubAttrData walks the attributes with a callback that fills a SubAttrData by name. The Write
 * methods each store one attribute under the same names the callback reads. The material
 * traversals call UpdateSubMaterial to apply a library material, or a colour when there is none.
 */
using System;
using ElvoRix.Locator;
using MelbeMex;
using static VelraLin.MtConvert;
using VelraLin;
using System.Drawing;
using static System.Environment;

using static MelbeMex.Data;
using static ElvoRix.Locator.Utils;
using MTpro;

namespace AlsaZo
{
    public static class CSubEntExtension
    {
        #region Attributes shortcuts
        /// <summary>
        /// Names not listed here are ignored. An attribute that repeats a name overwrites the
        /// earlier value. Eid and Index values that do not parse become 0.
        /// </summary>
        private static CB_Return cbReadSubAttrFunc(CSubAttr attr, object objPara)
        {
            SubAttrData data = objPara as SubAttrData;

            if (attr.name == "COLOUR")
            {
                data.Col = attr.col;
            }
            else if (attr.name == "MatKey")
            {
                data.MatKey = attr.strValue;
            }
            else if (attr.name == "Eid")
            {
                data.Eid = StrToUIntDef(attr.strValue, 0);
            }
            else if (attr.name == "Index")
            {
                data.Index = StrToUIntDef(attr.strValue, 0);
            }
            else if (attr.name == "FullPath")
            {
                data.FullPath = attr.strValue;
            }
            else if (attr.name == "PlaneType")
            {
                data.PlaneType = attr.strValue;
            }

            return CB_Return.CONTINUE;
        }

        public static SubAttrData ReadSubAttrData(this CSubEnt sub)
        {
            SubAttrData sad = new SubAttrData();
            sub.ReadSubAttr(cbReadSubAttrFunc, sad);

            return sad;
        }

        public static void WriteFullPath(this CSubEnt sub, string path)
        {
            sub.WriteSubAttr("FullPath", path);
        }
        public static void WritePlaneType(this CSubEnt sub, string pType)
        {
            sub.WriteSubAttr("PlaneType", pType);
        }
        public static void WriteMatKey(this CSubEnt sub, string key)
        {
            sub.WriteSubAttr("MatKey", key);
        }
        public static void WriteEid(this CSubEnt sub, uint eid)
        {
            // An eid of 0 writes nothing, so any earlier Eid attribute stays in place.
            if (eid > 0)
            {
                sub.WriteSubAttr("Eid", eid.ToString());
            }
        }

        public static void WriteIndex(this CSubEnt sub, uint index)
        {
            sub.WriteSubAttr("Index", index.ToString());
        }

        public static void UpdateSubMaterial(this CSubEnt sub, uint matNo, Color color)
        {
            // A library number above 0 wins. Otherwise the material is removed and the colour
            // decides what remains.
            if (matNo > 0)
            {
                sub.WriteSubMaterial(matNo);
            }
            else
            {
                sub.DelSubMaterial();

                // The invalid colour and black both count as no colour, so the sub-entity's colour
                // is deleted instead of written.
                if (color.ToArgb() == Megacad.Call.InvalidColor().ToArgb() || color.ToArgb() == Color.Black.ToArgb())
                {
                    sub.DelSubColour();
                }
                else
                {
                    sub.WriteSubColour(color);
                }
            }
        }
        #endregion




    }

}
