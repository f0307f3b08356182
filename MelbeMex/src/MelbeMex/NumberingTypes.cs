namespace MelbeMex
{
    /// <summary>
    /// All is 0, the value of an unset numbering field.
    /// </summary>
    public enum NumberingTypes
    {
        /// <summary>Vsi elementi v delovnem nalogu
        /// </summary>
        All = 0,

        /// <summary>Številčenje elementov posameznega elementa v delovnem nalogu
        /// </summary>
        SeparatePositions = 1
    }
}
