/*
 * Abstract base for hole and fitting nodes. A freshly constructed node registers an "Act"
 * parameter, reports a zero origin and rotation, and can take an element id from its root complex
 * node. SetAttributes fills a CAD attribute record with colour, layer and group. These come from
 * the global hole settings chosen by the concrete node type, or from the root's MAC layer and
 * group when that machine info holds valid values. Eid is written by XmlSerializer only when the
 * root is not an Mtsx document.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using AlsaZo;
using MelbeMex;
using VelraLin;
using LanguageSupport = VelraLin.LanguageSupport;

namespace ElvoRix.MTpro
{
    public abstract class HoleNode : NodeObject, IEid
    {
        /// <summary>
        /// Each concrete hole node reports its own drill type.
        /// </summary>
        public abstract DrillTypes Type { get; }
        public uint Eid { get; set; }
        /// <summary>
        /// XmlSerializer's ShouldSerialize convention: Eid is emitted only when Root.IsMtsx is
        /// false, so Root must be set before serialization.
        /// </summary>
        public bool ShouldSerializeEid()
        {
            return !Root.IsMtsx;
        }

        /// <summary>
        /// Not serialized as its own element; every read looks the parameter up by the name "Act"
        /// in Parameters, so that name must match the one registered in Init.
        /// </summary>
        [XmlIgnore]
        public ParFloat Act { get { return Parameters.Get<ParFloat>("Act"); } }

        /// <summary>
        /// An Eid of 0 marks the node as not yet numbered, so a later SetEid call will assign it.
        /// </summary>
        public HoleNode()
            : base()
        {
            Eid = 0;
            Init();
        }

        /// <summary>
        /// The copy starts with Eid 0 so SetEid gives it a fresh id instead of sharing the
        /// source's. Init is not called here, so Act exists only if the base copy brings the
        /// parameters over.
        /// </summary>
        public HoleNode(HoleNode node) : base(node)
        {
            Eid = 0;
        }

        private void Init()
        {
            Parameters.Add(new ParFloat("Act", false, LanguageSupport.LangSupp.MTpro.LoadString("DefBoolCaption", "Ne/Da"), LanguageSupport.LangSupp.MTpro.LoadString("Act", "Aktivnost"), 1));
        }

        /// <summary>
        /// Hole nodes report no offset or rotation of their own; both vectors are zero.
        /// </summary>
        public override CVector3D GetOrigin()
        {
            return new CVector3D(0.0d, 0.0d, 0.0d);
        }

        public override CVector3D GetRotation()
        {
            return new CVector3D(0.0d, 0.0d, 0.0d);
        }

        /// <summary>
        /// Dodela Eid-a čvoru
        /// </summary>
        /// <param name="root">Kompleksni čvor kojem čvor na kojeg se poziva ova funckija pripada</param>
        /// <returns>Vraća dodeljeni Eid</returns>
        public uint SetEid(ComplexNode root)
        {
            // A null root leaves Eid untouched and returns 0, which looks the same to the caller
            // as an unnumbered node.
            if (root == null)
                return 0;

            if (Eid == 0)//+Dodela novog Eid-a
            {
                // Post-increment: the node takes the root's current counter and the counter moves
                // on. For example, with LastEid 5 the node gets 5 and LastEid becomes 6. A node
                // that already has a nonzero Eid keeps it, so repeated calls return the same id.
                Eid = root.LastEid++;
            }
            
            return Eid;
        }

        /// <summary>
        /// Dodeljuje atribute objektu
        /// </summary>
        /// <param name="attr">MegaAttributes za koji je pozvana funckija</param>
        /// <param name="layGrpOnly">true: samo grupa i layer</param>
        public void SetAttributes(CMegaAttributes attr, Type type, bool layGrpOnly = false, bool isDowel = false, Color? col = null)
        {
            // The machine layer counts only when it is below the InvalidAttribute sentinel; only
            // then is it narrowed to ushort and preferred over the settings layer.
            bool mnLayerOneMac = false;
            if(Root.MTproMac != null && Root.MTproMac.BasicInfo != null && Root.MTproMac.BasicInfo.Layer < Megacad.Call.InvalidAttribute())//ima MAC
                mnLayerOneMac = true;
            ushort layerMac = 0;
            if (mnLayerOneMac)
                layerMac = (ushort)Root.MTproMac.BasicInfo.Layer;

            // The group follows the same rule as the layer, checked separately, so a valid MAC
            // group can apply while the layer still comes from settings.
            bool mnGroupOneMac = false;
            if (Root.MTproMac != null && Root.MTproMac.BasicInfo != null && Root.MTproMac.BasicInfo.Group < Megacad.Call.InvalidAttribute())//ima MAC
                mnGroupOneMac = true;
            ushort groupMac = 0;
            if (mnGroupOneMac)
                groupMac = (ushort)Root.MTproMac.BasicInfo.Group;

            // The exact runtime type selects the settings block. Subclasses of the listed types
            // match nothing and leave attr unchanged apart from the final colour override. With
            // layGrpOnly only the colour is skipped; layer and group are always written.
            if (type == typeof(MTConnector) || type == typeof(MTconnConnector))
            {
                if (!layGrpOnly)
                {
                    if (isDowel)
                        attr.rgb = Global.SettingsMTpro.HolesAttr.Dowels.Color.Col;
                    else
                        attr.rgb = Global.SettingsMTpro.HolesAttr.Connectors.Color.Col;
                }
                // Both connector types share one branch, and isDowel then picks the Dowels or the
                // Connectors settings for colour, layer and group alike.
                if (isDowel)
                {
                    attr.lay = mnLayerOneMac ? layerMac : Global.SettingsMTpro.HolesAttr.Dowels.Layer; 
                    attr.grp = mnGroupOneMac ? groupMac : Global.SettingsMTpro.HolesAttr.Dowels.Group;
                }
                else
                {                    
                    attr.lay = mnLayerOneMac ? layerMac : Global.SettingsMTpro.HolesAttr.Connectors.Layer;
                    attr.grp = mnGroupOneMac ? groupMac : Global.SettingsMTpro.HolesAttr.Connectors.Group;
                }
            }
            else if (type == typeof(MTDrive))
            {
                if (!layGrpOnly)
                    attr.rgb = Global.SettingsMTpro.HolesAttr.Drives.Color.Col;
                attr.lay = mnLayerOneMac ? layerMac : Global.SettingsMTpro.HolesAttr.Drives.Layer; 
                attr.grp = mnGroupOneMac ? groupMac : Global.SettingsMTpro.HolesAttr.Drives.Group;
            }
            else if (type == typeof(MTFreeHoles))
            {
                if (!layGrpOnly)
                    attr.rgb = Global.SettingsMTpro.HolesAttr.FreeHoles.Color.Col;
                attr.lay = mnLayerOneMac ? layerMac : Global.SettingsMTpro.HolesAttr.FreeHoles.Layer; 
                attr.grp = mnGroupOneMac ? groupMac : Global.SettingsMTpro.HolesAttr.FreeHoles.Group;
            }
            else if (type == typeof(MTHandle))
            {
                if (!layGrpOnly)
                    attr.rgb = Global.SettingsMTpro.HolesAttr.Handles.Color.Col;
                attr.lay = mnLayerOneMac ? layerMac : Global.SettingsMTpro.HolesAttr.Handles.Layer; 
                attr.grp = mnGroupOneMac ? groupMac : Global.SettingsMTpro.HolesAttr.Handles.Group;
            }
            else if (type == typeof(MTconnHinge) || type == typeof(MTHinge))
            {
                if (!layGrpOnly)
                    attr.rgb = Global.SettingsMTpro.HolesAttr.Hinges.Color.Col;
                attr.lay = mnLayerOneMac ? layerMac : Global.SettingsMTpro.HolesAttr.Hinges.Layer; 
                attr.grp = mnGroupOneMac ? groupMac : Global.SettingsMTpro.HolesAttr.Hinges.Group;
            }
            else if (type == typeof(MTInteriorHoles))
            {
                if (!layGrpOnly)
                    attr.rgb = Global.SettingsMTpro.HolesAttr.Interior.Color.Col;
                attr.lay = mnLayerOneMac ? layerMac : Global.SettingsMTpro.HolesAttr.Interior.Layer; 
                attr.grp = mnGroupOneMac ? groupMac : Global.SettingsMTpro.HolesAttr.Interior.Group;
            }
            else if (type == typeof(MTLeg))
            {
                if (!layGrpOnly)
                    attr.rgb = Global.SettingsMTpro.HolesAttr.Legs.Color.Col;
                attr.lay = mnLayerOneMac ? layerMac : Global.SettingsMTpro.HolesAttr.Legs.Layer; 
                attr.grp = mnGroupOneMac ? groupMac : Global.SettingsMTpro.HolesAttr.Legs.Group;
            }
            else if (type == typeof(MTLift))
            {
                if (!layGrpOnly)
                    attr.rgb = Global.SettingsMTpro.HolesAttr.Lifts.Color.Col;
                attr.lay = mnLayerOneMac ? layerMac : Global.SettingsMTpro.HolesAttr.Lifts.Layer; 
                attr.grp = mnGroupOneMac ? groupMac : Global.SettingsMTpro.HolesAttr.Lifts.Group;
            }
            else if (type == typeof(MTLock))
            {
                if (!layGrpOnly)
                    attr.rgb = Global.SettingsMTpro.HolesAttr.Locks.Color.Col;
                attr.lay = mnLayerOneMac ? layerMac : Global.SettingsMTpro.HolesAttr.Locks.Layer; 
                attr.grp = mnGroupOneMac ? groupMac : Global.SettingsMTpro.HolesAttr.Locks.Group;
            }
            else if (type == typeof(MTShelveHoles))
            {
                if (!layGrpOnly)
                    attr.rgb = Global.SettingsMTpro.HolesAttr.Shelves.Color.Col;
                attr.lay = mnLayerOneMac ? layerMac : Global.SettingsMTpro.HolesAttr.Shelves.Layer; 
                attr.grp = mnGroupOneMac ? groupMac : Global.SettingsMTpro.HolesAttr.Shelves.Group;
            }
            else if (type == typeof(MTSilencer))
            {
                if (!layGrpOnly)
                    attr.rgb = Global.SettingsMTpro.HolesAttr.Silencers.Color.Col;
                attr.lay = mnLayerOneMac ? layerMac : Global.SettingsMTpro.HolesAttr.Silencers.Layer; 
                attr.grp = mnGroupOneMac ? groupMac : Global.SettingsMTpro.HolesAttr.Silencers.Group;
            }
            else if (type == typeof(MTSliding))
            {
                if (!layGrpOnly)
                    attr.rgb = Global.SettingsMTpro.HolesAttr.Sliding.Color.Col;
                attr.lay = mnLayerOneMac ? layerMac : Global.SettingsMTpro.HolesAttr.Sliding.Layer; 
                attr.grp = mnGroupOneMac ? groupMac : Global.SettingsMTpro.HolesAttr.Sliding.Group;
            }

            // An explicit colour wins over the type colour and is applied even when layGrpOnly is
            // true.
            if (col.HasValue)
                attr.rgb = col.Value;
        }
    }
}
