/*
 * Builds material enquiry and order documents from the selected rows of the dgvMATORDERDET grid.
 * It exports them as PDF files and can also produce an extra export file, a web-shop basket call
 * and an Outlook mail draft. GeneratePdf gathers the MOD_ID values of the selected rows whose
 * supplier appears in suppliers and queries the distinct supplier, contact and batch groups among
 * them. For each group it calls Prepare, which picks the matching grid rows again, loads the
 * FastReport template and registers the data that GetOrderData fetches. Prepare leaves copies of
 * the order and company tables in dtData and dtCompany for GeneratePdf's exporters. The shared
 * Error flag is cleared by Prepare and set by GetOrderData when its query fails.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

using FastReport.Export.Pdf;

using VelraLin;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using Microsoft.Office.Interop.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;

using System.Threading.Tasks;

using VelraLin.LanguageSupport;
using System.Diagnostics;

namespace MelbeMex
{
    public partial class FormMatOrder : Form
    {
        /// <summary>
        /// Returns true once report1 has the MatOrderData, CompanyData and Title sources registered
        /// and enabled. It returns false when no grid row qualifies, when there is no current
        /// binding item without an order key, when a query sets Error, or after showing a caught
        /// SystemException. Which rows qualify depends on the answer type, the given supplier and
        /// batch, preview, and how many grid rows are selected.
        /// </summary>
        private bool Prepare(string paramMoKey, string paramSupp, string modBatchNr, bool preview, AnswerMatOrder answerMatOrder, string SUPPCO_ID, string suppliers)
        {

            try
            {

                // Cleared first so that a failure left from an earlier call does not stop this
                // one; GetOrderData and GetCompanyData set it again on failure.
                Error = false;
                string reportFilePath = String.Empty;
                string reportName = String.Empty;


                // Any answer type other than Enquiry or Order leaves both strings empty, selects
                // no rows below, and so ends in a false return.
                if (answerMatOrder == AnswerMatOrder.Enquiry)
                {
                    reportName = LangSupp.Data.LoadString("FormMatOrder.ReportNameEnquiry", "Povpraševanje");
                    reportFilePath = Path.Combine(Global.Params.FrxPath, "MaterialOrderEnquiry.frx");
                }
                else if (answerMatOrder == AnswerMatOrder.Order)
                {
                    reportName = LangSupp.Data.LoadString("FormMatOrder.ReportNameOrder", "Naročilo");
                    reportFilePath = Path.Combine(Global.Params.FrxPath, "MaterialOrder.frx");
                }

                // A missing template file raises no error; report1 simply keeps whatever layout it
                // already had loaded.
                if (File.Exists(reportFilePath)) { report1.Load(reportFilePath); }


                DataTable dtMatOrderDet = null;
                // Collects MOD_ID values as one comma-separated list, for example "12,15,20",
                // which GetOrderData later splits into query parameters.
                string modId = String.Empty;

                if(answerMatOrder == AnswerMatOrder.Order)
                {
                    // Preview with no order key, supplier, batch or contact: every selected row
                    // with a non-empty supplier listed in suppliers is taken as is, with no
                    // grouping by batch or contact.
                    if((String.IsNullOrEmpty(paramMoKey) && String.IsNullOrEmpty(paramSupp) && String.IsNullOrEmpty(modBatchNr)) && preview && String.IsNullOrEmpty(SUPPCO_ID))
                    {
                        foreach (DataGridViewRow row in dgvMATORDERDET.Rows)
                        {
                            // suppliers is a single string of quoted keys, so a supplier key
                            // counts as listed when its quoted form appears in that string.
                            if (row.Cells["mODIDDataGridViewTextBoxColumn"].Value !=null && suppliers.Contains(Convert.ToString(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value).Quoted()) && row.Selected && !String.IsNullOrEmpty(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString()))
                            {
                                if (String.IsNullOrEmpty(modId))
                                {
                                    modId = row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                }
                                else
                                {
                                    modId = modId + "," + row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                }
                            }
                        }
                    }
                    else
                    {
                        // With several rows selected, each selected listed row either contributes
                        // itself or pulls in its whole supplier, batch and contact group. Group
                        // members are included whether or not they are selected, and two selected
                        // rows from one group add that group's IDs twice. The SQL IN list still
                        // matches each record only once.
                        if (dgvMATORDERDET.SelectedRows.Count > 1)
                        {
                            foreach (DataGridViewRow rowSel in dgvMATORDERDET.Rows)
                            {
                                if (rowSel.Cells["mODIDDataGridViewTextBoxColumn"].Value != null &&  suppliers.Contains(Convert.ToString(rowSel.Cells["mODSUPPDataGridViewTextBoxColumn"].Value).Quoted()) && rowSel.Selected)
                                {
                                    // With a supplier given, a row without a batch number is added
                                    // alone, and only if its supplier and contact match the
                                    // arguments.
                                    if (!String.IsNullOrEmpty(paramSupp))
                                    {
                                        if (String.IsNullOrEmpty(rowSel.Cells["mODBATCHNRDataGridViewTextBoxColumn"].Value.ToString()))
                                        {
                                            if (rowSel.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString() == paramSupp && rowSel.Cells["SUPPCO_ID"].Value.ToString() == SUPPCO_ID && !String.IsNullOrEmpty(rowSel.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString()))
                                            {
                                                if (String.IsNullOrEmpty(modId))
                                                {
                                                    modId = rowSel.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                                }
                                                else
                                                {
                                                    modId = modId + "," + rowSel.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A row that has a batch number switches to the group
                                            // given by the arguments: all rows with that batch,
                                            // supplier and contact, selected or not.
                                            foreach (DataGridViewRow row in dgvMATORDERDET.Rows)
                                            {
                                                if (row.Cells["mODIDDataGridViewTextBoxColumn"].Value != null && row.Cells["mODBATCHNRDataGridViewTextBoxColumn"].Value.ToString() == modBatchNr && row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString() == paramSupp && row.Cells["SUPPCO_ID"].Value.ToString() == SUPPCO_ID && !String.IsNullOrEmpty(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString()))
                                                {
                                                    if (String.IsNullOrEmpty(modId))
                                                    {
                                                        modId = row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                                    }
                                                    else
                                                    {
                                                        modId = modId + "," + row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                                    }
                                                }
                                            }
                                            // Leaves the loop over selected rows after the first
                                            // batched row, because the scan above has already
                                            // collected the whole requested group.
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // Without a supplier argument, each selected row brings in
                                        // every row that shares its batch, supplier and contact.
                                        foreach (DataGridViewRow row in dgvMATORDERDET.Rows)
                                        {
                                            if (row.Cells["mODIDDataGridViewTextBoxColumn"].Value != null &&  row.Cells["mODBATCHNRDataGridViewTextBoxColumn"].Value.ToString() == rowSel.Cells["mODBATCHNRDataGridViewTextBoxColumn"].Value.ToString() && row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString() == rowSel.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString() && row.Cells["SUPPCO_ID"].Value.ToString() == rowSel.Cells["SUPPCO_ID"].Value.ToString() && !String.IsNullOrEmpty(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString()))
                                            {
                                                if (String.IsNullOrEmpty(modId))
                                                {
                                                    modId = row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                                }
                                                else
                                                {
                                                    modId = modId + "," + row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                        else if (dgvMATORDERDET.SelectedRows.Count == 1)
                        {
                            // A single selection takes its group key from the grid's current row.
                            // Matching rows are then collected without checking selection or the
                            // suppliers list.
                            String supp = dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentRow.Index].Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString();
                            String batchNo = dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentRow.Index].Cells["mODBATCHNRDataGridViewTextBoxColumn"].Value.ToString();
                            String suppCoId = dgvMATORDERDET.Rows[dgvMATORDERDET.CurrentRow.Index].Cells["SUPPCO_ID"].Value.ToString();
                            foreach (DataGridViewRow row in dgvMATORDERDET.Rows)
                            {
                                if (row.Cells["mODIDDataGridViewTextBoxColumn"].Value != null)
                                {
                                    if (!String.IsNullOrEmpty(paramSupp))
                                    {
                                        // Adds paramSupp to the group match, so if the current row
                                        // belongs to another supplier nothing matches and the
                                        // method returns false.
                                        if (row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString() == supp && row.Cells["mODBATCHNRDataGridViewTextBoxColumn"].Value.ToString() == batchNo && row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString() == paramSupp && row.Cells["SUPPCO_ID"].Value.ToString() == suppCoId && !String.IsNullOrEmpty(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString()))
                                        {
                                            if (String.IsNullOrEmpty(modId))
                                            {
                                                modId = row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                            }
                                            else
                                            {
                                                modId = modId + "," + row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString() == supp && row.Cells["mODBATCHNRDataGridViewTextBoxColumn"].Value.ToString() == batchNo && row.Cells["SUPPCO_ID"].Value.ToString() == suppCoId && !String.IsNullOrEmpty(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString()))
                                        {
                                            if (String.IsNullOrEmpty(modId))
                                            {
                                                modId = row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                            }
                                            else
                                            {
                                                modId = modId + "," + row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (answerMatOrder == AnswerMatOrder.Enquiry)
                {
                    // Enquiries ignore batch and contact. Every selected listed row is taken,
                    // narrowed to paramSupp when one is given.
                    foreach (DataGridViewRow row in dgvMATORDERDET.Rows)
                    {
                        if (row.Cells["mODIDDataGridViewTextBoxColumn"].Value != null &&  suppliers.Contains(Convert.ToString(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value).Quoted()) && row.Selected)
                        {
                            if (!String.IsNullOrEmpty(paramSupp))
                            {
                                if(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString() == paramSupp && !String.IsNullOrEmpty(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString()))
                                {
                                    if(String.IsNullOrEmpty(modId))
                                    {
                                        modId = row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                    }
                                    else
                                    {
                                        modId = modId + "," + row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                    }
                                }
                            }
                            else
                            {
                                if (!String.IsNullOrEmpty(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString()))
                                {
                                    if (String.IsNullOrEmpty(modId))
                                    {
                                        modId = row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                    }
                                    else
                                    {
                                        modId = modId + "," + row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                                    }
                                }
                            }
                        }
                    }
                }

                if (!String.IsNullOrEmpty(modId))
                {
                    // Both branches fetch the same data. Without an order key, the binding source
                    // must also have a current item, or the report is not built.
                    if (!String.IsNullOrEmpty(paramMoKey))
                    {
                        dtMatOrderDet = GetOrderData(modId);
                    }
                    else
                    {
                        if (mATORDERDETBindingSource.Current == null)
                        {
                            return false;
                        }

                        dtMatOrderDet = GetOrderData(modId);
                        
                    }
                }
                else
                {
                    return false;
                }

                // GetOrderData reports database failures through Error rather than by throwing, so
                // the flag is checked before its table is used.
                if (Error) return false;

                // The names passed to RegisterData must match the data source names the loaded
                // template refers to. Enabling each source makes it available to the report.
                report1.RegisterData(dtMatOrderDet, "MatOrderData");
                report1.GetDataSource("MatOrderData").Enabled = true;

                DataTable dtTmp;

                // Company data comes back with the same Error flag passed by reference, so a
                // failure there also stops the build.
                dtTmp = PrintMaterials.GetCompanyData(ref Error);
                if (Error) return false;

                report1.RegisterData(dtTmp, "CompanyData");
                report1.GetDataSource("CompanyData").Enabled = true;

                // A one-row, one-column table carries the localized report name, so the template
                // can print it as a title.
                DataTable dtTitle = new DataTable();

                dtTitle.Columns.Add("REPORT_NAME", Type.GetType("System.String"));

                DataRow drTitle = dtTitle.NewRow();
                drTitle["REPORT_NAME"] = reportName;

                dtTitle.Rows.Add(drTitle);

                report1.RegisterData(dtTitle, "Title");
                report1.GetDataSource("Title").Enabled = true;


                // Copies are stored for GeneratePdf, which passes them to the envelope check and
                // the CSV, envelope and web-shop exporters after this method returns.
                dtData = dtMatOrderDet.Copy();
                dtCompany = dtTmp.Copy();

               
            }

            catch (System.SystemException e)
            {
                MessageBoxes.ShowErrorException(e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Produces one PDF per distinct supplier, contact and batch among the selected listed
        /// rows. Each file is written under VellavikPath\Pdf in the enquiry or order folder, and
        /// its name is built from the order key. Depending on the supplier's export type it also
        /// writes a CSV or envelope file or starts a web-shop basket upload. When Email is true it
        /// opens an Outlook draft for each file.
        /// </summary>
        private bool GeneratePdf(bool Email, AnswerMatOrder answerMatOrder,string suppliers)
        {
            // Only a failed envelope check sets this to false. Exceptions are shown to the user
            // but leave it true.
            bool lecret = true;
            try
            {
                using (FbConnection baseCon = new FbConnection(Global.DB.ConnectionString))
                {
                    baseCon.Open();

                    string modId = string.Empty;

                    // Uses the same row test as Prepare's preview path: selected rows with a
                    // non-empty supplier quoted in suppliers.
                    foreach (DataGridViewRow row in dgvMATORDERDET.Rows)
                    {
                        if (row.Cells["mODIDDataGridViewTextBoxColumn"].Value != null && suppliers.Contains(Convert.ToString(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value).Quoted()) && row.Selected && !String.IsNullOrEmpty(row.Cells["mODSUPPDataGridViewTextBoxColumn"].Value.ToString()))
                        {
                            if (String.IsNullOrEmpty(modId))
                            {
                                modId = row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                            }
                            else
                            {
                                modId = modId + "," + row.Cells["mODIDDataGridViewTextBoxColumn"].Value.ToString();
                            }
                        }
                    }

                    // Splitting an empty modId gives one empty element, so the IN list below
                    // always has at least one parameter.
                    string[] modIds = modId.Split(',');
                    string modIdParams = string.Empty;
                    for (int idx = 0; idx < modIds.Length; idx++)
                    {
                        // For modId "5,8,9" this builds "@modId0,@modId1,@modId2", and each ID is
                        // then bound as its own parameter value.
                        modIdParams += (idx == 0 ? "@modId" : ",@modId") + idx;
                    }

                    // DISTINCT yields one row per supplier, contact and batch combination, and
                    // each row becomes one document. The left join keeps lines that have no
                    // MATSUPP match, whose MS_CONT_ID then reads as an empty string.
                    string str = @" SELECT distinct MOD_SUPP, MS_CONT_ID, MOD_BATCH_NR " +
                                         @" FROM MATORDERDET " +
                                 @" LEFT OUTER JOIN  MATSUPP ON MATORDERDET.MOD_SUPP = MATSUPP.MS_SUPP_KEY AND  MATORDERDET.MOD_MAT = MATSUPP.MS_MAT_KEY AND  MATORDERDET.MOD_MAT_SUPP_NR = MATSUPP.MS_SUPP_NR " +
                                          @" WHERE MOD_MO_KEY = @moKey" +
                                         @" AND  MOD_ID IN (" + modIdParams + ")";

                    using (FbCommand cmd = new FbCommand(str, baseCon))
                    {
                        cmd.Parameters.AddWithValue("@moKey", lblMO_KEY.Text);
                        for (int idx = 0; idx < modIds.Length; idx++)
                        {
                            cmd.Parameters.AddWithValue("@modId" + idx, modIds[idx]);
                        }

                        using (FbDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                // Fresh tables for each group. A successful Prepare replaces them
                                // with copies of that group's data.
                                dtData = new DataTable();
                                dtCompany = new DataTable();

                                string str_as_kontakti = string.Empty;
                                string supp_contact_email = string.Empty;

                                string mail_signature = string.Empty;
                                string tempSuppKey = rdr["MOD_SUPP"].ToString();

                                ExportOrderTypes exportType = ExportOrderTypes.None;


                                string materialSuppFile = string.Empty;
                                // The values written back through the ref arguments set the
                                // contact label, export type, recipient address, mail signature
                                // and optional file-name suffix used below.
                                GetSupp(tempSuppKey, rdr["MS_CONT_ID"].ToString(), ref str_as_kontakti, ref exportType, ref supp_contact_email, ref mail_signature, ref materialSuppFile);

                                // Passing a supplier, batch and contact with preview off steers
                                // Prepare into its grouping branches, so only this group's rows
                                // reach the report.
                                if (Prepare(lblMO_KEY.Text.Trim(), tempSuppKey, rdr["MOD_BATCH_NR"].ToString(), false, answerMatOrder, rdr["MS_CONT_ID"].ToString(), suppliers))
                                {

                                    // Envelope data is checked before anything is built. A failed
                                    // check ends the whole loop, so later groups get no files, and
                                    // the method returns false.
                                    if (exportType == ExportOrderTypes.eNarocanje)
                                    {
                                        lecret = Envelope.CheckDataForEnvelope(dtData, dtCompany);
                                        if (lecret == false)
                                        {
                                            break;
                                        }
                                    }
                                    
                                    // Builds the report pages from the sources Prepare just
                                    // registered; this must happen before Export.
                                    report1.Prepare();

                                    PDFExport pdfExport = new PDFExport();

                                    string pdfFileNameTemp = string.Empty;

                                    // A '/' in any name part becomes '_' so it cannot split the
                                    // path. With the setting off, order key "25/104", contact
                                    // label "Main/Sales" and batch "3" give
                                    // "25_104_Main_Sales_3.pdf". With it on, the supplier key
                                    // takes the contact label's place, and a non-empty suffix is
                                    // added before ".pdf".
                                    if (!Global.SettingsData.MatOrderSuppKey)
                                    {
                                        if (!String.IsNullOrEmpty(materialSuppFile))
                                        {

                                            pdfFileNameTemp = lblMO_KEY.Text.Trim().Replace('/', '_') + "_" + str_as_kontakti.Replace('/', '_') + "_" + rdr["MOD_BATCH_NR"].ToString() + "_" + materialSuppFile.Replace('/', '_') + ".pdf";
                                            
                                        }
                                        else
                                        {
                                            pdfFileNameTemp = lblMO_KEY.Text.Trim().Replace('/', '_') + "_" + str_as_kontakti.Replace('/', '_') + "_" + rdr["MOD_BATCH_NR"].ToString() + ".pdf";
                                            
                                        }
                                    }
                                    else
                                    {
                                        if (!String.IsNullOrEmpty(materialSuppFile))
                                        {
                                            pdfFileNameTemp = lblMO_KEY.Text.Trim().Replace('/', '_') + "_" + tempSuppKey.Replace('/', '_') + "_" + rdr["MOD_BATCH_NR"].ToString() + "_" + materialSuppFile.Replace('/', '_') + ".pdf";
                                        }
                                        else
                                        {
                                            pdfFileNameTemp = lblMO_KEY.Text.Trim().Replace('/', '_') + "_" + tempSuppKey.Replace('/', '_') + "_" + rdr["MOD_BATCH_NR"].ToString() + ".pdf";
                                        }
                                    }

                                    string fileNameFullPath = string.Empty;

                                    if (answerMatOrder == AnswerMatOrder.Enquiry)
                                        fileNameFullPath = Path.Combine(Global.Params.VellavikPath, "Pdf", pathEnquiry, pdfFileNameTemp);
                                    else
                                        fileNameFullPath = Path.Combine(Global.Params.VellavikPath, "Pdf", pathOrder, pdfFileNameTemp);



                                    // Writes the PDF to the path chosen above, which is also the
                                    // path the mail attaches later.
                                    report1.Export(pdfExport, fileNameFullPath);
                                    // Holds the path returned by the CSV or envelope exporter, and
                                    // is attached to the mail when it is not empty.
                                    string is_csv = string.Empty;
                                    if (exportType == ExportOrderTypes.SchachermayerCsv)
                                    {
                                        is_csv = Documents.SchachermayerCSV(fileNameFullPath, dtData);
                                    }
                                    else if (exportType == ExportOrderTypes.eNarocanje)
                                    {   
                                        is_csv = Envelope.CreateOrderEnvelope(fileNameFullPath, dtData, dtCompany);
                                    }
                                    else if (exportType == ExportOrderTypes.JuaFrischeisCsv)
                                    {
                                        is_csv = Documents.JuaFrischeisCSV(fileNameFullPath, dtData);
                                    }
                                    else if (exportType == ExportOrderTypes.SchachermayerWebShop && answerMatOrder == AnswerMatOrder.Order)
                                    {
                                        Schachermayer schachermayer = new Schachermayer();
                                        Task task =  Task.Run(() => schachermayer.BasketAdd(dtData));                                       
                                    }


                                    if (Email)
                                    {
                                        string to = supp_contact_email;
                                        // Subject is the localized label, then the trimmed order
                                        // key and the batch number, for example "… 25/104 / 3".
                                        string subject = LangSupp.Data.LoadString("Msg.OrderNo", "Naročilo št:") + " " + lblMO_KEY.Text.Trim() + " / " + rdr["MOD_BATCH_NR"].ToString();
                                        string greet = LangSupp.Data.LoadString("Msg.DearMadamSir", "Spoštovani!");
                                        string br = "<br> <br>";
                                        string text = LangSupp.Data.LoadString("Msg.OrderItems", "Naročamo artikle po specifikaciji v priloženem pdf dokumentu.");
                                        string greetings = LangSupp.Data.LoadString("Msg.Greetings", "Lep pozdrav,");

                                        string fileFullNamePath = string.Empty;

                                        // Rebuilds the same folder and file path the PDF was
                                        // exported to, for use as the attachment.
                                        if (answerMatOrder == AnswerMatOrder.Enquiry)
                                            fileFullNamePath = Path.Combine(Global.Params.VellavikPath, "Pdf", pathEnquiry, pdfFileNameTemp);
                                        else if (answerMatOrder == AnswerMatOrder.Order)
                                            fileFullNamePath = Path.Combine(Global.Params.VellavikPath, "Pdf", pathOrder, pdfFileNameTemp);


                                        try
                                        {
                                            // Starts Outlook through COM from its class id. Any
                                            // failure while creating, filling or showing the mail
                                            // falls to the catch below.
                                            Outlook.Application oApp = (Outlook.Application)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046")));

                                            MailItem mailItem = (MailItem)oApp.CreateItem(OlItemType.olMailItem);
                                            // Attaches the PDF at position 1 under its generated
                                            // file name as the display name.
                                            mailItem.Attachments.Add(fileFullNamePath, Outlook.OlAttachmentType.olEmbeddeditem, 1, pdfFileNameTemp);
                                            if (!String.IsNullOrEmpty(is_csv))
                                            {
                                                mailItem.Attachments.Add(is_csv, Outlook.OlAttachmentType.olEmbeddeditem, 1, System.IO.Path.GetFileName(is_csv));
                                            }
                                            mailItem.To = to;
                                            mailItem.Subject = subject;
                                            // The HTML body is the greeting, text and closing,
                                            // each separated by two line breaks, with the
                                            // signature appended unchanged.
                                            mailItem.HTMLBody = greet + br + text + br + greetings + br + mail_signature;
                                            // Save keeps the item as a draft. Display(false) shows
                                            // it without blocking, so the loop moves on to the
                                            // next group while the window stays open.
                                            mailItem.Save();
                                            mailItem.Display(false);
                                        }
                                        catch
                                        {

                                            // If Outlook cannot be used, opens the folder that
                                            // holds the generated files in Explorer instead of
                                            // creating a mail.
                                            if (answerMatOrder == AnswerMatOrder.Enquiry)
                                            {
                                                Process.Start("explorer.exe", Path.Combine(Global.Params.VellavikPath, "Pdf", pathEnquiry));
                                            }
                                            else
                                            {
                                                Process.Start("explorer.exe", Path.Combine(Global.Params.VellavikPath, "Pdf", pathOrder));
                                            }
                                        }
                                    }
                                }
                            }
                            // Closes the reader only after every group has been handled or the
                            // loop has been left by the envelope check.
                            rdr.Close();

                        }
                    }

                }
            }
            catch (System.SystemException eee)
            {
                // Any SystemException that escapes the loop is shown here. The return value is not
                // changed, so the caller still receives true unless an envelope check failed.
                MessageBoxes.ShowErrorException(eee);
            }


            return lecret;
        }

        
        /// <summary>
        /// Returns a table named "Result" holding the order lines for the comma-separated IDs,
        /// together with material, image, supplier, order, customer and supplier-contact columns.
        /// Rows come sorted by supplier, then material. On an FbException it sets Error, shows the
        /// message and returns whatever was loaded, possibly no rows. Error is never cleared here,
        /// so callers reset it first.
        /// </summary>
        private DataTable GetOrderData(string filterModId)
        {
            // Same parameter scheme as in GeneratePdf: "12,15" becomes "@modId0,@modId1", with
            // each value bound separately.
            string[] modIds = filterModId.Split(',');
            string modIdParams = string.Empty;
            for (int idx = 0; idx < modIds.Length; idx++)
            {
                modIdParams += (idx == 0 ? "@modId" : ",@modId") + idx;
            }

            // Lines with MOD_QTY of zero or less are left out. COALESCE is needed because a line
            // without a MATSUPP match has a null MS_SUPP_NR, and null <> '-1' is not true, so
            // without it those lines would be dropped too. The MS_MAT_DESC subquery matches
            // material and supplier number but not supplier key, so FIRST 1 keeps it to one value.
            string str =
                @" SELECT " +
                    @" MATORDERDET.MOD_ID, MATORDERDET.MOD_MO_KEY, MATORDERDET.MOD_SUPP, MATORDERDET.MOD_MAT, " +
                    @" MATORDERDET.MOD_QTY, MATORDERDET.MOD_QTY_ORDER, MATORDERDET.MOD_QTY_CALC, MATORDERDET.MOD_QTY_DELIVERY, " +
                    @" MATORDERDET.MOD_DISC1, MATORDERDET.MOD_DISC2, MATORDERDET.MOD_DISC3, MATORDERDET.MOD_DISC4, " +
                    @" MATORDERDET.MOD_PRICE, MATORDERDET.MOD_IDX, MATORDERDET.MOD_ORDER_NR, MATORDERDET.MOD_PRICE_DISC, " +
                    @" MATORDERDET.MOD_MAT_SUPP_NR, MATORDERDET.MOD_STATUS, MATORDERDET.MOD_ADDCHGP, MATORDERDET.MOD_SUPP_COST, " +
                    @" MATORDERDET.MOD_QTY_STR, MATORDERDET.MOD_SUPP_REM, MATORDERDET.MOD_DESCS, MATORDERDET.MOD_REMARK, " +
                    @" MATORDERDET.MOD_DEL_TERM, MATORDERDET.MOD_BATCH_NR, MATORDERDET.MOD_PRICE_CALC, " +
                    @" MATERIALS.MAT_DESC, MATERIALS.MAT_O_UN AS MAT_O_UN,MATSUPP.MS_O_UN as MS_O_UN, MATERIALS.MAT_KEY2, " +
                    @" MATERIALS.MAT_IMAGE_ID, IMAGES.IMG_BLOB, " +
                    @" SUPPLIERS.SUPP_NAME1, SUPPLIERS.SUPP_NAME2, SUPPLIERS.SUPP_NAME3, SUPPLIERS.SUPP_ADDRESS, " +
                    @" SUPPLIERS.SUPP_POST, SUPPLIERS.SUPP_TOWN, SUPPLIERS.SUPP_COUNTRY_K, SUPPLIERS.SUPP_COUNTRY,  " +
                    @" SUPPLIERS.SUPP_PHONE1, SUPPLIERS.SUPP_PHONE2, SUPPLIERS.SUPP_FAX, SUPPLIERS.SUPP_GSM, " +
                    @" SUPPLIERS.SUPP_EMAIL, SUPPLIERS.SUPP_HOMEPAGE, SUPPLIERS.SUPP_CUST_NR, SUPPLIERS.SUPP_ID_VAT, SUPPLIERS.SUPP_TRR1, " +
                    @" MATORDER.MO_DATE, MATORDER.MO_TEXT, MATORDER.MO_STATUS,CUSTOMERS.CUST_KEY, CUSTOMERS.CUST_NAME1, " +
                    @" (select FIRST 1 MS_MAT_DESC from MATSUPP where MATSUPP.MS_MAT_KEY = MATORDERDET.MOD_MAT and MATSUPP.MS_SUPP_NR = MATORDERDET.MOD_MAT_SUPP_NR) as MS_MAT_DESC, " +
                    @" ORDERS.OR_ORDER_NR, " +
                    @" SUPPCONTACTS.SUPPCO_ID, " +
                    @" SUPPCONTACTS.SUPPCO_DEP, " +
                    @" SUPPCONTACTS.SUPPCO_NAME, " +
                    @" SUPPCONTACTS.SUPPCO_PHONE, " +
                    @" SUPPCONTACTS.SUPPCO_EMAIL, " +
                    @" SUPPCONTACTS.SUPPCO_FAX, " +
                    @" SUPPCONTACTS.SUPPCO_GSM, " +
                    @" SUPPCONTACTS.SUPPCO_POSITION " +
                @" FROM MATORDERDET " +
                    @" LEFT OUTER JOIN MATERIALS ON (MATORDERDET.MOD_MAT = MATERIALS.MAT_KEY) " +
                    @" LEFT OUTER JOIN SUPPLIERS ON(MATORDERDET.MOD_SUPP = SUPPLIERS.SUPP_KEY) " +
                    @" INNER JOIN MATORDER ON(MATORDERDET.MOD_MO_KEY = MATORDER.MO_KEY) " +
                    @" LEFT OUTER JOIN ORDERS ON(MATORDER.MO_KEY = ORDERS.OR_KEY) " +
                    @" LEFT OUTER JOIN CUSTOMERS ON(ORDERS.OR_CUST = CUSTOMERS.CUST_KEY) " +
                    @" LEFT OUTER JOIN  MATSUPP ON MATORDERDET.MOD_SUPP = MATSUPP.MS_SUPP_KEY AND  MATORDERDET.MOD_MAT = MATSUPP.MS_MAT_KEY and  MATORDERDET.MOD_MAT_SUPP_NR = MATSUPP.MS_SUPP_NR " +
                    @" LEFT OUTER JOIN SUPPCONTACTS ON MATSUPP.MS_CONT_ID = SUPPCONTACTS.SUPPCO_ID " +
                    @" LEFT OUTER JOIN IMAGES on IMG_ID = MAT_IMAGE_ID " +
                @" WHERE MATORDERDET.MOD_QTY > 0 AND COALESCE(MATSUPP.MS_SUPP_NR, '') <> '-1' AND " + 
                    @" MATORDERDET.MOD_ID IN (" + modIdParams + ") " +
                @" ORDER BY MATORDERDET.MOD_SUPP, MATORDERDET.MOD_MAT ";


            // The table is created before the connection opens, so a failed query still returns an
            // existing table rather than null.
            DataTable dtTemp = new DataTable("Result");

            using (FbConnection connection = new FbConnection(Global.DB.ConnectionString))
            {
                connection.Open();

                using (FbCommand command = new FbCommand(str, connection))
                {
                    for (int idx = 0; idx < modIds.Length; idx++)
                    {
                        // Only the @modId parameters are bound here, because this query has no
                        // order-key filter; the IDs alone select the lines.
                        command.Parameters.AddWithValue("@modId" + idx, modIds[idx]);
                    }

                    FbDataReader dataReader = null;
                    try
                    {
                        // Load reads all rows and columns from the reader into dtTemp. Errors
                        // other than FbException are not caught here and reach the caller's
                        // handler.
                        dataReader = command.ExecuteReader();
                        dtTemp.Load(dataReader);
                    }
                    catch (FbException ex)
                    {
                        Error = true;
                        MessageBoxes.ShowErrorException(ex);
                    }
                    finally
                    {
                        // The reader is closed in finally, so it is released whether or not Load
                        // succeeded.
                        if (dataReader != null) dataReader.Close();
                        command.Dispose();
                    }
                }
                connection.Dispose();
            }

            return dtTemp;
        }

    }
}
