/*
 * Holds display settings for up to nine drawing views, plus a UseElemNr flag. Each view is a
 * ViewSettings whose constructor fills default values, and Views then overrides the type, hidden
 * lines and cut for some slots. DrawGroups stores the group list as comma-separated text, and
 * Groups parses it into ushort numbers on every read.
 */
using VelraLin;
using MelbeMex;
using System.Collections.Generic;
using System.Linq;

namespace ElvoRix.MTpro {
  /// <summary>
  /// Настройки видов.
  /// </summary>
  public class Views {
    public ViewSettings View1 { get; set; }
    public ViewSettings View2 { get; set; }
    public ViewSettings View3 { get; set; }
    public ViewSettings View4 { get; set; }
    public ViewSettings View5 { get; set; }
    public ViewSettings View6 { get; set; }
    public ViewSettings View7 { get; set; }
    public ViewSettings View8 { get; set; }
    public ViewSettings View9 { get; set; }
    public bool UseElemNr { get; set; }
    /// <summary>
    /// Default layout: views 1, 2, 3, 4 and 6 get a view type, while views 5, 7, 8 and 9 are set to
    /// ViewTypes.None.
    /// </summary>
    public Views() {
      View1 = new ViewSettings();
      View1.Type = ViewTypes.TopView;
      View2 = new ViewSettings();
      View2.Type = ViewTypes.FrontView;
      View3 = new ViewSettings();
      View3.Type = ViewTypes.LeftView;
      View3.HiddenLines = true;
      // Only View3 is marked as a cut and given LinkCutView 2; every other view keeps the -1 set
      // by the ViewSettings constructor.
      View3.Cut = true;
      View3.LinkCutView = 2;

      View4 = new ViewSettings();
      View4.Type = ViewTypes.Dimetric;
      View4.HiddenLines = true;

      View5 = new ViewSettings();
      View5.Type = ViewTypes.None;
      View6 = new ViewSettings();
      View6.Type = ViewTypes.FrontView;
      View6.HiddenLines = true;
      View7 = new ViewSettings();
      View7.Type = ViewTypes.None;
      View8 = new ViewSettings();
      View8.Type = ViewTypes.None;
      View9 = new ViewSettings();
      View9.Type = ViewTypes.None;
    }
  }
  
  /// <summary>
  /// Настройки отдельного вида.
  /// </summary>
  public class ViewSettings {
    public ViewTypes Type { get; set; }
    public bool HiddenLines { get; set; }
    public bool Cut { get; set; }
    /// <summary>
    /// Нумеровать элементы.
    /// </summary>
    public bool DrawNumbers { get; set; }

    /// <summary>
    /// Нумеровать только выбранные типы элементов.
    /// </summary>
    public List<ElementTypes> SelectedTypesForNumbering { get; set; }
    /// <summary>
    /// Отображать только эти группы элементов.
    /// </summary>
    public bool OnlyTheseGroups { get; set; }
    /// <summary>
    /// Строка номеров групп через запятую.
    /// </summary>
    public string DrawGroups { get; set; }
    /// <summary>
    /// Индекс связанного вида сечения.
    /// </summary>
    public int LinkCutView { get; set; }

    /// <summary>
    /// Excluded from XML serialization because DrawGroups holds the stored value. This list is
    /// rebuilt from it on each access, so edits to the returned list are not kept.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public List<ushort> Groups {
      get {
        // An empty DrawGroups still splits into one empty entry, so the list has one element; a
        // null DrawGroups throws here.
        string[] groups = DrawGroups.Split(',');
        // Each entry is parsed with ushort.MaxValue passed as the default, then cast to ushort; in
        // an unchecked context only the low 16 bits survive, so 70000 becomes 4464.
        return groups.Select(g => (ushort)MtConvert.StrToIntDef(g, ushort.MaxValue)).ToList();
      }
    }
    public ViewSettings() {
      // Starting with empty text and an empty list means Groups and the numbering filter do not
      // meet null after construction; -1 is the LinkCutView default.
      DrawGroups = "";
      SelectedTypesForNumbering = new List<ElementTypes>();
      LinkCutView = -1;
    }
  }
}
