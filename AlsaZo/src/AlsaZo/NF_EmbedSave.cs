/*
 * A void handler signature whose only argument is one CMegaEmbeddedFile.
 */
namespace AlsaZo
{
    public delegate void NF_EmbedSave(CMegaEmbeddedFile ent);
}
