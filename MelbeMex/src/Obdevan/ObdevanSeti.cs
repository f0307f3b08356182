using System.Data.Common;
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using MelbeMex;

namespace Obdevan
{
}
