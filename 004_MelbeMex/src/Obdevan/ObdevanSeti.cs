using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using DevExpress.XtraGrid.Views.Grid;
using MelbeMex;

namespace Obdevan
{
}
