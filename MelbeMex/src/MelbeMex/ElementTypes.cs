/*
 * Numbers 35 element kinds with fixed values from 0 to 34, with no gaps and no duplicates. Each
 * kind carries a DescriptionEx string made of "Data;" followed by its own name. Every integer from
 * 0 to 34 casts to a named member. A cast from any other integer still succeeds in C# but yields a
 * value with no name and no description.
 */
#region - Using Directives - #region

using MelbeMex;
using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace MelbeMex
{
	/// <summary>
	/// Values are explicit and not in declaration order: Other is 30 but is declared after
	/// HandleProfile (31). Anything that depends on declaration order rather than value sees a
	/// different sequence than sorting by number.
	/// </summary>
	public enum ElementTypes
	{
		/// <summary>
		/// SideLeft is 0, so default(ElementTypes) and any unset field of this type read as
		/// SideLeft, not as a "none" kind.
		/// </summary>
		[DescriptionEx("Data;SideLeft")]
		SideLeft = 0,

        [DescriptionEx("Data;SideRight")]
        SideRight = 1,

        [DescriptionEx("Data;Bottom")]
        Bottom = 2,

        [DescriptionEx("Data;Top")]
        Top = 3,

        [DescriptionEx("Data;MiddleBottom")]
        MiddleBottom = 4,

        [DescriptionEx("Data;MiddleSide")]
        MiddleSide = 5,

        /// <summary>
        /// DoorLeft, DoorRight, DoorDrop and DoorLift take the block 6 to 9, while DoorSlide is 26,
        /// so a range test over 6 to 9 misses sliding doors.
        /// </summary>
        [DescriptionEx("Data;DoorLeft")]
        DoorLeft = 6,

        [DescriptionEx("Data;DoorRight")]
        DoorRight = 7,

        [DescriptionEx("Data;DoorDrop")]
        DoorDrop = 8,
           
        [DescriptionEx("Data;DoorLift")]
        DoorLift = 9,

        [DescriptionEx("Data;Back")]
        Back = 10,

        /// <summary>
        /// Drawer parts take the contiguous range 11 to 16, from DrawerBottom to DrawerFront.
        /// </summary>
        [DescriptionEx("Data;DrawerBottom")]
        DrawerBottom = 11,

        [DescriptionEx("Data;DrawerSideLeft")]
        DrawerSideLeft = 12,

        [DescriptionEx("Data;DrawerSideRight")]
        DrawerSideRight = 13,

        [DescriptionEx("Data;DrawerSideFront")]
        DrawerSideFront = 14,

        [DescriptionEx("Data;DrawerSideBack")]
        DrawerSideBack = 15,

        [DescriptionEx("Data;DrawerFront")]
        DrawerFront = 16,

        /// <summary>
        /// Base parts take the contiguous range 17 to 21, from BaseFront to BaseMiddleSide.
        /// </summary>
        [DescriptionEx("Data;BaseFront")]
        BaseFront = 17,

        [DescriptionEx("Data;BaseSideLeft")]
        BaseSideLeft = 18,

        [DescriptionEx("Data;BaseSideRight")]
        BaseSideRight = 19,

        [DescriptionEx("Data;BaseBack")]
        BaseBack = 20,

        [DescriptionEx("Data;BaseMiddleSide")]
        BaseMiddleSide = 21,

        [DescriptionEx("Data;VerticalBar")]
        VerticalBar = 22,

        [DescriptionEx("Data;CrossBar")]
        CrossBar = 23,

        [DescriptionEx("Data;Shelf")]
         Shelf = 24,

        [DescriptionEx("Data;Filler")]
        Filler = 25,

        [DescriptionEx("Data;DoorSlide")]
        DoorSlide = 26,

        [DescriptionEx("Data;Block")]
        Block = 27,

        [DescriptionEx("Data;Bar")]
        Bar = 28,

        [DescriptionEx("Data;Mask")]
        Mask = 29,

        /// <summary>
        /// Declared before Other but has the higher value, 31.
        /// </summary>
        [DescriptionEx("Data;HandleProfile")]
        HandleProfile = 31,

        /// <summary>
        /// Value 30 is declared out of numeric order.
        /// </summary>
        [DescriptionEx("Data;Other")]
        Other = 30,

        /// <summary>
        /// HandleProfileCut (32) and HandleChannel (33) follow HandleProfile (31) in value, but
        /// Other (30) sits between them in declaration.
        /// </summary>
        [DescriptionEx("Data;HandleProfileCut")]
        HandleProfileCut = 32,

        [DescriptionEx("Data;HandleChannel")]
        HandleChannel = 33,

        /// <summary>
        /// CreateHolesTool is the highest value, so a new member needs 35 or more to stay unique.
        /// </summary>
        [DescriptionEx("Data;CreateHolesTool")]
        CreateHolesTool = 34
    }
}
