/*
 * Wires the order-element editing controls to their handlers and implements the lookup-button
 * handlers for material, edge, surface and variant boxes, plus the CNC-parameter double-click
 * editors. Each lookup handler opens a picker (showPage, ShowPageFB or FormLookup), which returns
 * a key and a thickness by ref. The result is written both into the text box and into the matching
 * cell of the dgvORELEMENTS row under the current cell. The handler then enables btnSaveOrElements
 * and recalculates element thickness through GetElemThk. EventForText adds handlers with +=, so
 * calling it a second time would subscribe every handler twice and each event would then run its
 * handler twice.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace MelbeMex {
    public partial class FormOrders : Form{

		#region Event Handlers
		/// <summary>
		/// Subscribes all handlers for this part of the form. Enter and Leave handlers are grouped
		/// by edge side, so the ET, COR_OD and MON_OD boxes of a side behave like that side's MAT
		/// box on Enter. Several Leave events end up with more than one handler. For multicast
		/// events, handlers run in the order they were added here.
		/// </summary>
		private void EventForText() {
            // Lookup buttons on twelve boxes. Each Click goes to its own handler, which opens a
            // picker and writes the chosen value back into the box.
            this.textOE_VAR_B.Button.Click += new EventHandler(this.OE_VAR_BTextBox_Click);
            this.textOE_MAT1_KEY.Button.Click += new EventHandler(this.OE_MAT1_KEYTextBox_Click);
            this.textOE_MAT2_KEY.Button.Click += new EventHandler(this.OE_MAT2_KEYTextBox_Click);
            this.textOE_EF_MAT.Button.Click += new EventHandler(this.OE_EF_MATTextBox_Click);
            this.textOE_EB_MAT.Button.Click += new EventHandler(this.OE_EB_MATTextBox_Click);
            this.textOE_EL_MAT.Button.Click += new EventHandler(this.OE_EL_MATTextBox_Click);
            this.textOE_ER_MAT.Button.Click += new EventHandler(this.OE_ER_MATTextBox_Click);
            this.textOE_SUR_F2.Button.Click += new EventHandler(this.OE_SUR_F2TextBox_Click);
            this.textOE_SUR_B.Button.Click += new EventHandler(this.OE_SUR_BTextBox_Click);
            this.textOE_SUR_B2.Button.Click += new EventHandler(this.OE_SUR_B2TextBox_Click);
            this.textOE_VAR_F.Button.Click += new EventHandler(this.OE_VAR_FTextBox_Click);
            this.textOE_SUR_F.Button.Click += new EventHandler(this.OE_SUR_FTextBox_Click);
            // Keyboard handling is attached only to these eight boxes. MAT2_KEY, SUR_B, VAR_B and
            // SUR_B2 have no KeyDown subscription here and are reached only through their lookup
            // button.
            this.textOE_MAT1_KEY.KeyDown += new KeyEventHandler(this.textOE_MAT1_KEY_KeyDown);
            this.textOE_EF_MAT.KeyDown += new KeyEventHandler(this.textOE_EF_MAT_KeyDown);
            this.textOE_EB_MAT.KeyDown += new KeyEventHandler(this.textOE_EB_MAT_KeyDown);
            this.textOE_EL_MAT.KeyDown += new KeyEventHandler(this.textOE_EL_MAT_KeyDown);
            this.textOE_ER_MAT.KeyDown += new KeyEventHandler(this.textOE_ER_MAT_KeyDown);
            this.textOE_SUR_F.KeyDown += new KeyEventHandler(this.textOE_SUR_F_KeyDown);
            this.textOE_VAR_F.KeyDown += new KeyEventHandler(this.textOE_VAR_F_KeyDown);
            this.textOE_SUR_F2.KeyDown += new KeyEventHandler(this.textOE_SUR_F2_KeyDown);
            // Only the two main material keys get their own Leave handler. The second key's Leave
            // is wired even though it has no KeyDown.
            this.textOE_MAT1_KEY.Leave += new EventHandler(this.TextOE_MAT1_KEY_Leave);
            this.textOE_MAT2_KEY.Leave += new EventHandler(this.TextOE_MAT2_KEY_Leave);
            // Enter sharing per side: EF_MAT, EF_ET, COR_OD_WF and MON_OD_WF all run
            // textOE_EF_MAT_Enter. EB pairs with WB, EL with LL, and ER with LR in the same way.
            // Changing one of these handlers affects all four boxes of its side.
            this.textOE_EF_MAT.Enter += new EventHandler(this.textOE_EF_MAT_Enter);
            this.textOE_EB_MAT.Enter += new EventHandler(this.textOE_EB_MAT_Enter);
            this.textOE_EL_MAT.Enter += new EventHandler(this.textOE_EL_MAT_Enter);
            this.textOE_ER_MAT.Enter += new EventHandler(this.textOE_ER_MAT_Enter);
            this.textOE_EF_ET.Enter += new EventHandler(this.textOE_EF_MAT_Enter);
            this.textOE_EB_ET.Enter += new EventHandler(this.textOE_EB_MAT_Enter);
            this.textOE_EL_ET.Enter += new EventHandler(this.textOE_EL_MAT_Enter);
            this.textOE_ER_ET.Enter += new EventHandler(this.textOE_ER_MAT_Enter);
            this.textOE_COR_OD_WF.Enter += new EventHandler(this.textOE_EF_MAT_Enter);
            this.textOE_COR_OD_WB.Enter += new EventHandler(this.textOE_EB_MAT_Enter);
            this.textOE_COR_OD_LL.Enter += new EventHandler(this.textOE_EL_MAT_Enter);
            this.textOE_COR_OD_LR.Enter += new EventHandler(this.textOE_ER_MAT_Enter);
            this.textOE_MON_OD_WF.Enter += new EventHandler(this.textOE_EF_MAT_Enter);
            this.textOE_MON_OD_WB.Enter += new EventHandler(this.textOE_EB_MAT_Enter);
            this.textOE_MON_OD_LL.Enter += new EventHandler(this.textOE_EL_MAT_Enter);
            this.textOE_MON_OD_LR.Enter += new EventHandler(this.textOE_ER_MAT_Enter);
            // The four MAT boxes get side-specific Leave handlers. Their ET, COR_OD and MON_OD
            // companions all share textDeleteEdge_Leave instead.
            this.textOE_EF_MAT.Leave += new EventHandler(this.textOE_EF_MAT_Leave);
            this.textOE_EB_MAT.Leave += new EventHandler(this.textOE_EB_MAT_Leave);
            this.textOE_EL_MAT.Leave += new EventHandler(this.textOE_EL_MAT_Leave);
            this.textOE_ER_MAT.Leave += new EventHandler(this.textOE_ER_MAT_Leave);
            this.textOE_EF_ET.Leave += new EventHandler(this.textDeleteEdge_Leave);
            this.textOE_EB_ET.Leave += new EventHandler(this.textDeleteEdge_Leave);
            this.textOE_EL_ET.Leave += new EventHandler(this.textDeleteEdge_Leave);
            this.textOE_ER_ET.Leave += new EventHandler(this.textDeleteEdge_Leave);
            this.textOE_COR_OD_WF.Leave += new EventHandler(this.textDeleteEdge_Leave);
            this.textOE_COR_OD_WB.Leave += new EventHandler(this.textDeleteEdge_Leave);
            this.textOE_COR_OD_LL.Leave += new EventHandler(this.textDeleteEdge_Leave);
            this.textOE_COR_OD_LR.Leave += new EventHandler(this.textDeleteEdge_Leave);
            this.textOE_MON_OD_WF.Leave += new EventHandler(this.textDeleteEdge_Leave);
            this.textOE_MON_OD_WB.Leave += new EventHandler(this.textDeleteEdge_Leave);
            this.textOE_MON_OD_LL.Leave += new EventHandler(this.textDeleteEdge_Leave);
            this.textOE_MON_OD_LR.Leave += new EventHandler(this.textDeleteEdge_Leave);
            // Any change to quantity, thickness, surface or variant boxes re-runs the thickness
            // calculation when focus leaves the box. The two checkboxes further down feed the same
            // handler on Click.
            this.textOE_MAT1_QTY.Leave += new EventHandler(this.LeaveForCalculateThick);
            this.textOE_MAT2_QTY.Leave += new EventHandler(this.LeaveForCalculateThick);
            this.textOE_MAT1_THK.Leave += new EventHandler(this.LeaveForCalculateThick);
            this.textOE_MAT2_THK.Leave += new EventHandler(this.LeaveForCalculateThick);
            this.textOE_SUR_F.Leave += new EventHandler(this.LeaveForCalculateThick);
            this.textOE_SUR_B.Leave += new EventHandler(this.LeaveForCalculateThick);
            this.textOE_VAR_F.Leave += new EventHandler(this.LeaveForCalculateThick);
            this.textOE_VAR_B.Leave += new EventHandler(this.LeaveForCalculateThick);
            this.textOE_SUR_F2.Leave += new EventHandler(this.LeaveForCalculateThick);
            this.textOE_SUR_B2.Leave += new EventHandler(this.LeaveForCalculateThick);
            this.textOE_SUR_F.Enter += new EventHandler(this.textOE_SUR_F_Enter);
            this.textOE_SUR_B.Enter += new EventHandler(this.textOE_SUR_B_Enter);
            this.textOE_VAR_F.Enter += new EventHandler(this.textOE_VAR_F_Enter);
            this.textOE_VAR_B.Enter += new EventHandler(this.textOE_VAR_B_Enter);
            // Delivery and invoice number and date boxes react to MouseDown rather than Click.
            this.textOP_NR_DELIVERY.MouseDown += new MouseEventHandler(this.textOP_NR_DELIVERY_MouseDown);
            this.textOP_DATE_DELIVERY.MouseDown += new MouseEventHandler(this.textOP_DATE_DELIVERY_MouseDown);
            this.textOP_NR_INVOICE.MouseDown += new MouseEventHandler(this.textOP_NR_INVOICE_MouseDown);
            this.textOP_DATE_INVOICE.MouseDown += new MouseEventHandler(this.textOP_DATE_INVOICE_MouseDown);
            // Validated fires only after validation of the customer box succeeds. The contact
            // combo's DropDown handler runs each time the list is opened.
            this.textOR_CUST.Validated += new EventHandler(this.oR_CUSTTextBox_Validated);
            this.cmbOR_CUST_CONT.DropDown += new EventHandler(this.cmbOR_CUST_CONT_DropDown);
            // Toggling either checkbox recalculates thickness immediately, using the same handler
            // as the text boxes' Leave.
            this.chbOE_USE_SF.Click += new EventHandler(this.LeaveForCalculateThick);
            this.chbOE_USE_SB.Click += new EventHandler(this.LeaveForCalculateThick);
            this.txtOR_PROJECT.Leave += new EventHandler(this.txtOR_PROJECT_Leave);
            this.textMZN_CNC_PAR.MouseDoubleClick += new MouseEventHandler(this.textMZN_CNC_PAR_MouseDoubleClick);
            this.textMDN_CNC_PAR.MouseDoubleClick += new MouseEventHandler(this.textMDN_CNC_PAR_MouseDoubleClick);
            // One context-menu instance, created with the AssignAll item, is shared by every
            // control below, including the two grids. Its handlers therefore serve whichever
            // control opened it.
            VellavikContextMenuStrip vellavikContextMenuStrip = new VellavikContextMenuStrip(this, VellavikContextMenuStrip.MenuItem.AssignAll);
            this.textOE_MAT1_KEY.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_MAT2_KEY.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_MAT1_QTY.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_MAT2_QTY.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_EF_MAT.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_EB_MAT.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_EL_MAT.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_ER_MAT.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_SUR_F.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_SUR_B.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_VAR_F.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_VAR_B.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_COR_OD_LL.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_COR_OD_LR.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_COR_OD_WF.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_COR_OD_WB.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_COR_OD_T.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_MON_OD_LL.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_MON_OD_LR.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_MON_OD_WF.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_MON_OD_WB.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_REMARK.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_CNC_PROG.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_CNC_PROG2.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_BLOK_ID.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_BLOK_ELEM_ID.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_REMARK2.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_REMARK3.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_BOX.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_BOX2.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_CNC_PROG3.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_CNC_PROG4.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_PLAN.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_OVER_QTY.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_SUR_F2.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_SUR_B2.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_CNCLIST.ContextMenuStrip = vellavikContextMenuStrip;
            this.chbOE_CNC.ContextMenuStrip = vellavikContextMenuStrip;
            this.chbOE_SAW.ContextMenuStrip = vellavikContextMenuStrip;
            this.cmbOE_PRODUCTION_TYPE.ContextMenuStrip = vellavikContextMenuStrip;
            this.chbOE_DEF_TEXTURE.ContextMenuStrip = vellavikContextMenuStrip;
            this.chbOE_MUL_WITH_POSQTY.ContextMenuStrip = vellavikContextMenuStrip;
            this.chbOE_DIRLINE.ContextMenuStrip = vellavikContextMenuStrip;
            this.chbOE_CHANGESIDES.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_PIC_FILE.ContextMenuStrip = vellavikContextMenuStrip;
            this.textOE_PIC_FILE2.ContextMenuStrip = vellavikContextMenuStrip;
            this.dgvORELEMEXTRAMAT.ContextMenuStrip = vellavikContextMenuStrip;
            this.dgvORELEMCNC.ContextMenuStrip = vellavikContextMenuStrip;
            // GotFocus also fires for programmatic focus changes, not only for a user click.
            this.textOE_PIC_FILE.GotFocus += new EventHandler(this.textOE_PIC_FILE_GotFocus);
            this.textOE_PIC_FILE2.GotFocus += new EventHandler(this.textOE_PIC_FILE2_GotFocus);
            // Filter and search boxes react on KeyUp, so their handlers see the text after the
            // keystroke has been applied.
            this.txtMznStNaroc.KeyUp += new KeyEventHandler(this.txtMznStNaroc_KeyUp);
            this.txtMdnStNaroc.KeyUp += new KeyEventHandler(this.txtMdnStNaroc_KeyUp);
            this.txtMZN_AB_KEYFilter.KeyUp += new KeyEventHandler(this.txtMZN_AB_KEYFilter_KeyUp);
            this.txtMDN_AB_KEYFilter.KeyUp += new KeyEventHandler(this.txtMDN_AB_KEYFilter_KeyUp);
            this.textObdevanABFindByAB.KeyUp += new KeyEventHandler(this.textObdevanABFindByAB_KeyUp);
            this.textObdevanABFindByDelovniNalog.KeyUp += new KeyEventHandler(this.textObdevanABFindByDelovniNalog_KeyUp);
            this.textObdevanABFindByStevilkaNarocila.KeyUp += new KeyEventHandler(this.textObdevanABFindByStevilkaNarocila_KeyUp);
            // COR_OD and MON_OD boxes already got textDeleteEdge_Leave above, so on Leave that
            // handler runs first and LeaveTxtNadmere second. COR_OD_T is the exception: it gets
            // only LeaveTxtNadmere, since it appears in neither earlier Enter or Leave list.
            this.textOE_MON_OD_WB.Leave += new EventHandler(this.LeaveTxtNadmere);
            this.textOE_MON_OD_WF.Leave += new EventHandler(this.LeaveTxtNadmere);
            this.textOE_MON_OD_LR.Leave += new EventHandler(this.LeaveTxtNadmere);
            this.textOE_MON_OD_LL.Leave += new EventHandler(this.LeaveTxtNadmere);
            this.textOE_COR_OD_WB.Leave += new EventHandler(this.LeaveTxtNadmere);
            this.textOE_COR_OD_WF.Leave += new EventHandler(this.LeaveTxtNadmere);
            this.textOE_COR_OD_LR.Leave += new EventHandler(this.LeaveTxtNadmere);
            this.textOE_COR_OD_T.Leave += new EventHandler(this.LeaveTxtNadmere);
            this.textOE_COR_OD_LL.Leave += new EventHandler(this.LeaveTxtNadmere);
            // All six element checkboxes share a single Click handler, which has to tell them
            // apart by sender if it needs to.
            this.chbOE_SAW.Click += new EventHandler(this.chb_Click);
            this.chbOE_CNC.Click += new EventHandler(this.chb_Click);
            this.chbOE_DEF_TEXTURE.Click += new EventHandler(this.chb_Click);
            this.chbOE_MUL_WITH_POSQTY.Click += new EventHandler(this.chb_Click);
            this.chbOE_DIRLINE.Click += new EventHandler(this.chb_Click);
            this.chbOE_CHANGESIDES.Click += new EventHandler(this.chb_Click);
            // Remark, box and position-description boxes share one double-click handler. The
            // handler works on whichever box raised the event.
            this.textOE_REMARK.MouseDoubleClick += new MouseEventHandler(this.textOE_REMARK_MouseDoubleClick);
            this.textOE_REMARK2.MouseDoubleClick += new MouseEventHandler(this.textOE_REMARK_MouseDoubleClick);
            this.textOE_REMARK3.MouseDoubleClick += new MouseEventHandler(this.textOE_REMARK_MouseDoubleClick);
            this.textOE_BOX.MouseDoubleClick += new MouseEventHandler(this.textOE_REMARK_MouseDoubleClick);
            this.textOE_BOX2.MouseDoubleClick += new MouseEventHandler(this.textOE_REMARK_MouseDoubleClick);
            this.textOP_POS_DESC.MouseDoubleClick += new MouseEventHandler(this.textOE_REMARK_MouseDoubleClick);
        }

        /// <summary>
        /// Edits the MZN_CNC_PAR value of the current MELUZN row through the CNC parameter dialog.
        /// Nothing happens when obdevanOrders is null or the binding source has no current row.
        /// </summary>
        private void textMZN_CNC_PAR_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (this.obdevanOrders != null) {
                // Casting a null Current yields null rather than throwing, so the following check
                // catches an empty binding source.
                DataRowView currentRow = (DataRowView)this.mELUZNBindingSource.Current;
                if (currentRow == null)
                    return;
                // A null result leaves the box and the row unchanged. The caller gets no
                // indication of why the dialog returned nothing.
                ObdevanCncPar obdevanCncPar = this.obdevanOrders.ShowObdevanCncPar(sender);
                if (obdevanCncPar != null) {
                    // The dialog result is formatted once through ToString, and that same text is
                    // stored in the row. The box and the MZN_CNC_PAR column therefore hold
                    // identical strings.
                    this.textMZN_CNC_PAR.Text = obdevanCncPar.ToString();
                    currentRow["MZN_CNC_PAR"] = this.textMZN_CNC_PAR.Text;
                }
                // EndEdit and enabling the save button also run when the dialog returned null, so
                // a cancelled dialog still enables saving.
                this.mELUZNBindingSource.EndEdit();
                this.btnSaveMELUZN.Enabled = true;
            }
        }

        /// <summary>
        /// Same flow as the MZN handler, but for the MELUDN binding source, the MDN_CNC_PAR column
        /// and the btnObdevanOrderSave button.
        /// </summary>
        private void textMDN_CNC_PAR_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (this.obdevanOrders != null) {
                DataRowView currentRow = (DataRowView)this.mELUDNBindingSource.Current;
                if (currentRow == null)
                    return;
                // sender is passed through so the dialog can work with the box that raised the
                // double-click.
                ObdevanCncPar obdevanCncPar = this.obdevanOrders.ShowObdevanCncPar(sender);
                if (obdevanCncPar != null) {
                    this.textMDN_CNC_PAR.Text = obdevanCncPar.ToString();
                    currentRow["MDN_CNC_PAR"] = this.textMDN_CNC_PAR.Text;
                }
                // As in the MZN handler, the edit is committed and saving is enabled even when no
                // parameter was chosen.
                this.mELUDNBindingSource.EndEdit();
                this.btnObdevanOrderSave.Enabled = true;
            }
        }

        /// <summary>
        /// Unlike the other handlers in this file, this one is public. showPage fills description
        /// and matThick by ref, and matThick is not used afterwards. An empty description leaves
        /// both the box and the grid cell untouched. The grid write indexes
        /// dgvORELEMENTS.CurrentCell, so a current cell must exist or the access throws.
        /// </summary>
        public void OE_VAR_BTextBox_Click(object sender, EventArgs e) {
            string description = string.Empty;
            string matThick = string.Empty;
            this.showPage(this.textOE_VAR_B.Text, this.textOE_VAR_B, ref description, ref matThick);
            if (!string.IsNullOrEmpty(description)) {
                this.textOE_VAR_B.Text = description;
                this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_VAR_B"].Value = description;
            }
            // Focus first, then move the caret to the end of the possibly replaced text.
            this.textOE_VAR_B.Focus();
            this.textOE_VAR_B.SelectionStart = this.textOE_VAR_B.Text.Length;
            // These steps run whether or not a value was chosen. Save is enabled, pending edits
            // are committed through EndEdit, and only after that is GetElemThk called.
            this.btnSaveOrElements.Enabled = true;
            this.oRELEMENTSBindingSource.EndEdit();
            this.GetElemThk();
        }

/// <summary>
/// Same flow as the VAR_B handler, targeting textOE_VAR_F and the OE_VAR_F column.
/// </summary>
private void OE_VAR_FTextBox_Click(object sender, EventArgs e) {
            string description = string.Empty;
            string matThick = string.Empty;
            this.showPage(this.textOE_VAR_F.Text, this.textOE_VAR_F, ref description, ref matThick);
            if (!string.IsNullOrEmpty(description)) {
                this.textOE_VAR_F.Text = description;
                this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_VAR_F"].Value = description;
            }
            this.textOE_VAR_F.Focus();
            this.textOE_VAR_F.SelectionStart = this.textOE_VAR_F.Text.Length;
            this.btnSaveOrElements.Enabled = true;
            this.oRELEMENTSBindingSource.EndEdit();
            this.GetElemThk();
        }

        /// <summary>
        /// Same flow as the VAR handlers, targeting textOE_SUR_B2 and the OE_SUR_B2 column.
        /// </summary>
        private void OE_SUR_B2TextBox_Click(object sender, EventArgs e) {
            string description = string.Empty;
            string matThick = string.Empty;
            this.showPage(this.textOE_SUR_B2.Text, this.textOE_SUR_B2, ref description, ref matThick);
            if (!string.IsNullOrEmpty(description)) {
                this.textOE_SUR_B2.Text = description;
                this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_SUR_B2"].Value = description;
            }
            this.textOE_SUR_B2.Focus();
            this.textOE_SUR_B2.SelectionStart = this.textOE_SUR_B2.Text.Length;
            this.btnSaveOrElements.Enabled = true;
            this.oRELEMENTSBindingSource.EndEdit();
            this.GetElemThk();
        }

        /// <summary>
        /// Unlike the other surface and variant handlers here, this one opens its picker through
        /// ShowPageFB rather than showPage. It then writes the result the same way, into
        /// textOE_SUR_B and the OE_SUR_B column.
        /// </summary>
        private void OE_SUR_BTextBox_Click(object sender, EventArgs e) {
            string description = string.Empty;
            string matThick = string.Empty;
            this.ShowPageFB(this.textOE_SUR_B.Text, this.textOE_SUR_B, ref description, ref matThick);
            if (!string.IsNullOrEmpty(description)) {
                this.textOE_SUR_B.Text = description;
                this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_SUR_B"].Value = description;
            }
            this.textOE_SUR_B.Focus();
            this.textOE_SUR_B.SelectionStart = this.textOE_SUR_B.Text.Length;
            this.btnSaveOrElements.Enabled = true;
            this.oRELEMENTSBindingSource.EndEdit();
            this.GetElemThk();
        }

        /// <summary>
        /// Same showPage flow, targeting textOE_SUR_F2 and the OE_SUR_F2 column.
        /// </summary>
        private void OE_SUR_F2TextBox_Click(object sender, EventArgs e) {
            string description = string.Empty;
            string matThick = string.Empty;
            this.showPage(this.textOE_SUR_F2.Text, this.textOE_SUR_F2, ref description, ref matThick);
            if (!string.IsNullOrEmpty(description)) {
                this.textOE_SUR_F2.Text = description;
                this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_SUR_F2"].Value = description;
            }
            this.textOE_SUR_F2.Focus();
            this.textOE_SUR_F2.SelectionStart = this.textOE_SUR_F2.Text.Length;
            this.btnSaveOrElements.Enabled = true;
            this.oRELEMENTSBindingSource.EndEdit();
            this.GetElemThk();
        }

        /// <summary>
        /// Edge-material click for the ER side. Unlike the surface handlers, the write-back is done
        /// by OE_ER_MAT2, which also stores the thickness the picker returned.
        /// </summary>
        private void OE_ER_MATTextBox_Click(object sender, EventArgs e) {
            string description = string.Empty;
            string matThick = string.Empty;
            this.showPage(this.textOE_ER_MAT.Text, this.textOE_ER_MAT, ref description, ref matThick);
            this.OE_ER_MAT2(description, matThick);
            this.textOE_ER_MAT.Focus();
            this.textOE_ER_MAT.SelectionStart = this.textOE_ER_MAT.Text.Length;
            this.btnSaveOrElements.Enabled = true;
            this.oRELEMENTSBindingSource.EndEdit();
            this.GetElemThk();
        }

        /// <summary>
        /// Applies a chosen edge material to the ER side. The key and thickness go into the boxes
        /// and the grid row, the edge picture is redrawn, and the thickness and RIB boxes are
        /// unlocked only for material measured in M3. An empty key returns at once, leaving text,
        /// cells and ReadOnly flags as they were.
        /// </summary>
        private void OE_ER_MAT2(string keyValue, string matThick) {
            if (string.IsNullOrEmpty(keyValue))
                return;
            this.textOE_ER_MAT.Text = keyValue;
            this.textOE_ER_THK.Text = matThick;
            this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_ER_MAT"].Value = keyValue;
            this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_ER_THK"].Value = matThick;
            // The picture is refreshed after both cells are written, using the binding source's
            // current row and the "OE" column prefix.
            this.panelEdgeAll1.RefreshPicture((DataRowView)this.oRELEMENTSBindingSource.Current, "OE");
            // The unit is looked up from the text just assigned. Only an exact "M3" makes THK and
            // RIB editable, while OE_MAT2_KEY2 also accepts "KM3". Any other unit locks both
            // boxes, even though the picker's thickness was just placed in THK.
            if (MATERIALS.GetWUn(this.textOE_ER_MAT.Text) == "M3") {
                this.textOE_ER_THK.ReadOnly = false;
                this.textOE_ER_RIB.ReadOnly = false;
            } else {
                this.textOE_ER_THK.ReadOnly = true;
                this.textOE_ER_RIB.ReadOnly = true;
            }
        }

        /// <summary>
        /// EL-side edge-material click, the same flow as ER with OE_EL_MAT2 as the write-back.
        /// </summary>
        private void OE_EL_MATTextBox_Click(object sender, EventArgs e) {
            string description = string.Empty;
            string matThick = string.Empty;
            this.showPage(this.textOE_EL_MAT.Text, this.textOE_EL_MAT, ref description, ref matThick);
            this.OE_EL_MAT2(description, matThick);
            this.textOE_EL_MAT.Focus();
            this.textOE_EL_MAT.SelectionStart = this.textOE_EL_MAT.Text.Length;
            this.btnSaveOrElements.Enabled = true;
            this.oRELEMENTSBindingSource.EndEdit();
            this.GetElemThk();
        }

        /// <summary>
        /// Same rules as OE_ER_MAT2 for the EL columns and boxes. Empty keys are ignored, and THK
        /// and RIB are editable only for "M3" material.
        /// </summary>
        private void OE_EL_MAT2(string keyValue, string matThick) {
            if (string.IsNullOrEmpty(keyValue))
                return;
            this.textOE_EL_MAT.Text = keyValue;
            this.textOE_EL_THK.Text = matThick;
            this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_MAT"].Value = keyValue;
            this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EL_THK"].Value = matThick;
            this.panelEdgeAll1.RefreshPicture((DataRowView)this.oRELEMENTSBindingSource.Current, "OE");
            if (MATERIALS.GetWUn(this.textOE_EL_MAT.Text) == "M3") {
                this.textOE_EL_THK.ReadOnly = false;
                this.textOE_EL_RIB.ReadOnly = false;
            } else {
                this.textOE_EL_THK.ReadOnly = true;
                this.textOE_EL_RIB.ReadOnly = true;
            }
        }

        /// <summary>
        /// EB-side edge-material click, the same flow as ER with OE_EB_MAT2 as the write-back.
        /// </summary>
        private void OE_EB_MATTextBox_Click(object sender, EventArgs e) {
            string description = string.Empty;
            string matThick = string.Empty;
            this.showPage(this.textOE_EB_MAT.Text, this.textOE_EB_MAT, ref description, ref matThick);
            this.OE_EB_MAT2(description, matThick);
            this.textOE_EB_MAT.Focus();
            this.textOE_EB_MAT.SelectionStart = this.textOE_EB_MAT.Text.Length;
            this.btnSaveOrElements.Enabled = true;
            this.oRELEMENTSBindingSource.EndEdit();
            this.GetElemThk();
        }

        /// <summary>
        /// Same rules as OE_ER_MAT2, applied to the EB key, thickness, picture and RIB box.
        /// </summary>
        private void OE_EB_MAT2(string keyValue, string matThick) {
            if (string.IsNullOrEmpty(keyValue))
                return;
            this.textOE_EB_MAT.Text = keyValue;
            this.textOE_EB_THK.Text = matThick;
            this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EB_MAT"].Value = keyValue;
            this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EB_THK"].Value = matThick;
            this.panelEdgeAll1.RefreshPicture((DataRowView)this.oRELEMENTSBindingSource.Current, "OE");
            if (MATERIALS.GetWUn(this.textOE_EB_MAT.Text) == "M3") {
                this.textOE_EB_THK.ReadOnly = false;
                this.textOE_EB_RIB.ReadOnly = false;
            } else {
                this.textOE_EB_THK.ReadOnly = true;
                this.textOE_EB_RIB.ReadOnly = true;
            }
        }

        /// <summary>
        /// EF-side edge-material click, the same flow as ER with OE_EF_MAT2 as the write-back.
        /// </summary>
        private void OE_EF_MATTextBox_Click(object sender, EventArgs e) {
            string description = string.Empty;
            string matThick = string.Empty;
            this.showPage(this.textOE_EF_MAT.Text, this.textOE_EF_MAT, ref description, ref matThick);
            this.OE_EF_MAT2(description, matThick);
            this.textOE_EF_MAT.Focus();
            this.textOE_EF_MAT.SelectionStart = this.textOE_EF_MAT.Text.Length;
            this.btnSaveOrElements.Enabled = true;
            this.oRELEMENTSBindingSource.EndEdit();
            this.GetElemThk();
        }

        /// <summary>
        /// Same rules as OE_ER_MAT2, applied to the EF key, thickness, picture and RIB box.
        /// </summary>
        private void OE_EF_MAT2(string keyValue, string matThick) {
            if (string.IsNullOrEmpty(keyValue))
                return;
            this.textOE_EF_MAT.Text = keyValue;
            this.textOE_EF_THK.Text = matThick;
            this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EF_MAT"].Value = keyValue;
            this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_EF_THK"].Value = matThick;
            this.panelEdgeAll1.RefreshPicture((DataRowView)this.oRELEMENTSBindingSource.Current, "OE");
            if (MATERIALS.GetWUn(this.textOE_EF_MAT.Text) == "M3") {
                this.textOE_EF_THK.ReadOnly = false;
                this.textOE_EF_RIB.ReadOnly = false;
            } else {
                this.textOE_EF_THK.ReadOnly = true;
                this.textOE_EF_RIB.ReadOnly = true;
            }
        }

        /// <summary>
        /// Second-material click. It follows the edge pattern and additionally calls
        /// EnabledDisableGridFields last, after thickness has been recalculated.
        /// </summary>
        private void OE_MAT2_KEYTextBox_Click(object sender, EventArgs e) {
            string description = string.Empty;
            string matThick = string.Empty;
            this.showPage(this.textOE_MAT2_KEY.Text, this.textOE_MAT2_KEY, ref description, ref matThick);
            this.OE_MAT2_KEY2(description, matThick);
            this.textOE_MAT2_KEY.Focus();
            this.textOE_MAT2_KEY.SelectionStart = this.textOE_MAT2_KEY.Text.Length;
            this.btnSaveOrElements.Enabled = true;
            this.oRELEMENTSBindingSource.EndEdit();
            this.GetElemThk();
            this.EnabledDisableGridFields();
        }

        /// <summary>
        /// Stores the second material key and decides who owns its thickness. For a volume unit
        /// ("M3" or "KM3"), the typed thickness is kept and left editable. For any other unit, the
        /// picker's thickness overwrites box and cell, and the box is locked. Example: a key whose
        /// unit is "KM3" gives volumeUnit true, so THK is not touched and ReadOnly becomes false.
        /// An empty key returns before ReadOnly is changed.
        /// </summary>
        private void OE_MAT2_KEY2(string keyValue, string matThick) {
            if (string.IsNullOrEmpty(keyValue))
                return;
            this.textOE_MAT2_KEY.Text = keyValue;
            this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT2_KEY"].Value = keyValue;
            string wun = MATERIALS.GetWUn(keyValue);
            bool volumeUnit = wun == "M3" || wun == "KM3";
            if (!volumeUnit) {
                this.textOE_MAT2_THK.Text = matThick;
                this.dgvORELEMENTS.Rows[this.dgvORELEMENTS.CurrentCell.RowIndex].Cells["OE_MAT2_THK"].Value = matThick;
            }
            // Set on every non-empty key, so switching from a volume material to another unit
            // locks a thickness box that was editable before.
            this.textOE_MAT2_THK.ReadOnly = !volumeUnit;
        }

        /// <summary>
        /// First-material click. It opens FormLookup directly instead of going through showPage,
        /// and stores the current box text in CellValue2.Value2 before the dialog opens. Unlike the
        /// other lookup handlers here, it does not call oRELEMENTSBindingSource.EndEdit itself.
        /// </summary>
        private void OE_MAT1_KEYTextBox_Click(object sender, EventArgs e) {
            string keyValue = string.Empty;
            string matThick = string.Empty;
            CellValue2.Value2 = this.textOE_MAT1_KEY.Text;
            // The dialog is disposed at the end of the using block, so every result property is
            // read inside it.
            using (FormLookup formLookup1 = new FormLookup(LookupTypes.LookupMaterials)) {
                // LookUpSettings is assigned only when the box is empty. A box that already holds
                // a key leaves it unset.
                if (string.IsNullOrEmpty(this.textOE_MAT1_KEY.Text))
                  formLookup1.LookUpSettings = "textOE_MAT1_KEY";
                if (formLookup1.ShowDialog() == DialogResult.OK) {
                    keyValue = formLookup1.KeyValue;
                    matThick = formLookup1.MatThick;
                    // On OK, the description and the secondary key go to SetValueOrElements under
                    // the MAT_DESC1 and MAT_KEY2 names before the main key is applied.
                    this.SetValueOrElements("MAT_DESC1", formLookup1.Description);
                    this.SetValueOrElements("MAT_KEY2", formLookup1.KeyValue2);
                }
            }
            // Runs even when the dialog was cancelled. In that case keyValue and matThick are
            // still empty strings.
            this.OE_MAT1_KEY2(keyValue, matThick);
            this.textOE_MAT1_KEY.Focus();
            this.textOE_MAT1_KEY.SelectionStart = this.textOE_MAT1_KEY.Text.Length;
            this.btnSaveOrElements.Enabled = true;
            this.GetElemThk();
            this.EnabledDisableGridFields();
        }
        #endregion

    }
}
