/*
 * Holds static state for ManagerHelper: twenty-nine TableSchema references and two boolean flags,
 * all shared by every caller in the process because the class is static and has no instance
 * members.
 */
namespace MelbeMex
{
	public static partial class ManagerHelper
	{
		/// <summary>
		/// Declared without initializers, so each of these schema fields starts as null and must be
		/// assigned before anything dereferences it.
		/// </summary>
		private static MelbeMex.TableSchema shemaMaterials;
		private static MelbeMex.TableSchema shemaMatKtmKm3;
		private static MelbeMex.TableSchema shemaMatConti;
		private static MelbeMex.TableSchema shemaMatAct;
		private static MelbeMex.TableSchema shemaMatHoles;
		private static MelbeMex.TableSchema shemaMatKey;
		private static MelbeMex.TableSchema shemaElements;
		private static MelbeMex.TableSchema shemaElemExtraMat;
		private static MelbeMex.TableSchema shemaElemCnc;
		private static MelbeMex.TableSchema shemaElemAct;
		private static MelbeMex.TableSchema shemaCommonTable;
		private static MelbeMex.TableSchema shemaWorkers;
		private static MelbeMex.TableSchema shemaWorkersSchedules;
		private static MelbeMex.TableSchema shemaCustomers;
		private static MelbeMex.TableSchema shemaCustContact;
		private static MelbeMex.TableSchema shemaSuppliers;
		private static MelbeMex.TableSchema shemaOrders;
		private static MelbeMex.TableSchema shemaAdvinvoices;
		private static MelbeMex.TableSchema shemaOrMaterials;
		private static MelbeMex.TableSchema shemaOrActivities;
		private static MelbeMex.TableSchema shemaOrPositions;
		private static MelbeMex.TableSchema shemaOrPosMat;
		private static MelbeMex.TableSchema shemaOrPosAct;
		private static MelbeMex.TableSchema shemaOrElements;
		private static MelbeMex.TableSchema shemaOrElemExtramat;
		private static MelbeMex.TableSchema shemaOrElemCnc;
		private static MelbeMex.TableSchema shemaOrElemAct;
		private static MelbeMex.TableSchema shemaOptimizerLayouts;
		private static MelbeMex.TableSchema shemaOptimizerParts;
		/// <summary>
		/// Auto-property that defaults to false; because it is static, a value set by one caller is
		/// seen by every later caller until it is reset.
		/// </summary>
		public static bool TransferAllYes
		{
			get;
			set;
		}
		/// <summary>
		/// Independent of TransferAllYes: nothing here keeps the two exclusive, so both can be true
		/// at once.
		/// </summary>
		public static bool TransferAllNo
		{
			get;
			set;
		}
	}
}
