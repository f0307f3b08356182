/*
 * Adds expandable master rows to a grid: clicking the small icon in a row header expands that row
 * and shows a tab control of child grids beneath it, with one detail control per hosting editor
 * form. The constructor uses the parent's Name to pick which detail control to add to the parent,
 * and it hooks the paint and header-click handlers. The click handler keeps at most one row index
 * in lstCurrentRows, sets row and divider heights and fills the detail control's tabs. It then
 * sets doCollapseRow and changes the selection. The paint handler draws an icon for each row. For
 * the row in lstCurrentRows it places and sizes the detail control over that row's divider area,
 * and it clears doCollapseRow after one painted row has used it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MelbeMex.Properties;

namespace MelbeMex
{
    public class PlanlesMasterGridView : VellavikGridView
    {
        /// <summary>
        /// Height of a collapsed row, and of the visible cell strip of an expanded row; every
        /// divider height here is the row height minus this value.
        /// </summary>
        internal const int rowDefaultHeight_22 = 22;
        /// <summary>
        /// Expanded height set by the click handler; the paint handler uses DpiRecalc of it for
        /// rows with a visible IMG_BLOB value.
        /// </summary>
        internal const int rowExpandedHeight_300 = 300;
        /// <summary>
        /// Equals rowExpandedHeight_300 minus rowDefaultHeight_22, so an expanded row keeps 22
        /// pixels for its cells and the rest is divider space that the detail control covers.
        /// </summary>
        internal const int rowExpandedDivider_278 = 278;
        internal const int rowDividerMargin_5 = 5;
        /// <summary>
        /// Divider height restored on collapse; it is never assigned here, so it stays 0.
        /// </summary>
        internal int rowDefaultDivider_0;
        /// <summary>
        /// Set by the header-click handler after each icon click. The next RowPostPaint call uses
        /// it to show or hide the detail control and then clears it, so only one painted row
        /// consumes it.
        /// </summary>
        internal bool doCollapseRow;
        private ImageList rowHeaderIconList = new ImageList();
        /// <summary>
        /// Index of the expanded row. The code here empties it before each Add, so it holds at most
        /// one index, and it is empty when nothing is expanded.
        /// </summary>
        internal List<int> lstCurrentRows = new List<int>();
        public int pRowDefaultHeight_22 = rowDefaultHeight_22;

        /// <summary>
        /// Hosting control passed to the constructor; its Name decides which detail control and
        /// which editor form type both handlers use. This field hides the inherited Control.Parent
        /// member.
        /// </summary>
        public Control Parent;

        /// <summary>
        /// Detail control for the material editor. It is added to the parent rather than to the
        /// grid and stays hidden until a row is expanded.
        /// </summary>
        internal DetailTabControl detailTabControl = new DetailTabControl() { Height = 268, Visible = false };
        internal DetailTabControlElement detailTabControlElement = new DetailTabControlElement() { Height = 268, Visible = false };

        /// <summary>
        /// Wires no event handlers and leaves Parent null, so expansion only works through the
        /// other constructor.
        /// </summary>
        public PlanlesMasterGridView()
        {
        }

        public PlanlesMasterGridView(Control parent)
        {
            Parent = parent;

            // The order of adding fixes the indices: Expand_11x is index 0 and Collapse_11x is
            // index 1.
            rowHeaderIconList.Images.Add(Resources.Expand_11x);
            rowHeaderIconList.Images.Add(Resources.Collapse_11x);
            rowHeaderIconList.Images.SetKeyName((int)rowHeaderIcons.expand, "Expand_11x.jpg");
            rowHeaderIconList.Images.SetKeyName((int)rowHeaderIcons.collapse, "Collapse_11x.jpg");

            RowPostPaint += MasterControl_RowPostPaint;
            RowHeaderMouseClick += MasterControl_RowHeaderMouseClick;

            // Only one detail control is added, matching a parent named FormMaterialEditor or
            // FormElementsEditor; any other name gets neither, and both handlers then do nothing.
            // BringToFront keeps the control drawn over the grid.
            if (Parent.Name == "FormMaterialEditor")
            {
                Parent.Controls.Add(detailTabControl);
                detailTabControl.BringToFront();
            }
            else if (Parent.Name == "FormElementsEditor")
            {
                Parent.Controls.Add(detailTabControlElement);
                detailTabControlElement.BringToFront();
            }
        }

        /// <summary>
        /// The values serve as indices into rowHeaderIconList: expand picks index 1, the second
        /// image added, and collapse picks index 0.
        /// </summary>
        enum rowHeaderIcons
        {
            expand = 1,
            collapse = 0
        }

        private void MasterControl_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            try
            {
                // Square icon in the row header's top-left corner, centred in the 22-pixel strip.
                // When DpiRecalc(16) returns 16, it sits 3 pixels in from the row's left and top
                // edges, since (22 - 16) / 2 = 3.
                Rectangle expDivImageBounds = new Rectangle(
                    e.RowBounds.X + (rowDefaultHeight_22 - Global.DpiRecalc(16)) / 2,
                    e.RowBounds.Y + (rowDefaultHeight_22 - Global.DpiRecalc(16)) / 2,
                    Global.DpiRecalc(16),
                    Global.DpiRecalc(16));

                if (Parent.Name == "FormMaterialEditor")
                {
                    // Flag path, taken right after an icon click. The first row painted either
                    // shows the detail control, if it is the expanded row, or hides it.
                    if (doCollapseRow)
                    {
                        if (lstCurrentRows.Contains(e.RowIndex))
                        {
                            // The divider takes all the row height past the 22-pixel cell strip.
                            // For a 300-pixel row that is 278, and the detail control then gets
                            // 278 minus DpiRecalc(10) as its height.
                            Rows[e.RowIndex].DividerHeight = Rows[e.RowIndex].Height - rowDefaultHeight_22;
                            e.Graphics.DrawImage(rowHeaderIconList.Images[(int)rowHeaderIcons.expand], expDivImageBounds);

                            // The left edge skips the row header, and the top is placed below the
                            // row's cell strip plus a DPI-scaled 95, starting from the painted
                            // row's bounds.
                            detailTabControl.Location = new Point(e.RowBounds.Left + RowHeadersWidth, e.RowBounds.Top + rowDefaultHeight_22 + Global.DpiRecalc(95));
                            detailTabControl.Width = e.RowBounds.Right - RowHeadersWidth;
                            detailTabControl.Height = Rows[e.RowIndex].DividerHeight - Global.DpiRecalc(10);
                            detailTabControl.Visible = true;
                        }
                        else
                        {
                            detailTabControl.Visible = false;
                            e.Graphics.DrawImage(rowHeaderIconList.Images[(int)rowHeaderIcons.collapse], expDivImageBounds);
                        }
                        // Cleared here, so later paints of other rows take the plain path and
                        // leave the detail control's visibility alone.
                        doCollapseRow = false;
                    }
                    else
                    {
                        // Plain path: it repositions the detail control for the expanded row each
                        // time that row is painted, and for other rows it only draws the icon.
                        if (lstCurrentRows.Contains(e.RowIndex))
                        {
                            // A row with a non-empty, visible IMG_BLOB cell is forced to the
                            // DPI-scaled expanded height before its divider is computed; other
                            // rows keep the height set by the click handler.
                            if (!string.IsNullOrEmpty(Convert.ToString(Rows[e.RowIndex].Cells["IMG_BLOB"].Value)) && Rows[e.RowIndex].Cells["IMG_BLOB"].Visible)
                            {
                                Rows[e.RowIndex].Height = Global.DpiRecalc(rowExpandedHeight_300);
                                Rows[e.RowIndex].DividerHeight = Rows[e.RowIndex].Height - rowDefaultHeight_22;
                                e.Graphics.DrawImage(rowHeaderIconList.Images[(int)rowHeaderIcons.expand], expDivImageBounds);

                                detailTabControl.Location = new Point(e.RowBounds.Left + RowHeadersWidth, e.RowBounds.Top + rowDefaultHeight_22 + Global.DpiRecalc(95));
                                detailTabControl.Width = e.RowBounds.Right - RowHeadersWidth;
                                detailTabControl.Height = Rows[e.RowIndex].DividerHeight - Global.DpiRecalc(10);
                                detailTabControl.Visible = true;
                            }
                            else
                            {
                                Rows[e.RowIndex].DividerHeight = Rows[e.RowIndex].Height - rowDefaultHeight_22;
                                e.Graphics.DrawImage(rowHeaderIconList.Images[(int)rowHeaderIcons.expand], expDivImageBounds);

                                detailTabControl.Location = new Point(e.RowBounds.Left + RowHeadersWidth, e.RowBounds.Top + rowDefaultHeight_22 + Global.DpiRecalc(95));
                                detailTabControl.Width = e.RowBounds.Right - RowHeadersWidth;
                                detailTabControl.Height = Rows[e.RowIndex].DividerHeight - Global.DpiRecalc(10);
                                detailTabControl.Visible = true;
                            }
                        }
                        else
                        {
                            // Rows other than the expanded one leave the detail control's position
                            // and visibility as they are.
                            e.Graphics.DrawImage(rowHeaderIconList.Images[(int)rowHeaderIcons.collapse], expDivImageBounds);
                        }
                    }
                }
                else if (Parent.Name == "FormElementsEditor")
                {
                    // Same flow as the material branch, using detailTabControlElement and without
                    // the IMG_BLOB height check.
                    if (doCollapseRow)
                    {
                        if (lstCurrentRows.Contains(e.RowIndex))
                        {
                            Rows[e.RowIndex].DividerHeight = Rows[e.RowIndex].Height - rowDefaultHeight_22;
                            e.Graphics.DrawImage(rowHeaderIconList.Images[(int)rowHeaderIcons.expand], expDivImageBounds);


                            detailTabControlElement.Location = new Point(e.RowBounds.Left + RowHeadersWidth, e.RowBounds.Top + rowDefaultHeight_22 + Global.DpiRecalc(95));
                            detailTabControlElement.Width = e.RowBounds.Right - RowHeadersWidth;
                            detailTabControlElement.Height = Rows[e.RowIndex].DividerHeight - Global.DpiRecalc(10);
                            detailTabControlElement.Visible = true;
                        }
                        else
                        {
                            detailTabControlElement.Visible = false;
                            e.Graphics.DrawImage(rowHeaderIconList.Images[(int)rowHeaderIcons.collapse], expDivImageBounds);
                        }
                        doCollapseRow = false;
                    }
                    else
                    {
                        if (lstCurrentRows.Contains(e.RowIndex))
                        {
                            Rows[e.RowIndex].DividerHeight = Rows[e.RowIndex].Height - rowDefaultHeight_22;
                            e.Graphics.DrawImage(rowHeaderIconList.Images[(int)rowHeaderIcons.expand], expDivImageBounds);

                            detailTabControlElement.Location = new Point(e.RowBounds.Left + RowHeadersWidth, e.RowBounds.Top + rowDefaultHeight_22 + Global.DpiRecalc(95));
                            detailTabControlElement.Width = e.RowBounds.Right - RowHeadersWidth;
                            detailTabControlElement.Height = Rows[e.RowIndex].DividerHeight - Global.DpiRecalc(10);
                            detailTabControlElement.Visible = true;
                        }
                        else
                        {
                            e.Graphics.DrawImage(rowHeaderIconList.Images[(int)rowHeaderIcons.collapse], expDivImageBounds);
                        }
                    }
                }
            }
            catch (SystemException ex)
            {
                // Any SystemException while painting, such as a missing IMG_BLOB column, is shown
                // to the user instead of propagating.
                MessageBoxes.ShowErrorException(ex);
            }
        }

        /// <summary>
        /// Toggles expansion when a click on a row header lands inside the icon square; a click
        /// elsewhere in the header only clears doCollapseRow.
        /// </summary>
        private void MasterControl_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (Parent.Name == "FormMaterialEditor")
                {
                    // The form is cast to the type that matches the parent's Name. HideList runs
                    // on every header click, whether or not it hits the icon.
                    FormMaterialEditor mEditForm = (FormMaterialEditor)FindForm();
                    mEditForm.HideList();

                    // Same 16-pixel square as in RowPostPaint but with no row offset, because
                    // e.Location is relative to the clicked header cell.
                    Rectangle expDivImageBounds = new Rectangle(
                        (rowDefaultHeight_22 - Global.DpiRecalc(16)) / 2,
                        (rowDefaultHeight_22 - Global.DpiRecalc(16)) / 2,
                        Global.DpiRecalc(16),
                        Global.DpiRecalc(16));
                    if (expDivImageBounds.Contains(e.Location))
                    {
                        int targetRowIndex = e.RowIndex;
                        if (lstCurrentRows.Contains(targetRowIndex))
                        {
                            // if a row is tag as current(expanded),  shrink that row
                            lstCurrentRows.Clear();

                            // Rows with a visible, non-empty IMG_BLOB cell collapse to
                            // DpiRecalc(66) rather than to 22.
                            if (!string.IsNullOrEmpty(Convert.ToString(Rows[targetRowIndex].Cells["IMG_BLOB"].Value)) && Rows[targetRowIndex].Cells["IMG_BLOB"].Visible)
                            {
                                Rows[targetRowIndex].Height = Global.DpiRecalc(66);
                            }
                            else
                            {
                                Rows[targetRowIndex].Height = rowDefaultHeight_22;
                            }
                            Rows[targetRowIndex].DividerHeight = rowDefaultDivider_0;
                        }
                        else
                        {
                            // if collapsed put *current* variable in order to restore when new row is expanded
                            // If a new row is expanded,  restore 'current' variable to collapsed (if has been saved)
                            int prevExpandedRow;
                            // Collapses the previously expanded row by the same height rule before
                            // recording the new one; this is skipped when nothing is expanded.
                            if (lstCurrentRows.Count != 0)
                            {
                                prevExpandedRow = lstCurrentRows[0];
                                lstCurrentRows.Clear();

                                if (!string.IsNullOrEmpty(Convert.ToString(Rows[prevExpandedRow].Cells["IMG_BLOB"].Value)) && Rows[prevExpandedRow].Cells["IMG_BLOB"].Visible)
                                {
                                    Rows[prevExpandedRow].Height = Global.DpiRecalc(66);
                                }
                                else
                                {
                                    Rows[prevExpandedRow].Height = rowDefaultHeight_22;
                                }
                                Rows[prevExpandedRow].DividerHeight = rowDefaultDivider_0;
                                // Setting doCollapseRow before selecting the old row means the
                                // next RowPostPaint takes the flag path; the selection of the
                                // target row further down sets the flag again.
                                ClearSelection();
                                doCollapseRow = true;
                                Rows[prevExpandedRow].Selected = true;
                            }
                            lstCurrentRows.Add(targetRowIndex);

                            //Get the child controls               

                            detailTabControl.TabPages.Clear();
                            // The id from the clicked row's dataGridViewTextBoxColumn1 cell is
                            // passed to each AddChildgrid call with one of the editor form's
                            // grids; MatSupp is added before MatConti.
                            string idMaterial = Convert.ToString(Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn1"].Value);

                            // The child grids passed on are the editor form's own dgvMATCONTI and
                            // dgvMATSUPP instances.
                            VellavikGridView childMatConti = new VellavikGridView();
                            childMatConti = mEditForm.dgvMATCONTI;

                            VellavikGridView childMatSupp = new VellavikGridView();
                            childMatSupp = mEditForm.dgvMATSUPP;

                            detailTabControl.AddChildgrid(TableType.MatSupp, idMaterial, childMatSupp);
                            detailTabControl.AddChildgrid(TableType.MatConti, idMaterial, childMatConti);

                            // The expanded height of 300 and divider of 278 apply only when the
                            // detail control has child controls. Otherwise the row keeps its
                            // height and the control is hidden, but the row index stays in
                            // lstCurrentRows.
                            if (detailTabControl.HasChildren)
                            {
                                Rows[targetRowIndex].Height = rowExpandedHeight_300;
                                Rows[targetRowIndex].DividerHeight = rowExpandedDivider_278;
                            }
                            else
                            {
                                detailTabControl.Visible = false;
                            }
                        }
                        // Every icon click ends by selecting the target row with doCollapseRow
                        // set, so the next RowPostPaint shows or hides the detail control for the
                        // new state.
                        ClearSelection();
                        doCollapseRow = true;
                        Rows[targetRowIndex].Selected = true;
                    }
                    else
                    {
                        // A header click outside the icon cancels any pending flag path.
                        doCollapseRow = false;
                    }
                }
                else if (Parent.Name == "FormElementsEditor")
                {
                    // Elements editor branch: the same flow, using detailTabControlElement and the
                    // form's dgvELEMEXTRAMAT and dgvELEMCNC grids; collapsed rows always return to
                    // 22 pixels.
                    FormElementsEditor eEditForm = (FormElementsEditor)FindForm();
                    eEditForm.HideList();

                    Rectangle expDivImageBounds = new Rectangle(
                        (rowDefaultHeight_22 - Global.DpiRecalc(16)) / 2,
                        (rowDefaultHeight_22 - Global.DpiRecalc(16)) / 2,
                        Global.DpiRecalc(16),
                        Global.DpiRecalc(16));
                    if (expDivImageBounds.Contains(e.Location))
                    {
                        int targetRowIndex = e.RowIndex;
                        if (lstCurrentRows.Contains(targetRowIndex))
                        {
                            // if a row is tag as current(expanded),  shrink that row
                            lstCurrentRows.Clear();
                            Rows[targetRowIndex].Height = rowDefaultHeight_22;
                            Rows[targetRowIndex].DividerHeight = rowDefaultDivider_0;
                        }
                        else
                        {
                            // if collapsed put *current* variable in order to restore when new row is expanded
                            // If a new row is expanded,  restore 'current' variable to collapsed (if has been saved)
                            int prevExpandedRow;
                            if (lstCurrentRows.Count != 0)
                            {
                                prevExpandedRow = lstCurrentRows[0];
                                lstCurrentRows.Clear();

                                Rows[prevExpandedRow].Height = rowDefaultHeight_22;
                                Rows[prevExpandedRow].DividerHeight = rowDefaultDivider_0;
                                ClearSelection();
                                doCollapseRow = true;
                                Rows[prevExpandedRow].Selected = true;
                            }
                            lstCurrentRows.Add(targetRowIndex);

                            //Get the child controls               

                            detailTabControlElement.TabPages.Clear();
                            // The element id from the clicked row is passed with each grid to
                            // AddChildgrid; ElemExtraMat is added before ElemCnc.
                            string idElement = Convert.ToString(Rows[e.RowIndex].Cells["dataGridViewTextBoxColumn1"].Value);

                            VellavikGridView childExtraMat = new VellavikGridView();
                            childExtraMat = eEditForm.dgvELEMEXTRAMAT;

                            VellavikGridView childCnc = new VellavikGridView();
                            childCnc = eEditForm.dgvELEMCNC;

                            detailTabControlElement.AddChildgrid(TableTypeElements.ElemExtraMat, idElement, childExtraMat);
                            detailTabControlElement.AddChildgrid(TableTypeElements.ElemCnc, idElement, childCnc);

                            if (detailTabControlElement.HasChildren)
                            {
                                Rows[targetRowIndex].Height = rowExpandedHeight_300;
                                Rows[targetRowIndex].DividerHeight = rowExpandedDivider_278;
                            }
                            else
                            {
                                detailTabControlElement.Visible = false;
                            }
                        }
                        ClearSelection();
                        doCollapseRow = true;
                        Rows[targetRowIndex].Selected = true;
                    }
                    else
                    {
                        doCollapseRow = false;
                    }
                }
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }
    }
}
