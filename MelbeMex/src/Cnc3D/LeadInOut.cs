/*
 * Holds one set of lead-in or lead-out settings (type, arc angle, arc radius, overlap, lateral
 * offset), with a Clone that copies them.
 */
namespace Cnc3D
{
	public class LeadInOut
	{
		public int Type{get;set;}
		public double ArcAngle{get;set;}
		public double ArcRadius{get;set;}
		public double Overlap{get;set;}
		public double LateralOffet{get;set;}

		public LeadInOut() { }
		/// <summary>
		/// Copies all five properties; a null argument throws NullReferenceException.
		/// </summary>
		public LeadInOut(LeadInOut leadInOut)
		{
			Type=leadInOut.Type;
			ArcAngle=leadInOut.ArcAngle;
			ArcRadius=leadInOut.ArcRadius;
			Overlap=leadInOut.Overlap;
			LateralOffet=leadInOut.LateralOffet;
		}
		public LeadInOut Clone() { return new LeadInOut(this); }
	}//LeadInOut
}//ns
