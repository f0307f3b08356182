/*
 * Holds the RoverXnc export options shown in a property grid, each tagged with a category, display
 * name and description key, and the Boolean options drawn as check boxes. The constructor only
 * blanks the park coordinates. SetDefaultSettings runs the base defaults first, then sets the
 * output folder, machine type, comment style and empty park axes. AddDefaultTools separately fills
 * the router and saw lists.
 */
using System;
using VelraLin.LanguageSupport;

namespace Cnc3D
{
    /// <summary>
    /// Settings profile for the Rover XNC export (RoverXNC writer); Type selects the machine's
    /// column and router layout.
    /// </summary>
    public class CncSettingsRoverXnc : CncSettingsBase
    {
        [CategoryEx("RoverXnc"), DisplayNameEx("Type"), DescriptionEx("Type")]
        public RoverTypes Type { get; set; }

        [CategoryEx("RoverXnc"), DisplayNameEx("CommentType"), DescriptionEx("CommentType")]
        public RoverCommentTypes CommentType { get; set; }

        [CategoryEx("RoverXnc"), DisplayNameEx("UseM212"), DescriptionEx("UseM212")]
        [AdvProperyGridControl.UseCheckBox]
        public bool UseM212 { get; set; }

        [CategoryEx("RoverXnc"), DisplayNameEx("MultyPantografs"), DescriptionEx("MultyPantografs")]
        [AdvProperyGridControl.UseCheckBox]
        public bool MultyPantografs { get; set; }

        [CategoryEx("RoverXnc"), DisplayNameEx("YOffsetNeg"), DescriptionEx("YOffsetNeg")]
        [AdvProperyGridControl.UseCheckBox]
        public bool YOffsetNeg { get; set; }

        /// <summary>
        /// Park position written at the end of a program; an empty value leaves that axis out.
        /// </summary>
        [CategoryEx("RoverXnc"), DisplayNameEx("ParkX"), DescriptionEx("ParkX")]
        public string ParkX { get; set; }

        [CategoryEx("RoverXnc"), DisplayNameEx("ParkY"), DescriptionEx("ParkY")]
        public string ParkY { get; set; }

        [CategoryEx("RoverXnc"), DisplayNameEx("ParkZ"), DescriptionEx("ParkZ")]
        public string ParkZ { get; set; }

        /// <summary>
        /// Starts the park strings as empty rather than null; the other properties keep their type
        /// defaults until SetDefaultSettings runs.
        /// </summary>
        public CncSettingsRoverXnc() : base()
        {
            ParkX = "";
            ParkY = "";
            ParkZ = "";
        }

        public override string ToString()
        {
            string s = "RoverXnc";
            // Gives "RoverXnc" alone when Description is null or empty, otherwise for example
            // "RoverXnc - Left".
            if (!String.IsNullOrEmpty(Description))
            {
                s += " - ";
                s += Description;
            }
            return s;
        }

        internal override void SetDefaultSettings()
        {
            // The base defaults run first, so the values set below replace anything the base
            // assigns to the same members.
            base.SetDefaultSettings();
            Path = "C:\\Rover\\";
            Type = RoverTypes.RoverXnc;
            CommentType = RoverCommentTypes.Semicolon;
            ParkX = "";
            ParkY = "";
            ParkZ = "";
        }

        /// <summary>
        /// Appends to the existing lists rather than replacing them, so calling it twice adds a
        /// second copy of each tool.
        /// </summary>
        internal override void AddDefaultTools()
        {
            Routers.Add(new Router("101", "Dia 18 mm", 18));
            Saws.Add(new Saw(SawTypes.X, "66", 4, 120));
        }
    }
}
