namespace MTpro
{

    /// <summary>Insertion points
    /// </summary>
    public enum InsertPoint
    {
        /// <summary>FrontDolLevo.
        /// </summary>
        FrontBottomLeft = 0,

        /// <summary>FrontDolSredina.
        /// </summary>
        FrontBottomMiddle = 1,

        /// <summary>FrontDolDesno.
        /// </summary>
        FrontBottomRight = 2,

        /// <summary>SredinaDolLevo.
        /// </summary>
        MiddleBottomLeft = 3,

        /// <summary>SredinaDolDesno.
        /// </summary>
        MiddleBottomRight = 4,

        /// <summary>ZadajDolLevo.
        /// </summary>
        BackBottomLeft = 5,

        /// <summary>ZadajDolSredina.
        /// </summary>
        BackBottomMiddle = 6,

        /// <summary>ZadajDolDesno.
        /// </summary>
        BackBottomRight = 7,

        /// <summary>FrontSredinaLevo.
        /// </summary>
        FrontMiddleLeft = 8,

        /// <summary>ZadajSredinaLevo.
        /// </summary>
        BackMiddleLeft = 9,

        /// <summary>FrontSredinaDesno.
        /// </summary>
        FrontMiddleRight = 10,

        /// <summary>ZadajSredinaDesno.
        /// </summary>
        BackMiddleRight = 11,

        /// <summary>FrontZgorajLevo.
        /// </summary>
        FrontTopLeft = 12,

        /// <summary>FrontZgorajSredina.
        /// </summary>
        FrontTopMiddle = 13,

        /// <summary>FrontZgorajDesno.
        /// </summary>
        FrontTopRight = 14,

        /// <summary>SredinaZgorajLevo.
        /// </summary>
        MiddleTopLeft = 15,

        /// <summary>SredinaZgorajDesno.
        /// </summary>
        MiddleTopRight = 16,

        /// <summary>ZadajZgorajLevo.
        /// </summary>
        BackTopLeft = 17,

        /// <summary>ZadajZgorajSredina.
        /// </summary>
        BackTopMiddle = 18,

        /// <summary>ZadajZgorajDesno.
        /// </summary>
        BackTopRight = 19
    }
}
