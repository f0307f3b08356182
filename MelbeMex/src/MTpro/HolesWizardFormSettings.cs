/*
 * Keeps the settings of a hole-placement wizard: side values for handles and silencers kept per
 * door or drawer element type, one node object per hole kind, and two groups of yes/no flags for
 * automatic placement and deletion. The flags are copied in both directions between this object
 * and the check boxes of FormHolesWizardAuto and FormHolesDelete. The Handle and Silencer nodes
 * each hold only one Sides value, so the Get methods load the stored value for an element's type
 * into that node, and the Set methods write the node's value back into that type's slot.
 */
using System;
using System.Windows.Forms;
using ElvoRix.MTpro;
using MelbeMex;

namespace MTpro
{
    /// <summary>
    /// Plain holder of wizard state. The constructor fills every node and side slot, so an instance
    /// is usable as soon as it is created.
    /// </summary>
    public class HolesWizardFormSettings
    {
        #region SIDES

        /// <summary>
        /// Stranice rocaja dvernih elementov
        /// </summary>
        public string HandleSidesLeft { get; set; }
        /// <summary>
        /// One slot per element type, kept as text. GetHandleSides copies the matching slot into
        /// Handle.Sides, and SetHandleSides copies Handle.Sides back into it.
        /// </summary>
        public string HandleSidesRight { get; set; }
        public string HandleSidesDrop { get; set; }
        public string HandleSidesLift { get; set; }
        public string HandleSidesDrawer { get; set; }

        /// <summary>
        /// Stranice ustavljalca
        /// 1#0  ali
        /// 0#2  ali
        /// 4#2  
        /// </summary>
        public string SilencerSidesLeft { get; set; }
        /// <summary>
        /// Each silencer slot holds two numbers joined by '#', unlike the handle slots, which hold
        /// a single number. Get/SetSilencerSides move them in and out of Silencer.Sides unchanged,
        /// without splitting them.
        /// </summary>
        public string SilencerSidesRight { get; set; }
        public string SilencerSidesDrop { get; set; }
        public string SilencerSidesLift { get; set; }
        public string SilencerSidesDrawer { get; set; }
        #endregion

        #region NODE
        /// <summary>
        /// Node objects, one per hole kind, created once in the constructor. Handle and Silencer
        /// serve every element type, so their Sides value is overwritten each time a Get method
        /// runs for a different element.
        /// </summary>
        public MTconnConnector ConnConnector { get; set; }
        public MTShelveHoles ShelveHoles { get; set; }
        public MTconnHinge Hinge { get; set; }
        public MTHandle Handle { get; set; }
        public MTSilencer Silencer { get; set; }
        public MTLeg Leg { get; set; }
        public MTLift Lift { get; set; }
        public MTLock Lock { get; set; }
        public MTSliding Sliding { get; set; }
        public MTInteriorHoles InteriorHoles { get; set; }
        public MTFreeHoles FreeHoles { get; set; }
        #endregion

        #region CHECKBOX
        /// <summary>
        /// Avtomaticno nastavljanje
        /// </summary>
        public bool AutoShelveHoles { get; set; }
        /// <summary>
        /// Auto flags, mirrored one to one onto the check boxes of FormHolesWizardAuto by
        /// LoadAutoCheckBoxes and SaveAutoCheckBoxes.
        /// </summary>
        public bool AutoConnectors { get; set; }
        public bool AutoHinges { get; set; }
        public bool AutoConnHinSh { get; set; }
        public bool AutoHandles { get; set; }
        public bool AutoSilencers { get; set; }
        public bool AutoLegs { get; set; }

        /// <summary>
        /// Delete lastnosti
        /// </summary>
        public bool DeleteConnectors { get; set; }
        /// <summary>
        /// Delete flags, mirrored onto the check boxes of FormHolesDelete. There is one flag per
        /// node kind, so the delete form covers more kinds than the auto form.
        /// </summary>
        public bool DeleteShelveHoles { get; set; }
        public bool DeleteHinges { get; set; }
        public bool DeleteHandles { get; set; }
        public bool DeleteSilencers { get; set; }
        public bool DeleteLegs { get; set; }
        public bool DeleteLift { get; set; }
        public bool DeleteLock { get; set; }
        public bool DeleteSliding { get; set; }
        public bool DeleteInterior { get; set; }
        public bool DeleteFree { get; set; }

        #endregion


