/*
 * Element-side counterpart of the material detail tabs: each AddChildgrid call appends one tab
 * page holding the given grid, filled to the page.
 */
using System;

namespace MelbeMex
{
	class DetailTabControlElement : System.Windows.Forms.TabControl
	{
		public void AddChildgrid(TableTypeElements tableTypeElement, string elKey, VellavikGridView dgv)
		{
            VellavikGridView _dgv = dgv;
			_dgv.Dock = System.Windows.Forms.DockStyle.Fill;
			_dgv.Visible = true;

			string TabPageName = string.Empty;
			// Only ElemExtraMat and ElemCnc get a title, with the colon stripped, so "Cnc
			// nastavitve:" becomes "Cnc nastavitve"; any other type leaves the caption empty.
			if (tableTypeElement == TableTypeElements.ElemExtraMat)
				TabPageName = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormElements.lblPosebniMaterial", @"Posebni materiali:").Replace(":", "");
			else if (tableTypeElement == TableTypeElements.ElemCnc)
				TabPageName = VelraLin.LanguageSupport.LangSupp.Data.LoadString("FormElements.lblCncNastavitve", @"Cnc nastavitve:").Replace(":", "");

			System.Windows.Forms.TabPage tp = new System.Windows.Forms.TabPage { Text = TabPageName };
			TabPages.Add(tp);
			tp.Controls.Add(_dgv);
		}
	}
}
