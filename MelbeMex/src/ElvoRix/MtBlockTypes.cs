/*
 * Three values 0 to 2; an unset field holds NO_BLOCK.
 */
namespace ElvoRix
{
    public enum MtBlockTypes
    {
        NO_BLOCK = 0,
        MTPRO_BLOCK = 1,
        DOD_BLOCK = 2
    }
}
