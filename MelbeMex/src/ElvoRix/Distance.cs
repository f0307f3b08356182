/*
 * Measures the offset between two points the user picks, along the axes of the current UCS.
 * GetDistance prompts for both points, maps them into UCS coordinates and stores the absolute
 * difference on each axis; dD2 and dD3 derive the planar and spatial lengths from these.
 * GetDistanceForm shows the result and then applies clipboard text to a text box. DistanceFunc
 * keeps measuring while the dialog returns No.
 */
using System;
using AlsaZo;
using VelraLin;
using VelraLin.LanguageSupport;
using System.Windows.Forms;
using static AlsaZo.Megacad;

namespace ElvoRix {
  public class Distance {
    CPoint3D pnt1;
    CPoint3D pnt2;
    public double dX { get; private set; }
    public double dY { get; private set; }
    public double dZ { get; private set; }
    /// <summary>
    /// For example, with dX = 3, dY = 4 and dZ = 12, dD2 is 5 and dD3 is 13.
    /// </summary>
    public double dD2 { get {
        return Math.Sqrt(dX * dX + dY * dY);
    } }
    public double dD3 { get {
        return Math.Sqrt(dX * dX + dY * dY + dZ * dZ);
      } }


    public Distance() {
      pnt1 = new CPoint3D();
      pnt2 = new CPoint3D();
    }

    public void GetDistance() {
      CPoint3D a;
      CPoint3D b;
      CMat44 ucs;

      string mhelp = LangSupp.MTpro.LoadString("Dist.Mhelp", "Razmik med dvema koordinatama");
      string point1 = LangSupp.MTpro.LoadString("Dist.Point1", "1. točka");
      string point2 = LangSupp.MTpro.LoadString("Dist.Point2", "2. točka");
      string cancel = LangSupp.MTpro.LoadString("Dist.Cancel", "Prekliči");

      Call.SetFuncText(mhelp);

      Call.MouseHelp(point1, cancel, 0);
      // If the user cancels either pick, the method returns early and dX, dY and dZ keep their
      // previous values, which are zero on a new instance.
      if (!Call.GetPnt3D(pnt1, true)) return;

      Call.MouseHelp(point2, cancel, 0);
      if (!Call.GetPnt3D(pnt2, true)) return;

      ucs = Call.GetUcs();
      // The inverse UCS matrix turns world points into UCS coordinates, so the differences follow
      // the user's current axes; taking absolute values makes the order of the picks irrelevant.
      a = ucs.GetInverse() * pnt1;
      b = ucs.GetInverse() * pnt2;
      dX = Math.Abs(b.x - a.x);
      dY = Math.Abs(b.y - a.y);
      dZ = Math.Abs(b.z - a.z);
    }


    public void GetDistanceForm(TextBox currentTextBox) {
      double val = 0;
      double edVal = 0;

      using (FormDistance f = new FormDistance(true)) {
        GetDistance();
        f.dx = dX;
        f.dy = dY;
        f.dz = dZ;
        if (f.ShowDialog() == DialogResult.OK) {
          // The number applied is read from the clipboard text, not from dX, dY or dZ, and nothing
          // happens unless the clipboard holds text.
          IDataObject iData = Clipboard.GetDataObject();
					// Retrieve the data from the clipboard in the stored format
					if(iData.GetDataPresent(DataFormats.Text)) {
            using (CustomMessageBox cmb =
                        new CustomMessageBox(CustomMessageBoxTypes.ThreeButtons)) {
              cmb.Message = LangSupp.MTpro.LoadString("Dist.Message", "Kaj želite narediti z vrednostjo?");

              cmb.Btn1Text = LangSupp.MTpro.LoadString("Dist.Enter","Vnesi");
              cmb.Btn1Tag = ButtonActions.Vnesi;

              cmb.Btn2Text = LangSupp.MTpro.LoadString("Dist.Sum","Prištej");
              cmb.Btn2Tag = ButtonActions.Vsota;

              cmb.Btn3Text = LangSupp.MTpro.LoadString("Dist.Diff","Odštej");
              cmb.Btn3Tag = ButtonActions.Razlika;

              if (cmb.ShowDialog() == DialogResult.Cancel) return;

              switch (cmb.ButtonAction) {
                case ButtonActions.Vnesi:
                  // Vnesi replaces the box text, Vsota adds the clipboard number to it and Razlika
                  // subtracts it; a box holding 10 with 2.5 on the clipboard becomes 12.5 or 7.5.
                  val = MtConvert.StrToFloatCC((string)iData.GetData(DataFormats.Text));
                  currentTextBox.Text = val.ToString();
                  break;
                case ButtonActions.Vsota:
                case ButtonActions.Razlika:
                  val = MtConvert.StrToFloatCC((string)iData.GetData(DataFormats.Text));
                  edVal = MtConvert.StrToFloatCC(currentTextBox.Text);
                  if (cmb.ButtonAction.Equals(ButtonActions.Vsota))
                    currentTextBox.Text = (edVal + val).ToString();
                  else
                    currentTextBox.Text = (edVal - val).ToString();
                  break;
              }

              // Writes the new text to the first binding's source right away, so the bound value
              // matches the box.
              if (currentTextBox.DataBindings.Count > 0) currentTextBox.DataBindings[0].WriteValue();
            }
          }
        }
      } 
    }

    public static void DistanceFunc() {
      Distance distance = new Distance();
      
      using (FormDistance f = new FormDistance(true)) {
        // A No from the dialog measures again with the same form; any other result ends the loop.
        do {
          distance.GetDistance();
          f.dx = distance.dX;
          f.dy = distance.dY;
          f.dz = distance.dZ;
        } while (f.ShowDialog() == DialogResult.No);
      }
    }
    

  }
}
