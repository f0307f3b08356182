/*
 * Parameter whose text value encodes a list of poly points as "x;y;b" triples joined by '@'.
 * ToList parses the text into CPolyPt objects. FromArray writes them back, rounded to 5 decimals.
 * SwapXY and Translate decode the points, change each one and write the text again, so every edit
 * also rounds the values and sets the third field to 0 for jump points.
 */
using System;
using System.Collections.Generic;
using AlsaZo;
using VelraLin;

namespace ElvoRix.MTpro {
    public class ParPpt : Parameter
    {

        public override string DefaultValue => "";

        public override Parameter Clone()
        {
            return new ParPpt(this);
        }

        public new string Value
        {
            get {
                if( base.Value ==null )
                {
                    return "";
                }
                return base.Value.ToString();
            }
            set => base.Value = value;
        }
        public ParPpt()
        {
            Value = "";
        }

        public ParPpt(Parameter par) : base(par)
        {
        }

        public ParPpt(string name, string desc) : base(name, false, desc)
        {
            Value = "";
        }

        public ParPpt(string name, bool reserved, string formula, string value) : base(name, false, reserved, formula)
        {
            Value = value;
        }

        public ParPpt(string name, bool reserved, string formula, string value, string desc) : base(name, false, reserved, formula, value, desc)
        {
        }

        public void SwapXY()
        {
            var pl = ToList();
            foreach (CPolyPt p in pl)
            {
                var f = p.pnt.x;
                p.pnt.x = p.pnt.y;
                p.pnt.y = f;
            }

            FromArray(pl.ToArray());
        }

        public void Translate(CPoint2D t)
        {
            var pl = ToList();
            pl.ForEach(p => p.pnt += t);
            FromArray(pl.ToArray());
        }

        /// <summary>
        /// Blank pieces are skipped, so an empty value or a trailing '@' adds no point. Each piece
        /// needs at least three ';' fields, or indexing s[2] throws.
        /// </summary>
        public List<CPolyPt> ToList()
        {
            //x1;y1;b1@x2;y2;b2@
            var ppt = new List<CPolyPt>();
            foreach (string n in Value.Split('@'))
            {
                if (string.IsNullOrWhiteSpace(n))
                {
                    continue;
                }
                var s = n.Split(';');
                var x =MtConvert.StrToFloat(s[0]);
                var y =MtConvert.StrToFloat(s[1]);
                var b =MtConvert.StrToFloat(s[2]);
                // The third field is passed first to CPolyPt, ahead of x and y.
                ppt.Add(new CPolyPt(b, x, y));
            }

            return ppt;
        }
        public void FromArray(CPolyPt[] ppt)
        {   //x1;y1;b1@x2;y2;b2@
            // A null array leaves the stored text as it is, while an empty array clears it to "".
            if( ppt == null )
            {
                return;
            }
            Value = "";
            foreach(CPolyPt p in ppt )
            {
                if( Value != "")
                {
                    Value += "@";
                }
                Value += MtConvert.FormatUni( Math.Round(p.pnt.x,5), 5) + ";";
                Value += MtConvert.FormatUni( Math.Round(p.pnt.y,5), 5) + ";";
                // Jump points are written with 0 in the third field in place of mpd.
                double m = p.IsJump() ? 0 : p.mpd;
                Value += MtConvert.FormatUni( Math.Round(m,5), 5);
            }
        }
    }
}
