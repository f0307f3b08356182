/*
 * Matrix modes: SIM_GetMatrix is 0, SIM_SetMatrix is 1 and SIM_OrgMatrix is 2.
 */
namespace AlsaZo
{
    public enum SimulationFlags : uint
    {
        SIM_GetMatrix = 0x0,
        SIM_SetMatrix = 0x1,
        SIM_OrgMatrix = 0x2,
    }
}
