/*
 * Describes one hinge placement rule: overlap and angle ranges, hinge and plate material keys,
 * side and door offsets, a depth type and a macro name. MaterialHinge loads these from HoleData2
 * and saves them as MATHOLES rows with hole type 2.
 */
using System;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    [Serializable]
    public class KpnData
    {
        /// <summary>
        /// This is filled from the loaded hole Id, but saving does not write it and numbers the
        /// rows 1, 2, 3 in list order instead.
        /// </summary>
        public int HoleId { get; set; }
        public double MinOverlap { get; set; }
        public double MaxOverlap { get; set; }
        public double MinAngle { get; set; }
        public double MaxAngle { get; set; }
        public string MatHinge { get; set; }
        public double OffsetSide { get; set; }
        public int DepType { get; set; }
        public string Macro { get; set; }
        public string MatPlate { get; set; }
        public double OffsetDoor { get; set; }

        public KpnData()
        {
            
        }

        public KpnData(int holeId, double minOverlap, double maxOverlap, double minAngle, double maxAngle, 
            string matHinge, double offSide, int depType, string macro, string matPlate, double offDoor)
        {
            HoleId = holeId;
            MinOverlap = minOverlap;
            MaxOverlap = maxOverlap;
            MinAngle = minAngle;
            MaxAngle = maxAngle;
            MatHinge = matHinge;
            OffsetSide = offSide;
            DepType = depType;
            Macro = macro;
            MatPlate = matPlate;
            OffsetDoor = offDoor;
        }
    }
}
