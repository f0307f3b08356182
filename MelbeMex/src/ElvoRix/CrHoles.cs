/*
 * Subtracts hole solids from the other solids of a macro. SubtractMacHoles or SubtractMacIDHoles
 * load the macro's items. FillBlanksAndHoles then sorts the 3D items into holes and blanks, and
 * ProcessEntity subtracts the union of the intersecting holes from each blank, replacing the blank
 * with the result. Each hole counts the blanks it has cut in appl.L2 against a target in appl.L1,
 * and it is deleted once it reaches that target. Leftover holes go back through remainHoles, and
 * SetHolesList can seed the hole list from an earlier pass. The progress form lets the user abort
 * the blank loop.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using MelbeMex;
using AlsaZo;
using ElvoRix.MTpro;
using static AlsaZo.Megacad;

namespace ElvoRix {
  public class CrHoles {
    private List<CMegaObj3D> holes;
    private List<CMegaObj3D> blanks;
    private FormProgress formProgress;
    


    public CrHoles() {
      holes = new List<CMegaObj3D>();
      blanks = new List<CMegaObj3D>();
      formProgress = new FormProgress();
    }

    public ElvoRix.MTpro.MTproMacro Mac { get; set; }

    public void HideProgress() { formProgress.Hide(); }

    public void SubtractMacHoles(List<CMegaObj3D> remainHoles) {

      if (Mac == null) return;

      formProgress.Show();
      formProgress.label.Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("CrHoles.Text2", "Branje elementov makra") + " " + Mac.name;

      Mac.FillItems(); // polni listo lukenj z luknjami !! blanks so polj specifnim znakom

      SubtractHoles(remainHoles);

    }

    private void SubtractHoles(List<CMegaObj3D> remainHoles) {
      FillBlanksAndHoles(remainHoles);
      Call.EnableFtree(false);



      CRefSets rs = Call.GetRefinement();
      // The current refinement is saved so it can be restored after the loop; an abort only breaks
      // the loop, so the restore still runs.
      byte bStoredRef = rs.reg.nsegmt;
      rs.reg.nsegmt = 6;  // higher refinement reduces number of 'Parasolid failed ...' errors
      Call.SetRefinement(rs);

      formProgress.label.Text = VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("CrHoles.Text3", "Odštevanje lukenj makra") + " " + Mac.name;
      formProgress.Init(blanks.Count);
      foreach (CMegaObj3D blank in blanks) {  // process all 'blank' entities in macro
        if (formProgress.Aborted) break;
        ProcessEntity(blank);
        formProgress.progressBar1.Value++;
        Application.DoEvents();
      }

      Call.EnableFtree(true);
      rs.reg.nsegmt = bStoredRef;
      Call.SetRefinement(rs);
      
      blanks.Clear();
      // Holes that have not reached their L1 target are handed to the caller before the internal
      // list is emptied; with a null remainHoles they are dropped.
      if (remainHoles != null) remainHoles.AddRange(holes);
      holes.Clear();
    }

    private void ProcessEntity(CMegaObj3D blank) {
      if (holes.Count == 0) return;
      CMegaObj3D temp, holesUnion;

      List<CMegaObj3D> holesIntersect = new List<CMegaObj3D>();

      for (int i = 0; i < holes.Count; i++) {   // Vse divje luknje zabeleži - temo so uporabljene
        CMegaObj3D hole = holes[i];
        
        double vol;

        Application.DoEvents();
        using (temp = Call.BodyIntersect(hole, blank, false, false, null)) {
          if (temp != null) {
            vol = temp.GetBodyVol();
            // Only an overlap larger than 0.05 volume counts as a cut, so bodies that merely touch
            // do not advance a hole's count.
            if (vol > 0.05) {
              hole.appl.L2++;
              holesIntersect.Add(hole);
            }
          }
        }

        // A hole that has cut as many blanks as L1 demands is deleted and removed, and i steps
        // back so the hole that moved into slot i is not skipped; for example, an L1 = 2 hole
        // survives its first blank and goes after its second.
        if (hole.appl.L2 == hole.appl.L1) { // vse divje luknje zacrtane
          hole.Delete();
          holes.RemoveAt(i);
          i--;
        }
      }
      if (holesIntersect.Count == 0) return;
      
      // Odštej unijo luknj od baze
      holesUnion = Call.MultiUnite(holesIntersect, false, false, null);
      // The result is created under the blank's id before the old blank is deleted, so the body is
      // replaced in place; a null result leaves the blank as it was.
      temp = Call.BodySubtract(holesUnion, blank, false, false, null);

        if (temp != null) {
          temp.CreateEntity(blank.id);
          blank.Delete();
          temp.Dispose();
        }

        holesUnion.Dispose();
    }

    private void FillBlanksAndHoles(List<CMegaObj3D> remainHoles) {
      foreach (CMegaEntity entity in Mac.Items) {
        if (entity is CMegaObj3D) {
          switch (entity.appl.GetFlag()) {
            // Items with holeflag are neither holes nor blanks, so they are skipped.
            case EntityFlags.holeflag:
              continue;
            case EntityFlags.pholeflag:
            case EntityFlags.pnholeflag:
            case EntityFlags.pconeflag:
            case EntityFlags.pblindflag:
              // Hole kinds are collected only when the caller wants leftovers back; L2 starts at
              // zero cuts.
              if (remainHoles != null) {
                entity.appl.L2 = 0;
                if(entity.appl.GetFlag().Equals(EntityFlags.pconeflag)){//pconeflag = pnholeflag + 2
                  entity.appl.L1 = 2;
                }else{
                  entity.appl.L1 = 1;
                }
                holes.Add((CMegaObj3D)entity);
              }
              continue;
          }
          // Any other visible solid is a blank, unless its group is 0xFFFF.
          if (!entity.IsInvisible && entity.attr.grp != 0xFFFF) {
            blanks.Add((CMegaObj3D)entity);
          }
        }
      }
    }

    public bool SubtractMacIDHoles(uint id, List<CMegaObj3D> remainHoles) {
      

      // After the user aborts, later calls return false without loading the macro, so a caller
      // looping over macro ids can stop.
      if (formProgress.Aborted) return false;

        Mac = new MTproMacro((CMegaMacro)Call.GetEntity(id), true);
        SubtractMacHoles(remainHoles);
      return true;
    }

    public void SetHolesList(List<CMegaObj3D> remainHoles) {
      holes.Clear();
      holes.AddRange(remainHoles);
    }

  }
}
