/*
 * Five export choices valued 0 to 4; each DescriptionEx key is the Data; prefix plus the member
 * name, and None is zero.
 */
#region - Using Directives - #region

using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace MelbeMex
{
	public enum ExportOrderTypes
	{
		[DescriptionEx("Data;None")]
		None = 0,

		[DescriptionEx("Data;eNarocanje")]
		eNarocanje = 1,

		[DescriptionEx("Data;SchachermayerCsv")]
		SchachermayerCsv = 2,

		[DescriptionEx("Data;JuaFrischeisCsv")]
		JuaFrischeisCsv = 3,

        [DescriptionEx("Data;SchachermayerWebShop")]
        SchachermayerWebShop = 4
    }
}
