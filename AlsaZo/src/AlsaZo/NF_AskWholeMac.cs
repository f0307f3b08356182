/*
 * A void handler signature that receives a CAskWholeMacPara parameter object.
 */
namespace AlsaZo
{
    public delegate void NF_AskWholeMac(CAskWholeMacPara para);
}
