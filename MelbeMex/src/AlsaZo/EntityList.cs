using System;
using System.Collections.Generic;
using System.Drawing;

using static AlsaZo.Megacad;

namespace AlsaZo
{
  /// <summary>
  /// Collects CAD entities into Items, either from a whole-model loop or from interactive
  /// selection, restricted by Filter.
  /// </summary>
  public class EntityList
  {
    public List<CMegaEntity> Items { get; private set; }

    /// <summary>
    /// Read at the start of each collection call, so changing it affects only later loops and
    /// selections.
    /// </summary>
    public MegaTypeFlags Filter;

    /// <summary>
    /// Constructor
    /// </summary>
    public EntityList()
    {
      Items = new List<CMegaEntity>();
      Filter = MegaTypeFlags.All;
    }
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="filter">MegaCAD entity filter flags</param>
    public EntityList(MegaTypeFlags filter)
    {
      Items = new List<CMegaEntity>();
      Filter = filter;
    }
    /// <summary>
    /// Default callback for collecting entities.
    /// </summary>
    CB_Return callback(CMegaEntity ent, object objPara)
    {
      Items.Add(ent);
      return CB_Return.Continue;
    }
    /// <summary>
    /// Loop over all entities in the model and collect them.
    /// </summary>
    public void EntityLoop()
    {
      // Every collecting method clears Items first, so a list holds only the result of the latest
      // loop or selection.
      Items.Clear();
      Call.EntityLoop(Filter, callback);
    }
    /// <summary>
    /// Select entities with the pointing device.
    /// </summary>
    public void SelectEntities()
    {
      Items.Clear();
      // SelectInit must run before SelectEntities so the selection uses this list's Filter.
      Call.SelectInit(Filter);
      Call.SelectEntities(callback, null, true);
    }
    /// <summary>
    /// Select entities with the pointing device.
    /// </summary>
    /// <param name="modify">Elements can be modified after selection</param>
    public void SelectEntities(bool modify)
    {
      Items.Clear();
      Call.SelectInit(Filter);
      Call.SelectEntities(callback, null, modify);
    }
    /// <summary>
    /// Select entities with the pointing device.
    /// </summary>
    public void SelectLoop()
    {
      Items.Clear();
      Call.SelectInit(Filter);
      Call.SelectLoop(callback, null, true);
    }
    /// <summary>
    /// Select entities and call the callback method.
    /// </summary>
    /// <param name="modify">If true, the elements can be modified.</param>
    public void SelectLoop(bool modify)
    {
      Items.Clear();
      Call.SelectInit(Filter);
      Call.SelectLoop(callback, null, modify);
    }
    /// <summary>
    /// Like EntityLoop(), but with application filter.
    /// </summary>
    /// <param name="appId">Application identifier.</param>
    public void EntityLoopApp(UInt16 appId)
    {
      Items.Clear();
      Call.EntityLoopApp(Filter, callback, null, appId);
    }
    /// <summary>
    /// Loop over the expanded objects in all viewports and all
    /// expanded objects for all elements in global graphical
    /// containers (only for higher MegaCAD versions where this is
    /// possible).
    /// </summary>
    public void EntityLoopEx()
    {
      Items.Clear();
      Call.EntityLoopEx(Filter, callback, null, 0);
    }
    /// <summary>
    /// Loop over the expanded objects in all viewports and all
    /// expanded objects for all elements in global grafical
    /// containers (only for higher MegaCAD versions where this is
    /// possible).
    /// </summary>
    public void EntityLoopEx(UInt16 appId)
    {
      Items.Clear();
      Call.EntityLoopEx(Filter, callback, null, appId);
    }
    /// <summary>
    /// Swaps two entries in place; an index outside Items throws ArgumentOutOfRangeException.
    /// </summary>
    public void Exchange(int idx1, int idx2)
    {
      CMegaEntity buffer = Items[idx1];
      Items[idx1] = Items[idx2];
      Items[idx2] = buffer;
    }
 
    List<CMegaEntity> filteredList;
    /// <summary>
    /// Holds a reference to the caller's list, not a copy; HighlightOff later clears that same
    /// list.
    /// </summary>
    public void FilterList(List<CMegaEntity> list)
    {
      filteredList = list;
    }
    /// <summary>
    /// Each entity is pushed to the drawing in LightPink, then its stored colour is set back in
    /// memory only. The drawing stays pink until HighlightOff pushes the attributes again.
    /// </summary>
    public void HighlightEntites()
    {
      if (filteredList == null) return;
      for (int i = 0; i < filteredList.Count; i++)
      {
        Color oldColor = filteredList[i].attr.rgb;
        filteredList[i].attr.rgb = Color.LightPink;
        filteredList[i].ExChangeAttribs();
        filteredList[i].attr.rgb = oldColor;
      }
    }
    /// <summary>
    /// Pushes the stored attributes back to the drawing, then empties the caller's list and drops
    /// it, so a second call does nothing.
    /// </summary>
    public void HighlightOff()
    {
      if (filteredList == null) return;
      for (int i = 0; i < filteredList.Count; i++)
      {
        filteredList[i].ExChangeAttribs();
      }
      filteredList.Clear();
      filteredList = null;
    }
    #region Static methods
    public static void EntityLoop(
      MegaTypeFlags filter,
      EntityCallback func)
    {
      Call.EntityLoop(filter, func, null);
    }
    public static void EntityLoop(
      MegaTypeFlags filter,
      EntityCallback func,
      object objPara)
    {
      Call.EntityLoop(filter, func, objPara);
    }
    public static void SelectEntities(
      MegaTypeFlags filter,
      EntityCallback func,
      object objPara,
      bool modify)
    {
      Call.SelectInit(filter);
      Call.SelectEntities(func, objPara, modify);
    }
    public static void SelectLoop(
      MegaTypeFlags filter,
      EntityCallback func,
      object objPara,
      bool modify)
    {
      Call.SelectInit(filter);
      Call.SelectLoop(func, objPara, modify);
    }
    public static void EntityLoopApp(
      MegaTypeFlags filter,
      EntityCallback func,
      object objPara,
      UInt16 appId)
    {
      Call.EntityLoopApp(filter, func, objPara, appId);
    }
    public static void EntityLoopEx(
      MegaTypeFlags filter,
      EntityCallback func,
      object objPara = null,
      UInt16 appId = 0)
    {
      Call.EntityLoopEx(filter, func, objPara, appId);
    }
    #endregion Static members
  }
}
