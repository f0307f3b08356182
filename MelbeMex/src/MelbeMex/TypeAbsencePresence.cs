/*
 * Two values; an unset field reads as Absence (0).
 */
namespace MelbeMex
{
    public enum TypeAbsencePresence
    {
        Absence = 0,
        Presence = 1
    }
}
