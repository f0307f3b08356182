/*
 * A void handler signature that takes one CCopyEntPara argument and returns nothing.
 */
namespace AlsaZo
{
    public delegate void NF_CopyEnt(CCopyEntPara para);
}
