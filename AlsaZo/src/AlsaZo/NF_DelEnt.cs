/*
 * A void handler that takes a CMfyNfyPara and returns no result to its caller.
 */
namespace AlsaZo
{
    public delegate void NF_DelEnt(CMfyNfyPara para);
}
