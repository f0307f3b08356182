using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
//// just to avoid compiler warning for unused fields
#pragma warning disable 0169

namespace AlsaZo
{
	/// <summary>
	/// Opaque 152-byte block matching the native face parameter layout; keep Size unchanged.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size=152)]
	[NativeCppClass()]
	[UnsafeValueType()]
	internal struct FirstFacePara_t
	{
		Int64 dummy_;
	}
#pragma warning restore CS1591
}
