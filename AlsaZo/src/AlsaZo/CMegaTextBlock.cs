/*
 * Block text entity whose content is the string array astr. Every constructor funnels into
 * PseudoConstructor, which loads the text block defaults through the base Initialize and then
 * stores the strings and the start point. CheckDataIntegrity throws when astr is null at entity
 * creation.
 */
using System;
using System.Runtime.CompilerServices;

#pragma warning disable CS0419, CS1587, CS1573

namespace AlsaZo
{
    // CMegaTextBlock
    public partial class CMegaTextBlock : CMegaTextBase
    {
        public CMegaTextBlock()
        {
            // Passes an empty array rather than null, so a default-built block passes
            // CheckDataIntegrity.
            PseudoConstructor(new string[0], 0, 0);
        }

        private unsafe void PseudoConstructor(string[] aStrings, double x, double y)
        {
            // The base Initialize uses only the type, so the null pointer and the count here have
            // no effect.
            Initialize(MegaType.MT_TXTBLK, null, 1);
            astr = aStrings;
            // Writes into the pntStart object that the base constructor created.
            pntStart.m_x = x;
            pntStart.m_y = y;
        }

        private string[] m_astr;

        internal override bool CheckDataIntegrity()
        {
            if (astr == null)
            {
                throw new Exception("astr must not be null when creating an entity");
            }

            return true;
        }

        public CMegaTextBlock(string[] aStrings)
        {
            bool constructing = true;
            try
            {
                PseudoConstructor(aStrings, 0, 0);

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        public CMegaTextBlock(string[] aStrings, CPoint2D pnt /*Reference*/)
        {
            bool constructing = true;
            try
            {
                PseudoConstructor(aStrings, pnt.m_x, pnt.m_y);

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        public CMegaTextBlock(string[] aStrings, double x, double y)
        {
            bool constructing = true;
            try
            {
                PseudoConstructor(aStrings, x, y);

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        public string[] astr
        {
            get => m_astr;
            set => m_astr = value;
        }
    };
}
