/*
 * Parameter that holds its value as text. A null stored value reads back as an empty string.
 * Negative values are never allowed.
 */
namespace ElvoRix.MTpro {
    public class ParEnum : Parameter
    {
        public override string DefaultValue => "";

        public override Parameter Clone()
        {
            return new ParEnum(this);
        }

        /// <summary>
        /// Hides the base object Value. Reads convert whatever is stored with ToString, so a value
        /// set through the base type still reads as text.
        /// </summary>
        public new string Value
        {
            get {
                if( base.Value==null )
                {
                    return "";
                }
                return base.Value.ToString();
            }
            set => base.Value = value;
        }

        public ParEnum() {
            Value = "";
        }

        public ParEnum(Parameter par) : base(par)
        {
        }

        public ParEnum(string name, string desc) : base(name, false, desc)
        {
            Value = "";
        }

        public ParEnum(string name, bool reserved, string formula, string value) : base(name, false, reserved, formula)
        {
            Value = value;
        }

        /// <summary>
        /// The value goes to the base constructor and is not set again here.
        /// </summary>
        public ParEnum(string name, bool reserved, string formula, string value, string desc) : base(name, false, reserved, formula, value, desc)
        {
        }

    }
}
