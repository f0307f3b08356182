namespace MelbeMex
{
    /// <summary>
    /// Saved layouts of a form's grids: the index under which each grid was added to the form's
    /// FormAndGridsSettings.
    /// </summary>
    public static class FormStateUI_Planles
    {
        /// <summary>
        /// Grids of FormMatOrder, in the order FormMatOrder adds them.
        /// </summary>
        public static class GridListType
        {
            public const int MatOrderHeader = 0;
            public const int MatOrderDet = 1;
            public const int MatOrderSupp = 2;
        }
    }
}
