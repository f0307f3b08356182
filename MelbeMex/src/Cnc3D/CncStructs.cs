/*
 * Small internal value structs that group strings, numbers, an index pair and a vector. Being
 * structs, they are copied on assignment, so changing a copy leaves the original unchanged.
 */
using AlsaZo;

namespace Cnc3D
{
    internal struct ArcModus
    {
        public string sign;

        public string code;
    }

    internal struct ArcModus2
    {
        public string senso;

        public string sol;
    }

    internal struct Dxf
    {
        public string lay;

        public string col;

        public double thick;

        public CVector3D extr;
    }

    internal struct Hole
    {
        public string sp;

        public string lato;

        public double x;

        public double y;
    }

    internal struct Index
    {
        public int index;

        /// <summary>
        /// Second level of the index, paired with index.
        /// </summary>
        public int sub_index;
    }

    internal struct MultiCnc
    {
        public ushort iID;

        public string @field;
    }
}
