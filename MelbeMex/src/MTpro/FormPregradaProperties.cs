namespace MTpro
{
    /// <summary>
    /// How a middle side (divider) is placed in its space: centred (Middle), or at Odmik from the
    /// reference that BorderType codes. The tens of BorderType name the reference (1 to 3: the
    /// near face, middle or far face of the left neighbour; 4 to 6: the same of the right one), the
    /// units the face of the divider put there (0 near, 1 middle, 2 far). Count is the number of
    /// dividers to spread evenly.
    /// </summary>
    public class FormPregradaProperties
    {
        public double Odmik { get; set; }
        public int BorderType { get; set; }
        public bool Middle { get; set; }
        public int Count { get; set; }

        public FormPregradaProperties()
        {
            BorderType = 10;
            Middle = true;
            Count = 1;
        }
    }
}
