using System.Collections.Generic;

namespace ElvoRix.MTpro
{
    /// <summary>
    /// One maker of drawer drives in <see cref="DrivesList"/>; it holds the maker's models.
    /// </summary>
    public class DriveManufacturer
    {
        public string Name { get; set; }
        public List<DriveModel> Items { get; private set; }

        public DriveManufacturer(string name)
        {
            Name = name;
            Items = new List<DriveModel>();
        }

        /// <summary>
        /// The model takes this maker's name, which its data then carries in their keys.
        /// </summary>
        public void Add(DriveModel model)
        {
            model.Manufacturer = Name;
            Items.Add(model);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
