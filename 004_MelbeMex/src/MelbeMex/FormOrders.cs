using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.Utils.Paint;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using VelraLin.TgfConverter;
using System.Windows.Forms;

namespace MelbeMex
{
    public partial class FormOrders : Form
    {
        /// <summary>
        /// Private, like orderNoSettings, so only this form's own code can reach the database
        /// connection.
        /// </summary>
        FbConnection generalConnect { get; set; }

        /// <summary>
        /// The only public member here, so code outside the form can read or replace the saved
        /// layout for the form and its grids.
        /// </summary>
        public FormAndGridsSettings formSettings { get; set; }

        OrderNoSettings orderNoSettings { get; set; }
    }
}
