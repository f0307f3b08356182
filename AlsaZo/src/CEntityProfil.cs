/*
 * Declares an internal class with no members, so it holds no data or behaviour.
 */
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

internal class CEntityProfil
{
}
