/*
 * Lists the lines of material documents of one document type within a date range, read-only
 * through the query grid base form. The type comes from the constructor. A top panel holds the
 * from and to date pickers and a Show button. The query runs once on load and again on every Show
 * click, using the pickers' current dates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelbeMex
{
    /// <summary>
    /// The material document lines of one kind (acceptances, debitings ...) in a date range,
    /// with material and quantity.
    /// </summary>
    public class FormPrintMaterialsByTime : QueryGridForm
    {
        private readonly SettingsData.DocNumberTypes docType;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Button btnShow;

        public FormPrintMaterialsByTime(SettingsData.DocNumberTypes docType)
            : base("FormPrintMaterialsByTime", "Materiali po obdobju")
        {
            this.docType = docType;
            // The form only views lines, so the base OK button is hidden.
            btnOK.Visible = false;

            // Starts at the first day of the current month; the to picker keeps its default value
            // of today.
            dtpFrom = new DateTimePicker { Format = DateTimePickerFormat.Short, Name = "dtpFrom", Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1) };
            dtpTo = new DateTimePicker { Format = DateTimePickerFormat.Short, Name = "dtpTo" };
            btnShow = new Button { Name = "btnShow", Text = VelraLin.LanguageSupport.LangSupp.Common?.LoadString("Show", "Prikaži") ?? "Prikaži" };
            btnShow.Click += (sender, e) => ShowLines();
            var panelTop = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Name = "panelTop" };
            panelTop.Controls.Add(dtpFrom);
            panelTop.Controls.Add(dtpTo);
            panelTop.Controls.Add(btnShow);
            Controls.Add(panelTop);
            // Runs the query once when the form opens, so the default range is shown without a
            // click.
            Load += (sender, e) => ShowLines();
        }

        private void ShowLines()
        {
            // The LEFT JOIN keeps lines whose material key has no MATERIALS row, showing an empty
            // description. The pickers' times are dropped with .Date, so both bounds are midnight
            // values. The arguments after the SQL text come in name and value pairs.
            ShowQuery("SELECT MATERIALDOC.MD_KEY, MATERIALDOC.MD_DATE, MATERIALDOCLINE.MDL_MAT_KEY, MATERIALS.MAT_DESC, MATERIALDOCLINE.MDL_QTY, " +
                      " MATERIALDOCLINE.MDL_VALUE, MATERIALDOCLINE.MDL_ORDER_NR " +
                      " FROM MATERIALDOCLINE INNER JOIN MATERIALDOC ON MATERIALDOCLINE.MDL_MD_ID = MATERIALDOC.MD_ID " +
                      " LEFT JOIN MATERIALS ON MATERIALS.MAT_KEY = MATERIALDOCLINE.MDL_MAT_KEY " +
                      " WHERE MATERIALDOC.MD_TYPE = @MD_TYPE AND MATERIALDOC.MD_DATE >= @FROM AND MATERIALDOC.MD_DATE <= @TO " +
                      " ORDER BY MATERIALDOC.MD_DATE, MATERIALDOC.MD_KEY",
                      "@MD_TYPE", (int)docType, "@FROM", dtpFrom.Value.Date, "@TO", dtpTo.Value.Date);
        }
    }
}
