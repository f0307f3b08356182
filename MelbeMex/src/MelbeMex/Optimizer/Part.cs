using System.Drawing;

namespace MelbeMex.Optimizer
{
    /// <summary>
    /// A part placed on a layout: position and size on the sheet in mm, the element's own size,
    /// its edges (code and colour per side: RL, RD, RZ, RS) and the pixel corners LayoutCanvas
    /// stores when drawing it.
    /// </summary>
    public class Part
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Len { get; set; }
        public double Wid { get; set; }
        public double LenElem { get; set; }
        public double WidElem { get; set; }
        public string Reference { get; set; }
        public string Description { get; set; }
        public string BlokID { get; set; }
        public bool Rotated { get; set; }
        public bool Crossed { get; set; }
        public bool Sandwich { get; set; }

        public string RL { get; set; }
        public string RD { get; set; }
        public string RZ { get; set; }
        public string RS { get; set; }
        public Color RLcol { get; set; }
        public Color RDcol { get; set; }
        public Color RZcol { get; set; }
        public Color RScol { get; set; }

        public int X1pix { get; set; }
        public int Y1pix { get; set; }
        public int X2pix { get; set; }
        public int Y2pix { get; set; }
    }
}
