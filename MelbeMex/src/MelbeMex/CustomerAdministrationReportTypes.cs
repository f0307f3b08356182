#region - Using Directives - #region

using VelraLin.LanguageSupport;

#endregion - Using Directives - #region

namespace MelbeMex
{
	/// <summary>
	/// None (0) is for documents with no report printing; the other values select a report type.
	/// </summary>
	public enum CustomerAdministrationReportTypes
	{
		/// <summary>
		/// This document is no quote, confirmation or invoice or ...
		/// Choose this option if you create a document without a Phoenix report printing.
		/// </summary>
		[DescriptionEx("Data;Razno")]
		None = 0,

		[DescriptionEx("Data;Ponudba")]
		Quote = 1,

		[DescriptionEx("Data;PotrditevNarocila")]
		OrderConfirmation = 2,

		[DescriptionEx("Data;Dobavnica")]
		Delivery = 3,

		[DescriptionEx("Data;AvansniRacun")]
		AdvInvoice = 4,

		[DescriptionEx("Data;Racun")]
		Invoice = 5
	}
}
