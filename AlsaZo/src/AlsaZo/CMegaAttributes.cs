using System;
using System.Drawing;
using System.Xml.Serialization;

namespace AlsaZo
{
  /// <summary>
  /// The attributes of an entity: line style, width, layer, group, colour and the id of the
  /// information attached to it (0: none).
  /// </summary>
  [Serializable()]
  public class CMegaAttributes
  {
    public ushort stl;
    public ushort wid;
    public ushort lay;
    public ushort grp;
    public ushort iID;
    /// <summary>
    /// Kept as its RGB value, as the host keeps it: a named colour reads back as a plain one.
    /// </summary>
    [XmlIgnore()]
    public Color rgb { get { return m_rgb; } set { m_rgb = Color.FromArgb(value.ToArgb()); } }
    private Color m_rgb;

    public CMegaAttributes()
    {
    }

    /// <summary>
    /// The host's current attributes for entities of this type.
    /// </summary>
    public CMegaAttributes(MegaType type)
    {
      this.ReadDefaultAttributes(type);
    }

    public void ReadDefaultAttributes(MegaType type)
    {
      this.AssignFrom(Module1.GetDefaultAttributes((ushort)type));
    }

    public void AssignFrom(CMegaAttributes src)
    {
      this.stl = src.stl;
      this.wid = src.wid;
      this.lay = src.lay;
      this.grp = src.grp;
      this.iID = src.iID;
      this.rgb = src.rgb;
    }

    public CMegaAttributes Clone()
    {
      CMegaAttributes ret = new CMegaAttributes();
      ret.AssignFrom(this);
      return ret;
    }
  }
}
