/*
 * Three material-order answers with fixed values zero to two.
 */
#region - Using Directives - #region


#endregion - Using Directives - #region

namespace MelbeMex
{
	public enum AnswerMatOrder
	{
		Enquiry = 0,
		Order = 1,
		Cancel = 2
	}
}