        /// <summary>
        /// Konstruktor
        /// </summary>
        public HolesWizardFormSettings()
        {
            // Every node property is given an instance here, so the later methods can read and
            // write the nodes' Name and Sides without null checks. That holds as long as no caller
            // sets a node property to null.
            ConnConnector = new MTconnConnector();
            ShelveHoles = new MTShelveHoles();
            Hinge = new MTconnHinge();
            Handle = new MTHandle();
            Silencer = new MTSilencer();
            Leg = new MTLeg();
            Lift = new MTLift();
            Lock = new MTLock();
            Sliding = new MTSliding();
            InteriorHoles = new MTInteriorHoles();
            FreeHoles = new MTFreeHoles();

            //Sides 
            HandleSidesLeft = (6).ToString();
            HandleSidesRight = (0).ToString();
            HandleSidesDrop = (16).ToString();
            HandleSidesLift = (12).ToString();
            HandleSidesDrawer = (16).ToString();

            // Each silencer default is built as first + "#" + second. For example, 8 and 6 give
            // "8#6", which matches the two-part format described in the summary above.
            SilencerSidesLeft = (8).ToString() + "#" + (6).ToString();
            SilencerSidesRight = (2).ToString() + "#" + (0).ToString();
            SilencerSidesDrop = (0).ToString() + "#" + (6).ToString();
            SilencerSidesLift = (2).ToString() + "#" + (8).ToString();
            SilencerSidesDrawer = (1).ToString() + "#" + (7).ToString();
        }


        /// <summary>
        /// Zamenjamo naslove postavitve lukenj
        /// </summary>
        internal void ReadNodesName()
        {
            // Overwrites each node's Name with the string LoadString returns for the given
            // arguments. It writes through the node properties, so it relies on the instances
            // created in the constructor, or any that replace them, being non-null.
            this.ConnConnector.Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("MoznikiVezniki", "MoznikiVezniki");
            this.ShelveHoles.Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("VrstneLuknje", "VrstneLuknje");
            this.Hinge.Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Hinge", "KotnaSpona");
            this.Handle.Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Rocaj", "Rocaj");
            this.Silencer.Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Dusilec", "Dusilec");
            this.Leg.Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Nogica", "Nogica");
            this.Lift.Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DviznoSpustno", "DviznoSpustno");
            this.Lock.Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Kljucavnica", "Kljucavnica");
            this.Sliding.Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("DrsnoOkovje", "DrsnoOkovje");
            this.InteriorHoles.Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("LuknjeNotranjost", "LuknjeNotranjost");
            this.FreeHoles.Name = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("ProstaLuknja", "ProstaLuknja");
        }

        /// <summary>
        /// Nalozi automatske checkboxe
        /// </summary>
        public void LoadAutoCheckBoxes(FormHolesWizardAuto form)
        {
            // Pushes the stored auto flags into the form's check boxes. Calling this before the
            // form is shown makes it open with the last saved choices.
            form.cBoxShelveHoles.Checked = this.AutoShelveHoles;
            form.cBoxConnectors.Checked = this.AutoConnectors;
            form.cBoxHinges.Checked = this.AutoHinges;
            form.cBoxConnHinSh.Checked = this.AutoConnHinSh;
            form.cBoxHandles.Checked = this.AutoHandles;
            form.cBoxSilencer.Checked = this.AutoSilencers;
            form.cBoxLegs.Checked = this.AutoLegs;
        }

        /// <summary>
        /// Shran automatske checkboxe
        /// </summary>
        public void SaveAutoCheckBoxes(FormHolesWizardAuto form)
        {
            // Reads the check boxes back into the flags, the reverse of LoadAutoCheckBoxes. It
            // should run after the user has finished with the form, or the stored flags keep their
            // earlier values.
            this.AutoShelveHoles = form.cBoxShelveHoles.Checked;
            this.AutoConnectors = form.cBoxConnectors.Checked;
            this.AutoHinges = form.cBoxHinges.Checked;
            this.AutoConnHinSh = form.cBoxConnHinSh.Checked;
            this.AutoHandles = form.cBoxHandles.Checked;
            this.AutoSilencers = form.cBoxSilencer.Checked;
            this.AutoLegs = form.cBoxLegs.Checked;
        }

        /// <summary>
        /// Nalozi delete checkboxe
        /// </summary>
        public void LoadDeleteCheckBoxes(FormHolesDelete form)
        {
            // Pushes the stored delete flags into FormHolesDelete. The order of the assignments
            // does not matter, because each flag maps to exactly one check box.
            form.holesShelves.Checked = this.DeleteShelveHoles;
            form.connConnector.Checked = this.DeleteConnectors;
            form.connHinge.Checked = this.DeleteHinges;
            form.holesHandle.Checked = this.DeleteHandles;
            form.holesSilencer.Checked = this.DeleteSilencers;
            form.holesLeg.Checked = this.DeleteLegs;
            form.holesLift.Checked = this.DeleteLift;
            form.holesLock.Checked = this.DeleteLock;
            form.holesSliding.Checked = this.DeleteSliding;
            form.holesInterior.Checked = this.DeleteInterior;
            form.holesFree.Checked = this.DeleteFree;
        }

