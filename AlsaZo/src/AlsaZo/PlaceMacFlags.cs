/*
 * Unsigned placement option bits; each PMF_ member is its own power of two, from 0x1 to 0x200000,
 * and the alias names after them reuse those bits.
 */
using System;

namespace AlsaZo
{
    [Flags]
    public enum PlaceMacFlags : uint
    {
        /// <summary>
        /// PMF_TAKE_FAC | PMF_TAKE_PHI gives 0x2 | 0x8 = 0xA; because every PMF_ value is a
        /// separate bit, any mix stays distinguishable.
        /// </summary>
        PMF_EXCLUSIVE = 0x1,
        PMF_TAKE_FAC = 0x2,
        PMF_TAKE_YFAC = 0x4,
        PMF_TAKE_PHI = 0x8,
        PMF_TAKE_DPT = 0x10,
        PMF_TAKE_DPT3D = 0x20,
        PMF_ONLY1 = 0x40,
        PMF_NO_SAVECOUNT = 0x80,
        PMF_TAKE_FRM = 0x100,
        PMF_TAKE_ZFAC = 0x200,
        PMF_TAKE_RPT = 0x400,
        PMF_TAKE_DCS = 0x800,
        /// <summary>
        /// The bits from 0x2000 up are the placing options the callers name.
        /// </summary>
        PMF_VARIABLEN = 0x1000,
        PMF_ATTR_ON = 0x2000,
        PMF_CUT_TEXT = 0x4000,
        PMF_CREATE_BLOCK = 0x8000,
        PMF_INVISIBLE_ATTR = 0x10000,
        PMF_SKIP_KILL = 0x20000,
        PMF_SKIP_FILTERS = 0x40000,
        PMF_SIZE_AS_IS = 0x80000,
        PMF_NOT_PLACE_DATA_PAGE = 0x100000,
        PMF_FAST_NDR_SKIP_NODES = 0x200000,

        // Other names the callers use for the same bits
        NO_SAVECOUNT = PMF_NO_SAVECOUNT, PNT = PMF_TAKE_DPT, TAKE_DPT = PMF_TAKE_DPT, PHI = PMF_TAKE_PHI,
        /// <summary>
        /// Each short name here equals its PMF_ counterpart, so mixing the two spellings in one
        /// mask sets no extra bit.
        /// </summary>
        DCS = PMF_TAKE_DCS, FAC = PMF_TAKE_FAC, ONLY_1 = PMF_ONLY1,
        ATTR_ON = PMF_ATTR_ON, CUT_TEXT = PMF_CUT_TEXT, CREATE_BLOCK = PMF_CREATE_BLOCK,
        INVISIBLE_ATTR = PMF_INVISIBLE_ATTR, SKIP_KILL = PMF_SKIP_KILL, SKIP_FILTERS = PMF_SKIP_FILTERS,
        SIZE_AS_IS = PMF_SIZE_AS_IS, NOT_PLACE_DATA_PAGE = PMF_NOT_PLACE_DATA_PAGE,
        FAST_NDR_SKIP_NODES = PMF_FAST_NDR_SKIP_NODES,

        // Other names the callers use
        SCALE = PMF_TAKE_FAC, SetFac = PMF_TAKE_FAC, FAC_TO_DIR = PMF_TAKE_FAC, RelSize = PMF_TAKE_FAC,
        /// <summary>
        /// Aliases add no bits: ROTATE_Z | PHI is still 0x8, and since several names share each
        /// value, Enum.ToString may print any of them.
        /// </summary>
        ROTATE_Z = PMF_TAKE_PHI,
        RelPos = PMF_TAKE_DPT, posset = PMF_TAKE_DPT,
        /// <summary>
        /// SetZ, BlockZ, BlockY and Auto3DTo3D are all bit 0x20, so setting any one of them sets
        /// all four.
        /// </summary>
        SetZ = PMF_TAKE_DPT3D, BlockZ = PMF_TAKE_DPT3D, BlockY = PMF_TAKE_DPT3D, Auto3DTo3D = PMF_TAKE_DPT3D,
        MCS = PMF_TAKE_FRM,
        NOINSERT = PMF_ONLY1, QueryProcrident = PMF_ONLY1,
        REPLACE_PARENT = PMF_EXCLUSIVE, AllAppIdOwn = PMF_EXCLUSIVE, PlaceMacReadonly = PMF_EXCLUSIVE,
        QUIET = PMF_SKIP_KILL, NO_EXLOAD = PMF_SKIP_KILL,
        Explode = PMF_VARIABLEN, UpdateEvery = PMF_VARIABLEN, PlaceMacRedraw = PMF_VARIABLEN,
        // MacroNode places its macro at the point and in the system it works out (dpt, dcs).
        DrawMacroContours = PMF_TAKE_DPT3D, BeamSawViewHWT = PMF_TAKE_DCS,
        /// <summary>
        /// These nine names, together with SIZE_AS_IS and PMF_SIZE_AS_IS, share 0x80000, so testing
        /// for mirror is the same as testing for DontRotate.
        /// </summary>
        DontRotate = PMF_SIZE_AS_IS, IsRounded = PMF_SIZE_AS_IS, Ignorebasementperimeter = PMF_SIZE_AS_IS, IncludeFaceMachiningWork = PMF_SIZE_AS_IS, BorderSawViewHWT = PMF_SIZE_AS_IS, _8A0_DEFAULT_FLAG = PMF_SIZE_AS_IS, disptil = PMF_SIZE_AS_IS, mirror = PMF_SIZE_AS_IS, tilerel = PMF_SIZE_AS_IS,
    }
}
