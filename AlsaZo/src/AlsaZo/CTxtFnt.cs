/*
 * Describes a font by face name, character set, pitch and family, font system and attribute flags,
 * each a plain property with no checks.
 */
namespace AlsaZo
{
  public class CTxtFnt
  {
    private string m_name;
    private CharSetEnum m_charSet;
    private PitchAndFamilyEnum m_pitchAndFamily;
    private FontSystemEnum m_system;
    private FontAttribsFlags m_attribs;

    public string name
    {
      get
      {
        return this.m_name;
      }
      set
      {
        this.m_name = value;
      }
    }

    public CharSetEnum CharSet
    {
      get
      {
        return this.m_charSet;
      }
      set
      {
        this.m_charSet = value;
      }
    }

    public PitchAndFamilyEnum PitchAndFamily
    {
      get
      {
        return this.m_pitchAndFamily;
      }
      set
      {
        this.m_pitchAndFamily = value;
      }
    }

    /// <summary>
    /// Inside this class the name System resolves to this property and hides the namespace, so any
    /// use of that namespace here needs global::System.
    /// </summary>
    public FontSystemEnum System
    {
      get
      {
        return this.m_system;
      }
      set
      {
        this.m_system = value;
      }
    }

    public FontAttribsFlags Attribs
    {
      get
      {
        return this.m_attribs;
      }
      set
      {
        this.m_attribs = value;
      }
    }
  }
}
