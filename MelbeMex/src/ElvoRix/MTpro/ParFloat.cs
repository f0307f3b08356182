/*
 * Numeric parameter whose Value getter cleans up the stored number on every read. A null reads as
 * 0. A negative number reads as positive unless AllowNeg is set. Integer parameters are rounded.
 * AddValue changes the value directly when there is no formula and otherwise adds an ADD term to
 * the formula.
 */
using System;
using VelraLin;

namespace ElvoRix.MTpro {
    public class ParFloat : Parameter {
        public override string DefaultValue => "0";

        public override Parameter Clone()
        {
            return new ParFloat(this);
        }

        public ParFloat()
        {
            Value = 0;
        }

        public ParFloat(string name)
        {
            Name = name;
            Value = 0;
        }

        public ParFloat(Parameter par): base(par)
        {

        }

        public ParFloat(string name, bool allowNeg, string caption, string desc, double defValue=0)
            : base(name, allowNeg, desc)
        {
            Caption = caption;
            Value = defValue;
        }
        public ParFloat(string name, bool allowNeg, string desc, double defValue = 0)
            : base(name, allowNeg, desc)
        {
            Value = defValue;
        }

        public ParFloat(string name, bool allowNeg, string desc, string caption, bool isWmf, string longDesc, bool isInteger = false, string limMin = null, string limMax = null)
            : base(name, allowNeg, desc, caption, isWmf, longDesc, isInteger, limMin, limMax)
        {
            Value = 0;
        }

        public ParFloat(string name, bool allowNeg, bool reserved, string formula, string value) : base(name, allowNeg, reserved, formula)
        {
            // The string value is parsed with StrToFloat, so the stored value is a double.
            Value = MtConvert.StrToFloat(value);
        }

        public ParFloat(string name, bool allowNeg, bool reserved, string formula, string value, string desc)
                : base(name, allowNeg, reserved, formula, value, desc)
        {
            Value = MtConvert.StrToFloat(value);
        }

        /// <summary>
        /// The setter stores the raw number, and only reads are adjusted. Example: storing -2.5
        /// with AllowNeg false and Integer true reads 2.5 and then 2, because Math.Round rounds
        /// halves to even.
        /// </summary>
        public new double Value
        {
            get
            {
                if (base.Value == null) return 0.0d;
                double x= System.Convert.ToDouble(base.Value);
                if( x<0 && !AllowNeg )
                {
                    x = -x;
                }
                if( Integer )
                {
                    x = Math.Round(x, 0);
                }
                return x;
            }
            set => base.Value = value;
        }

        /// <summary>
        /// xyz is a substring searched for in the formula. When it is found, the formula already
        /// covers this change and nothing is added.
        /// </summary>
        public void AddValue(double diff, string xyz="") {
            if (diff == 0)
            {return;}
            if (string.IsNullOrWhiteSpace(Formula))
            {
                // Works from the adjusted read value. Example: a stored -3 with AllowNeg false
                // plus 1 stores 4.
                Value += diff;
                return;
            }
            else if (!string.IsNullOrWhiteSpace(xyz) && Formula.IndexOf(xyz)>=0)
            { // this variable is already being affected in formula, no need for ADD
                return;
            } 
            // Example: diff 1.5 appends "+ADD(" followed by 1.5 formatted to 5 decimals and ")".
            // The stored Value is left unchanged.
            Formula += "+ADD(" + MtConvert.FormatUni(diff, 5) + ")";
        }
    }
}
