/*
 * Lets the user click elements of MTpro macros one after another and add a groove to each, or add
 * a copy of a chosen tool element aligned with the clicked element. Groove sizes and distance come
 * from one dialog reused for every click. Each finished change flags the element's visibility as
 * changed, redraws the macro and records a save step. Cancelling the dialog or failing to build
 * the macro ends the whole command.
 */
using System.Windows.Forms;
using AlsaZo;

namespace MTpro
{
  public static class AddNutFalz
  {
    public static void Add()
    {

      ElvoRix.MtEntity en = new ElvoRix.MtEntity(MegaTypeFlags.Megaobject);
      double wid = 10,dep = 20, _dist = 0;
      NutFalzDistanceModes mode = NutFalzDistanceModes.Middle;

      using (FormNutFalz formNutFalz = new FormNutFalz())
      {

        while (en.ClickLoopMac())
        {
          ElvoRix.MTpro.MTproMacro mac = ElvoRix.MTpro.MTproMacro.Create(en);
          if (mac == null) return;

          ElvoRix.MTpro.ElementNode element = mac.GetNode(en) as ElvoRix.MTpro.ElementNode;
          if (element != null)
          {
            DialogResult result;
            // After an OK in ActionContext, a distance is measured into the current text box and
            // the dialog is shown again; any result other than OK ends the command.
            while (true)
            {
              result = formNutFalz.ShowDialog();
              if (result != DialogResult.OK) return;
              else if(formNutFalz.ActionContext)
              {
                ElvoRix.Distance dd = new ElvoRix.Distance();
                dd.GetDistanceForm(formNutFalz.CurrentTextBox);
              }else break;
            }
            // Settings are read again on every click, so the distance adjustment below never
            // accumulates across elements.
            wid = formNutFalz.Settings.Wid;
            dep = formNutFalz.Settings.Dep;
            _dist = formNutFalz.Settings.Dist;
            mode = formNutFalz.Settings.Mode;

            ElvoRix.MTpro.ElementNode anTusav;

            // With CopyThk, a tool element chosen by the user is cloned. For an element with Ks 1,
            // a copy at the same Z gets a Z formula of the element's Z plus T, minus its own T, W
            // or L as its Ks picks; otherwise the formula is [..Z]. Ks 3 does the same on X, and
            // any other Ks skips to the next click without adding anything.
            if (formNutFalz.CopyThk)
            {
              anTusav = ElvoRix.MTpro.Parametrise.EditSelectTool(element, ref en.Ent);
              if (anTusav == null) continue;
              ElvoRix.MTpro.ElementNode an1Nov = anTusav.Clone() as ElvoRix.MTpro.ElementNode;

              switch (element.Ks.ValueUInt)
              {
                case 1:
                  if (an1Nov.Z.Value == element.Z.Value)
                  {
                    if (an1Nov.Ks.ValueUInt == 1 || an1Nov.Ks.ValueUInt == 6)
                    { an1Nov.Z.Formula = "[..Z]+[..T]-[T]";}
                    else if(an1Nov.Ks.ValueUInt == 2 || an1Nov.Ks.ValueUInt == 5)
                    { an1Nov.Z.Formula = "[..Z]+[..T]-[W]"; }
                    else if(an1Nov.Ks.ValueUInt == 3 || an1Nov.Ks.ValueUInt == 4)
                    { an1Nov.Z.Formula = "[..Z]+[..T]-[L]"; }
                  }
                  else
                    an1Nov.Z.Formula = "[..Z]";
                  break;
                case 3:
                  if (an1Nov.X.Value == element.X.Value)
                  {
                    if (an1Nov.Ks.ValueUInt == 1)
                    { an1Nov.X.Formula = "[..X]+[..T]-[L]"; }
                    else if (an1Nov.Ks.ValueUInt == 4)
                    { an1Nov.X.Formula = "[..X]+[..T]-[W]"; }
                    else if (an1Nov.Ks.ValueUInt == 3 || an1Nov.Ks.ValueUInt == 5)
                    { an1Nov.X.Formula = "[..X]+[..T]-[T]"; }
                  }
                  else
                    an1Nov.X.Formula = "[..X]";
                  break;
                default:
                  continue;
              }

              // The copy is added beside the tool, under the tool's parent.
              anTusav.Parent.Nodes.Add(an1Nov);
            }
            else
            {
              // Helper lines are drawn on the clicked object for the user to pick, then removed by
              // Undo. The picked line's L1 and L2 give the cuboid side and the base face side.
              if (MegaCAD.SelroDor.NutFalzFunc.CreateLines(en.Ent as CMegaObj3D) == false) return;

              CMegaLine line = AlsaZo.Entity.ClickEntity(MegaTypeFlags.Megalinedim) as CMegaLine;
              AlsaZo.Megacad.Undo();
              if (line == null) continue;
              CuboidSides floatPlane = (CuboidSides)line.appl.L1;
              BaseFaceSides baseFaceSide = (BaseFaceSides)line.appl.L2;

              // The groove is a cuboid subtracted from the element through a new Subtract
              // operation node.
              var operations = element.Nodes.Add(new ElvoRix.MTpro.OperationNode(ElvoRix.MTpro.Operations.Subtract)) as ElvoRix.MTpro.OperationNode;
              ElvoRix.MTpro.CuboidNode minusCuboid = new ElvoRix.MTpro.CuboidNode(VelraLin.LanguageSupport.LangSupp.MTpro.LoadString("Utor", "Utor"));
              minusCuboid.W.Value = wid;
              minusCuboid.T.Value = dep;

              // The distance is turned into a reference to the groove's far side. With wid 10,
              // Middle adds 5 and Outer adds 10.
              if (mode == NutFalzDistanceModes.Outer)
                _dist += wid;
              else if (mode == NutFalzDistanceModes.Middle)
                _dist += wid / 2d;

              MegaCAD.SelroDor.NutFalzFunc.SetUtorData(element.Ks.ValueInt, minusCuboid, floatPlane, baseFaceSide, _dist);

              operations.Nodes.Add(minusCuboid);
              
            }

            element.Parameters["Vis"].Changed = true;
            mac.Redraw(false);
            AlsaZo.Megacad.Savecount();
          }
        }
      }
    }
  }
}
