/*
 * Drilling categories valued 0 to 18 without gaps, each tagged with a DescriptionEx key for its
 * display text. Apart from two members, every key is the Data; prefix followed by the member name.
 */
#region - Using Directives - #region

using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace MelbeMex
{
	public enum DrillTypes
	{
		[DescriptionEx("Data;None")]
		None = 0,

		[DescriptionEx("Data;Dowel")]
		Dowel = 1,

		[DescriptionEx("Data;Connector")]
		Connector = 2,

		[DescriptionEx("Data;Hinge")]
		Hinge = 3,

		[DescriptionEx("Data;MountingPlate")]
		MountingPlate = 4,

		[DescriptionEx("Data;Handle")]
		Handle = 5,

		[DescriptionEx("Data;Drawer")]
		Drawer = 6,

		[DescriptionEx("Data;FrontFixing")]
		FrontFixing = 7,

		[DescriptionEx("Data;Silencer")]
		Silencer = 8,

		[DescriptionEx("Data;Lock")]
		Lock = 9,

		[DescriptionEx("Data;Leg")]
		Leg = 10,

		[DescriptionEx("Data;Lift")]
		Lift = 11,

		[DescriptionEx("Data;InteriorHoles")]
		InteriorHoles = 12,

		[DescriptionEx("Data;SlidingDoor")]
		SlidingDoor = 13,

		/// <summary>
		/// ShelveHoles and FreeHoles pass null instead of a key, unlike every other member, so they
		/// carry no description key.
		/// </summary>
		[DescriptionEx(null)]
		ShelveHoles = 14,

		[DescriptionEx(null)]
		FreeHoles = 15,

		[DescriptionEx("Data;HandleProfile")]
		HandleProfile = 16,

		[DescriptionEx("Data;DrawerSlide")]
		DrawerSlide = 17,

		[DescriptionEx("Data;Cutting")]
		Cutting = 18
	}
}
