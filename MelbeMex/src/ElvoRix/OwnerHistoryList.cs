/*
 * Keeps a usage history with one entry per pair of MegaCAD user name and computer name from the
 * copy protection data, recording when that pair was first and last seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElvoRix
{
    public class OwnerData
    {
        public string MCuserName { get; set; }
        public string ComputerName { get; set; }
        public string WinUserName { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime LastDate { get; set; }

        public OwnerData() { }
        /// <summary>
        /// The flag value is ignored; this constructor fills every field from the current copy
        /// protection data and stamps both dates with the same instant.
        /// </summary>
        public OwnerData(bool insert)
        {
            this.MCuserName = MelbeMex.Global.CopyProtection.MCuserName;
            this.ComputerName = MelbeMex.Global.CopyProtection.ComputerName;
            this.WinUserName = MelbeMex.Global.CopyProtection.UserName;
            this.CreationDate = LastDate = System.DateTime.Now;
        }
    }

    public class OwnerHistoryList : List<OwnerData>
    {
        public void AddOwnerData()
        {
            OwnerData data = this.FirstOrDefault(data1 => data1.MCuserName == MelbeMex.Global.CopyProtection.MCuserName && data1.ComputerName == MelbeMex.Global.CopyProtection.ComputerName);
            if (data == null) this.Add(new OwnerData(true));
            else data.LastDate = DateTime.Now;
        }
    }
}
