namespace MelbeMex
{
    /// <summary>
    /// Settings of the print forms, kept in an XML file per form: the last chosen list.
    /// </summary>
    public class SettingsFormPrint
    {
        public int ListId { get; set; }
    }
}
