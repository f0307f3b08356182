namespace AlsaZo
{
  /// <summary>
  /// Parameter of the NF_AskWholeMac notification: the macro asked about.
  /// </summary>
  public class CAskWholeMacPara
  {
    public CMegaEntity m_ent;
  }
}
