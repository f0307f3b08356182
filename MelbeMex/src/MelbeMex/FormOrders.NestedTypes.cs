/*
 * Groups the helper types nested in the orders form: a holder for the last order number, a holder
 * for material and work prices, a set of copy flags, four enums for form modes, and a static
 * integer holder.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

namespace MelbeMex;

public partial class FormOrders : Form
{
  public class OrderNoSettings
  {
    public string LastOrderNo { get; set; }
  }
  private class CalcPriceMatWork
  {
    public decimal OpPriceMat { get; set; }
    public decimal OpPriceWork { get; set; }
  }
  public class CopyInfo
  {
    public bool GR, KV, KH, KL, KR, Edge, OV, OH, LV, LH, Remark, Remark2, Remark3;

    /// <summary>
    /// Every flag starts true, so a fresh instance has all thirteen fields set.
    /// </summary>
    public CopyInfo()
    {
      GR = true;
      KV = true;
      KH = true;
      KL = true;
      KR = true;
      Edge = true;
      OV = true;
      OH = true;
      LV = true;
      LH = true;
      Remark = true;
      Remark2 = true;
      Remark3 = true;
    }
  }

  enum DocumentDelete
  {
    None,
    DelOne,
    DelMany
  }
  enum SelectElPicFile
  {
    None,
    Pic1,
    Pic2
  }
  enum FilterType
  {
    AllRecords,
    MegaCad,
    LoadOrders,
    LoadOrders1,
    LoadOrders2,
    LoadOrders3
  }
  enum FirstPreviousNextLastOrdersEnum
  {
    First,
    Previous,
    Next,
    Last
  }
  public static class posucLookup1Datagird
  {
    /// <summary>
    /// Being static, this one value is shared by all form instances and starts at 0.
    /// </summary>
    public static int pos11;
  }
}