        /// <summary>
        /// Shranim delete checkboxe
        /// </summary>
        public void SaveDeleteCheckBoxes(FormHolesDelete form)
        {
            // Reads the delete check boxes back into the flags, the reverse of
            // LoadDeleteCheckBoxes.
            this.DeleteShelveHoles = form.holesShelves.Checked;
            this.DeleteConnectors = form.connConnector.Checked;
            this.DeleteHinges = form.connHinge.Checked;
            this.DeleteHandles = form.holesHandle.Checked;
            this.DeleteSilencers = form.holesSilencer.Checked;
            this.DeleteLegs = form.holesLeg.Checked;
            this.DeleteLift = form.holesLift.Checked;
            this.DeleteLock = form.holesLock.Checked;
            this.DeleteSliding = form.holesSliding.Checked;
            this.DeleteInterior = form.holesInterior.Checked;
            this.DeleteFree = form.holesFree.Checked;
        }

        /// <summary>
        /// Pridobim stranicic rocajev
        /// </summary>
        public void SetHandleSides(ElementNode elem)
        {
            // Saves the shared Handle.Sides into the slot for this element's type. Any type
            // outside the five listed falls to default, so nothing is stored. A null elem throws
            // when Type is read.
            switch (elem.Type)
            {
                case ElementTypes.DoorLeft:
                    HandleSidesLeft = this.Handle.Sides;
                    break;
                case ElementTypes.DoorRight:
                    HandleSidesRight = this.Handle.Sides;
                    break;
                case ElementTypes.DoorDrop:
                    HandleSidesDrop = this.Handle.Sides;
                    break;
                case ElementTypes.DoorLift:
                    HandleSidesLift = this.Handle.Sides;
                    break;
                case ElementTypes.DrawerFront:
                    HandleSidesDrawer = this.Handle.Sides;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// SEmčam stranice rocajev
        /// </summary>
        public void GetHandleSides(ElementNode elem)
        {
            // Loads the slot for this element's type into the shared Handle.Sides. For a type
            // outside the five listed, Handle.Sides keeps whatever value the last element left
            // there.
            switch (elem.Type)
            {
                case ElementTypes.DoorLeft:
                    this.Handle.Sides = HandleSidesLeft;
                    break;
                case ElementTypes.DoorRight:
                    this.Handle.Sides = HandleSidesRight;
                    break;
                case ElementTypes.DoorDrop:
                    this.Handle.Sides = HandleSidesDrop;
                    break;
                case ElementTypes.DoorLift:
                    this.Handle.Sides = HandleSidesLift;
                    break;
                case ElementTypes.DrawerFront:
                    this.Handle.Sides = HandleSidesDrawer;
                    break;
                default:
                    break;
            }
            // Falls back to "0" when the result is null or empty. The fallback is applied to
            // Handle.Sides only, not to the slot: if HandleSidesRight is "", a DoorRight element
            // gets Handle.Sides "0" while HandleSidesRight stays "" until SetHandleSides runs. The
            // fallback also applies when an unlisted type leaves an empty value behind.
            if (String.IsNullOrEmpty(this.Handle.Sides))
            {
                this.Handle.Sides = "0";
            }
        }

        /// <summary>
        /// Pridobim stranice ustavljalca
        /// </summary>
        public void SetSilencerSides(ElementNode elem)
        {
            // Saves the shared Silencer.Sides, still in its '#'-joined form, into the slot for
            // this element's type. Types outside the five listed are ignored, and there is no
            // empty-value fallback here, so an empty string is stored as is.
            switch (elem.Type)
            {
                case ElementTypes.DoorLeft:
                    SilencerSidesLeft = this.Silencer.Sides;
                    break;
                case ElementTypes.DoorRight:
                    SilencerSidesRight = this.Silencer.Sides;
                    break;
                case ElementTypes.DoorDrop:
                    SilencerSidesDrop = this.Silencer.Sides;
                    break;
                case ElementTypes.DoorLift:
                    SilencerSidesLift = this.Silencer.Sides;
                    break;
                case ElementTypes.DrawerFront:
                    SilencerSidesDrawer = this.Silencer.Sides;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Semčam stranice ustavljalca
        /// </summary>
        public void GetSilencerSides(ElementNode elem)
        {
            // Loads the '#'-joined slot for this element's type into the shared Silencer.Sides.
            // For an unlisted type, the value from the previous element remains.
            switch (elem.Type)
            {
                case ElementTypes.DoorLeft:
                    this.Silencer.Sides = SilencerSidesLeft;
                    break;
                case ElementTypes.DoorRight:
                    this.Silencer.Sides = SilencerSidesRight;
                    break;
                case ElementTypes.DoorDrop:
                    this.Silencer.Sides = SilencerSidesDrop;
                    break;
                case ElementTypes.DoorLift:
                    this.Silencer.Sides = SilencerSidesLift;
                    break;
                case ElementTypes.DrawerFront:
                    this.Silencer.Sides = SilencerSidesDrawer;
                    break;
                default:
                    break;
            }
            // An empty or null result becomes "0", a single value without '#'. Code that reads
            // Silencer.Sides may therefore see either form.
            if (String.IsNullOrEmpty(this.Silencer.Sides))
            {
                this.Silencer.Sides = "0";
            }
        }
    }
}
