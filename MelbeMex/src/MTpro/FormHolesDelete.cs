/*
 * Lists one check box per hole group and maps each box to the node type of that group.
 * getHolesToDelete turns the checked boxes into their node types for the caller. The boxes are
 * public so the caller can preset or read them directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElvoRix.MTpro;

namespace MTpro
{
    /// <summary>
    /// Choice of the hole groups the holes wizard deletes from the macro.
    /// </summary>
    public class FormHolesDelete : FormPlain
    {
        public CheckBox holesShelves, connConnector, connHinge, holesHandle, holesSilencer, holesLeg,
            holesLift, holesLock, holesSliding, holesInterior, holesFree;

        /// <summary>
        /// Filled by Add in the constructor; a box that is not recorded here never reaches
        /// getHolesToDelete.
        /// </summary>
        private Dictionary<CheckBox, Type> nodeTypes = new Dictionary<CheckBox, Type>();

        public FormHolesDelete() : base(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Msg.DeleteHoles", "Brisanje lukenj"))
        {
            holesShelves = Add("VrstneLuknje", typeof(MTShelveHoles));
            connConnector = Add("MoznikiVezniki", typeof(MTconnConnector));
            connHinge = Add("KotnaSpona", typeof(MTconnHinge));
            holesHandle = Add("Rocaj", typeof(MTHandle));
            holesSilencer = Add("Dusilec", typeof(MTSilencer));
            holesLeg = Add("Nogica", typeof(MTLeg));
            holesLift = Add("DviznoSpustno", typeof(MTLift));
            holesLock = Add("Kljucavnica", typeof(MTLock));
            holesSliding = Add("DrsnoOkovje", typeof(MTSliding));
            holesInterior = Add("LuknjeNotranjost", typeof(MTInteriorHoles));
            holesFree = Add("ProstaLuknja", typeof(MTFreeHoles));
            AddButtons();
        }

        /// <summary>
        /// Creates and places a box, records its node type and returns it, so the constructor can
        /// keep it in a public field.
        /// </summary>
        private CheckBox Add(string key, Type nodeType)
        {
            CheckBox cb = AddWide(new CheckBox { Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString(key, key), AutoSize = true });
            nodeTypes[cb] = nodeType;
            return cb;
        }

        /// <summary>
        /// The node types of the checked groups.
        /// </summary>
        public List<Type> getHolesToDelete()
        {
            // Returns an empty list when nothing is checked.
            return nodeTypes.Where(p => p.Key.Checked).Select(p => p.Value).ToList();
        }
    }
}
