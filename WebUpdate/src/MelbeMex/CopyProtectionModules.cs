namespace MelbeMex
{
    /// <summary>
    /// Podprti moduli, pri kateri ima pomen CopyProtection
    /// </summary>
    public enum CopyProtectionModules
    {
        /// <summary>
        /// undefined module - this module has no influence on CopyProtection
        /// </summary>
        Undefined = 0,
        /// <summary>
        /// two dimensional view in VellaVik
        /// </summary>
        ElementList = 1,
        /// <summary>
        /// three dimensional rendering of element mtd or mteg
        /// </summary>
        MTpro = 2,
        /// <summary>
        /// drilling of castel elements with 2 and 3 dimensional visualization
        /// </summary>
        Drilling = 3,
        /// <summary>
        /// external MTSETup or MTcalc procedures
        /// </summary>
        MegaOPTIMIZER = 4,
        /// <summary>
        /// export of element data to web 
        /// </summary>
        ExportElements = 10,
        /// <summary>
        /// data-driven NC generator for Homag CNC machines
        /// </summary>
        CncProcessor3D = 20,
        /// <summary>
        /// data-driven NC generator for Biesse CNC machines
        /// </summary>
        CncProcessor5ax = 21,
        /// <summary>
        /// nesting module for neststing and sheet optimization
        /// </summary>
        CncNesting = 22,
        /// <summary>
        /// data-driven NC generator for dowellining of castel elements
        /// </summary>
        CncDowels = 23,
        /// <summary>
        /// data-driven NC generator for drilling of castel elements on both sides of element
        /// </summary>
        CncDoubleSided = 24,
        /// <summary>
        /// export to offline mini render prigram MegaRAY
        /// </summary>
        ExportMegaRAY = 49,
        /// <summary>
        /// management of customers in VellaVik
        /// </summary>
        CustomerAdministration = 50,
        /// <summary>
        /// employee control in VellaVik
        /// </summary>
        Times = 70,
        /// <summary>
        /// management of manufacter warehouse
        /// </summary>
        WarehouseManagement = 80,
        /// <summary>
        /// eedit of encrypted MTSX directly inside VellaVik
        /// </summary>
        EditEncryptedMtsx = 100,
        /// <summary>
        /// edit of kitchen cabines and drawers
        /// </summary>
        Kitchen,
        /// <summary>
        /// edit of kitchen corners, russian drawers, lemans cabines, tandembox 
        /// </summary>
        KitchenSpecials,
        /// <summary>
        /// edit of compact cabines
        /// </summary>
        CompactCabines,
        /// <summary>
        /// edit of frame shift doors
        /// </summary>
        FrameSlideDoors,
        /// <summary>
        /// edit of fixed parameter built in closets
        /// </summary>
        BuiltInClosets,
        /// <summary>
        /// edit of parametric round walls
        /// </summary>
        RoundWalls,
        /// <summary>
        /// edit of parametric round castels
        /// </summary>
        RoundConstructions,
        /// <summary>
        /// edit of triangular, trapesic or quadrilateral castels
        /// </summary>
        IrregularCorpusses,
        /// <summary>
        /// editing CAD/CAM styles for castels
        /// </summary>
        Stili,
        /// <summary>
        /// edit of layout doors or laminated doors
        /// </summary>
        Doors,
        /// <summary>
        /// edit of led lights
        /// </summary>
        LEDchannels,
        /// <summary>
        /// CNC program generator for Aspan
        /// </summary>
        CncAspan = 200,
        /// <summary>
        /// CNC program generator for Biesse BPP31
        /// </summary>
        CncBiesseBpp,
        /// <summary>
        /// CNC program generator for Biesse BPP120
        /// </summary>
        CncBiesseBpp120,
        /// <summary>
        /// CNC program generator for Biesse CIX
        /// </summary>
        CncBiesseCix,
        /// <summary>
        /// CNC program generator for Ganno Insights
        /// </summary>
        CncGannoMatIndex,
        /// <summary>
        /// CNC program generator for Ganno Protec
        /// </summary>
        CncGannoMatProtec,
        /// <summary>
        /// CNC program generator for Hops
        /// </summary>
        CncHops,
        /// <summary>
        /// CNC program generator for Hops Edition
        /// </summary>
        CncHopsEvolution,
        /// <summary>
        /// CNC program generator for Hyper Compact
        /// </summary>
        CncHyperCut,
        /// <summary>
        /// CNC program generator for Ima Winnermatic
        /// </summary>
        CncImaWop,
        /// <summary>
        /// CNC program generator for Ima Winnermatic Evolution
        /// </summary>
        CncImaWop6,
        /// <summary>
        /// CNC program generator for KDT
        /// </summary>
        CncKDTdrill,
        /// <summary>
        /// CNC program generator for Mach3
        /// </summary>
        CncMach3,
        /// <summary>
        /// CNC program generator for Maestro
        /// </summary>
        CncMaestro,
        /// <summary>
        /// CNC program generator for Masterwood
        /// </summary>
        CncMasterwood,
        /// <summary>
        /// CNC program generator for Mastework
        /// </summary>
        CncMasterWork,
        /// <summary>
        /// CNC program generator for Omal Velox
        /// </summary>
        CncOmalVelox,
        /// <summary>
        /// CNC program generator for Pegasus
        /// </summary>
        CncPegasus,
        /// <summary>
        /// CNC program generator for Rover 410
        /// </summary>
        CncRover410,
        /// <summary>
        /// CNC program generator for Rover XNC
        /// </summary>
        CncRoverXNC,
        /// <summary>
        /// CNC program generator for TPA Albatros1
        /// </summary>
        CncTpaAlbatros1,
        /// <summary>
        /// CNC program generator for TPA Albatros KDT
        /// </summary>
        CncTpaAlbatrosKDT,
        /// <summary>
        /// CNC program generator for TPA Essetam
        /// </summary>
        CncTpaLannevex,
        /// <summary>
        /// CNC program generator for TPA Evolution
        /// </summary>
        CncTpaEvolution,
        /// <summary>
        /// CNC program generator for TPA Genesis
        /// </summary>
        CncTpaGenesis,
        /// <summary>
        /// CNC program generator for TPA Omal
        /// </summary>
        CncTpaOmal,
        /// <summary>
        /// CNC program generator for TPA Vitap
        /// </summary>
        CncTpaVitap,
        /// <summary>
        /// CNC program generator for TPA Woodflash
        /// </summary>
        CncTpaWoodflash,
        /// <summary>
        /// CNC program generator for TWincam
        /// </summary>
        CncTwinCam,
        /// <summary>
        /// CNC program generator for WoodWop25
        /// </summary>
        CncWoodWop25,
        /// <summary>
        /// CNC program generator for WoodWop45
        /// </summary>
        CncWoodWop45,
        /// <summary>
        /// CNC program generator for Xilog
        /// </summary>
        CncXilog
    }
}
