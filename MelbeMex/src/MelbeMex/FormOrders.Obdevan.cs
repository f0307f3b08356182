/*
 * Connects the form's Obdevan controls to the shared obdevanOrders object. Most button, grid and
 * binding-source events pass the form itself to one of its methods, along with sender and the
 * event arguments where that method takes them. That object then does the work against this form's
 * controls. Record navigation calls the binding sources directly, and every grid's DataError
 * handler stops conversion errors from being thrown. The one helper here, AutoComplete, fills
 * suggestion lists for text cells in the collection and work order grids.
 */
using System;
using System.Windows.Forms;
using Obdevan;

namespace MelbeMex
{
    /// <summary>
    /// Handlers of the Obdevan pages (collections MELUZN, work orders MELUDN, confirmations
    /// MELUAB): they hand the work to obdevanOrders, which does it on this form.
    /// </summary>
    public partial class FormOrders
    {
        #region Collections (MELUZN)
        /// <summary>
        /// Each handler passes this because obdevanOrders is one object for every page, and it
        /// works on this form's grids, binding sources and fields.
        /// </summary>
        private void btnNewMELUZN_Click(object sender, EventArgs e) { obdevanOrders.NewObdevanZn(this); }
        private void btnCopyMELUZN_Click(object sender, EventArgs e) { obdevanOrders.CopyObdevanZn(this); }
        private void btnSaveMELUZN_Click(object sender, EventArgs e) { obdevanOrders.SaveObdevanZn(this); }
        private void btnDeleteMELUZN_Click(object sender, EventArgs e) { obdevanOrders.DeleteObdevanZn(this); }
        /// <summary>
        /// Navigation skips obdevanOrders. Moving the binding source raises its CurrentChanged
        /// event only when the position really changes, and that event is forwarded below, so
        /// updates for the new record still run. Clicking First while already on the first record
        /// raises nothing.
        /// </summary>
        private void btnFirstMELUZN_Click(object sender, EventArgs e) { mELUZNBindingSource.MoveFirst(); }
        private void btnPreviousMELUZN_Click(object sender, EventArgs e) { mELUZNBindingSource.MovePrevious(); }
        private void btnNextMELUZN_Click(object sender, EventArgs e) { mELUZNBindingSource.MoveNext(); }
        /// <summary>
        /// The two text buttons differ only in the ObdevanLanguage value they pass. The work order
        /// page repeats the pair with GenerateObdevanText.
        /// </summary>
        private void btnObdevanZNGenText_Click(object sender, EventArgs e) { obdevanOrders.GenerateObdevanZnText(this, ObdevanDnSloDeuDesc.ObdevanLanguage.slo); }
        private void btnObdevanZNGenDeuText_Click(object sender, EventArgs e) { obdevanOrders.GenerateObdevanZnText(this, ObdevanDnSloDeuDesc.ObdevanLanguage.deu); }
        /// <summary>
        /// One price method serves both pages, and the ObdevanTypes argument (MZN here, MDN on the
        /// work order page) tells it which page called.
        /// </summary>
        private void btnObdevanZnPrice_Click(object sender, EventArgs e) { obdevanOrders.CalculateMznMdnTimeAndMznMdnPriceGen(this, ObdevanOrders.ObdevanTypes.MZN); }
        private void btnConfirmOrder_Click(object sender, EventArgs e) { obdevanOrders.ConfirmOrderMZN(this); }
        private void btnMailPDF_Click(object sender, EventArgs e) { obdevanOrders.MailPDFMZN(this); }
        private void btnTransferToDN_Click(object sender, EventArgs e) { obdevanOrders.TransferFromMELUZNToMELUDN(this); }
        private void btnReciveMnzOrder_Click(object sender, EventArgs e) { obdevanOrders.ReciveMnzOrder(this); }
        private void dgvMELUZN_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { obdevanOrders.MELUZN_CellDoubleClick(this, sender, e); }
        /// <summary>
        /// Formatting for this grid goes to the shared CellFormating with a fixed third argument of
        /// 0, while the work order grid has its own MELUDN_CellFormatting.
        /// </summary>
        private void dgvMELUZN_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) { obdevanOrders.CellFormating(this, e, 0); }
        private void dgvMELUZN_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) { obdevanOrders.MELUZN_CellMouseClick(this, sender, e); }
        private void dgvMELUZN_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) { obdevanOrders.MELUZN_CellValidating(this, sender, e); }
        /// <summary>
        /// This handler, the RowLeave handler and the CurrentChanged handler are internal rather
        /// than private, so other code in the assembly can call them directly.
        /// </summary>
        internal void dgvMELUZN_CellEnter(object sender, DataGridViewCellEventArgs e) { obdevanOrders.MELUZN_CellEnter(this, sender, e); }
        private void dgvMELUZN_KeyPress(object sender, KeyPressEventArgs e) { obdevanOrders.MELUZN_KeyPress(this, sender, e); }
        private void dgvMELUZN_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) { obdevanOrders.dgvMELUZN_RowPostPaint(this, sender, e); }
        private void dgvMELUZN_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) { obdevanOrders.dgvMELUZN_CellPainting(this, sender, e); }
        private void dgvMELUZN_CellEndEdit(object sender, DataGridViewCellEventArgs e) { obdevanOrders.dgvMELUZN_CellEndEdit(this, sender, e); }
        internal void dgvMELUZN_RowLeave(object sender, DataGridViewCellEventArgs e) { obdevanOrders.dgvMELUZN_RowLeave(this, sender, e); }
        private void dgvMELUZN_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) { obdevanOrders.dgvMELUZN_ColumnHeaderMouseClick(this); }
        /// <summary>
        /// Scrolling and mouse clicks on the grid both call HideList, as the work order grid does.
        /// </summary>
        private void dgvMELUZN_Scroll(object sender, ScrollEventArgs e) { obdevanOrders.HideList(); }
        private void dgvMELUZN_MouseClick(object sender, MouseEventArgs e) { obdevanOrders.HideList(); }
        /// <summary>
        /// Because the event is handled, the grid does not show its default error dialog, and
        /// ThrowException set to false keeps a value that fails to convert or display from being
        /// thrown.
        /// </summary>
        private void dgvMELUZN_DataError(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; }
        /// <summary>
        /// The true flag tells AutoComplete to use the collection grid and FillAutoTextMzn.
        /// </summary>
        private void dgvMELUZN_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) { AutoComplete(e, true); }
        internal void mELUZNBindingSource_CurrentChanged(object sender, EventArgs e) { obdevanOrders.mELUZNBindingSource_CurrentChanged(this); }
        #endregion

        #region Work orders (MELUDN)
        /// <summary>
        /// The work order handlers follow the collection ones but call the Dn methods of
        /// obdevanOrders.
        /// </summary>
        private void btnObdevanOrderNew_Click(object sender, EventArgs e) { obdevanOrders.NewObdevanDn(this); }
        private void btnObdevanOrderCopy_Click(object sender, EventArgs e) { obdevanOrders.CopyObdevanDn(this); }
        private void btnObdevanOrderSave_Click(object sender, EventArgs e) { obdevanOrders.SaveObdevanDn(this); }
        private void btnObdevanOrderDelete_Click(object sender, EventArgs e) { obdevanOrders.DeleteObdevanDn(this); }
        private void btnObdevanOrderFirst_Click(object sender, EventArgs e) { mELUDNBindingSource.MoveFirst(); }
        private void btnObdevanOrderPrevious_Click(object sender, EventArgs e) { mELUDNBindingSource.MovePrevious(); }
        private void btnObdevanOrderNext_Click(object sender, EventArgs e) { mELUDNBindingSource.MoveNext(); }
        private void btnObdevanOrderLast_Click(object sender, EventArgs e) { mELUDNBindingSource.MoveLast(); }
        private void btnLastMELUDN_Click(object sender, EventArgs e) { mELUZNBindingSource.MoveLast(); }
        private void btnObdevanGenText_Click(object sender, EventArgs e) { obdevanOrders.GenerateObdevanText(this, ObdevanDnSloDeuDesc.ObdevanLanguage.slo); }
        private void btnObdevanGenDeuText_Click(object sender, EventArgs e) { obdevanOrders.GenerateObdevanText(this, ObdevanDnSloDeuDesc.ObdevanLanguage.deu); }
        private void btnObdevanPrice_Click(object sender, EventArgs e) { obdevanOrders.CalculateMznMdnTimeAndMznMdnPriceGen(this, ObdevanOrders.ObdevanTypes.MDN); }
        private void btnObdevanOrderConfirmOrder_Click(object sender, EventArgs e) { obdevanOrders.ObdevanOrderConfirmOrder(this); }
        private void btnObdevanOrderMailPDF_Click(object sender, EventArgs e) { obdevanOrders.ObdevanOrderMailPDF(this); }
        /// <summary>
        /// Sends the current work order back the other way, the counterpart of
        /// TransferFromMELUZNToMELUDN on the collection page.
        /// </summary>
        private void btnObdevanOrderBackTo_Click(object sender, EventArgs e) { obdevanOrders.TranfserFromMELUDNToMELUZN(this); }
        private void btnObdevanOrderFindByNumber_Click(object sender, EventArgs e) { obdevanOrders.ObdevanOrderDNFindByNumber(this); }
        private void btnObdevanOrderFindByAB_Click(object sender, EventArgs e) { obdevanOrders.ObdevanOrderDNFindByAB(this); }
        /// <summary>
        /// Unlike the other calls, VOdpremo is also given the dgvMELUDN grid explicitly, next to
        /// the form.
        /// </summary>
        private void btnObdevanDnVProizvodnjo_Click(object sender, EventArgs e) { obdevanOrders.VOdpremo(dgvMELUDN, this); }
        private void dgvMELUDN_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { obdevanOrders.MELUDN_CellDoubleClick(this, sender, e); }
        private void dgvMELUDN_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e) { obdevanOrders.MELUDN_CellFormatting(this, sender, e); }
        private void dgvMELUDN_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) { obdevanOrders.MELUDN_CellMouseClick(this, sender, e); }
        private void dgvMELUDN_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) { obdevanOrders.MELUDN_CellValidating(this, sender, e); }
        private void dgvMELUDN_CellEnter(object sender, DataGridViewCellEventArgs e) { obdevanOrders.MELUDN_CellEnter(this, sender, e); }
        private void dgvMELUDN_KeyPress(object sender, KeyPressEventArgs e) { obdevanOrders.MELUDN_KeyPress(this, sender, e); }
        private void dgvMELUDN_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) { obdevanOrders.dgvMELUDN_RowPostPaint(this, sender, e); }
        private void dgvMELUDN_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) { obdevanOrders.dgvMELUDN_CellPainting(this, sender, e); }
        private void dgvMELUDN_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) { obdevanOrders.dgvMELUDN_ColumnHeaderMouseClick(this); }
        private void dgvMELUDN_Scroll(object sender, ScrollEventArgs e) { obdevanOrders.HideList(); }
        private void dgvMELUDN_MouseClick(object sender, MouseEventArgs e) { obdevanOrders.HideList(); }
        private void dgvMELUDN_DataError(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; }
        /// <summary>
        /// The false flag makes AutoComplete read dgvMELUDN and fill through FillAutoTextMdn.
        /// </summary>
        private void dgvMELUDN_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) { AutoComplete(e, false); }
        private void mELUDNBindingSource_CurrentChanged(object sender, EventArgs e) { obdevanOrders.mELUDNBindingSource_CurrentChanged(this); }
        /// <summary>
        /// Tab changes on both Obdevan tab controls go to obdevanOrders. The confirmation checkbox
        /// further down calls the same tabControlObdevan handler, so toggling it repeats the work
        /// of a tab change.
        /// </summary>
        private void tabControlObdevan_SelectedIndexChanged(object sender, EventArgs e) { obdevanOrders.tabControlObdevan_SelectedIndexChanged(this); }
        private void tabControlObdevanDn_SelectedIndexChanged(object sender, EventArgs e) { obdevanOrders.tabControlObdevanDn_SelectedIndexChanged(this); }
        #endregion

        #region Confirmations (MELUAB)
        /// <summary>
        /// The confirmation page only deletes and navigates. It has no new, copy or save button.
        /// </summary>
        private void btnDeleteMELUAB_Click(object sender, EventArgs e) { obdevanOrders.DeleteObdevanAB(this); }
        private void btnFirstMELUAB_Click(object sender, EventArgs e) { mELUABBindingSource.MoveFirst(); }
        private void btnPreviousMELUAB_Click(object sender, EventArgs e) { mELUABBindingSource.MovePrevious(); }
        private void btnNextMELUAB_Click(object sender, EventArgs e) { mELUABBindingSource.MoveNext(); }
        private void btnLastMELUAB_Click(object sender, EventArgs e) { mELUABBindingSource.MoveLast(); }
        private void dgvMELUAB_CellDoubleClick(object sender, DataGridViewCellEventArgs e) { obdevanOrders.dgvMELUAB_CellDoubleClick(this, sender, e); }
        private void dgvMELUAB_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) { obdevanOrders.dgvMELUAB_ColumnHeaderMouseClick(this); }
        private void dgvMELUAB_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) { obdevanOrders.dgvMELUAB_RowPostPaint(this, sender, e); }
        private void dgvMELUAB_DataError(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; }
        /// <summary>
        /// Tab selection uses the Selected event, so TabControlEventArgs is passed on together with
        /// sender.
        /// </summary>
        private void tabControlMELUAB_Selected(object sender, TabControlEventArgs e) { obdevanOrders.tabControlMELUAB_Selected(this, sender, e); }
        #endregion

        #region Filter and exports
        /// <summary>
        /// Reuses the tab-change handler instead of a separate filter method, so whatever that
        /// handler does for the selected tab runs again with the new checkbox state.
        /// </summary>
        private void chbShowObdevanConf_CheckStateChanged(object sender, EventArgs e) { obdevanOrders.tabControlObdevan_SelectedIndexChanged(this); }

        // Stand-ins: the exports to the CNC machines, the accounting program, the robot printer and
        // the other program are not in the project and their formats can't be worked out from
        // here, so each tells the user that nothing is written.
        private void btnObdevanOrderTransferTalsaren_Click(object sender, EventArgs e) { MessageBox.Show("Talsaren: transfer not available, nothing transferred"); }
        /// <summary>
        /// Each message reads its folder from the static ObdevanOrders.Settings at click time, so
        /// the user sees the path currently configured.
        /// </summary>
        private void btnObdevanOrderCreateCncDoors_Click(object sender, EventArgs e) { MessageBox.Show("CNC doors: program format not available, no file written to " + ObdevanOrders.Settings.PathCnc); }
        private void btnObdevanOrderCreateCncPodboj_Click(object sender, EventArgs e) { MessageBox.Show("CNC frames: program format not available, no file written to " + ObdevanOrders.Settings.PathCncPodboji); }
        private void btnObdevanOrderSaopMaterialno_Click(object sender, EventArgs e) { MessageBox.Show("SAOP: export format not available, no file written to " + ObdevanOrders.Settings.PathSaopFak); }
        private void btnRoboTiskalnik_Click(object sender, EventArgs e) { MessageBox.Show("Robot printer: format not available, no file written to " + ObdevanOrders.Settings.PathRoboTiskalnik); }
        #endregion

        /// <summary>
        /// Offers the values already used in the column while a collection (mzn) or work order
        /// cell is edited.
        /// </summary>
        private void AutoComplete(DataGridViewEditingControlShowingEventArgs e, bool mzn)
        {
            // The as cast gives null for editing controls that are not a TextBox, such as combo
            // box cells, and the method then leaves that control unchanged.
            var text = e.Control as TextBox;
            // The flag must match the grid that raised the event, because CurrentCell is read from
            // the grid chosen here.
            var grid = mzn ? dgvMELUZN : dgvMELUDN;
            if (text == null || grid.CurrentCell == null)
                return;
            // DataPropertyName is the bound field name. It is empty for unbound columns, which
            // then fall through to the early return below.
            string name = grid.Columns[grid.CurrentCell.ColumnIndex].DataPropertyName;
            // Only the dimension and position columns have lists.
            string field = name.Length > 4 ? name.Substring(4) : string.Empty;
            // The test is an exact, case-sensitive match against the five suffixes. Any other
            // column keeps the TextBox as it is.
            if (field != "SIR" && field != "VIS" && field != "DEB" && field != "KLJPOS" && field != "NASPOL")
                return;
            // A new collection is built each time editing starts, so the suggestions reflect the
            // values present when the cell opens. The fill methods get the full column name,
            // prefix included.
            var collection = new AutoCompleteStringCollection();
            if (mzn)
                obdevanOrders.FillAutoTextMzn(this, collection, name);
            else
                obdevanOrders.FillAutoTextMdn(this, collection, name);
            // The list is attached only after it is filled, and AutoCompleteSource must be
            // CustomSource for the TextBox to draw suggestions from this collection rather than a
            // built-in source.
            text.AutoCompleteCustomSource = collection;
            text.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            text.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }
    }
}
