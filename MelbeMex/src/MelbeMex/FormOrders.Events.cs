/*
 * Connects the order form's controls to their handlers in one method, InitEvents, which only
 * subscribes handlers and sets a few Visible flags. It loads no data. The handlers live in other
 * parts of the partial FormOrders class. WinForms then calls them on the UI thread as the user
 * acts, and each runs to completion before the form repaints or takes more input. Every line
 * dereferences a control field, so InitEvents must run after the designer code has created the
 * controls, or it throws NullReferenceException. Several controls share one handler and are told
 * apart by sender. Global.Raldalor, touchScreen, Global.DeveloperPC and Global.MegaOPTIMIZER are
 * read once here, to decide extra label events and button visibility.
 */
using System;
using System.IO.Compression;
using System.ServiceModel;
using System.Web.Script.Serialization;
using System.Windows.Forms;

using AlsaZo;
using FirebirdSql.Data.FirebirdClient;
using System.Drawing.Printing;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Net.Http;
using System.Web;
using Microsoft.Win32;
using System.Management;



namespace MelbeMex
{
    public partial class FormOrders : Form
    {
        /// <summary>
        /// Attaches every control event of the order screen to its handler. Each "+=" adds another
        /// subscription, so this must run only once per form instance, or each handler would run
        /// once per call.
        /// </summary>
        private void InitEvents()
        {
            
            // Switching pages in either main tab control raises its own SelectedIndexChanged.
            tabControl1.SelectedIndexChanged += new System.EventHandler(tabControl1_SelectedIndexChanged);
            // SelectedIndexChanged is also raised when SelectedIndex or SelectedTab is set in
            // code. Its handler therefore runs for page switches made by the program, not only for
            // user clicks.
            tabControl2.SelectedIndexChanged += new System.EventHandler(tabControl2_SelectedIndexChanged);

            // The handler is attached to the editor's embedded button, not to the text area
            // itself.
            textOR_KEY.Button.Click += new System.EventHandler(oR_KEYTextBox_Click);
            
            // As with textOR_KEY, this subscribes to the editor's embedded button. Typing in the
            // text area raises no Click, so the handler runs only when that button is pressed.
            textOP_POS_KEY.Button.Click += new System.EventHandler(txtOP_POS_KEY_Click);

            // CurrentCellDirtyStateChanged fires as soon as a cell's content changes, before the
            // value is committed and before CellEndEdit below.
            dgvORPOSMAT.CurrentCellDirtyStateChanged += new System.EventHandler(dgvORPOSMAT_CurrentCellDirtyStateChanged);
            // CellDoubleClick is also raised for header cells: RowIndex is -1 for a column header
            // and ColumnIndex is -1 for a row header. The handler receives those indexes unless it
            // filters them out.
            dgvORPOSMAT.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORPOSMAT_CellDoubleClick);
            // CellEndEdit is raised whenever a cell leaves edit mode, whether the edit was
            // committed or cancelled with Escape. Its arrival alone does not mean the value
            // changed.
            dgvORPOSMAT.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORPOSMAT_CellEndEdit);

            // txtOR_PROJECT and the five boxes after it use the same embedded-button pattern. Each
            // has its own handler, so none of them has to check the sender.
            txtOR_PROJECT.Button.Click += new System.EventHandler(txtOR_PROJECT_Click);
            textOR_CUST.Button.Click += new System.EventHandler(oR_CUSTTextBox_Click);
            textOR_WORK_OFFER.Button.Click += new System.EventHandler(oR_WORK_OFFERTextBox_Click);
            textOR_WORK_LEADER.Button.Click += new System.EventHandler(oR_WORK_LEADERTextBox_Click);
            // textOE_PIC_FILE and textOE_PIC_FILE2 have separate handlers, so each handler knows
            // which box it belongs to without looking at the sender.
            textOE_PIC_FILE.Button.Click += new System.EventHandler(textOE_PIC_FILE_Click);
            textOE_PIC_FILE2.Button.Click += new System.EventHandler(textOE_PIC_FILE2_Click);

