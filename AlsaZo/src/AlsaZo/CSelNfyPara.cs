namespace AlsaZo
{
  /// <summary>
  /// Parameter of the NF_SelEnt notification: the selected entity.
  /// </summary>
  public class CSelNfyPara
  {
    public CMegaEntity m_ent;
  }
}
