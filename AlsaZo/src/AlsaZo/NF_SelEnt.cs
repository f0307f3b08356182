/*
 * A void handler signature that receives one CSelNfyPara parameter object.
 */
namespace AlsaZo
{
    public delegate void NF_SelEnt(CSelNfyPara para);
}
