/*
 * Holds one serializable row of connector settings: an Id, a ToLen value and three
 * name/distribution string pairs for Dowel, Connector and Connector2. The type only stores values
 * and does not validate or derive any of them.
 */
using System;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MelbeMex
{
    [Serializable]
    public class ConnKeyItem
    {
        public int Id { get; set; }
        public double ToLen { get; set; }
        public string Dowel { get; set; }
        public string DowelDistribution { get; set; }
        public string Connector { get; set; }
        public string ConnectorDistribution { get; set; }
        public string Connector2 { get; set; }
        public string Connector2Distribution { get; set; }

        public ConnKeyItem()
        {
            
        }

        /// <summary>
        /// Each argument is copied into the property at the same position: conn goes to Connector,
        /// conn2 goes to Connector2, and null strings are kept as given.
        /// </summary>
        public ConnKeyItem(int id, double toLen, string dowel, string dowelDistribution, string conn, 
            string connectorDistribution, string conn2, string connector2Distribution)
        {
            Id = id;
            ToLen = toLen;
            Dowel = dowel;
            DowelDistribution = dowelDistribution;
            Connector = conn;
            ConnectorDistribution = connectorDistribution;
            Connector2 = conn2;
            Connector2Distribution = connector2Distribution;
        }
    }
}
