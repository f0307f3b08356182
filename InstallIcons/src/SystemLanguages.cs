/*
https://msdn.microsoft.com/ja-jp/goglobal/bb896001.aspx
*/
namespace InstallIcons {

	/// <summary>
	/// Member values are Windows numeric locale identifiers, not sequential indices.
	/// </summary>
	public enum SystemLanguages {
		Slo = 1060,
		Hrv = 1050,
		Deu = 1031,
		Eng = 1033
	}
}
