/*
 * Lets the user pick a macro, collects its 3D bodies whose flag is 1, 3 or 4, and tests each
 * against the others with Megacad.Call.BodyIntersect. Process creates the instance and sets Mac,
 * CheckMacHoles drives the run behind a progress form, ChecktHoles loops over the collected
 * bodies, and ProcessEntity recolors each body found to intersect another. The shared collisionCnt
 * is shown at the end if it is not zero.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VelraLin;
using MelbeMex;
using VelraLin.LanguageSupport;

using AlsaZo;

namespace MTpro
{
    public class CollisionControl
    {
        private List<CMegaObj3D> holes;
        private FormProgress formProgress;
        /// <summary>
        /// Counts intersections, not distinct bodies: one body meeting two unmarked others adds 2.
        /// </summary>
        private int collisionCnt;

        public Macro Mac{ get; set; }

        public CollisionControl()
        {
            holes = new List<CMegaObj3D>();
            formProgress = new FormProgress();
        }

        public void HideProgress()
        {
            formProgress.Hide();
        }

        public void CheckMacHoles()
        {
            if(Mac == null)
                return;
            collisionCnt = 0;
            formProgress.Show();
            formProgress.label.Text = LangSupp.Common.LoadString("Text2", "Branje elementov makra") + " " + Mac.name;
            // Runs before ChecktHoles, which reads Mac.Items through FillHoles.
            Mac.FillItems();
            ChecktHoles();
            HideProgress();
            Megacad.Redraw();
            if (collisionCnt>0)
                MessageBox.Show(LangSupp.Common.LoadString("Text4", "Kolizija:")+" "+ collisionCnt.ToString());
        }

        private void ChecktHoles()
        {
            FillHoles();
            // The Ftree is switched off for the loop and switched on again after it, also when the
            // run is aborted.
            Megacad.Call.EnableFtree(false);
            formProgress.label.Text = LangSupp.Common.LoadString("Text3", "Kontrola lukenj") + " " + Mac.name;

            formProgress.Init(holes.Count);

            foreach (CMegaObj3D hole in holes)
            {
                // Aborted is checked once per body; the DoEvents call below lets the progress form
                // handle input between bodies.
                if (formProgress.Aborted)
                    break;
                ProcessEntity(hole);
                formProgress.progressBar1.Value++;
                Application.DoEvents();
            }
            Megacad.Call.EnableFtree(true);
        }

        private void ProcessEntity(CMegaObj3D hole)
        {
            if (holes.Count==0)
                return;
            foreach (CMegaObj3D other in holes)
            {
                // Bodies already marked with L2 = 1 are skipped as the other side. Example: if A
                // and B overlap, checking A marks A and counts 1; checking B then skips A, so B
                // stays unmarked unless it meets another body.
                if (other.id != hole.id && other.appl.L2 != 1)
                {
                    Application.DoEvents();
                    // The intersection body is only tested for null, then disposed by using.
                    using (CMegaObj3D col = Megacad.Call.BodyIntersect(other, hole, false, false, null))
                    {
                        if (col != null)
                        {
                            hole.appl.L2 = 1;
                            hole.attr.rgb = Megacad.Call.MCcoltoRGB(13);
                            hole.attr.wid = 5;
                            hole.ExChangeAttribs();
                            collisionCnt++;
                        }
                    }
                }

            }
        }
        private void FillHoles()
        {
            foreach (CMegaEntity ent in Mac.Items)
            {
                if (ent is CMegaObj3D)
                {
                    // Only flags 1, 3 and 4 fall through to Add; any other flag goes on to the
                    // next item.
                    switch (ent.appl.GetFlag())
                    {
                        case 1:
                        case 3:
                        case 4:
                            break;
                        default:
                            continue;
                    } 
                    holes.Add((CMegaObj3D)ent);
                }
            }
        }

        /// <summary>
        /// Each call builds a new instance, so holes and the count start empty; nothing runs if no
        /// macro is clicked.
        /// </summary>
        public static void Process()
        {
            CollisionControl cc = new CollisionControl();
            cc.Mac =  Macro.ClickMacro();
            if (cc.Mac != null)
                cc.CheckMacHoles();

        }
    }
}
