namespace MelbeMex
{
    /// <summary>
    /// The type path of a material or element: the chosen type on each of the five levels
    /// (0 for none), and which level's list asked for it (Sender).
    /// </summary>
    public class MaterialElementType
    {
        public int Art1 { get; set; }
        public int Art2 { get; set; }
        public int Art3 { get; set; }
        public int Art4 { get; set; }
        public int Art5 { get; set; }
        public int Sender { get; set; }
    }
}
