namespace ElvoRix
{
    /// <summary>
    /// Entity kinds used as filter flags of an AlsaZo.EntityList; each value is the kind's
    /// AlsaZo.MegaTypeFlags bit.
    /// </summary>
    public enum ElemType : ulong
    {
        TextLin = (ulong)AlsaZo.MegaTypeFlags.MTF_TXTLIN,
        DimH = (ulong)AlsaZo.MegaTypeFlags.MTF_H_DIM,
        DimV = (ulong)AlsaZo.MegaTypeFlags.MTF_V_DIM,
    }
}
