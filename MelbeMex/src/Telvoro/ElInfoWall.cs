/*
 * Holds the info record of a wall. An id of zero starts a new record typed by the caller. Any
 * other id loads the stored segment index and material, and FillInfo writes them back in a fixed
 * order.
 */
using ElvoRix;
using System;

namespace Telvoro
{
    public class ElInfoWall : ElemInfo
    {
        public int SegIdx;
        public string MRmat;

        public ElInfoWall(ushort iid, string t) : base(iid)
        {
            SegIdx = -1;
            if (iid == 0)
            {
                Type = t;
            }
            else
            {
                SegIdx = ReadInteger("SEG_IDX", -1);
                MRmat = GetString(2);
            }
        }
        public void FillInfo()
        {
            Info.Clear();
            Info.Add(Type);
            Info.Add("$hole$");
            // MRmat goes at position 2 of Info, the same number the constructor passes to
            // GetString when it reads a stored record.
            Info.Add(MRmat);
            Info.Add("SEG_IDX=" + SegIdx);
        }

        public bool Check()
        {
            return Type == "$WALL" || Type.IndexOf("$SUBWALL") == 0;
        }
    }
}
