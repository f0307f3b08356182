using System;
using System.Collections.Generic;
using System.IO;

namespace MTpro.PovRay
{
    /// <summary>
    /// The render materials of Material.dat: one group per material key, each read into a
    /// <see cref="Par"/>. Without the file no key is valid.
    /// </summary>
    class Material
    {
        private Dictionary<string, Par> materials = new Dictionary<string, Par>();

        public void loadFromFile(string materialsPath, string texturesPath)
        {
            materials.Clear();
            if (!File.Exists(materialsPath)) return;
            Ini ini = new Ini();
            ini.loadFromFile(materialsPath);
            foreach (KeyValuePair<string, Values> group in ini.getGroups())
                materials[group.Key] = Par.fromMaterial(texturesPath, group);
        }

        public bool isValidMaterial(string key)
        {
            return key != null && materials.ContainsKey(key);
        }

        /// <summary>
        /// Null for an unknown key.
        /// </summary>
        public Par getMaterialInfo(string key)
        {
            Par par;
            return key != null && materials.TryGetValue(key, out par) ? par : null;
        }
    }
}
