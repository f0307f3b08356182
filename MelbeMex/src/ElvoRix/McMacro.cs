/*
 * As a value type, assigning or passing a McMacro copies its nine fields, so setting a field on a
 * copy leaves the original unchanged.
 */
using System.Drawing;
using AlsaZo;

namespace ElvoRix
{
    /// <summary>Podatki o makrih za MTpro.
    /// </summary>
    public struct McMacro
    {
        public string Name;
        public CPlaceMac Pmac;
        public uint IdPrev;
        public uint Eid;
        public uint Idx;
        public uint Layer;
        public uint Group;
        public Color Color;
        public string MatKey;
    }
}
