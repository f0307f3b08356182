/*
 * Keeps the orders form in step with its two tab controls: each tab change reloads the data the
 * new page shows, resets which toolbar buttons are visible or enabled, and re-wires grid
 * validation handlers. On the offer page inside the CAD host, a placeholder order is given a real
 * key, either from document numbering or typed by the user, and the ORDERS row is renamed in the
 * database with the CAD file path and optionally the work leader; then the bound tables are
 * reloaded around the new key. The order grid position is kept in posucLookup1Datagird.pos11 so it
 * can be restored across tab changes, and SetPos and SetTabElements set it from a key. The Load
 * and Shown handlers select the element matching a CAD id, write back a measured distance,
 * translate labels, attach binding-source events and shrink the optimizer layout on short forms.
 */
using FirebirdSql.Data.FirebirdClient;
using AlsaZo;
using static AlsaZo.Megacad;
using Microsoft.VisualBasic;
using VelraLin;
using VelraLin.LanguageSupport;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace MelbeMex
{
    public partial class FormOrders : Form
    {
        /// <summary>
        /// Selects the order by key, shows the key and loads its extra data, then moves tabControl2
        /// to its second page and tabControl1 to its third. The tab handler is also called
        /// directly, because setting SelectedIndex to the value it already has raises no change
        /// event, so the per-tab loading would otherwise be skipped.
        /// </summary>
        public void SetTabElements(string value)
        {
            SetPos(value);
            textOR_KEY.Text = value;
            FillAdditionDataOrders();

            tabControl2.SelectedIndex = 1;
            tabControl1.SelectedIndex = 2;

            // pos11 was set by SetPos from the matching grid row; the lookup's own binding source
            // is moved to that same index.
            this.ucLookup1.BindingSource.Position = FormOrders.posucLookup1Datagird.pos11;
            tabControl1_SelectedIndexChanged(null, null);

        }

        /// <summary>
        /// Loops until the user cancels or enters a key not yet present in ORDERS.OR_KEY. The input
        /// length is capped at the column's maximum length, which is read again on every pass.
        /// Because OR_KEY is passed by reference, a rejected key stays prefilled for the next
        /// attempt. The text comes back as typed, so the caller must trim and upper-case it.
        /// </summary>
        private static DialogResult AskForNewOrderKey(ref string OR_KEY)
        {
            int maxLen;
            DialogResult result;
            while (true)
            {
                maxLen = TABLE.GetMaxFieldLenInTable("ORDERS", "OR_KEY");

                result = InputBox.Show(null, LangSupp.Data.LoadString("Msg.OfferKey", "Vnos ponudbe"), LangSupp.Data.LoadString("Msg.OfferInput", "Vnesite vrednost ponudbe"), ref OR_KEY, false, maxLen);

                // The existence check uses the trimmed upper-case form, so " ab1 " is tested as
                // "AB1"; a cancel leaves the loop without any check.
                if ((result != DialogResult.OK) || !Data.RecordExists("ORDERS", "OR_KEY", OR_KEY.Trim().ToUpper()))
                {
                    break;
                }
                MessageBoxes.ShowInfo(string.Format(LangSupp.Data.LoadString("Msg.ExistOrderNewRecrod", "Ponudba s šifro {0} že obstaja!"), OR_KEY.ToUpper()));
            }
            return result;
        }

        /// <summary>
        /// Renames the order from oldKey to newKey and stores the CAD file path in a single
        /// parameterized UPDATE on its own connection. A null workLeader picks the shorter
        /// statement, which leaves OR_WORK_LEADER unchanged. The affected row count is not read, so
        /// if no row has oldKey nothing changes and no error follows.
        /// </summary>
        private static void UpdateOrderKey(string newKey, string workLeader, string cadFile, string oldKey)
        {
            string sql = workLeader != null
                ? "UPDATE ORDERS SET OR_KEY = @newKey, OR_WORK_LEADER = @workLeader, OR_CAD_FILE = @cadFile WHERE OR_KEY = @oldKey"
                : "UPDATE ORDERS SET OR_KEY = @newKey, OR_CAD_FILE = @cadFile WHERE OR_KEY = @oldKey";

            using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
            {
                conn.Open();

                using (FbCommand cmd = new FbCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@newKey", newKey);
                    if (workLeader != null)
                    {
                        cmd.Parameters.AddWithValue("@workLeader", workLeader);
                    }
                    cmd.Parameters.AddWithValue("@cadFile", cadFile);
                    cmd.Parameters.AddWithValue("@oldKey", oldKey);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Every call first resets the shared buttons to their defaults and stores the order
        /// position, then branches on the selected page. A SystemException from any branch is shown
        /// in a message box, and the wait cursor is always restored.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Pending window messages are processed before the wait cursor is set and the slow
                // loading starts.
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                btnNew.Enabled = btnCopy.Enabled = btnDelete.Enabled = true;
                this.btnNumberingElements.Visible = false; // Ne bomo elemente oštevilčevali iz ponudbe
                this.btnDeleteInfo.Visible = false;
                this.btnLoadDefault.Visible = false;
                this.btnGetEntity.Visible = false;
                this.btnShowElement.Visible = false;
                this.btnCopyInfo.Visible = false;

                // The order position is recorded before any branch can move it; the offer branch
                // puts it back and SetTabElements reads it.
                posucLookup1Datagird.pos11 = this.oRDERSBindingSource.Position;

                this.btnCopy.Enabled = false;
                this.btnDelete.Visible = false;

                if (this.tabControl1.SelectedTab == this.tabPonDelNalog)
                {
                    btnCopy.Enabled = true;
                    btnDelete.Visible = true;

                    this.oRDERSBindingSource.Position = posucLookup1Datagird.pos11;

                    if (Global.Params.InMegaCAD)
                    {
                        tabControl2.SelectedIndex = 1;

                        // Only the placeholder order returned by GetDummyOrKey is given a real
                        // key; an order that already has a real key skips this block.
                        if (OrderNo == GetDummyOrKey())
                        {
                            string generatedKey;
                            //vnos šifre v ponudbo
                            generatedKey = SettingsData.GetNextDocNr(SettingsData.DocNumberTypes.Offer);
                            DialogResult result = DialogResult.OK;
                            // An empty result from document numbering means no automatic number is
                            // available, so the user must type one. A cancel leaves the
                            // placeholder order as it was, with nothing written.
                            if (generatedKey == String.Empty)
                            {
                                result = AskForNewOrderKey(ref generatedKey);
                                if (result == DialogResult.OK)
                                {
                                    generatedKey = generatedKey.Trim().ToUpper();
                                }
                            }

                            if (result == DialogResult.OK)
                            {
                                Call.MegaCMD("PrtSave");
                                Global.CorrectCurrentCulture();
                                string CadFile = Call.GetCurrentFile();
                                // Without a current CAD file the user is sent to the elements
                                // page; no number is used up and the order row is not touched.
                                if (String.IsNullOrEmpty(CadFile))
                                {
                                    tabControl1.SelectedTab = tabElementi;
                                }
                                else
                                {
                                    // The offer counter advances only once a file path is known,
                                    // and it advances whether the key came from numbering or was
                                    // typed by hand.
                                    SettingsData.IncreaseDocNr(SettingsData.DocNumberTypes.Offer);

                                    //zapišimo še v drug file CAD in user
                                    string User = WORKERS.GetKey(Global.SettingsMTpro.User);

                                    // The label shows a path with a single quote as it is.
                                    if (!String.IsNullOrEmpty(CadFile) && CadFile.Contains("'") && !CadFile.Contains("''"))
                                    {
                                        lblOR_CAD_FILEValue.Text = CadFile;
                                    }

                                    // When the logged-in user maps to a worker key, that worker
                                    // becomes the work leader in both the form and the database;
                                    // otherwise null is passed so the stored leader is kept.
                                    if (!String.IsNullOrEmpty(User))
                                    {
                                        textOR_WORK_LEADER.Text = User;
                                        oR_WORK_LEADERTextBoxName.Text = Global.SettingsMTpro.User;

                                        // The value goes in as a parameter, so it is stored as
                                        // the real path.
                                        UpdateOrderKey(generatedKey, textOR_WORK_LEADER.Text, CadFile, GetDummyOrKey());
                                    }
                                    else
                                    {
                                        UpdateOrderKey(generatedKey, null, CadFile, GetDummyOrKey());
                                    }


                                    // The new key is spread to the labels, OrderNo and Global.Mgt.
                                    // OrderNo must already hold it before the position and element
                                    // tables are filled by key below.
                                    lblOR_KEYvalue.Text = generatedKey;

                                    //generatedKey pass to dialog
                                    textOR_KEY.Text = generatedKey;
                                    OrderNo = generatedKey;
                                    Global.Mgt.Offer = generatedKey;
                                    Global.Mgt.OfferDate = DateTime.Today;

                                    textOR_DATE_OFF.Text = DateTime.Now.ToString("dd.MM.yyyy");


                                    // The order list is reloaded so the renamed row exists in the
                                    // lookup grid before SetPos looks for it by its trimmed
                                    // upper-case key.
                                    LoadOrders("", "", "");

                                    this.oRPOSITIONSTableAdapter.FillByOrKey(this.dataSet1.ORPOSITIONS, OrderNo);
                                    this.oRELEMENTSTableAdapter.FillOrderKey(this.dataSet1.ORELEMENTS, OrderNo);

                                    LoadORELEMEXTRAMAT();

                                    SetPos(generatedKey.Trim().ToUpper());


                                    this.lblOR_KEYvalue.Visible = true;
                                    this.btnOrderMaterials.Enabled = true;

                                    // The offer key, offer date and upper-case company name set
                                    // here are persisted together by Save(true).
                                    Global.Mgt.CompanyName = COMPANY.GetName().ToUpper();
                                    Global.Mgt.Save(true);
                                }
                            }
                        }
                    }
                    // Extra order data is loaded for every tabControl2 page except the selection
                    // page tabIzbor.
                    if(tabControl2.SelectedTab != this.tabIzbor)
                    {
                        FillAdditionDataOrders();
                    }
                }
                else if (this.tabControl1.SelectedTab == this.tabPozicije)
                {
                    // Unsaved element edits are written first when their save button is enabled,
                    // and only then is the positions table refilled.
                    VisibleRoommatrix();
                    if (this.btnSaveOrElements.Enabled)
                    {
                        SaveOrElements(true);
                    }

                    FillOrPositions();
                    // Removing before adding keeps exactly one validation subscription, however
                    // often this page is opened.
                    dgvORPOSITIONS.CellValidating -= dgvORPOSITIONS_CellValidating;
                    dgvORPOSITIONS.CellValidating += dgvORPOSITIONS_CellValidating;
                }
                else if (this.tabControl1.SelectedTab == this.tabElementi)
                {
                    TabElementiSelect();


                }
                else if (this.tabControl1.SelectedTab == this.tabMegaOPTIMIZER)
                {
                    FillOptimizerData();

                }
                else if (this.tabControl1.SelectedTab == this.tabPageZbirnikNarocil)
                {
                    // The CurrentChanged handler is detached while MELUZN is refilled and the time
                    // and price values are reset and recalculated, and it is attached again after
                    // the labels are set.
                    this.mELUZNBindingSource.CurrentChanged -= new EventHandler(this.mELUZNBindingSource_CurrentChanged);
                    this.mELUZNTableAdapter.Fill(this.dataSet1.MELUZN);
                    
                    obdevanOrders.ResetTimePriceZN(this);
                    
                    DataRowView r = (DataRowView)mELUZNBindingSource.Current;
                    if (r == null)
                        return;
                    
                    // DBNull converts to an empty string, so only rows with stored description
                    // bytes are decoded, as UTF-8.
                    if (!String.IsNullOrEmpty(r["MZN_DESC"].ToString()))
                    {
                        byte[] info = (byte[])r["MZN_DESC"];
                        textMZN_DESC.Text = System.Text.Encoding.UTF8.GetString(info, 0, info.Length);
                    }
                    DataRowView od = (DataRowView)oRDERSBindingSource.Current;
                    if (od == null)
                        return;

                    obdevanOrders.CalculateTimePriceZN(this, r, od);
                    


                    // A zero time or price shows as blank. A price is parsed with StrToFloatCC and
                    // formatted as N2, so a value such as 1234.5 displays with group separators
                    // and two decimals in the current culture.
                    this.label30.Text = r["MZN_TIME"].ToString() == "0" ? "" : r["MZN_TIME"].ToString();
                    this.label29.Text = r["MZN_PRICE_GEN"].ToString() == "0" ? "" : MtConvert.StrToFloatCC(r["MZN_PRICE_GEN"].ToString()).ToString("N2");
                    obdevanOrders.SetDataGridObdevanZnColor(this);

                    // The receive button is shown only while chbShowObdevanConf is checked.
                    this.btnReciveMnzOrder.Visible = chbShowObdevanConf.Checked;
                    this.SetFilterMzn("");

                    this.mELUZNBindingSource.CurrentChanged += new EventHandler(this.mELUZNBindingSource_CurrentChanged);
                }
                else if (this.tabControl1.SelectedTab == this.tabPagePotrditveNarocil)
                {
                    // The adapter's select is replaced with a query that adds per-confirmation
                    // columns: the order count from MELUZN, or from MELUDN when MELUZN has none;
                    // the first work-order key; a comma-separated list of distinct dispatch dates
                    // written as day.month.year without zero padding; the count of dispatch
                    // positions; and the count of those with MOD_FAKTURA equal to 1, where null
                    // counts as 0. Rows are listed with the highest MAB_KEY first.
                    mELUABTableAdapter.Adapter.SelectCommand.CommandText =
                    @"SELECT " +
                    @"  ab.MAB_KEY as MAB_KEY, " +
                    @"  ab.MAB_CUST as MAB_CUST, " +
                    @"  ab.MAB_DATE as MAB_DATE, " +
                    @"  ab.MAB_DATE_DEL as MAB_DATE_DEL, " +
                    @"  ab.MAB_DATE_PAY as MAB_DATE_PAY, " +
                    @"  ab.MAB_PREVOZ as MAB_PREVOZ, " +
                    @"  ab.MAB_MONTAZA as MAB_MONTAZA, " +
                    @"  ab.MAB_TEXT as MAB_TEXT, " +
                    @"  CASE " +
                    @"  when(select first 1 MZN_ST_NAROC from meluzn where mzn_ab_key = ab.MAB_KEY) is null then " +
                    @"  (select first 1 MDN_ST_NAROC from meludn where mdn_ab_key = ab.MAB_KEY)  " +
                    @"   else " +
                    @"  (select first 1 MZN_ST_NAROC from meluzn where mzn_ab_key = ab.MAB_KEY) end MDN_ST_NAROC, " +
                    @"  (select first 1 MDN_OR_KEY from meludn where mdn_ab_key = ab.MAB_KEY) as MDN_OR_KEY , " +
                    @"(select list(distinct((extract(day from MOD_DATE_ODPREMA_P) || '.' || extract(month from MOD_DATE_ODPREMA_P) || '.' || extract(year from MOD_DATE_ODPREMA_P))), ', ') " +
                    @" from MELUODPREMA2 inner join meludn on MELUODPREMA2.MOD_OR_KEY = meludn.MDN_OR_KEY " +
                    @" and MELUODPREMA2.MOD_POS_KEY = meludn.MDN_POS_KEY and MELUODPREMA2.MOD_PODBOJ = meludn.MDN_PODBOJ " +
                    @" where mdn_ab_key = ab.MAB_KEY) as MOD_DATE_ODPREMA_P " +
                    @" , " +
                    @" (select count(*) " +
                    @"   from MELUODPREMA2 inner join meludn on MELUODPREMA2.MOD_OR_KEY = meludn.MDN_OR_KEY " +
                    @" and MELUODPREMA2.MOD_POS_KEY = meludn.MDN_POS_KEY and MELUODPREMA2.MOD_PODBOJ = meludn.MDN_PODBOJ " +
                    @" where mdn_ab_key = ab.MAB_KEY) " +
                    @" as ST_POZICIJ " +
                    @" , " +
                    @" (select count(*) " +
                    @"   from MELUODPREMA2 inner join meludn on MELUODPREMA2.MOD_OR_KEY = meludn.MDN_OR_KEY " +
                    @" and MELUODPREMA2.MOD_POS_KEY = meludn.MDN_POS_KEY and MELUODPREMA2.MOD_PODBOJ = meludn.MDN_PODBOJ " +
                    @" where mdn_ab_key = ab.MAB_KEY and COALESCE (MELUODPREMA2.MOD_FAKTURA, 0) = 1 ) as ST_FAKTUR " +
                    @" FROM " +
                    @"   MELUAB ab " +
                    @" ORDER BY " +
                    @"   ab.MAB_KEY DESC ";

                    this.mELUABTableAdapter.Fill(this.dataSet1.MELUAB);

                    // The Selected handler is detached so clearing and re-adding pages does not
                    // fire it. One page is then created per distinct year of MAB_DATE, newest
                    // first, with the four-digit year used as both key and caption.
                    tabControlMELUAB.Selected -= this.tabControlMELUAB_Selected;
                    this.tabControlMELUAB.TabPages.Clear();
                    using (FbConnection conn = new FbConnection(Global.DB.ConnectionString))
                    {
                        conn.Open();

                        using (FbCommand msda = new FbCommand("SELECT DISTINCT LPAD(EXTRACT(YEAR FROM MAB_DATE), 4, '0') FROM MELUAB ORDER BY 1 DESC", conn))
                        {
                            using (FbDataReader dr = msda.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    tabControlMELUAB.TabPages.Add(dr[0].ToString(), dr[0].ToString());
                                }
                                dr.Close();
                            }
                        }
                    }
                    tabControlMELUAB.Selected += this.tabControlMELUAB_Selected;

                    obdevanOrders.SetDataGridObdevanABColor2(this.dgvMELUAB);
                }

                // The Obdevan list box, when it exists, is hidden after any page change that
                // completes without error.
                if (Global.Obdevan)
                {
                    if (obdevanOrders.listBox != null)
                    {
                        obdevanOrders.listBox.Visible = false;
                    }
                }
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }


        /// <summary>
        /// The element key comes from the current order row, or from textOR_KEY only when there is
        /// no current row; a current row with an empty OR_KEY leaves the key empty. After loading
        /// and rebinding, all six element buttons are shown inside the CAD host. Outside it, only
        /// numbering and load-default are shown. With MegaOPTIMIZER set, those two are hidden in
        /// both cases.
        /// </summary>
        private void TabElementiSelect()
        {
            string key = string.Empty;
            DataRowView r = (DataRowView)oRDERSBindingSource.Current;

            if (r != null)
            {
                if (!String.IsNullOrEmpty(r["OR_KEY"].ToString()))
                {
                    key = r["OR_KEY"].ToString();
                }
            }
            else
            {
                key = textOR_KEY.Text;
            }

            LoadOrElementsData(key);

            TestFillOrElements();
            if (Global.Params.InMegaCAD)
            {
                btnNumberingElements.Visible = true;
                this.btnDeleteInfo.Visible = true;
                this.btnLoadDefault.Visible = true;
                this.btnGetEntity.Visible = true;
                this.btnShowElement.Visible = true;
                this.btnCopyInfo.Visible = true;

            }
            else
            {
                btnNumberingElements.Visible = true;
                this.btnDeleteInfo.Visible = false;
                this.btnLoadDefault.Visible = true;
                this.btnGetEntity.Visible = false;
                this.btnShowElement.Visible = false;
                this.btnCopyInfo.Visible = false;
            }

            if (Global.MegaOPTIMIZER)
            {
                btnNumberingElements.Visible = false;
                this.btnLoadDefault.Visible = false;
            }
            // With no current element the edge panel is reset to its default values.
            DataRowView r2 = (DataRowView)oRELEMENTSBindingSource.Current;
            if (r2 == null)
            {
                panelEdgeAll1.SetDefaultValue();
            }
            EnabledDisableGridFields();

            dgvORELEMEXTRAMAT.CellValidating -= dgvORELEMEXTRAMAT_CellValidating;
            dgvORELEMEXTRAMAT.CellValidating += dgvORELEMEXTRAMAT_CellValidating;
        }
        /// <summary>
        /// The grid is unbound and its headers hidden while the filter is cleared and the table
        /// refilled, then it is rebound after the sort is set. ClearBeforeFill makes the adapter
        /// empty ORELEMENTS first, so repeated visits do not pile up rows.
        /// </summary>
        private void TestFillOrElements()
        {
            dgvORELEMENTS.ColumnHeadersVisible = false;
            dgvORELEMENTS.DataSource = null;
            oRELEMENTSBindingSource.Filter = null;

            oRELEMENTSTableAdapter.ClearBeforeFill = true;

            FillOrElements();


            // Elements are ordered by position key, then index, then element id.
            oRELEMENTSBindingSource.Sort = "OE_POS_KEY, OE_IDX, OE_EL_ID ASC";

            dgvORELEMENTS.DataSource = oRELEMENTSBindingSource;
            OrElementsBindingNavigator.BindingSource = oRELEMENTSBindingSource;
            dgvORELEMENTS.MultiSelect = true;

            dgvORELEMENTS.ColumnHeadersVisible = true;

            // Element change events are attached after the rebinding, so the refill itself does
            // not raise them.
            EventChangeForOrElements(true);
        }
        /// <summary>
        /// Does nothing when no order is current; otherwise loads the current order's positions
        /// sorted by OP_POS_KEY and binds the navigator to them.
        /// </summary>
        private void FillOrPositions()
        {
            DataRowView r = (DataRowView)oRDERSBindingSource.Current;
            if (r == null)
                return;


            dgvORPOSITIONS.ColumnHeadersVisible = false;
            oRPOSITIONSTableAdapter.FillByOrKey(dataSet1.ORPOSITIONS, r["OR_KEY"].ToString());

            oRPOSITIONSBindingSource.Sort = "OP_POS_KEY ASC";

            OrPositionsbindingNavigator.BindingSource = oRPOSITIONSBindingSource;

            dgvORPOSITIONS.ColumnHeadersVisible = true;

            EventChangeForOrPositions();
        }

        /// <summary>
        /// Follows the same pattern as the first tab handler: it resets buttons, loads extra order
        /// data except on tabIzbor, and then handles the work-order and dispatch pages.
        /// </summary>
        private void tabControl2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                btnNew.Enabled = btnCopy.Enabled = btnDelete.Enabled = true;
                if(tabControl2.SelectedTab != this.tabIzbor)
                {
                    FillAdditionDataOrders();
                }



                if (this.tabControl2.SelectedTab == this.tabPageDelovniNalog)
                {


                    // Time and price are reset before the early returns, so with no current work
                    // order or order they stay reset.
                    obdevanOrders.ResetTimePriceDN(this);

                    DataRowView r = (DataRowView)mELUDNBindingSource.Current;
                    if (r == null)
                        return;
                    DataRowView od = (DataRowView)oRDERSBindingSource.Current;
                    if (od == null)
                        return;
                    obdevanOrders.CalculateTimePriceDN(this, r, od);
                    
                    // As on the collective-order page, a zero shows as blank and a price shows as
                    // N2.
                    this.label26.Text = r["MDN_TIME"].ToString() == "0" ? "" : r["MDN_TIME"].ToString();
                    this.label17.Text = r["MDN_PRICE_GEN"].ToString() == "0" ? "" : MtConvert.StrToFloatCC(r["MDN_PRICE_GEN"].ToString()).ToString("N2");

                    tabControlObdevanDn.SelectedIndex = 0;
                    btnObdevanOrderNew.Enabled = false;
                    btnObdevanOrderCopy.Enabled = false;
                    obdevanOrders.SetDataGridObdevanDnColor2(this.dgvMELUDN);
                }
                else if (this.tabControl2.SelectedTab == this.tabPageOdpreme)
                {
                    this.ExtractDate(DateTime.Now);
                    obdevanOrders.FillObdevanOdprema2(this);

                    // New, copy and delete are disabled only on the dispatch page; every other
                    // page re-enables them at the start of this handler.
                    btnNew.Enabled = btnCopy.Enabled = btnDelete.Enabled = false;
                }

                if (Global.Obdevan)
                {
                    if (obdevanOrders.listBox != null)
                    {
                        obdevanOrders.listBox.Visible = false;
                    }
                }
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Scans the lookup grid for the first row whose OR_KEY text equals value exactly, with
        /// case counted. On a match it selects that row, moves the order binding source to the same
        /// index, stores it in pos11 and scrolls it into view. Rows before the match are deselected
        /// and rows after it are left alone. When nothing matches, the position is unchanged. This
        /// relies on grid row index and binding position being the same.
        /// </summary>
        public void SetPos(string value)
        {
            int i = 0;
            foreach (DataGridViewRow row in this.ucLookup1.dataGridView1.Rows)
            {
                // Rows with a null key are skipped but still counted in i, so the index keeps
                // matching the row.
                if (row.Cells["OR_KEY"].Value != null)
                {
                    if (row.Cells["OR_KEY"].Value.ToString() == value)
                    {
                        this.ucLookup1.dataGridView1.Rows[i].Selected = true;
                        this.oRDERSBindingSource.Position = i;
                        posucLookup1Datagird.pos11 = this.oRDERSBindingSource.Position;
                        //if postion gre v invisible..
                        this.ucLookup1.dataGridView1.FirstDisplayedScrollingRowIndex = i;
                        break;
                    }
                    else
                    {
                        this.ucLookup1.dataGridView1.Rows[i].Selected = false;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// Inside the CAD host, selects the element row whose OE_EL_ID equals MegacadIID, then
        /// applies any pending distance to a row and clears that request. Read-only permission is
        /// applied last, whatever the host.
        /// </summary>
        private void FormOrders_Load(object sender, EventArgs e)
        {
            try
            {
                if (Global.Params.InMegaCAD)
                {
                    if (CurrentAction == ElementListActions.None)
                    {
                        changedElementData = false;
                    }

                    if (MegacadIID != 0)
                    {
                        int j = 0;

                        foreach (DataGridViewRow row in dgvORELEMENTS.Rows)
                        {
                            if (row.Cells["OE_EL_ID"].Value != null)
                            {
                                int MCid = Convert.ToInt32(row.Cells["OE_EL_ID"].Value);
                                //za primer, ko je osnova in MegacadID tudi manjši od 100 000
                                if (MCid >= 100000)
                                {
                                    j = j + 1;
                                    continue;
                                }

                                // For example, MegacadIID 42 selects the row with id 42 and stops
                                // the scan; a row with id 100003 is passed over without being
                                // deselected.
                                if (MCid == MegacadIID)
                                {
                                    dgvORELEMENTS.Rows[j].Selected = true;
                                    oRELEMENTSBindingSource.Position = j;
                                    dgvORELEMENTS.FirstDisplayedScrollingRowIndex = j;
                                    break;
                                }
                                else
                                {
                                    dgvORELEMENTS.Rows[j].Selected = false;
                                }
                            }
                            j = j + 1;
                        }
                    }
                    // A row index above -1 marks a pending distance request. The distance is
                    // written only when it is not -1 and a column name is set; the cell becomes
                    // current only if visible, the edit is committed and reopened, and Save is
                    // enabled. Index and column name are reset in every case, so a request is
                    // applied at most once.
                    if (MegaCadRowIndex > -1)
                    {

                        if (MegacadDistance != -1 && !String.IsNullOrEmpty(getDistancePropertyName))
                        {

                            dgvORELEMENTS.Rows[MegaCadRowIndex].Cells[getDistancePropertyName].Value = MegacadDistance;
                            if (dgvORELEMENTS[getDistancePropertyName, MegaCadRowIndex].Visible)
                            {
                                dgvORELEMENTS.CurrentCell = dgvORELEMENTS[getDistancePropertyName, MegaCadRowIndex];
                            }

                            oRELEMENTSBindingSource.EndEdit();
                            dgvORELEMENTS.BeginEdit(true);
                            btnSaveOrElements.Enabled = true;
                        }

                        MegaCadRowIndex = -1;
                        getDistancePropertyName = null;
                    }

                    CurrentAction = ElementListActions.None;
                }

                if (readOnlyPermission)
                {
                    SetPermmision();
                }
            }
            catch (SystemException exception)
            {
                MessageBoxes.ShowErrorException(exception);
            }
        }

        /// <summary>
        /// The order position is captured before focus and menu setup and is set back afterwards.
        /// Binding-source handlers are attached only here, and PositionChanged is attached after
        /// that restore, so the restore does not raise it.
        /// </summary>
        private void FormOrders_Shown(object sender, EventArgs e)
        {
            int position = this.oRDERSBindingSource.Position;

            if (Global.Params.InMegaCAD)
            {
                if (this.tabControl1.SelectedIndex == 0)
                {
                    ucLookup1.dataGridView1.Focus();
                }
                else
                {

                    dgvORELEMENTS.Focus();
                }
                
                
                toolStripMenuItemGR.Text = LangSupp.Data.LoadString("FormOrders.toolStripMenuItemGR", "Osnovni material");
                toolStripMenuItemKV.Text = LangSupp.Data.LoadString("FormOrders.toolStripMenuItemKV", "Rob spredaj");
                toolStripMenuItemKH.Text = LangSupp.Data.LoadString("FormOrders.toolStripMenuItemKH", "Rob zadaj");
                toolStripMenuItemKL.Text = LangSupp.Data.LoadString("FormOrders.toolStripMenuItemKL", "Rob levo");
                toolStripMenuItemKR.Text = LangSupp.Data.LoadString("FormOrders.toolStripMenuItemKR", "Rob desno");
                toolStripMenuItemEdge.Text = LangSupp.Data.LoadString("FormOrders.toolStripMenuItemEdge", "Obdelava robov");
                toolStripMenuItemOV.Text = LangSupp.Data.LoadString("FormOrders.toolStripMenuItemOV", "Površina spredaj");
                toolStripMenuItemOH.Text = LangSupp.Data.LoadString("FormOrders.toolStripMenuItemOH", "Površina zadaj");
                toolStripMenuItemLV.Text = LangSupp.Data.LoadString("FormOrders.toolStripMenuItemLV", "Lak spredaj");
                toolStripMenuItemLH.Text = LangSupp.Data.LoadString("FormOrders.toolStripMenuItemLH", "Lak zadaj");
                toolStripMenuItemRemark.Text = LangSupp.Data.LoadString("FormOrders.toolStripMenuItemRemark", "Opomba");
                toolStripMenuItemRemark2.Text = LangSupp.Data.LoadString("FormOrders.toolStripMenuItemRemark2", "Opomba 2");
                toolStripMenuItemRemark3.Text = LangSupp.Data.LoadString("FormOrders.toolStripMenuItemRemark3", "Opomba 3");
                // Inside the CAD host the element change events are attached here after the
                // context-menu captions are translated.
                EventChangeForOrElements(true);
            }
            else
            {
                ucLookup1.dataGridView1.Focus();
            }
            this.oRDERSBindingSource.Position = position;

            LangSupp.TranslateCustomFields(this, LangSupp.FormTypes.OrPositions, dgvORPOSITIONS, null);
            LangSupp.TranslateCustomFields(this, LangSupp.FormTypes.TableFieldsOrders, null, ucLookup1.dataGridView1); 
            LangSupp.TranslateCustomFields(this, LangSupp.FormTypes.LookupOrdersLabel, null, null);

            // The tab handlers detach and re-attach the MELUZN handler, so this first subscription
            // is what they work on.
            mELUDNBindingSource.CurrentChanged += new EventHandler(this.mELUDNBindingSource_CurrentChanged);
            mELUZNBindingSource.CurrentChanged += new EventHandler(this.mELUZNBindingSource_CurrentChanged);

            if (Global.Obdevan)
            {
                // Obdevan mode places the form at the top-left of its parent and sizes it to the
                // parent's DPI-recalculated width and height minus 8; this needs Parent to be set.
                this.Location = new System.Drawing.Point(0, 0);

                this.Size = new Size(Global.DpiRecalc(this.Parent.Width)-8, Global.DpiRecalc(this.Parent.Height)-8);

                obdevanOrders.LoadObdevanDnOdprema();
                obdevanOrders.SetColorForCommonDataGridView(this);
            }
            
            this.oRDERSBindingSource.PositionChanged += new EventHandler(ORDERSBindingSource_PositionChanged);


            // The OEEM_IDX column stays hidden in the extra-material grid.
            dgvORELEMEXTRAMAT.Columns["OEEM_IDX"].Visible = false;

            // On forms shorter than 1000 with MegaOPTIMIZER set, the optimizer controls are moved
            // up and resized, with every value passed through DpiRecalc. For example, the
            // materials grid height becomes 303 minus 100, which is 203, before scaling, and the
            // layouts grid moves up from 392 to 292.
            if (Global.MegaOPTIMIZER && this.Height < 1000)
            {
                int OptYShif = 100;
                dgvOptiMaterials.Size = new System.Drawing.Size(Global.DpiRecalc(346), Global.DpiRecalc(303 - OptYShif));
                lblLayoutList.Location = new System.Drawing.Point(Global.DpiRecalc(7), Global.DpiRecalc(373 - OptYShif));
                dgvOptiLayouts.Location = new System.Drawing.Point(Global.DpiRecalc(10), Global.DpiRecalc(392 - OptYShif));

                dgvOptiLayouts.Size = new System.Drawing.Size(dgvOptiMaterials.Size.Width, Global.DpiRecalc(153));
                dgvOptiLayouts.Anchor = (AnchorStyles.Top | AnchorStyles.Left);

                lblSkupIzkoristek.Location = new System.Drawing.Point(Global.DpiRecalc(7), Global.DpiRecalc(526));
                lblSkupIzkoristekResult.Location = new System.Drawing.Point(Global.DpiRecalc(169), Global.DpiRecalc(526));

                lblSteviloKrojev.Location = new System.Drawing.Point(Global.DpiRecalc(7), Global.DpiRecalc(548));
                lblSteviloKrojevResult.Location = new System.Drawing.Point(Global.DpiRecalc(169), Global.DpiRecalc(548));

                lblSteviloPlosc.Location = new System.Drawing.Point(Global.DpiRecalc(7), Global.DpiRecalc(572));
                lblSteviloPloscResult.Location = new System.Drawing.Point(Global.DpiRecalc(169), Global.DpiRecalc(572));

                btnRepeatLayout.Location = new System.Drawing.Point(Global.DpiRecalc(239), Global.DpiRecalc(526));

                chbLayoutPrint.Location = new System.Drawing.Point(Global.DpiRecalc(10), Global.DpiRecalc(597));
                progressBar1.Location = new System.Drawing.Point(Global.DpiRecalc(10), Global.DpiRecalc(591));
            }
        }
    }
}
