/*
 * Counts the entities of the current MegaCAD drawing by type, shows the counts in a dialog and
 * deletes entities on request. Execute fills the dialog once through ReadData. On each OK it
 * either removes entities of the type chosen in the form or, when that type is Undefined, removes
 * texts, lines and dimensions that have a coordinate at or above 100000000, and then redraws. The
 * counters and the form are static fields that the entity-loop callbacks read and write between
 * calls. The form field must be set by Execute before any delete callback runs.
 */
using System.Linq;
using AlsaZo;
using System.Windows.Forms;

namespace MTpro
{
    public static class AnyalyzePrt
    {
        /// <summary>
        /// Running totals filled by ReadData_callback; they outlive each Execute call, so ReadData
        /// zeroes them first.
        /// </summary>
        static int cnt_all;
        static int cnt_pnt;
        static int cnt_line;
        static int cnt_arc;
        static int cnt_cir;
        static int cnt_ell;
        static int cnt_ael;
        static int cnt_3D;
        static int cnt_mac;
        static int cnt_end;
        static int cnt_femb;
        static int cnt_txt;
        static int cnt_txtb;
        static int cnt_poly;
        static int cnt_dim;
        static int cnt_xhatch;

        /// <summary>
        /// Shared with DeleteData_callback, which reads EntType from it during the entity loop.
        /// </summary>
        static FormAnalyzePrt form;

        public static void Execute()
        {
            // Assigning the static field here is what lets the callbacks see the dialog; it is
            // disposed when the loop ends.
            using (form = new FormAnalyzePrt())
            {
                // Counts are taken once, before the first dialog, and are not recounted after
                // deletions.
                ReadData(form);
                // Each OK runs one deletion pass; any other result closes the dialog.
                while (form.ShowDialog() == DialogResult.OK)
                {
                    if (form.EntType == MegaType.Undefined)
                        DeleteInfData();
                    else
                        DeleteData();
                    
                    Megacad.Redraw();
                    
                }
            }
        }

        /// <summary>
        /// Called once per entity by EntityLoop; it always returns Continue, so every entity is
        /// visited.
        /// </summary>
        static CB_Return ReadData_callback(CMegaEntity ent, object para)
        {
            switch (ent.type)
            {
                case MegaType.MEGA_TEXT:
                    cnt_txt++;
                    break;
                case MegaType.MEGA_TEXTBLOCK:
                    cnt_txtb++;
                    break;
                case MegaType.MEGA_POINT:
                    cnt_pnt++;
                    break;
                case MegaType.MEGA_LINE:
                    cnt_line++;
                    break;
                case MegaType.MEGA_ARC:
                    cnt_arc++;
                    break;
                case MegaType.MEGA_CIRC:
                    cnt_cir++;
                    break;
                case MegaType.MEGA_ELLIPSE:
                    cnt_ell++;
                    break;
                case MegaType.MEGA_XELLIPSE:
                    cnt_ael++;
                    break;
                case MegaType.MEGA_MACRO:
                    cnt_mac++;
                    break;
                case MegaType.MEGA_ENDMACRO:
                    cnt_end++;
                    break;
                // All seven dimension kinds share one counter.
                case MegaType.MEGA_DIM_ANGULAR_3P:
                case MegaType.MEGA_DIM_ANGULAR_4L:
                case MegaType.MEGA_DIM_ARC:
                case MegaType.MEGA_DIM_ERRMARK:
                case MegaType.MEGA_DIM_LINEAR:
                case MegaType.MEGA_DIM_ORDINATE:
                case MegaType.MEGA_DIM_RADIUS:
                    cnt_dim++;
                    break;
                case MegaType.MEGA_POLYLINE:
                    cnt_poly++;
                    break;
                case MegaType.MEGA_EMBEDDED_VECT:
                    cnt_femb++;
                    break;
                case MegaType.MEGA_3DOBJECT:
                    cnt_3D++;
                    break;
                case MegaType.MEGA_XHATCH:
                    cnt_xhatch++;
                    break;
                default:
                    // Types not listed get a message box for each such entity but are still
                    // counted in cnt_all, so cnt_all can exceed the sum of the other counters.
                    MessageBox.Show("Neznan tip: " + ent.type.ToString());
                    break;                    
            }
            cnt_all++;
            return CB_Return.Continue;
        }

