/*
 * Part of a Windows Forms window that keeps a Firebird database connection and two settings
 * objects as properties.
 */
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using System.Windows.Forms;

namespace MelbeMex
{
    public partial class FormOrders : Form
    {
        FbConnection generalConnect { get; set; }

        public FormAndGridsSettings formSettings { get; set; }

        OrderNoSettings orderNoSettings { get; set; }
    }
}
