/*
 * Two uses, Front as zero and Corpus as one; each key is Data;HandleProfileUseType plus the member
 * name.
 */
#region - Using Directives - #region

using MelbeMex;
using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace MelbeMex
{
	public enum HandleProfileUseTypes
	{
        [DescriptionEx("Data;HandleProfileUseTypeFront")]
        Front = 0,

        [DescriptionEx("Data;HandleProfileUseTypeCorpus")]
        Corpus = 1
	}
}
