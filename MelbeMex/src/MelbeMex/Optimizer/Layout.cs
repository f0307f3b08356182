using System.Collections.Generic;

namespace MelbeMex.Optimizer
{
    /// <summary>
    /// One cutting layout of a sheet: its size in mm, the parts placed on it and the cuts.
    /// </summary>
    public class Layout
    {
        public double Len { get; set; }
        public double Wid { get; set; }
        public List<Part> Parts { get; set; } = new List<Part>();
        public List<Cut> Cuts { get; set; } = new List<Cut>();

        public int CutsQty
        {
            get { return Cuts.Count; }
        }
    }
}
