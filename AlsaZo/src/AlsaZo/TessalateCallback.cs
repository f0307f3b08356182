/*
 * A callback handed a CTesselateData and the caller's object that returns CB_Return.
 */
namespace AlsaZo
{
    public delegate CB_Return TessalateCallback(CTesselateData data, object obj);
}
