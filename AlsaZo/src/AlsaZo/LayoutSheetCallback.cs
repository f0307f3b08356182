/*
 * A callback given a CLayoutDta and the caller's object that answers with CB_Return.
 */
namespace AlsaZo
{
    public delegate CB_Return LayoutSheetCallback(CLayoutDta dta, object obj);
}
