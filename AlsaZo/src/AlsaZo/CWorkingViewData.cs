/*
 * Data for a named working view: projection parameters, a hid flag, a rectangle, and layer and
 * group bit sets. The constructor creates only the two bit sets, each with true passed in, so
 * name, ppara and rec stay null until assigned.
 */
using System.Runtime.CompilerServices;

#pragma warning disable CS0419, CS1587, CS1573

namespace AlsaZo
{
    public class CWorkingViewData
    {
        private string m_name;
        private CProjPara m_ppara;
        private bool m_hid;
        private CMegaRect m_rec;
        private CGroupLayerBits m_pLay;
        private CGroupLayerBits m_pGrp;

        public CWorkingViewData()
        {
            // Assigned to the fields directly rather than through the properties; here both behave
            // the same.
            m_pLay = new CGroupLayerBits(true);
            m_pGrp = new CGroupLayerBits(true);
        }

        public string name
        {
            get => m_name;
            set => m_name = value;
        }

        public CProjPara ppara
        {
            get => m_ppara;
            set => m_ppara = value;
        }

        public bool hid
        {
            get => m_hid;
            set => m_hid = value;
        }

        public CMegaRect rec
        {
            get => m_rec;
            set => m_rec = value;
        }

        public CGroupLayerBits pLay
        {
            get => m_pLay;
            set => m_pLay = value;
        }

        public CGroupLayerBits pGrp
        {
            get => m_pGrp;
            set => m_pGrp = value;
        }
    }
}
