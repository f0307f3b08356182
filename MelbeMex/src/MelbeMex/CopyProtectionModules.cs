/*
 * Numbers each protected program module with a fixed integer, grouped in bands separated by gaps
 * that leave room to add members without renumbering existing ones. The machine-specific Cnc
 * members continue from 200 up to 231 with no gaps.
 */
#region - Using Directives - #region

using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace MelbeMex
{
	public enum CopyProtectionModules
	{
		/// <summary>
		/// Zero is Undefined, which is also what default(CopyProtectionModules) returns.
		/// </summary>
		Undefined = 0,
		ElementList = 1,
		MTpro = 2,
		Drilling = 3,
		MegaOPTIMIZER = 4,

		/// <summary>
		/// Values 5 to 9 have no member; casting such an integer still succeeds but matches no
		/// name.
		/// </summary>
		ExportElements = 10,

		/// <summary>
		/// This band runs 20 to 24; nothing is defined from 25 up to 48.
		/// </summary>
		CncProcessor3D = 20,
		CncProcessor5ax = 21,
		CncNesting = 22,
		CncDowels = 23,
		CncDoubleSided = 24,

		ExportMegaRAY = 49,
		CustomerAdministration = 50,

		Times = 70,

		WarehouseManagement = 80,

		EditEncryptedMtsx = 100,

		/// <summary>
		/// From 100 the members run consecutively up to 111.
		/// </summary>
		Kitchen = 101,
		KitchenSpecials = 102,
		CompactCabines = 103,
		FrameSlideDoors = 104,
		BuiltInClosets = 105,
		RoundWalls = 106,
		RoundConstructions = 107,
		IrregularCorpusses = 108,
		Stili = 109,
		Doors = 110,
		LEDchannels = 111,

		//// Cnc...
		//// Aspan

		CncAspan = 200,

		//// BiesseBase
		CncBiesseBpp = 201,

		//// BiesseBpp120
		CncBiesseBpp120 = 202,

		//// BiesseCix
		CncBiesseCix = 203,

		//// GannoMatIndex
		CncGannoMatIndex = 204,

		//// GannoMatProtec
		CncGannoMatProtec = 205,

		//// Hops
		CncHops = 206,

		//// HopsEvolution
		CncHopsEvolution = 207,

		//// HyperCut
		CncHyperCut = 208,

		//// ImaWop
		CncImaWop = 209,

		//// ImaWop6
		CncImaWop6 = 210,

		//// KDTdrill
		CncKDTdrill = 211,

		//// Mach3
		CncMach3 = 212,

		//// Maestro
		CncMaestro =213,

		//// Masterwood
		CncMasterwood = 214,

		//// MasterWork
		CncMasterWork = 215,

		//// OmalVelox
		CncOmalVelox = 216,

		//// Pegasus
		CncPegasus = 217,

		//// Rover410
		CncRover410 = 218,

		//// RoverXNC
		CncRoverXNC = 219,

		//// TpaAlbatros1
		CncTpaAlbatros1 = 220,

		//// TpaAlbatrosKDT
		CncTpaAlbatrosKDT = 221,

		//// TpaLannevex
		CncTpaLannevex = 222,

		//// TpaEvolution
		CncTpaEvolution = 223,

		//// TpaGenesis
		CncTpaGenesis = 224,

		//// TpaOmal
		CncTpaOmal = 225,

		//// TpaVitap
		CncTpaVitap = 226,

		//// TpaWoodflash
		CncTpaWoodflash = 227,

		//// TwinCam
		CncTwinCam = 228,

		//// WoodWop25
		CncWoodWop25 = 229,

		//// WoodWop45
		CncWoodWop45 = 230,

		//// Xilog
		CncXilog = 231
	}
}
