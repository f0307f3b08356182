namespace MTpro
{
    /// <summary>
    /// Settings of the numbering command: the text is Prefiks followed by StartNo, placed as a
    /// macro scaled by Factor, with an optional frame drawn in Style.
    /// </summary>
    public class SettingsNumbering
    {
        public string Prefiks { get; set; }
        public int StartNo { get; set; }
        public double Factor { get; set; }
        public FrameText Frame { get; set; }
        /// <summary>
        /// Line style of the frame; the invalid attribute keeps the default style.
        /// </summary>
        public uint Style { get; set; }

        public SettingsNumbering()
        {
            Prefiks = "";
            StartNo = 1;
            Factor = 1;
            Frame = FrameText.None;
            Style = AlsaZo.Megacad.Call.InvalidAttribute();
        }
    }
}
