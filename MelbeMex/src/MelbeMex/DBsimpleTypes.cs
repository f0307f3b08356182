/*
 * Six simple data types with fixed values; zero, the default, is String.
 */
#region - Using Directives - #region

using VelraLin.LanguageSupport;
using System;

#endregion - Using Directives - #region

namespace MelbeMex
{
	public enum DBsimpleTypes
	{
		String = 0,
		Double = 1,
		Integer = 2,
		Date = 3,
		Blob = 4,
		BigInt = 5,
	}
}
