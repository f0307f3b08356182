using System.Collections.Generic;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// One drive model of a <see cref="DriveManufacturer"/>; it holds the model's drive data.
    /// </summary>
    public class DriveModel
    {
        public string Name { get; set; }
        public string Manufacturer { get; set; }
        public List<DriveData> Items { get; private set; }

        public DriveModel(string name)
        {
            Name = name;
            Items = new List<DriveData>();
        }

        /// <summary>
        /// The data gets this model's and maker's names, so its ToString gives the key
        /// "maker\model\name" that DrivesList.GetData looks up.
        /// </summary>
        public void Add(DriveData data)
        {
            data.Model = Name;
            data.Manufacturer = Manufacturer;
            Items.Add(data);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