            // CellBeginEdit can cancel an edit before it starts, so it runs ahead of CellEndEdit
            // for the same cell.
            dgvADVINVOICES.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(dgvADVINVOICES_CellBeginEdit);
            // If dgvADVINVOICES_CellBeginEdit sets e.Cancel, the cell never enters edit mode, and
            // this CellEndEdit is not raised for that attempt.
            dgvADVINVOICES.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvADVINVOICES_CellEndEdit);
            // CellFormatting runs each time a cell is painted, including on scrolling and on
            // repaints after the window is covered. Its handler therefore runs far more often than
            // the data changes.
            dgvADVINVOICES.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgvADVINVOICES_CellFormatting);
            // Because a DataError handler is subscribed, the grid no longer shows its default
            // error dialog for conversion or commit failures. The same holds for every DataError
            // subscription in this method.
            dgvADVINVOICES.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvADVINVOICES_DataError);
            // MouseClick on a grid fires for any mouse button and gives only pixel coordinates in
            // e.X and e.Y. The row or column under the pointer has to be found from those, for
            // example with HitTest.
            dgvADVINVOICES.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvADVINVOICES_MouseClick);

            // As on dgvORPOSMAT, a double-click on a header reaches this handler with RowIndex or
            // ColumnIndex set to -1.
            dgvORMATERIALS.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORMATERIALS_CellDoubleClick);
            dgvORMATERIALS.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORMATERIALS_CellEndEdit);
            dgvORMATERIALS.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgvORMATERIALS_CellFormatting);
            // While a cell is being edited, most keystrokes go to the editing control rather than
            // the grid. This KeyDown mainly sees keys pressed while no cell is in edit mode.
            dgvORMATERIALS.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvORMATERIALS_KeyDown);
            dgvORMATERIALS.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvORMATERIALS_MouseClick);
            // EditingControlShowing is raised each time a cell enters edit mode. The grid reuses
            // one editing control for cells of the same kind, so an event a handler adds to
            // e.Control stays attached for later cells and fires again unless it is removed first.
            dgvORMATERIALS.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvORMATERIALS_EditingControlShowing);

            // Clicking a cell raises CellClick, and the first click of a double-click does too.
            // The CellClick handler therefore runs before dgvORPOSITIONS_CellDoubleClick for the
            // same cell.
            dgvORPOSITIONS.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORPOSITIONS_CellClick);
            dgvORPOSITIONS.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgvORPOSITIONS_CellFormatting);
            // This grid uses KeyUp, not KeyDown, so its handler runs after the grid has already
            // processed the key. For arrow keys, the current cell has already moved when the
            // handler reads it.
            dgvORPOSITIONS.KeyUp += new System.Windows.Forms.KeyEventHandler(dgvORPOSITIONS_KeyUp);
            dgvORPOSITIONS.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvORPOSITIONS_MouseClick);
            // MouseUp and MouseClick are separate events raised for the same release. Which runs
            // first is decided by WinForms, not by the order of these two subscriptions.
            dgvORPOSITIONS.MouseUp += new System.Windows.Forms.MouseEventHandler(dgvORPOSITIONS_MouseUp);
            // As on dgvORMATERIALS, the editing control passed to this handler is reused from cell
            // to cell.
            dgvORPOSITIONS.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvORPOSITIONS_EditingControlShowing);
            // In the DataError args, e.Context tells which step failed, such as formatting,
            // parsing or commit. e.ThrowException, false by default, decides whether the exception
            // is rethrown after the handler.
            dgvORPOSITIONS.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(DgvORPOSITIONS_DataError);
            // For a double-click, dgvORPOSITIONS_CellClick above has already run for the same cell
            // before this handler.
            dgvORPOSITIONS.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORPOSITIONS_CellDoubleClick);



            // The rest of the dgvORPOSMAT events are wired here, apart from the three wired near
            // the top. Subscription order matters only among handlers of the same event, so
            // splitting them has no effect.
            dgvORPOSMAT.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgvORPOSMAT_CellFormatting);
            dgvORPOSMAT.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvORPOSMAT_EditingControlShowing);
            // As with dgvORMATERIALS, this KeyDown mostly sees keys pressed while no cell is being
            // edited.
            dgvORPOSMAT.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvORPOSMAT_KeyDown);
            // The click position comes in grid pixels; a handler must map it to a row itself.
            dgvORPOSMAT.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvORPOSMAT_MouseClick);

            // dgvORELEMEXTRAMAT receives the widest set of grid events in this group, including
            // custom painting at the cell level.
            dgvORELEMEXTRAMAT.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORELEMEXTRAMAT_CellDoubleClick);
            dgvORELEMEXTRAMAT.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORELEMEXTRAMAT_CellEndEdit);
            dgvORELEMEXTRAMAT.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgvORELEMEXTRAMAT_CellFormatting);
            // With this handler subscribed, a bad value in this grid shows no default dialog.
            // Whatever feedback the user gets comes from dgvORELEMEXTRAMAT_DataError.
            dgvORELEMEXTRAMAT.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvORELEMEXTRAMAT_DataError);
            dgvORELEMEXTRAMAT.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvORELEMEXTRAMAT_EditingControlShowing);
            dgvORELEMEXTRAMAT.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvORELEMEXTRAMAT_KeyDown);
            dgvORELEMEXTRAMAT.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvORELEMEXTRAMAT_MouseClick);
            // CellPainting is raised for every visible cell, headers included, where RowIndex or
            // ColumnIndex is -1. If the handler sets e.Handled, the grid skips its own painting of
            // that cell, and the handler must draw it completely.
            dgvORELEMEXTRAMAT.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(dgvORELEMEXTRAMAT_CellPainting);

            // No CellEndEdit or CellFormatting handler is wired for dgvORELEMCNC here, so ending
            // an edit runs no code from this method and cells keep the grid's default formatting.
            dgvORELEMCNC.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvORELEMCNC_KeyDown);
            dgvORELEMCNC.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvORELEMCNC_MouseClick);
            dgvORELEMCNC.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvORELEMCNC_DataError);
            // The editing control given to this handler is shared between cells of the same type,
            // as on the other grids.
            dgvORELEMCNC.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvORELEMCNC_EditingControlShowing);

            // A single click on an element cell reaches dgvORELEMENTS_CellClick. A double-click
            // reaches it and then dgvORELEMENTS_CellDoubleClick.
            dgvORELEMENTS.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORELEMENTS_CellClick);
            dgvORELEMENTS.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORELEMENTS_CellDoubleClick);
            dgvORELEMENTS.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvORELEMENTS_DataError);
            dgvORELEMENTS.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvORELEMENTS_EditingControlShowing);
            // While an element cell is being edited, most keys go to its editing control instead
            // of this KeyDown handler.
            dgvORELEMENTS.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvORELEMENTS_KeyDown);
            dgvORELEMENTS.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvORELEMENTS_MouseClick);

            // A button also raises Click for Space or Enter while it has focus, and for
            // PerformClick. These print and export handlers can therefore run without a mouse.
            btnPrintCustomers.Click += new System.EventHandler(btnPrintCustomers_Click);
            btnExport.Click += new System.EventHandler(btnExport_Click);
            btnPrintWorkshop.Click += new System.EventHandler(btnPrintWorkShop_Click);

            // This line sits apart from the other dgvORELEMENTS subscriptions. Its position does
            // not change when the handler runs, because WinForms decides the order of different
            // events.
            dgvORELEMENTS.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORELEMENTS_CellEndEdit);
            // CellValidating runs before CellEndEdit and can keep the cell in edit mode by
            // cancelling, so the end-edit handler only sees values that passed validation.
            dgvORELEMENTS.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(dgvORELEMENTS_CellValidating);
            // CellMouseUp gives the row and column of the cell under the pointer, with -1 for
            // headers, together with e.Button and a location relative to that cell.
            dgvORELEMENTS.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgvORELEMENTS_CellMouseUp);
            // SelectionChanged also fires when the grid rebinds or rows are removed, not only on
            // user clicks.
            dgvORELEMENTS.SelectionChanged += new System.EventHandler(dgvORELEMENTS_SelectionChanged);

            // Numbering has a single button and handler; nothing else in this method triggers it.
            btnNumberingElements.Click += new System.EventHandler(btnNumberingElements_Click);

            // btnNew through btnOK act on the order record, and each button has its own handler.
            btnNew.Click += new System.EventHandler(btnNew_Click);
            btnCopy.Click += new System.EventHandler(btnCopy_Click);
            btnSave.Click += new System.EventHandler(btnSave_Click);
            btnDelete.Click += new System.EventHandler(btnDelete_Click);
            // First, Previous, Next and Last each have a separate handler, so none of them needs
            // the sender to learn the direction.
            btnFirst.Click += new System.EventHandler(btnFirst_Click);
            btnPrevious.Click += new System.EventHandler(btnPrevious_Click);
            btnNext.Click += new System.EventHandler(btnNext_Click);
            btnLast.Click += new System.EventHandler(btnLast_Click);
            // A disabled button raises no Click, so this and the other handlers here do not run
            // while the button's Enabled is false.
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // btnOK and btnCancel are wired like any other button here. Any closing of the form
            // happens inside their handlers or in settings not made in this method.
            btnOK.Click += new System.EventHandler(btnOK_Click);

            // Click is raised only when the press is released over the button. Pressing and then
            // dragging off the button does not call the handler.
            btnPrintAdvInvoice.Click += new System.EventHandler(btnPrintAdvInvoice_Click);
            btnNewADVINVOICES.Click += new System.EventHandler(btnNewADVINVOICES_Click);
            btnSaveADVINVOICES.Click += new System.EventHandler(btnSaveADVINVOICES_Click);
            // Delete, save and new for advance invoices each call their own handler. The grid
            // events for dgvADVINVOICES are wired separately above.
            btnDeleteADVINVOICES.Click += new System.EventHandler(btnDeleteADVINVOICES_Click);

            btnSaveOrMaterials.Click += new System.EventHandler(btnSaveOrMaterials_Click);
            btnDeleteOrMaterials.Click += new System.EventHandler(btnDeleteOrMaterials_Click);

            // btnImportCsv_Click runs on the UI thread. Until it returns or awaits, the form does
            // not repaint or respond to input.
            btnImportCsv.Click += new System.EventHandler(btnImportCsv_Click);

            // The position buttons follow the same new, copy, save, delete and navigate set as the
            // order buttons, each with a separate handler.
            btnNewOrPosition.Click += new System.EventHandler(btnNewOrPosition_Click);
            btnCopyOrPosition.Click += new System.EventHandler(btnCopyOrPosition_Click);
            btnSaveOrPosition.Click += new System.EventHandler(btnSaveOrPosition_Click);
            btnDeleteOrPosition.Click += new System.EventHandler(btnDeleteOrPosition_Click);
            btnFirstOrPosition.Click += new System.EventHandler(btnFirstOrPosition_Click);
            btnPreviousOrPosition.Click += new System.EventHandler(btnPreviousOrPosition_Click);
            btnNextOrPosition.Click += new System.EventHandler(btnNextOrPosition_Click);
            btnLastOrPosition.Click += new System.EventHandler(btnLastOrPosition_Click);
            // btnCancelPositions has its own handler and shares none with btnCancel above.
            btnCancelPositions.Click += new System.EventHandler(btnCancelPositions_Click);
            btnCalcHeadPositions.Click += new System.EventHandler(btnCalcHeadPositions_Click);
            btnInsertMatAsPosition.Click += new System.EventHandler(btnInsertMatAsPosition_Click);
            
            // btnEqualTextPos and btnEqualDescPos are separate handlers, with
            // btnInsertPosFromOrder wired between them.
            btnEqualTextPos.Click += new System.EventHandler(btnEqualTextPos_Click);
            btnInsertPosFromOrder.Click += new System.EventHandler(btnInsertPosFromOrder_Click);
            btnEqualDescPos.Click += new System.EventHandler(btnEqualDescPos_Click);


            // The element-tools buttons below each have one handler, so adding a button means
            // adding one line with its own method.
            btnOblikaElementa.Click += new System.EventHandler(btnOblikaElementa_Click);
            btnChangeElements.Click += new System.EventHandler(btnChangeElements_Click);
            btnAnaliza.Click += new System.EventHandler(btnAnaliza_Click);
            btnTasks.Click += new System.EventHandler(btnTasks_Click);
            btnCnc.Click += new System.EventHandler(btnCnc_Click);
            btnChangeMaterials.Click += new System.EventHandler(btnChangeMaterials_Click);
            btnPreviewShape.Click += new System.EventHandler(btnPreviewShape_Click);

            // The element record buttons mirror the order and position sets. Up and Down for
            // elements are wired further below.
            btnNewOrElements.Click += new System.EventHandler(btnNewOrElements_Click);
            btnSaveOrElements.Click += new System.EventHandler(btnSaveOrElements_Click);
            btnDeleteOrElements.Click += new System.EventHandler(btnDeleteOrElements_Click);
            btnCancelOrElements.Click += new System.EventHandler(btnCancelOrElements_Click);

            // btnOptimize and the layout buttons after it each call their own handler, independent
            // of the nudge buttons wired near the end.
            btnOptimize.Click += new System.EventHandler(btnOptimize_Click);
            btnPrintLayouts.Click += new System.EventHandler(btnPrintLayouts_Click);
            btnPrintLabels.Click += new System.EventHandler(btnPrintLabels_Click);
            btnOptiSettings.Click += new System.EventHandler(btnOptiSettings_Click);
            btnCopyOrElements.Click += new System.EventHandler(btnCopyOrElements_Click);
            btnExportOptimizer.Click += new System.EventHandler(btnExportOptimizer_Click);
            // As for orders and positions, each navigation direction for elements has its own
            // handler.
            btnFirstOrElements.Click += new System.EventHandler(btnFirstOrElements_Click);
            btnPreviousOrElements.Click += new System.EventHandler(btnPreviousOrElements_Click);
            btnNextOrElements.Click += new System.EventHandler(btnNextOrElements_Click);
            btnLastOrElements.Click += new System.EventHandler(btnLastOrElements_Click);
            // This is the grid's Click, not CellClick, so it also fires for clicks outside any
            // cell.
            dgvOptiLayouts.Click += new System.EventHandler(dgvOptiLayouts_Click);

            // Paint runs on every repaint of the layouts panel, including after resizing or being
            // uncovered, so its handler runs often.
            panelLayouts.Paint += new System.Windows.Forms.PaintEventHandler(panelLayouts_Paint);
            // The click position is given in panelLayouts' client coordinates, the same
            // coordinates its Paint handler draws in. A click can therefore be matched against
            // what was drawn.
            panelLayouts.MouseClick += new System.Windows.Forms.MouseEventHandler(panelLayouts_MouseClick);
            // panelPos receives MouseClick only. It has no Paint handler in this method, so it
            // draws only what the control paints itself.
            panelPos.MouseClick += new System.Windows.Forms.MouseEventHandler(panelPos_MouseClick);

            // Save and delete for position materials, then btnEqual and btnMax, each run their own
            // handler.
            btnSaveOrPostMat.Click += new System.EventHandler(btnSaveOrPostMat_Click);
            btnDeleteOrPostMat.Click += new System.EventHandler(btnDeleteOrPostMat_Click);
            btnEqual.Click += new System.EventHandler(btnEqual_Click);
            btnMax.Click += new System.EventHandler(btnMax_Click);

            // btnOrderMaterials has a single handler; no grid event in this method calls it.
            btnOrderMaterials.Click += new System.EventHandler(btnOrderMaterials_Click);

            // dgvORACTIVITIES receives the full set of edit, error, key, mouse and formatting
            // events, each with a separate handler.
            dgvORACTIVITIES.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORACTIVITIES_CellDoubleClick);
            dgvORACTIVITIES.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORACTIVITIES_CellEndEdit);
            dgvORACTIVITIES.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvORACTIVITIES_DataError);
            dgvORACTIVITIES.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvORACTIVITIES_EditingControlShowing);
            dgvORACTIVITIES.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvORACTIVITIES_KeyDown);
            dgvORACTIVITIES.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvORACTIVITIES_MouseClick);
            btnSaveOrActivities.Click += new System.EventHandler(btnSaveOrActivities_Click);
            btnDeleteOrActivities.Click += new System.EventHandler(btnDeleteOrActivities_Click);
            // CellFormatting for this grid is wired after its save and delete buttons. The order
            // is irrelevant because these are different events.
            dgvORACTIVITIES.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgvORACTIVITIES_CellFormatting);

            // dgvORPOSACT gets the same events as dgvORACTIVITIES above, with its own handler for
            // each.
            dgvORPOSACT.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORPOSACT_CellDoubleClick);
            dgvORPOSACT.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORPOSACT_CellEndEdit);
            dgvORPOSACT.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvORPOSACT_DataError);
            dgvORPOSACT.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvORPOSACT_EditingControlShowing);
            dgvORPOSACT.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvORPOSACT_KeyDown);
            dgvORPOSACT.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvORPOSACT_MouseClick);
            dgvORPOSACT.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgvORPOSACT_CellFormatting);
            btnSaveOrPosAct.Click += new System.EventHandler(btnSaveOrPosAct_Click);
            btnDeleteOrPosAct.Click += new System.EventHandler(btnDeleteOrPosAct_Click);

            // dgvORELEMACT has no CellFormatting handler here, unlike the two activity grids
            // before it.
            dgvORELEMACT.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvORELEMACT_KeyDown);
            dgvORELEMACT.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvORELEMACT_MouseClick);
            dgvORELEMACT.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvORELEMACT_EditingControlShowing);
            dgvORELEMACT.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvORELEMACT_DataError);
            dgvORELEMACT.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORELEMACT_CellDoubleClick);
            dgvORELEMACT.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(dgvORELEMACT_CellEndEdit);

            // These buttons each run one handler and share nothing with the copy-info menu wired
            // further below.
            btnDeleteInfo.Click += new System.EventHandler(btnDeleteInfo_Click);
            btnLoadDefault.Click += new System.EventHandler(btnLoadDefault_Click);
            btnGetEntity.Click += new System.EventHandler(btnGetEntity_Click);
            btnShowElement.Click += new System.EventHandler(btnShowElement_Click);
            btnService.Click += new System.EventHandler(btnService_Click);

            btnCopyInfo.Click += new System.EventHandler(btnCopyInfo_Click);
            // MouseDown is raised for any mouse button and before Click, which follows only a
            // left-button release over the button. The two handlers therefore always run in that
            // order for a left click.
            btnCopyInfo.MouseDown += new MouseEventHandler(btnCopyInfo_MouseDown);
            // The order number is handled on Leave, so the handler runs when focus moves away from
            // the box, not on every keystroke.
            textOR_ORDER_NR.Leave += new System.EventHandler(textOR_ORDER_NR_Leave);


            // The MELUZN buttons follow the new, copy, save, delete and navigate pattern, each
            // with its own handler.
            btnNewMELUZN.Click += new System.EventHandler(btnNewMELUZN_Click);
            btnCopyMELUZN.Click += new System.EventHandler(btnCopyMELUZN_Click);
            btnSaveMELUZN.Click += new System.EventHandler(btnSaveMELUZN_Click);
            btnDeleteMELUZN.Click += new System.EventHandler(btnDeleteMELUZN_Click);
            btnFirstMELUZN.Click += new System.EventHandler(btnFirstMELUZN_Click);
            btnPreviousMELUZN.Click += new System.EventHandler(btnPreviousMELUZN_Click);
            bntNextMELUZN.Click += new System.EventHandler(btnNextMELUZN_Click);
            btnLastMELUZN.Click += new System.EventHandler(btnLastMELUDN_Click);
            btnObdevanZNGenText.Click += new System.EventHandler(btnObdevanZNGenText_Click);
            btnObdevanZNGenDeuText.Click += new System.EventHandler(btnObdevanZNGenDeuText_Click);
            // new EventHandler and new System.EventHandler create the same delegate type. The
            // shorter form here and for btnObdevanPrice is only a spelling difference.
            btnObdevanZnPrice.Click += new EventHandler(btnObdevanZnPrice_Click);

            dgvMELUZN.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvMELUZN_CellDoubleClick);
            dgvMELUZN.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgvMELUZN_CellFormatting);
            dgvMELUZN.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvMELUZN_DataError);
            dgvMELUZN.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvMELUZN_MouseClick);
            // Unlike the MouseClick subscribed just above, CellMouseClick carries row and column
            // indexes and is raised only when the click hits a cell or header. It is not raised
            // for empty grid area.
            dgvMELUZN.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgvMELUZN_CellMouseClick);
            dgvMELUZN.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvMELUZN_EditingControlShowing);
            // Setting e.Cancel in this handler keeps the cell in edit mode and prevents the
            // current cell from moving. e.FormattedValue holds the entered value before it is
            // parsed.
            dgvMELUZN.CellValidating += new DataGridViewCellValidatingEventHandler(dgvMELUZN_CellValidating);
            // Scroll fires for both scroll bars and for each step of a drag.
            dgvMELUZN.Scroll += new System.Windows.Forms.ScrollEventHandler(dgvMELUZN_Scroll);
            // CellEnter fires each time a cell becomes current, whether by mouse, keyboard or code
            // that sets CurrentCell.
            dgvMELUZN.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(dgvMELUZN_CellEnter);
            // KeyPress carries only characters, not arrow or function keys. While a cell is being
            // edited, the characters go to the editing control instead.
            dgvMELUZN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(dgvMELUZN_KeyPress);
            // RowPostPaint runs after each visible row is painted, so it can draw over the
            // finished row.
            dgvMELUZN.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(dgvMELUZN_RowPostPaint);
            // As with dgvORELEMEXTRAMAT, setting e.Handled here makes the handler responsible for
            // drawing the whole cell.
            dgvMELUZN.CellPainting += new DataGridViewCellPaintingEventHandler(dgvMELUZN_CellPainting);
            // dgvMELUZN_CellEndEdit also runs when an edit is cancelled, and it runs after
            // dgvMELUZN_CellValidating has allowed the edit to end.
            dgvMELUZN.CellEndEdit += new DataGridViewCellEventHandler(dgvMELUZN_CellEndEdit);
            // RowLeave fires before the next row becomes current.
            dgvMELUZN.RowLeave += new DataGridViewCellEventHandler(dgvMELUZN_RowLeave);
            // If a column's SortMode is Automatic, the grid also sorts by that column itself, in
            // addition to raising this event.
            dgvMELUZN.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgvMELUZN_ColumnHeaderMouseClick);

            // The MELUAB group has delete and navigation buttons but no new, copy or save button
            // among the subscriptions here.
            btnDeleteMELUAB.Click += new System.EventHandler(btnDeleteMELUAB_Click);
            btnFirstMELUAB.Click += new System.EventHandler(btnFirstMELUAB_Click);
            btnPreviousMELUAB.Click += new System.EventHandler(btnPreviousMELUAB_Click);
            btnNextMELUAB.Click += new System.EventHandler(btnNextMELUAB_Click);
            btnLastMELUAB.Click += new System.EventHandler(btnLastMELUAB_Click);
            dgvMELUAB.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgvMELUAB_CellFormatting);
            dgvMELUAB.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvMELUAB_DataError);
            dgvMELUAB.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvMELUAB_CellDoubleClick);
            dgvMELUAB.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgvMELUAB_ColumnHeaderMouseClick);
            // dgvMELUAB_RowPostPaint draws after each visible row is finished, as on dgvMELUZN.
            dgvMELUAB.RowPostPaint += new DataGridViewRowPostPaintEventHandler(dgvMELUAB_RowPostPaint);
            // This tab control uses Selected, which passes the chosen page in its event args. The
            // other tab controls use SelectedIndexChanged.
            tabControlMELUAB.Selected += new TabControlEventHandler(tabControlMELUAB_Selected);
            // The confirm, mail, transfer and receive buttons each call one handler, with no
            // sender sharing.
            btnConfirmOrder.Click += new System.EventHandler(btnConfirmOrder_Click);
            btnMailPDF.Click += new System.EventHandler(btnMailPDF_Click);
            btnTransferToDN.Click += new System.EventHandler(btnTransferToDN_Click);
            btnReciveMnzOrder.Click += new System.EventHandler(btnReciveMnzOrder_Click);
            // CheckStateChanged fires on each transition of the check state, including changes
            // made in code.
            chbShowObdevanConf.CheckStateChanged += new System.EventHandler(chbShowObdevanConf_CheckStateChanged);
            btnObdevanOrderConfirmOrder.Click += new System.EventHandler(btnObdevanOrderConfirmOrder_Click);
            btnObdevanOrderMailPDF.Click += new System.EventHandler(btnObdevanOrderMailPDF_Click);
            btnObdevanOrderBackTo.Click += new System.EventHandler(btnObdevanOrderBackTo_Click);
            // The two find buttons are separate handlers, one per search kind.
            btnObdevanOrderFindByNumber.Click += new System.EventHandler(btnObdevanOrderFindByNumber_Click);
            btnObdevanOrderFindByAB.Click += new System.EventHandler(btnObdevanOrderFindByAB_Click);
            btnObdevanOrderTransferTalsaren.Click += new System.EventHandler(btnObdevanOrderTransferTalsaren_Click);
            btnObdevanOrderCreateCncDoors.Click += new System.EventHandler(btnObdevanOrderCreateCncDoors_Click);
            btnObdevanOrderCreateCncPodboj.Click += new System.EventHandler(btnObdevanOrderCreateCncPodboj_Click);
            btnObdevanOrderSaopMaterialno.Click += new System.EventHandler(btnObdevanOrderSaopMaterialno_Click);
            btnRoboTiskalnik.Click += new System.EventHandler(btnRoboTiskalnik_Click);
            btnObdevanDnVProizvodnjo.Click += new System.EventHandler(btnObdevanDnVProizvodnjo_Click);
            btnObdevanOrderNew.Click += new System.EventHandler(btnObdevanOrderNew_Click);
            btnObdevanOrderCopy.Click += new System.EventHandler(btnObdevanOrderCopy_Click);
            btnObdevanOrderSave.Click += new System.EventHandler(btnObdevanOrderSave_Click);
            btnObdevanOrderDelete.Click += new System.EventHandler(btnObdevanOrderDelete_Click);
            // As in the other groups, each navigation direction for this order list has its own
            // handler.
            btnObdevanOrderFirst.Click += new System.EventHandler(btnObdevanOrderFirst_Click);
            btnObdevanOrderPrevious.Click += new System.EventHandler(btnObdevanOrderPrevious_Click);
            btnObdevanOrderNext.Click += new System.EventHandler(btnObdevanOrderNext_Click);
            btnObdevanOrderLast.Click += new System.EventHandler(btnObdevanOrderLast_Click);
            // dgvMELUDN gets nearly the same grid events as dgvMELUZN. It has no CellEndEdit or
            // RowLeave handler.
            dgvMELUDN.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvMELUDN_DataError);
            dgvMELUDN.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvMELUDN_MouseClick);
            dgvMELUDN.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(dgvMELUDN_CellFormatting);
            dgvMELUDN.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvMELUDN_EditingControlShowing);
            // These three buttons sit between the dgvMELUDN grid events. Their position in this
            // list has no effect on when they run.
            btnObdevanGenText.Click += new System.EventHandler(btnObdevanGenText_Click);
            btnObdevanGenDeuText.Click += new System.EventHandler(btnObdevanGenDeuText_Click);
            btnObdevanPrice.Click += new EventHandler(btnObdevanPrice_Click);
            dgvMELUDN.CellValidating += new DataGridViewCellValidatingEventHandler(dgvMELUDN_CellValidating);
            dgvMELUDN.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgvMELUDN_CellMouseClick);
            dgvMELUDN.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvMELUDN_CellDoubleClick);
            dgvMELUDN.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(dgvMELUDN_CellEnter);
            // Scroll fires for both scroll bars and for each step of a drag, as it does for
            // dgvMELUZN.
            dgvMELUDN.Scroll += new System.Windows.Forms.ScrollEventHandler(dgvMELUDN_Scroll);
            dgvMELUDN.KeyPress += new System.Windows.Forms.KeyPressEventHandler(dgvMELUDN_KeyPress);
            dgvMELUDN.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(dgvMELUDN_RowPostPaint);
            dgvMELUDN.CellPainting += new DataGridViewCellPaintingEventHandler(dgvMELUDN_CellPainting);
            dgvMELUDN.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgvMELUDN_ColumnHeaderMouseClick);





            // dgvMELUODPREMA2 has no CellFormatting, CellValidating or CellEndEdit handler here.
            dgvMELUODPREMA2.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvMELUODPREMA2_KeyDown);
            dgvMELUODPREMA2.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(dgvMELUODPREMA2_DataError);
            dgvMELUODPREMA2.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(dgvMELUODPREMA2_CellDoubleClick);
            dgvMELUODPREMA2.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(dgvMELUODPREMA2_EditingControlShowing);
            dgvMELUODPREMA2.MouseClick += new System.Windows.Forms.MouseEventHandler(dgvMELUODPREMA2_MouseClick);
            dgvMELUODPREMA2.RowPostPaint += new DataGridViewRowPostPaintEventHandler(dgvMELUODPREMA2_RowPostPaint);
            dgvMELUODPREMA2.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(dgvMELUODPREMA2_ColumnHeaderMouseClick);
            // CheckStateChanged also fires when Checked or CheckState is set in code, so this
            // handler runs on changes made by the program.
            chbOdpremaSestava.CheckStateChanged += new System.EventHandler(chbOdpremaSestava_CheckStateChanged);
            // Both inner tab controls use SelectedIndexChanged, which also fires when the selected
            // page is changed in code.
            tabControlObdevan.SelectedIndexChanged += new System.EventHandler(tabControlObdevan_SelectedIndexChanged);
            tabControlObdevanDn.SelectedIndexChanged += new System.EventHandler(tabControlObdevanDn_SelectedIndexChanged);

            // Each assign-all button has its own handler, so the two grids it relates to are not
            // distinguished by sender.
            btnAssignAllORELEMEXTRAMAT.Click += new System.EventHandler(btnAssignAllORELEMEXTRAMAT_Click);
            btnAssignAllORELEMCNC.Click += new System.EventHandler(btnAssignAllORELEMCNC_Click);

            // Counter-clockwise and clockwise rotation have separate handlers, so neither handler
            // reads the sender for direction.
            btnRotateCCW.Click += new System.EventHandler(btnRotateCCW_Click);
            btnRotateCW.Click += new System.EventHandler(btnRotateCW_Click);

            // The four edge-material boxes share one handler, which must use the sender to know
            // which box changed. Validated fires only after validation of that box was not
            // cancelled.
            textOE_ER_MAT.Validated += new System.EventHandler(textBox_Validated);
            textOE_EB_MAT.Validated += new System.EventHandler(textBox_Validated);
            textOE_EL_MAT.Validated += new System.EventHandler(textBox_Validated);
            textOE_EF_MAT.Validated += new System.EventHandler(textBox_Validated);

            // The four edge-thickness boxes share one Leave handler. Leave fires whenever focus
            // moves away, even if the text did not change.
            textOE_EF_THK.Leave += new System.EventHandler(textOE_THK_Leave);
            textOE_EB_THK.Leave += new System.EventHandler(textOE_THK_Leave);
            textOE_EL_THK.Leave += new System.EventHandler(textOE_THK_Leave);
            textOE_ER_THK.Leave += new System.EventHandler(textOE_THK_Leave);

            // Without AllowDrop the form never raises DragEnter or DragDrop, so the two
            // subscriptions below would never fire.
            this.AllowDrop = true;
            // DragEnter sets which drop effects are accepted; DragDrop is raised only if that
            // effect is not None.
            DragEnter += new System.Windows.Forms.DragEventHandler(FormOrders_DragEnter);
            DragDrop += new System.Windows.Forms.DragEventHandler(FormOrders_DragDrop);

            // The three room-matrix buttons each call a separate handler.
            btnDrawRoommatrix.Click += new System.EventHandler(btnDrawRoommatrix_Click);
            btnRoommatrix.Click += new System.EventHandler(btnRoommatrix_Click);
            btnShowRoommatrix.Click += new System.EventHandler(btnShowRoommatrix_Click);

            // btnCalculateOrderMatValue and btnCopyPrt each call a separate handler.
            btnCalculateOrderMatValue.Click += new System.EventHandler(btnCalculateOrderMatValue_Click);
            btnCopyPrt.Click += new System.EventHandler(btnCopyPrt_Click);

            // DropDownClosed fires whenever the list closes, also when the user picked nothing or
            // the same item.
            cmbOE_PRODUCTION_TYPE.DropDownClosed += new System.EventHandler(cmbOE_PRODUCTION_TYPE_DropDownClosed);

            // The CAD file label gets hover and click behaviour only when Global.Raldalor is set;
            // otherwise it stays a plain label.
            if (Global.Raldalor)
            {
                // MouseEnter and MouseLeave come in pairs for each hover, so anything changed on
                // enter can be restored on leave.
                lblOR_CAD_FILEValue.MouseEnter += new System.EventHandler(lblOR_CAD_FILEValue_MouseEnter);
                lblOR_CAD_FILEValue.MouseLeave += new System.EventHandler(lblOR_CAD_FILEValue_MouseLeave);
                // MouseClick fires for any mouse button; e.Button tells the handler which button
                // it was.
                lblOR_CAD_FILEValue.MouseClick += new System.Windows.Forms.MouseEventHandler(lblOR_CAD_FILEValue_MouseClick);
            }

            // Down and Up for elements each have a handler, wired apart from the other element
            // buttons above.
            btnDownOrElements.Click += new System.EventHandler(btnDownOrElements_Click);
            btnUpOrElements.Click += new System.EventHandler(btnUpOrElements_Click);

            // EnabledChanged fires on each switch of Enabled, in either direction, for these three
            // save buttons.
            btnSaveOrPosition.EnabledChanged += new System.EventHandler(btnSaveOrPosition_EnabledChanged);
            btnSaveOrElements.EnabledChanged += new System.EventHandler(btnSaveOrElements_EnabledChanged);
            // The this. prefix here changes nothing; it names the same method as the unprefixed
            // handlers.
            btnSave.EnabledChanged += new System.EventHandler(this.btnSave_EnabledChanged);

            // The odprema buttons below each call a separate handler.
            btnNextObdevanOdprema.Click += new System.EventHandler(btnNextObdevanOdprema_Click);
            btnPreviousObdevanOdprema.Click += new System.EventHandler(btnPreviousObdevanOdprema_Click);
            btnVOdpremo.Click += new System.EventHandler(btnVOdpremo_Click);
            btnSAOPObdevanOdprema.Click += new System.EventHandler(btnSAOPObdevanOdprema_Click);
            btnChangeDateObdevanOdprema.Click += new System.EventHandler(btnChangeDateObdevanOdprema_Click);
            btnSaveObdevanOdprema2.Click += new System.EventHandler(btnSaveObdevanOdprema2_Click);
            btnPrintObdevanOdprema.Click += new System.EventHandler(btnPrintObdevanOdprema_Click);

            // The mail and change-date buttons and the two material buttons after them each call
            // one handler.
            btnObdevanAbMailPdf.Click += new System.EventHandler(btnObdevanAbMailPdf_Click);
            btnObdevanAbChangeDate.Click += new System.EventHandler(btnObdevanAbChangeDate_Click);
            btnMaterialPodbojObdevanOdprema.Click += new System.EventHandler(btnMaterialPodbojObdevanOdprema_Click);
            btnMaterialKrilaObdevanOdprema.Click += new System.EventHandler(btnMaterialKrilaObdevanOdprema_Click);

            // MouseDown fires when a button is pressed, before any Click, and for every mouse
            // button. e.Location is relative to picOeTexture.
            picOeTexture.MouseDown += new MouseEventHandler(picOeTexture_MouseDown);

            // All thirteen copy-info menu items share one handler, so that handler has to tell
            // them apart by the sender it receives.
            this.toolStripMenuItemGR.Click += new System.EventHandler(this.toolStripCopyInfoMenuItem_Click);
            this.toolStripMenuItemKV.Click += new System.EventHandler(this.toolStripCopyInfoMenuItem_Click);
            this.toolStripMenuItemKH.Click += new System.EventHandler(this.toolStripCopyInfoMenuItem_Click);
            this.toolStripMenuItemKL.Click += new System.EventHandler(this.toolStripCopyInfoMenuItem_Click);
            this.toolStripMenuItemKR.Click += new System.EventHandler(this.toolStripCopyInfoMenuItem_Click);
            this.toolStripMenuItemEdge.Click += new System.EventHandler(this.toolStripCopyInfoMenuItem_Click);
            this.toolStripMenuItemOV.Click += new System.EventHandler(this.toolStripCopyInfoMenuItem_Click);
            this.toolStripMenuItemOH.Click += new System.EventHandler(this.toolStripCopyInfoMenuItem_Click);
            this.toolStripMenuItemLV.Click += new System.EventHandler(this.toolStripCopyInfoMenuItem_Click);
            this.toolStripMenuItemLH.Click += new System.EventHandler(this.toolStripCopyInfoMenuItem_Click);
            this.toolStripMenuItemRemark.Click += new System.EventHandler(this.toolStripCopyInfoMenuItem_Click);
            this.toolStripMenuItemRemark2.Click += new System.EventHandler(this.toolStripCopyInfoMenuItem_Click);
            this.toolStripMenuItemRemark3.Click += new System.EventHandler(this.toolStripCopyInfoMenuItem_Click);

            // Opened and Closed bracket the menu's visible period; Closed is raised however the
            // menu is dismissed, with or without an item clicked.
            this.contextMenuStripCopyInfo.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.contextMenuStripCopyInfo_Closed);
            this.contextMenuStripCopyInfo.Opened += new System.EventHandler(this.contextMenuStripCopyInfo_Opened);

            // Each of these layout and material buttons has its own handler, unlike the shared
            // copy-info menu items above.
            btnOptiLayoutUp.Click        += new System.EventHandler(this.btnOptiLayoutUp_Click);
            btnOptiLayoutDown.Click      += new System.EventHandler(this.btnOptiLayoutDown_Click);
            btnRepeatLayout.Click        += new System.EventHandler(this.btnRepeatLayout_Click);
            btnOptiMaterialsUp.Click     += new System.EventHandler(this.btnOptiMaterialsUp_Click);
            btnOptiMaterialsRight.Click  += new System.EventHandler(this.btnOptiMaterialsRight_Click);
            btnOptiMaterialsPlus.Click   += new System.EventHandler(this.btnOptiMaterialsPlus_Click);
            btnOptiMaterialsMinus.Click  += new System.EventHandler(this.btnOptiMaterialsMinus_Click);
            btnOptiMaterialsLeft.Click   += new System.EventHandler(this.btnOptiMaterialsLeft_Click);
            btnOptiMaterialsDown.Click   += new System.EventHandler(this.btnOptiMaterialsDown_Click);

            // The chained assignment gives all eight optimizer nudge buttons the same touchScreen
            // value. It is read only here, so changing touchScreen later does not show or hide
            // them.
            btnOptiMaterialsUp.Visible = btnOptiMaterialsDown.Visible = btnOptiMaterialsRight.Visible = btnOptiMaterialsLeft.Visible = btnOptiMaterialsMinus.Visible = btnOptiMaterialsPlus.Visible = btnOptiLayoutDown.Visible = btnOptiLayoutUp.Visible = touchScreen;
            // Repeat-layout is visible only on a developer PC or when the MegaOPTIMIZER flag is
            // set; otherwise it stays hidden although its Click is wired.
            btnRepeatLayout.Visible = Global.DeveloperPC  || Global.MegaOPTIMIZER ;
            // These four buttons are wired after the Visible settings. Visible does not affect
            // subscriptions, so a hidden button keeps its handler.
            btnCncTemplate.Click += new EventHandler(btnCncTemplate_Click);
            btnImportWorkOrder.Click += new EventHandler(btnImportWorkOrder_Click);
            btnRefreshData.Click += new EventHandler(btnRefreshData_Click);
            // btnOnlineUpdate_Click runs on the UI thread like every handler here, so the form
            // waits until it returns or awaits.
            btnOnlineUpdate.Click += new EventHandler(btnOnlineUpdate_Click);
        }
    }
}
