namespace MTpro
{

    /// <summary>Funkcije v obrazcu FormMainz makri na polju delovne tabele.
    /// </summary>
    public enum FormMainActions
    {
        /// <summary>Onemogocene akcije.
        /// </summary>
        None = -1,

        /// <summary>Risanje makra.
        /// </summary>
        DrawMacro = 0,

        /// <summary>Raziskovalec.
        /// </summary>
        SelectMacro = 1,

        /// <summary>Izbira elementa preko raziskovalca.
        /// </summary>
        SelectElement = 2,

        /// <summary>Izbira elementa preko limita.
        /// </summary>
        SelectElementLimit = 3,

        /// <summary>Pretvarjanje parametrov v spremenljivke.
        /// </summary>
        CopyPasteVariables = 4,

        /// <summary>Slike elementov.
        /// </summary>
        ShowElement = 5,

        /// <summary>Slike orodij.
        /// </summary>
        ShowTool = 6,

        /// <summary>Slike ravnin.
        /// </summary>
        ShowCutPlane = 7,

        /// <summary>Ročno skrijemo.
        /// </summary>
        HideForm = 8,

        /// <summary>Shranjevanje vmf slike.
        /// </summary>
        SaveWmfPicture = 9,

        /// <summary>Posodobi stranice proste luknje.
        /// </summary>
        FreeHolesUpdateSide = 10,

        /// <summary>Zamenjaj višino proste luknje.
        /// </summary>
        FreeHolesUpdatePosH = 11
    }
}
