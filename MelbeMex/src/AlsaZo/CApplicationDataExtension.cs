/*
 * Packs an element id, a second id and a small flag into the single uint L1 of a CApplicationData,
 * and reads them back from either this bit layout or an older decimal layout, chosen by the top
 * bit.
 */
using System;
using ElvoRix.Locator;
using MelbeMex;
using System.Transactions;
using NetTopologySuite.Geometries;
using System.Runtime.CompilerServices;
using VelraLin;
using System.Windows.Forms;
using MTpro;
using Numeric = System.Double;

namespace AlsaZo
{
    public static class CApplicationDataExtension
    {
        public static void SetEid(this CApplicationData appl, uint eid, uint flag = 0, uint eid2 = 0)
        {
            // Bit 31 marks the packed layout. The flag sits in bits 0–2, eid in bits 3–12 and eid2
            // in bits 13–22, so values read back unchanged only for a flag below 8 and ids below
            // 1024.
            appl.L1 = flag | (eid << 3) | (eid2 << 13) | 0x80000000;
        }

        public static uint GetEid(this CApplicationData appl)
        {
            bool isNew = ((appl.L1) >> 31 == 1);
            uint eid = 0;

            // Without bit 31, L1 is read as flag*1000000+eid. For example, 2000123 gives eid 123
            // and flag 2.
            if (isNew) eid = (((appl.L1 << 19) >> 22));
            else eid = appl.L1 % 1000000;
            return eid;
        }

        public static uint GetEid2(this CApplicationData appl)
        {
            bool isNew = ((appl.L1) >> 31 == 1);
            uint eid = 0;

            if (isNew) eid = (((appl.L1 << 9) >> 22));
            else eid = 0;
            return eid;
        }

        public static uint GetFlag(this CApplicationData appl)
        {
            bool isNew = ((appl.L1) >> 31 == 1);
            uint flag = 0;

            if (isNew) flag = ((appl.L1 << 29) >> 29);
            else flag = (uint)Math.Floor(appl.L1 / 1000000.0);
            return flag;
        }
    }
}
