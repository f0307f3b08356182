/*
 * Keeps a list of extra materials, serialized with '@' between items, and manages entries by their
 * Auto value. Auto 2 marks the single drive-material entry, and Auto 1 marks accumulated materials
 * whose quantities are merged by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace MelbeMex
{
  public class ExtraMaterialList : List<ExtraMaterial>
  {
    
    public ExtraMaterialList()
    {

    }

    public override string ToString()
    {
      string res = "";
      foreach (ExtraMaterial mat in this)
      {
        if (res != "")
        {
          res += "@";
        }
        res += mat.ToString();
      }
      return res;
    }

    static public ExtraMaterialList Parse(string str)
    {
      ExtraMaterialList res = new ExtraMaterialList();
      if (str == "|||")
      {
        return res;
      }
      foreach (string s in str.Split('@'))
      {
        ExtraMaterial em = ExtraMaterial.Parse(s);
        // Only entries with a non-empty MatKey are kept.
        if ((em != null) && (em.MatKey != ""))
        {
          res.Add(em);
        }
      }
      return res;
    }
    
    public void WriteDriveMaterial(string driveMat)
    {
      var matPackage = this.FirstOrDefault(mat => mat.Auto == 2);

      if (matPackage == null)
      {
        matPackage = new ExtraMaterial();

        matPackage.MatKey = driveMat;
        // A new drive entry starts at quantity 1; an existing one keeps its quantity and only
        // takes the new key.
        matPackage.Qty = 1;
        matPackage.Auto = 2;

        this.Add(matPackage);
      }
      else
      {
        matPackage.MatKey = driveMat;
      }
    }

    public void RemoveAuto1()
    {
      // ToList takes a snapshot, so removing from the list does not break the enumeration.
      this.Where(mat => mat.Auto == 1).ToList().ForEach(m => { Remove(m); });
    }
    
    public void RemoveAuto2()
    {
      this.Where(mat => mat.Auto == 2).ToList().ForEach(m => { Remove(m); });
    }
    
    public void AddAuto1Material(string key, double qty)
    {
      if (string.IsNullOrEmpty(key)) return;
      if (qty == 0) return;

      // Quantities merge into the first Auto 1 entry with the same key: adding 2 and then 3 gives
      // one entry of 5; a negative qty is added as well.
      ExtraMaterial mat = this.FirstOrDefault(pMat => (pMat.MatKey == key) && (pMat.Auto == 1));
      if (mat != null)
      {
        mat.Qty += qty;
        return;
      }

      mat = new ExtraMaterial();
      mat.Auto = 1;
      mat.MatKey = key;
      mat.Qty = qty;

      Add(mat);
    }

    internal void RemoveAuto1Material(string key, int qty = 0)
    {
      if (string.IsNullOrEmpty(key)) return;

      ExtraMaterial mat = this.FirstOrDefault(pMat => pMat.MatKey == key && pMat.Auto == 1);
      if (mat == null) return;

      // A qty of 0 removes the entry outright; otherwise 5 minus 2 leaves 3, while 5 minus 6
      // reaches -1 and the entry is removed.
      if (qty == 0)
      {
        mat.Qty = 0;
      }
      else
      {
        mat.Qty -= qty;
      }
      if (mat.Qty <= 0)
      {
        Remove(mat);
      }
    }

    internal void RemoveHingesAndMountingPlates()
    {
      for (int i = 0; i < Count; i++)
      {
        Material m = Material.Create(this[i].MatKey, null, null, 0m);
        if (m is MaterialHinge || m is MaterialMountingPlate)
        {
          // Steps the index back after a removal so the item shifted into position i is not
          // skipped.
          RemoveAt(i); i--;
        }
      }
    }
  }
}
