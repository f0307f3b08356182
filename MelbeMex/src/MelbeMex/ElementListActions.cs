/*
 * Eight action codes numbered 0 to 7; None is zero, so default(ElementListActions) gives None.
 */
#region - Using Directives - #region


#endregion - Using Directives - #region

namespace MelbeMex
{
    public enum ElementListActions
    {
        None = 0,
        SaveData = 1,
        GetLength = 2,
        GetEntity = 3,
        DeleteInfo = 4,
        CopyInfo = 5,
        ShowElement = 6,
        DrawRoommatrix = 7
    }
}
