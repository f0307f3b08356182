/*
 * Carries a read-only id that no member here assigns, so it always reads 0.
 */
namespace AlsaZo
{
  internal class CDragDropNfyPara
  {
    private uint m_id;

    public CDragDropNfyPara()
    {
    }

    public uint id
    {
      get
      {
        return this.m_id;
      }
    }
  }
}
