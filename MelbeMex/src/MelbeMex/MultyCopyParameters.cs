namespace MelbeMex
{
    /// <summary>
    /// What a multiple copy of materials changes: the part of the key and of the description to
    /// replace with the new one, and whether the supplier links are copied too.
    /// </summary>
    public class MultyCopyParameters
    {
        public string PartialKey { get; set; }
        public string NewPartialKey { get; set; }
        public string PartialDesc { get; set; }
        public string NewPartialDesc { get; set; }
        public bool CopyMatSupp { get; set; }
    }
}
