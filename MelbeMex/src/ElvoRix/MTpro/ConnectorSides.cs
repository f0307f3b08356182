/*
 * Holds per-element-type settings: each ConnectorSide pairs an element type with a numeric Limit
 * and a boolean Side, and ConnectorSides keeps them in a BindingList so bound controls are
 * notified when entries change.
 */
using System.ComponentModel;

namespace ElvoRix.MTpro
{
    public class ConnectorSide
    {
        public MelbeMex.ElementTypes Type { get; set; }
        public double Limit { get; set; }
        public bool Side { get; set; }

        public ConnectorSide() { }

        public ConnectorSide(MelbeMex.ElementTypes type, double limit, bool side)
        {
            this.Type = type;
            this.Limit = limit;
            this.Side = side;
        }

        /// <summary>
        /// Formats as type, limit and side, for example Top : 0 - False.
        /// </summary>
        public override string ToString()
        {
            return this.Type.ToString() + " : " + this.Limit.ToString() + " - " + this.Side.ToString();
        }
    }

    public class ConnectorSides : BindingList<ConnectorSide>
    {
        public ConnectorSides()
        {
        }

        /// <summary>
        /// Clear comes first, so a second call replaces rather than duplicates; it adds one entry
        /// for each of 13 element types, all with Limit 0 except MiddleBottom at 1500.
        /// </summary>
        public void SetDefaults()
        {
            this.Clear();
            this.Add(new ConnectorSide(MelbeMex.ElementTypes.SideLeft, 0, true));
            this.Add(new ConnectorSide(MelbeMex.ElementTypes.SideRight, 0, false));
            this.Add(new ConnectorSide(MelbeMex.ElementTypes.Bottom, 0, true));
            this.Add(new ConnectorSide(MelbeMex.ElementTypes.Top, 0, false));
            this.Add(new ConnectorSide(MelbeMex.ElementTypes.MiddleBottom, 1500, false));
            this.Add(new ConnectorSide(MelbeMex.ElementTypes.MiddleSide, 0, true));
            this.Add(new ConnectorSide(MelbeMex.ElementTypes.Back, 0, true));
            this.Add(new ConnectorSide(MelbeMex.ElementTypes.BaseFront, 0, true));
            this.Add(new ConnectorSide(MelbeMex.ElementTypes.DrawerSideLeft, 0, true));
            this.Add(new ConnectorSide(MelbeMex.ElementTypes.DrawerSideRight, 0, false));
            this.Add(new ConnectorSide(MelbeMex.ElementTypes.DrawerBottom, 0, false));
            this.Add(new ConnectorSide(MelbeMex.ElementTypes.DrawerSideFront, 0, true));
            this.Add(new ConnectorSide(MelbeMex.ElementTypes.DrawerSideBack, 0, false));
        }
    }
}
