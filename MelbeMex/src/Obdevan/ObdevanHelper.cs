using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using FastReport;
using FastReport.Export.Pdf;
using FirebirdSql.Data.FirebirdClient;
using MelbeMex;
using Microsoft.Office.Interop.Outlook;

namespace Obdevan
{
    /// <summary>
    /// Reports, PDFs and mails of the work-order module, and its code list MELUSIFRANT. A
    /// confirmation is the report ZN.frx (collection item) or DN.frx (order line) from FrxPath,
    /// with "_DEU" before the extension when Slovenian is not chosen; its data are the row
    /// (MasterData), the order (OrderData) and the company (CompanyData).
    /// </summary>
    public static class ObdevanHelper
    {
        public static string ReportPath;
        public static Report Report;

        /// <summary>
        /// The whole code list; the first column is MSF_DESC.
        /// </summary>
        public static DataTable dtMELUSIFRANT;

        public static void LoadObdevanSifrant()
        {
            bool error = false;
            dtMELUSIFRANT = ObdevanOrders.GetData("SELECT MSF_DESC, MSF_KEY, MSF_TYPE, MSF_DESC_DEU FROM MELUSIFRANT", ref error);
        }

        /// <summary>
        /// Loads ReportPath into Report and registers the rows of sql, run with key as @KEY, as
        /// MasterData, the company and key as REPORT_NAME of Title. With design the designer opens
        /// and false is returned, as after a failed query.
        /// </summary>
        public static bool Prepare(string sql, bool design, string key)
        {
            bool error = false;
            if (File.Exists(ReportPath))
                Report.Load(ReportPath);
            DataTable master = ObdevanOrders.GetData(sql, ref error, new FbParameter("@KEY", key));
            if (error)
                return false;
            Register(master, null, key, ref error);
            if (error)
                return false;
            if (design)
            {
                Report.Design();
                return false;
            }
            return true;
        }

        public static void ConfirmMzn(DataRowView dr, DataRowView dro, RadioButton rbSlo, bool design = false)
        {
            ShowReport("ZN", dr, dro, rbSlo, design);
        }

        public static void ConfirmMdn(DataRowView dr, DataRowView dro, RadioButton rbSlo, bool design = false)
        {
            ShowReport("DN", dr, dro, rbSlo, design);
        }

        /// <summary>
        /// The confirmation of a collection item as ZN{MZN_IDX}.pdf in ObdevanZNPathPDF, mailed to
        /// the item's customer.
        /// </summary>
        public static void PDFMZN(DataRowView dr, DataRowView dro, RadioButton rbSlo)
        {
            MailReport("ZN", dr, dro, rbSlo, "ZN" + dr["MZN_IDX"], dr["MZN_CUST"].ToString());
        }

        /// <summary>
        /// The confirmation of an order line as DN{order}_{position}.pdf, mailed to the order's
        /// customer.
        /// </summary>
        public static void PDF(DataRowView dr, DataRowView dro, RadioButton rbSlo)
        {
            MailReport("DN", dr, dro, rbSlo, "DN" + dr["MDN_OR_KEY"] + "_" + dr["MDN_POS_KEY"], dro["OR_CUST"].ToString());
        }

        /// <summary>
        /// Stand-in: the invoice export for the accounting program. Its file format is not in the
        /// project and can't be worked out from the callers, so no file is written and the user is
        /// told so.
        /// </summary>
        public static void SaopFakturiranje(FormOrders formOrders)
        {
            MessageBox.Show("SAOP: export format not available, no file written to " + ObdevanOrders.Settings.PathSaopFak);
        }

        /// <summary>
        /// Opens an Outlook mail with the file attached; it is saved as a draft and shown.
        /// </summary>
        public static void SendMail(string fileName, string subject, string body, string toName, string toAddress)
        {
            try
            {
                Microsoft.Office.Interop.Outlook.Application app = (Microsoft.Office.Interop.Outlook.Application)Activator.CreateInstance(System.Runtime.InteropServices.Marshal.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046")));
                MailItem mailItem = (MailItem)app.CreateItem(OlItemType.olMailItem);
                mailItem.Attachments.Add(fileName, OlAttachmentType.olEmbeddeditem, 1, Path.GetFileName(fileName));
                mailItem.To = toAddress;
                mailItem.Subject = subject;
                mailItem.HTMLBody = body;
                mailItem.Save();
                mailItem.Display(false);
            }
            catch (SystemException ex)
            {
                MessageBoxes.ShowErrorException(ex);
            }
        }

        static bool PrepareRow(string name, DataRowView dr, DataRowView dro, RadioButton rbSlo)
        {
            bool error = false;
            ReportPath = Path.Combine(Global.Params.FrxPath, name + (rbSlo.Checked ? "" : "_DEU") + ".frx");
            Report = new Report();
            if (File.Exists(ReportPath))
                Report.Load(ReportPath);
            Register(RowTable(dr), RowTable(dro), name, ref error);
            return !error;
        }

        static void ShowReport(string name, DataRowView dr, DataRowView dro, RadioButton rbSlo, bool design)
        {
            if (!PrepareRow(name, dr, dro, rbSlo))
                return;
            if (design)
                Report.Design();
            else
                Report.Show();
        }

        static void MailReport(string name, DataRowView dr, DataRowView dro, RadioButton rbSlo, string fileKey, string custKey)
        {
            if (!PrepareRow(name, dr, dro, rbSlo))
                return;
            Report.Prepare();
            string fName = Path.Combine(ObdevanOrders.Settings.ObdevanZNPathPDF, fileKey + ".pdf");
            Report.Export(new PDFExport(), fName);

            bool error = false;
            DataTable cust = ObdevanOrders.GetData("SELECT CUST_NAME1, CUST_EMAIL FROM CUSTOMERS WHERE CUST_KEY = @CUST_KEY", ref error,
                new FbParameter("@CUST_KEY", custKey));
            string name1 = cust.Rows.Count > 0 ? cust.Rows[0]["CUST_NAME1"].ToString() : string.Empty;
            string mail = cust.Rows.Count > 0 ? cust.Rows[0]["CUST_EMAIL"].ToString() : string.Empty;
            SendMail(fName, fileKey, string.Empty, name1, mail);
        }

        static DataTable RowTable(DataRowView row)
        {
            DataTable table = row.Row.Table.Clone();
            table.ImportRow(row.Row);
            return table;
        }

        static void Register(DataTable master, DataTable order, string title, ref bool error)
        {
            Report.RegisterData(master, "MasterData");
            Report.GetDataSource("MasterData").Enabled = true;
            if (order != null)
            {
                Report.RegisterData(order, "OrderData");
                Report.GetDataSource("OrderData").Enabled = true;
            }
            DataTable company = PrintMaterials.GetCompanyData(ref error);
            Report.RegisterData(company, "CompanyData");
            Report.GetDataSource("CompanyData").Enabled = true;

            DataTable dtTitle = new DataTable();
            dtTitle.Columns.Add("REPORT_NAME", typeof(string));
            dtTitle.Rows.Add(title);
            Report.RegisterData(dtTitle, "Title");
            Report.GetDataSource("Title").Enabled = true;
        }
    }
}
