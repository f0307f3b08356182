namespace MelbeMex
{
	/// <summary>
	/// No explicit values: MegaCAD is 0, TalroNo 1 and MegaRAY 2.
	/// </summary>
	public enum LookupTextureTypes {
		MegaCAD, TalroNo, MegaRAY
	}
}
