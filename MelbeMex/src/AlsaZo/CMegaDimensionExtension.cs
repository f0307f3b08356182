/*
 * Copies a mega dimension entity by picking a concrete subclass from its type tag, then carrying
 * over the id, attributes, application data, ecs and each listed field. Any type other than the
 * seven listed MX3201 to MX3207 values gives null, so callers must check the result before using
 * it. Nothing is shared between calls; each call builds one new object.
 */
using ElvoRix.Locator;
using VelraLin;
using MelbeMex;

namespace AlsaZo
{
    public static class CMegaDimensionExtension
    {
        /// <summary>
        /// This function doesn't cover all cases, since we cannot create new objects due to the constructors in C#
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public static CMegaDimensionBase Clone(this CMegaDimensionBase other)
        {
            CMegaDimensionBase result = null;

            // The subclass is chosen from the type tag stored on other, not from the runtime class
            // of other.
            switch (other.type)
            {
                // Each tag maps to exactly one subclass; for example, MX3203_EL yields a new
                // CMegaDimension_H.
                case MegaType.MX3201_EL:
                    result = new CMegaDimension_A();
                    break;
                case MegaType.MX3202_EL:
                    result = new CMegaDimension_D();
                    break;
                case MegaType.MX3203_EL:
                    result = new CMegaDimension_H();
                    break;
                case MegaType.MX3204_EL:
                    result = new CMegaDimension_P();
                    break;
                case MegaType.MX3205_EL:
                    result = new CMegaDimension_R();
                    break;
                case MegaType.MX3206_EL:
                    result = new CMegaDimension_T();
                    break;
                case MegaType.MX3207_EL:
                    result = new CMegaDimension_V();
                    break;
                default:
                    // Returning here skips all copying, so an unknown type gives null rather than
                    // a partly filled object.
                    return null;
            }

            // The clone carries the same id as its source, so two entities with one id exist until
            // the caller changes it.
            result.id = other.id;
            // The attributes, application data and ecs are copied with AssignFrom. The remaining
            // members are assigned directly, so reference-type members are shared with the source.
            result.attr.AssignFrom(other.attr);
            result.appl.AssignFrom(other.appl);
            result.ecs.AssignFrom(other.ecs);

            // Any member that is not in this list keeps whatever the new subclass constructor gave
            // it, so a newly added field must be added here to be copied.
            result.a_hig = other.a_hig;
            result.a_len = other.a_len;
            result.a_qud = other.a_qud;
            result.a_rad = other.a_rad;
            result.a_wid = other.a_wid;
            result.arch = other.arch;
            result.brac = other.brac;
            result.comm = other.comm;
            result.dm = other.dm;
            result.dx1 = other.dx1;
            result.dx2 = other.dx2;
            result.dy1 = other.dy1;
            result.dy2 = other.dy2;
            result.edit = other.edit;
            result.fase = other.fase;
            result.fase2 = other.fase2;
            result.fill = other.fill;
            result.flag = other.flag;
            result.fnt = other.fnt;
            result.hlcut = other.hlcut;
            result.hlpen = other.hlpen;
            result.hlrgb = other.hlrgb;
            result.hlwid = other.hlwid;
            result.hpos = other.hpos;
            result.insd = other.insd;
            result.len2 = other.len2;
            result.lenc = other.lenc;
            result.mbox = other.mbox;
            result.ncut = other.ncut;
            result.nins = other.nins;
            result.para = other.para;
            result.plft = other.plft;
            result.post = other.post;
            result.pref = other.pref;
            result.prgt = other.prgt;
            result.radk = other.radk;
            result.reli = other.reli;
            result.str = other.str;
            result.str2 = other.str2;
            result.tpen = other.tpen;
            result.trgb = other.trgb;
            result.twid = other.twid;
            result.tx = other.tx;
            result.txcut = other.txcut;
            result.ty = other.ty;
            result.val = other.val;
            result.value = other.value;
            result.vpos = other.vpos;
            result.x1 = other.x1;
            result.x2 = other.x2;
            result.x3 = other.x3;
            result.x4 = other.x4;
            result.xyon = other.xyon;
            result.y1 = other.y1;
            result.y2 = other.y2;
            result.y3 = other.y3;
            result.y4 = other.y4;

            // result cannot be null at this point, because the default case has already returned.
            return result;
        }
    }
}
