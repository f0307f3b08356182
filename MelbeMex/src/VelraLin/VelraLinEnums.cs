/*
 * ButtonActions numbers its actions 0 to 18 without gaps.
 */
namespace VelraLin
{
    public enum ButtonActions
    {
        Makro = 0,
        Element = 1,
        Orodje = 2,
        Sklop = 3,
        Yes = 4,
        No = 5,
        Vnesi = 6,
        Vsota = 7,
        Razlika = 8,
        Presek = 9,
        All = 10,
        One = 11,
        Selected = 12,
        Cancel = 13,
        NewDebiting = 14,
        AddToExistingDebiting = 15,
        AddRecord = 16,
        AddQuantity = 17,
        Exist = 18
    }

    /// <summary>
    /// Each value equals its button count, starting at 2, so default(CustomMessageBoxTypes) is 0
    /// and matches no member.
    /// </summary>
    public enum CustomMessageBoxTypes
    {
        TwoButtons = 2,
        ThreeButtons = 3,
        FourButtons = 4
    }
}