        static void ReadData(FormAnalyzePrt form)
        {
            cnt_pnt = 0;
            cnt_line = 0;
            cnt_arc = 0;
            cnt_cir = 0;
            cnt_ell = 0;
            cnt_ael = 0;
            cnt_mac = 0;
            cnt_end = 0;
            cnt_3D = 0;
            cnt_femb = 0;
            cnt_txt = 0;
            cnt_txtb = 0;
            cnt_poly = 0;
            cnt_dim = 0;
            cnt_xhatch = 0;
            cnt_all = 0;


            // Visits every entity type; the callback does not use para.
            Megacad.Call.EntityLoop(MegaTypeFlags.All, ReadData_callback, null);

            form.lblNoOfPointValue.Text = cnt_pnt.ToString();
            form.lblNoOfLineValue.Text = cnt_line.ToString();
            form.lblNoOfArcValue.Text = cnt_arc.ToString();
            form.lblNoOfCircleValue.Text = cnt_cir.ToString();
            form.lblNoOfEllipsValue.Text = cnt_ell.ToString();
            form.lblNoOfEllipseArcsValue.Text = cnt_ael.ToString();
            form.lblNoOfMacroValue.Text = cnt_mac.ToString();
            form.lblNoOfEndMacroValue.Text = cnt_end.ToString();
            form.lblNoOf3DObjectValue.Text = cnt_3D.ToString();
            form.lblNoOfFilesValue.Text = cnt_femb.ToString();
            form.lblNoOfTextLineValue.Text = cnt_txt.ToString();
            form.lblNoOfTextBlockValue.Text = cnt_txtb.ToString();
            form.lblNoOfPolylinesValue.Text = cnt_poly.ToString();
            form.lblNoOfDimensionsValue.Text = cnt_dim.ToString();
            form.lblNoOfSrafureValue.Text = cnt_xhatch.ToString();
            form.lblNoOfObjectsValue.Text = cnt_all.ToString();



        }

        /// <summary>
        /// Linear dimension acts as "all dimensions": if the form's type is MEGA_DIM_LINEAR, any of
        /// the seven dimension kinds is deleted. For any other type only entities whose type
        /// matches exactly are deleted, so choosing MEGA_DIM_RADIUS removes radius dimensions only.
        /// </summary>
        static CB_Return DeleteData_callback(CMegaEntity ent, object para)
        {
                        
            switch (ent.type)
            { 
                case MegaType.MEGA_DIM_ANGULAR_3P:
                case MegaType.MEGA_DIM_ANGULAR_4L:
                case MegaType.MEGA_DIM_ARC:
                case MegaType.MEGA_DIM_ERRMARK:
                case MegaType.MEGA_DIM_LINEAR:
                case MegaType.MEGA_DIM_ORDINATE:
                case MegaType.MEGA_DIM_RADIUS:
                    if (form.EntType == MegaType.MEGA_DIM_LINEAR)
                        ent.Delete();
                    break;
            }
            
            // Skipped for MEGA_DIM_LINEAR because the switch above already handled every dimension
            // kind.
            if (form.EntType != MegaType.MEGA_DIM_LINEAR)
            {
                if (ent.type == form.EntType)
                    ent.Delete();
            }

            return CB_Return.Continue;
        }

        static void DeleteData()
        {
            Megacad.Call.EntityLoop(MegaTypeFlags.All, DeleteData_callback, null);
            MessageBox.Show("Brisanje končano!");
        }

        /// <summary>
        /// Text checks only its start point, a line both end points, and a dimension its fourteen
        /// stored coordinates; entities of any other type are left alone.
        /// </summary>
        static CB_Return DeleteInfData_callback(CMegaEntity ent, object para)
        {          
                      
            switch (ent.type)
            { 
                case MegaType.MEGA_TEXT:
                    // The entity is cast to CMegaTextBase and then to CMegaTextLine before
                    // pntStart is read.
                    if (IsInfinity(((CMegaTextBase)ent as CMegaTextLine).pntStart.x) || IsInfinity(((CMegaTextBase)ent as CMegaTextLine).pntStart.y))
                        ent.Delete();
                    break;
                case MegaType.MEGA_LINE:
                    if (IsInfinity((ent as CMegaLine).pntStart.x) || IsInfinity((ent as CMegaLine).pntStart.y) ||
                        IsInfinity((ent as CMegaLine).pntEnd.x) || IsInfinity((ent as CMegaLine).pntEnd.y))
                        ent.Delete();
                    break;
                case MegaType.MEGA_DIM_ANGULAR_3P:
                case MegaType.MEGA_DIM_ANGULAR_4L:
                case MegaType.MEGA_DIM_ARC:
                case MegaType.MEGA_DIM_ERRMARK:
                case MegaType.MEGA_DIM_LINEAR:
                case MegaType.MEGA_DIM_ORDINATE:
                case MegaType.MEGA_DIM_RADIUS:
                    CMegaDimensionBase dim;
                    dim = ent as CMegaDimensionBase;

                    if (IsInfinity(dim.x1) || IsInfinity(dim.y1) 
                        || IsInfinity(dim.x2) || IsInfinity(dim.y2) 
                        || IsInfinity(dim.x3) || IsInfinity(dim.y3) 
                        || IsInfinity(dim.x4) || IsInfinity(dim.y4) 
                        || IsInfinity(dim.tx) || IsInfinity(dim.ty)
                        || IsInfinity(dim.dx1) || IsInfinity(dim.dy1) 
                        || IsInfinity(dim.dx2) || IsInfinity(dim.dy2))
                        ent.Delete();
                    break;  
            }
            return CB_Return.Continue;
        }

        /// <summary>
        /// A value counts as out of range only when it is at or above 100000000; negative values of
        /// any size return false, so -2e8 is kept while 1e8 is deleted.
        /// </summary>
        static bool IsInfinity(double val)
        {
            double infLimit = 100000000;
            if(val >= infLimit) return true;
            return false;
        }

        /// <summary>
        /// Unlike DeleteData, this pass shows no completion message.
        /// </summary>
        static void DeleteInfData()
        {
            Megacad.Call.EntityLoop(MegaTypeFlags.All, DeleteInfData_callback, null);
        }

        
    }
}
