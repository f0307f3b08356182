using MelbeMex;

namespace Cnc3D
{
	/// <summary>
	/// Rob santeksa plosc
	/// </summary>
	public struct CncRob
	{
		/// <summary>
		/// Robni material
		/// </summary>
		public string mat;

		/// <summary>
		/// Debelina robu
		/// </summary>
		public double deb;

		/// <summary>
		/// Poševni rob
		/// </summary>
		public double rf_nad;

		/// <summary>
		/// Debelina poševnega roba
		/// </summary>
		public double deb_nad;

		/// <summary>
		/// true=Prekrita plošča
		/// </summary>
		public bool pz;

		/// <summary>
		/// Iz katere opcije je povzet robni material
		/// </summary>
		public string obd;

		/// <summary>
		/// Kloniraj robni material
		/// </summary>
		/// <returns>Klon</returns>
		public CncRob Clone()
		{
			// Fields are copied one by one, and the strings are shared because they are immutable.
			return new CncRob()
			{
				mat = this.mat,
				deb = this.deb,
				rf_nad = this.rf_nad,
				deb_nad = this.deb_nad,
				pz = this.pz,
				obd = this.obd
			};
		}
	}

	/// <summary>
	/// Trenutna santeksa plosca
	/// </summary>
	public struct CncRobovi
	{
		/// <summary>
		/// Rob na krajši strani
		/// </summary>
		public CncRob rs;

		/// <summary>
		/// Rob na daljši strani
		/// </summary>
		public CncRob rz;

		/// <summary>
		/// Leva stranica roba
		/// </summary>
		public CncRob rl;

		/// <summary>
		/// Desna stranica roba
		/// </summary>
		public CncRob rd;

		/// <summary>
		/// Modela dvojne nastavitve na vogalu 1
		/// </summary>
		public VogalTypes Corner1 { get; set; }

		/// <summary>
		/// Modela dvojne nastavitve na vogalu 2
		/// </summary>
		public VogalTypes Corner2 { get; set; }

		/// <summary>
		/// Modela dvojne nastavitve na vogalu 3
		/// </summary>
		public VogalTypes Corner3 { get; set; }

		/// <summary>
		/// Modela dvojne nastavitve na vogalu 4
		/// </summary>
		public VogalTypes Corner4 { get; set; }

		/// <summary>
		/// Kloniraj izbrane robove
		/// </summary>
		/// <returns>Izbrani robovi</returns>
		public CncRobovi Clone()
		{
			// The Corner1 to Corner4 values are copied too, so a clone keeps the corner types.
			return new CncRobovi()
			{
				rs = this.rs.Clone(),
				rz = this.rz.Clone(),
				rl = this.rl.Clone(),
				rd = this.rd.Clone(),
				Corner1 = this.Corner1,
				Corner2 = this.Corner2,
				Corner3 = this.Corner3,
				Corner4 = this.Corner4
			};
		}
	}
}
