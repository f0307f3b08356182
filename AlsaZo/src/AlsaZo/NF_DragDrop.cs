/*
 * A void handler signature whose only argument is the CMegaEntity involved.
 */
namespace AlsaZo
{
    public delegate void NF_DragDrop(CMegaEntity ent);
}
