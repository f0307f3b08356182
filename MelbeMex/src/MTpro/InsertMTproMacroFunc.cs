/*
 * Inserts position blocks from macro files into the drawing through three static commands that
 * share no state of their own; values persist between passes only through the reused dialog's
 * Settings. The first command loops over an insert dialog. From it the user picks a start point,
 * reads an angle from a clicked line, or inserts blocks. A single selected file is placed at a
 * computed point, its data is edited in a position dialog, and then it is redrawn and saved. The
 * stored point then advances by the block width so the next block continues along the same line.
 * The second command inserts files without placement data and rebuilds each one through
 * MTproMacro.Create. The third replaces a clicked block with one from a chosen file, keeping its
 * point, angle, name and sizes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AlsaZo;
using ElvoRix;
using ElvoRix.MTpro;
using MelbeMex;
using System.IO;
using VelraLin;
using VelraLin.LanguageSupport;

namespace MTpro {
    /// <summary>
    /// Holds no fields, so each command works only with its own dialog instance and the Megacad and
    /// Macro calls it makes.
    /// </summary>
    public static class InsertMTproMacroFunc {

        /// <summary>
        /// Vstavi MTpro ploščo.
        /// </summary>
        public static void InsertMTproMacro() {
            // One dialog serves the whole loop, so Settings values written in one pass (point,
            // angle) are shown and used in the next; any result other than OK ends the command.
            using (FormInsertMacro frm = new FormInsertMacro()) {
                while (frm.ShowDialog() == DialogResult.OK) {
                    switch (frm.Action) {
                        case InsertMacroActions.Start:
                            CPoint3D pnt = new CPoint3D();
                            // GetPnt3D fills pnt and reports whether a point was picked.
                            if (Megacad.Call.GetPnt3D(pnt, true)) {
                                frm.Settings.X = pnt.x;
                                frm.Settings.Y = pnt.y;
                                frm.Settings.Z = pnt.z;
                            } else {
                                // A cancelled pick resets the start to the origin instead of
                                // keeping the previous point.
                                frm.Settings.X = 0;
                                frm.Settings.Y = 0;
                                frm.Settings.Z = 0;
                            }
                            break;

                        case InsertMacroActions.GetAngle:
                            // The cast yields null when nothing is clicked or the entity is not a
                            // CMegaObj3D; the angle is then left as it was.
                            CMegaObj3D currentGeneratrixEnt = Megacad.Call.ClickEntity(MegaTypeFlags.LINE3D, false) as CMegaObj3D;
                            if (currentGeneratrixEnt != null) {
                                // Takes the XY angle of the line's own x axis in radians; it is
                                // stored in degrees because every later use passes Settings.Angle
                                // through DegToRad.
                                double angle = currentGeneratrixEnt.ecs.VectorX.AngleOfVector_XY();
                                frm.Settings.Angle = MtConvert.RadToDeg(angle);
                            }
                            break;


                        case InsertMacroActions.InsertMacro:
                            // Places every listed file in a grid with no rotation and no position
                            // dialog.
                            if (frm.All) {
                                CPlaceMac pm = new CPlaceMac();
                                pm.flags = PlaceMacFlags.PNT;
                                for (int i = 0; i < frm.FileList.Count; i++) {
                                    // Files without basic info are skipped, but their index still
                                    // counts toward the row breaks below.
                                    MTproBasicInfo basicInfo = MTproBasicInfo.FromMacFile(frm.FileList.GetItem(i).FilePath);
                                    if (basicInfo != null) {
                                        CMegaMacro mac = Macro.InsertMacro(frm.FileList.GetItem(i).FilePath, pm);
                                        if (mac != null) {
                                            MTproMacro mTproMacro = new MTproMacro(mac, true);
                                            if (mTproMacro != null && mTproMacro.BasicInfo != null && mTproMacro.NodeData != null) {
                                                // The block is redrawn, saved, its data written back
                                                // with SaveMinfoToMegacad, then saved again.
                                                mTproMacro.RedrawFull();
                                                Megacad.Savecount();
                                                mTproMacro.SaveMinfoToMegacad();
                                                Megacad.Savecount();
                                                // Each built block moves the next slot 1000 along x;
                                                // after index 9, 19, ... ((i + 1) % 10 == 0) x
                                                // returns to 0 and y rises by 1000, giving rows of
                                                // ten slots.
                                                pm.dpt.x += 1000;
                                                if ((i + 1) % 10 == 0) {
                                                    pm.dpt.x = 0;
                                                    pm.dpt.y += 1000;
                                                }
                                                Megacad.AutoZoom();
                                            }
                                        }
                                    }
                                }
                            } else {
                                // Names are compared in upper case; a name already in the drawing
                                // stops the insert before anything is placed, and break returns to
                                // the insert dialog.
                                string macroName = Path.GetFileNameWithoutExtension(frm.SelectedMacroFile).ToUpper();
                                // The same list is handed to the position dialog and checked again
                                // there after the name is edited.
                                MTproMacroList mlist = new MTproMacroList(true, true, false);
                                if (mlist.MacroNameExists(macroName)) {
                                    MessageBox.Show(string.Format(LangSupp.MTpro.LoadString("Message.PosExists", "Pozicija z imenom {0} že obstaja!"), macroName));
                                    break;
                                }

                                MTproBasicInfo basicInfo = MTproBasicInfo.FromMacFile(frm.SelectedMacroFile);
                                // isNew marks a file without basic info; only such files take the
                                // UCS and scale settings below.
                                bool isNew = basicInfo == null;

                                CPlaceMac placeMac = new CPlaceMac();
                                double x = frm.Settings.X;
                                double y = frm.Settings.Y;
                                double z = frm.Settings.Z;
                                double angle = frm.Settings.Angle;
                                double odmZ = frm.Settings.OdmZ;
                                // Manual placement sets only the NOT_PLACE_DATA_PAGE flag; point,
                                // angle and offset are not passed.
                                if (frm.Settings.Manual) {
                                    placeMac.flags = PlaceMacFlags.NOT_PLACE_DATA_PAGE;
                                } else {
                                    if (frm.OppositeDirection) {
                                        // Opposite direction: the stored point is the block's far
                                        // end, so the insert point is moved back by the block
                                        // width along the angle. Example: width 600 at 90° moves y
                                        // by -600 and x by about 0. A file without basic info
                                        // has no known width, so it is not moved back.
                                        if (basicInfo != null) {
                                            x -= basicInfo.Width * Math.Cos(MtConvert.DegToRad(angle));
                                            y -= basicInfo.Width * Math.Sin(MtConvert.DegToRad(angle));
                                        }
                                    }
                                    // Shifts the point sideways by odmZ along (sin, -cos) of the
                                    // angle. Example: angle 0 and odmZ 50 give y - 50; angle 90
                                    // and odmZ 50 give x + 50.
                                    if (odmZ != 0) {
                                        x += odmZ * Math.Sin(MtConvert.DegToRad(angle));
                                        y -= odmZ * Math.Cos(MtConvert.DegToRad(angle));
                                    }
                                    placeMac.dpt.x = x;
                                    placeMac.dpt.y = y;
                                    placeMac.dpt.z = z;
                                    // The angle goes to the insert in radians, and later steps
                                    // read placeMac.phi as the direction of travel.
                                    placeMac.phi = MtConvert.DegToRad(angle);
                                    placeMac.flags = PlaceMacFlags.PNT | PlaceMacFlags.PHI;
                                }
                                // SetToUCS has effect only for new files; files with basic info
                                // keep world placement.
                                if (frm.Settings.SetToUCS) {
                                    if (isNew) {
                                        //place in ucs
                                        CMat44 ucs = Megacad.Call.GetUcs();
                                        placeMac.dcs = ucs.Clone();
                                        placeMac.flags |= PlaceMacFlags.DCS;
                                    }
                                }
                               
                                // A scale of exactly 1 sets no FAC flag; other values apply only
                                // to new files.
                                if (isNew &&  frm.Settings.ScaleFactor != 1) {
                                    placeMac.fac = frm.Settings.ScaleFactor;
                                    placeMac.flags |= PlaceMacFlags.FAC;
                                }


                                CMegaMacro mac = Macro.InsertMacro(frm.SelectedMacroFile, placeMac);
                                if (mac != null) {
                                    MTproMacro mTproMacro = new MTproMacro(mac, true);
                                    if (mTproMacro != null && mTproMacro.BasicInfo != null && mTproMacro.NodeData != null) {
                                        // Without a PositionNode the message is shown and break
                                        // leaves the switch, returning to the insert dialog with
                                        // the block still in the drawing.
                                        if (!(mTproMacro.NodeData is PositionNode)) {
                                            MessageBox.Show("Macro has no PositionNode!");
                                            break;
                                        }

                                        // The position dialog edits mTproMacro.BasicInfo; origW
                                        // keeps the width from before any edit so the change in
                                        // width can be measured.
                                        using (FormPosition frmPos = new FormPosition(mTproMacro.BasicInfo, mlist)) {
                                            frmPos.InsertMTproMacro = true;
                                            double origW = mTproMacro.BasicInfo.Width;
                                            while (frmPos.ShowDialog() == DialogResult.OK) {
                                                // ActionContext means a distance was requested: it
                                                // is measured into the dialog's current text box and
                                                // the dialog opens again.
                                                if (frmPos.ActionContext) {
                                                    Distance dist = new Distance();
                                                    dist.GetDistanceForm(frmPos.CurrentTextBox);
                                                } else {
                                                    // The edited name is checked again; continue reopens
                                                    // the dialog so the user can change it.
                                                    if (mlist.MacroNameExists(mTproMacro.BasicInfo.PosName)) {
                                                        MessageBox.Show(string.Format(LangSupp.MTpro.LoadString("Message.PosExists", "Pozicija z imenom {0} že obstaja!"), mTproMacro.BasicInfo.PosName));
                                                        continue;
                                                    }
                                                    //režemo vse še enkrat, ker je pozicija lahko narisana kot light
                                                    (mTproMacro.NodeData as PositionNode).Name = mTproMacro.BasicInfo.PosName;
                                                    (mTproMacro.NodeData as PositionNode).W.Value = mTproMacro.BasicInfo.Width;
                                                    (mTproMacro.NodeData as PositionNode).D.Value = mTproMacro.BasicInfo.Depth;
                                                    (mTproMacro.NodeData as PositionNode).H.Value = mTproMacro.BasicInfo.Height;
                                                    // The position number is advanced once per accepted
                                                    // block.
                                                    Global.PosNr.IncreaseNr(false);

                                                    // RedrawFull returns the macro that is used from
                                                    // here on, so the reference is replaced.
                                                    mTproMacro = mTproMacro.RedrawFull();


                                                    Megacad.Savecount();
                                                    mTproMacro.SaveMinfoToMegacad();
                                                    // In opposite direction the far end must stay fixed,
                                                    // so the block moves by (origW - new width) along
                                                    // phi. Example: origW 600, new width 800, phi 0
                                                    // moves it 200 back along x. FillItems runs first,
                                                    // before the move.
                                                    if (!frm.Settings.Manual && frm.OppositeDirection) {
                                                        mTproMacro.FillItems();
                                                        //obrnem
                                                        mTproMacro.MoveAndRotate(mTproMacro.Position.x + (origW - mTproMacro.BasicInfo.Width) * Math.Cos(placeMac.phi),
                                                                                 mTproMacro.Position.y + (origW - mTproMacro.BasicInfo.Width) * Math.Sin(placeMac.phi),
                                                                                 mTproMacro.Position.z,
                                                                                 mTproMacro.Phi);
                                                    }
                                                    Megacad.Savecount();

                                                    // Sets the next insert point for the following pass;
                                                    // manual mode has no point to advance.
                                                    if (!frm.Settings.Manual) {
                                                        if (frm.OppositeDirection) {
                                                            // placeMac.dpt was already moved back by origW, so
                                                            // this lands at the new block's start. Example:
                                                            // stored X 1000, origW 600, new width 800, angle 0
                                                            // gives 400 - 200 = 200 = 1000 - 800.
                                                            frm.Settings.X = placeMac.dpt.x + (origW - mTproMacro.BasicInfo.Width) * Math.Cos(placeMac.phi);
                                                            frm.Settings.Y = placeMac.dpt.y + (origW - mTproMacro.BasicInfo.Width) * Math.Sin(placeMac.phi);
                                                        } else {
                                                            // Forward direction: next point = start + width
                                                            // along phi. Example: start (0, 0), width 600, phi 0
                                                            // gives X 600.
                                                            frm.Settings.X = placeMac.dpt.x + mTproMacro.BasicInfo.Width * Math.Cos(placeMac.phi);
                                                            frm.Settings.Y = placeMac.dpt.y + mTproMacro.BasicInfo.Width * Math.Sin(placeMac.phi);
                                                        }

                                                        // Removes the sideways odmZ shift that placeMac.dpt
                                                        // carries, so the stored point stays on the base
                                                        // line and the offset is added again on the next
                                                        // insert.
                                                        if (odmZ != 0) {
                                                            frm.Settings.X -= odmZ * Math.Sin(MtConvert.DegToRad(angle));
                                                            frm.Settings.Y += odmZ * Math.Cos(MtConvert.DegToRad(angle));
                                                        }

                                                        CPoint3D point3d = new CPoint3D();
                                                        point3d.x = frm.Settings.X;
                                                        point3d.y = frm.Settings.Y;
                                                        point3d.z = frm.Settings.Z;
                                                        // The computed point is also handed to Megacad
                                                        // through SetIncPnt3D.
                                                        Megacad.Call.SetIncPnt3D(point3d);
                                                    }

                                                    if (frm.Settings.AutoZoom) {
                                                        Megacad.AutoZoom();
                                                    }


                                                    // Leaves the position dialog loop after a successful
                                                    // save; its DialogResult is then OK, so the undo
                                                    // below is skipped.
                                                    break;
                                                }
                                            }

                                            // Closing the position dialog with Cancel calls
                                            // Megacad.Undo instead of keeping the saved result.
                                            if (frmPos.DialogResult == DialogResult.Cancel) {
                                                Megacad.Undo();
                                            }
                                        }
                                    }
                                }
                            }
                            // Every action ends here and the insert dialog is shown again.
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Vstavi MTpro ploščo obračanje na roke.
        /// </summary>
        public static void InsertMTproMacroManual() {
            // The dialog is never shown here; it only supplies the stored folder for the file
            // filter.
            using (FormInsertMacro frm = new FormInsertMacro()) {
                string startPath = frm.Settings.FolderPath;
                // The *.mac filter is built once from the settings folder.
                string filter = Path.Combine(startPath, "*.mac");
                while (true) {
                    string fname = Megacad.Call.GetFilename("Mac", filter);
                    // The loop ends as soon as the returned name is not an existing file, for
                    // example when the prompt is cancelled.
                    if (!File.Exists(fname)) {
                        break;
                    }
                    startPath = Path.GetDirectoryName(fname);

                    CPlaceMac placeMac = new CPlaceMac();
                    // Inserted without placement data; the raw macro is only a carrier for its
                    // node data.
                    placeMac.flags = PlaceMacFlags.NOT_PLACE_DATA_PAGE;
                    CMegaMacro mac = Macro.InsertMacro(fname, placeMac);
                    if (mac != null) {
                        MTproMacro mTproMacro = new MTproMacro(mac, true);
                        if (mTproMacro != null) {
                            if (mTproMacro.NodeData != null) {
                                // The raw macro is deleted, and the node is detached by clearing
                                // MTproMac, then rebuilt at the same position and angle.
                                Megacad.Call.DeleteMacro(mac.id);
                                mTproMacro.NodeData.MTproMac = null;
                                // The angle travels as the x component of a CPoint3D.
                                MTproMacro.Create(mTproMacro.NodeData, mTproMacro.BasicInfo, mTproMacro.Position, null, new CPoint3D(mTproMacro.Phi, 0, 0), null);
                                Megacad.Savecount();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces clicked blocks one after another; clicking nothing, cancelling the dialog,
        /// choosing any other action or picking a file without basic info ends the command.
        /// </summary>
        public static void InsertMTproMacroChange() {
            using (FormInsertMacro frm = new FormInsertMacro()) {
                while (true) {
                    MTproMacro mTproMacro = MTproMacro.ClickMacro();
                    if (mTproMacro == null) {
                        return;
                    }
                    // The same dialog instance is shown again on each pass, so its last choices
                    // carry over.
                    if (frm.ShowDialog() != DialogResult.OK) {
                        return;
                    }
                    if (frm.Action != InsertMacroActions.InsertMacro) {
                        return;
                    }
                    MTproBasicInfo basicInfo = MTproBasicInfo.FromMacFile(frm.SelectedMacroFile);
                    if (basicInfo == null) {
                        return;
                    }
                    // The clicked block is deleted first; its position, angle and info are then
                    // read from the same object to place the replacement.
                    mTproMacro.DeleteMacro();
                    CPlaceMac placeMac = new CPlaceMac();
                    placeMac.dpt.x = mTproMacro.Position.x;
                    placeMac.dpt.y = mTproMacro.Position.y;
                    placeMac.dpt.z = mTproMacro.Position.z;
                    // Phi is treated as degrees here and converted for the insert.
                    placeMac.phi = MtConvert.DegToRad(mTproMacro.Phi);
                    placeMac.flags = PlaceMacFlags.PNT | PlaceMacFlags.PHI;


                    CMegaMacro mac = Macro.InsertMacro(frm.SelectedMacroFile, placeMac);
                    if (mac != null) {
                        MTproMacro newMacro = new MTproMacro(mac, true);
                        if (newMacro != null) {
                            // Only replacements carrying a PositionNode are rebuilt; any other
                            // inserted macro stays as placed.
                            if (newMacro.NodeData is PositionNode) {
                                // The raw insert is removed, then the old name and sizes are
                                // copied onto the new node before rebuilding.
                                Megacad.Call.DeleteMacro(mac.id);
                                (newMacro.NodeData as PositionNode).Name = mTproMacro.BasicInfo.PosName;
                                (newMacro.NodeData as PositionNode).W.Value = mTproMacro.BasicInfo.Width;
                                (newMacro.NodeData as PositionNode).D.Value = mTproMacro.BasicInfo.Depth;
                                (newMacro.NodeData as PositionNode).H.Value = mTproMacro.BasicInfo.Height;
                                newMacro.NodeData.MTproMac = null;
                                // Rebuilds from the new macro's basic info and position, with the
                                // angle as the x component of a CPoint3D, and saves after each
                                // replacement.
                                MTproMacro.Create(newMacro.NodeData, newMacro.BasicInfo, newMacro.Position, null, new CPoint3D(newMacro.Phi, 0, 0), null);
                                Megacad.Savecount();
                            }
                        }
                    }
                }
            }
        }
    }
}
