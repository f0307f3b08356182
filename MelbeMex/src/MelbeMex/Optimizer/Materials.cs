using System.Collections.Generic;

namespace MelbeMex.Optimizer
{
    /// <summary>
    /// Optimised layouts by material key, as the reports draw them.
    /// </summary>
    public class Materials : Dictionary<string, MaterialLayouts>
    {
    }

    /// <summary>
    /// The layouts of one material, by layout id (index).
    /// </summary>
    public class MaterialLayouts
    {
        public string MatKey { get; set; }
        public List<Layout> Layouts { get; set; } = new List<Layout>();
    }
}
