/*
 * Plain text parameter with no sign rule. A null stored value reads as an empty string. The
 * constructors differ only in which descriptive fields they pass on and where the start value
 * comes from.
 */
namespace ElvoRix.MTpro {
    public class ParString : Parameter
    {
        public override string DefaultValue => "";

        public override Parameter Clone()
        {
            return new ParString(this);
        }

        public new string Value
        {
            get {
                if( base.Value==null)
                {
                    return "";
                }
                return base.Value.ToString();
            }
            set => base.Value = value;
        }
        public ParString()
        {
            Value = "";
        }

        public ParString(Parameter par) : base(par)
        {
        }

        public ParString(string name, string desc, string defValue="") : base(name, false, desc)
        {
            Value = defValue;
        }

        /// <summary>
        /// Integer is passed as false and both limits as null, so this string parameter has no
        /// numeric constraints.
        /// </summary>
        public ParString(string name, string desc, string caption, bool isWmf, string longDesc) : base(name, false, desc, caption, isWmf, longDesc, false, null, null)
        {
            Value = "";
        }

        public ParString(string name, bool reserved, string formula, string value) : base(name, false, reserved, formula)
        {
            Value = value;
        }

        /// <summary>
        /// The value is set by the base constructor.
        /// </summary>
        public ParString(string name, bool reserved, string formula, string value, string desc) : base(name, false, reserved, formula, value, desc)
        {
        }

    }
}
