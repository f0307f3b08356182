namespace MelbeMex
{
    /// <summary>
    /// A description and its value, for binding enum values to lists (DisplayMember
    /// "Description", ValueMember "value").
    /// </summary>
    public class ar<TDescription, TValue>
    {
        public TDescription Description { get; set; }
        public TValue value { get; set; }

        public ar(TDescription description, TValue value)
        {
            Description = description;
            this.value = value;
        }
    }
}
