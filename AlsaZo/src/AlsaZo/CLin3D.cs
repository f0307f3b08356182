namespace AlsaZo
{
	using System;

	public unsafe partial class CLin3D
	{
		public CLin3D()
		{
		}

		public CLin3D(CPoint3D pntStart, CPoint3D pntEnd)
		{
			this.pntStart = pntStart;
			this.pntEnd = pntEnd;
		}

		/// <summary>
		/// The 3D line becomes a line entity: its ecs lies at pntStart with the x axis along the
		/// line. Returns the new id, 0 on failure.
		/// </summary>
		internal uint CreateLin3D(CMegaAttributes attr, CApplicationData appl)
		{
			CVector3D dir = pntEnd - pntStart;
			CVector3D other = Math.Abs(dir.CreateUnitVector().m_z) < 0.9 ? new CVector3D(0, 0, 1) : new CVector3D(1, 0, 0);
			CMegaLine line = new CMegaLine(0.0, 0.0, dir.GetLength(), 0.0);
			line.ecs = CMat44.FromPlane(dir, CVector3D.CrossProduct(other, dir), pntStart);
			if (attr != null) line.attr = attr.Clone();
			if (appl != null) line.appl = appl;
			return line.CreateEntity(0) ? line.id : 0;
		}
	}
}
