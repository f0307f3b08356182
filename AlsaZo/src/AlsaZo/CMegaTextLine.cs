/*
 * Single-line text entity whose content is the string str, which GetTextVal returns as is. All
 * constructors go through PseudoConstructor, which converts the text to an unmanaged buffer and
 * calls the base Initialize with it. It then stores the managed string and the start point and
 * releases the buffer. CheckDataIntegrity throws when str is null at entity creation.
 */
using System;

namespace AlsaZo
{
    // CMegaTextLine
    public class CMegaTextLine : CMegaTextBase
    {
        /// <summary>
        /// The text as shown: the text itself; a formula is the host's to work out.
        /// </summary>
        public string GetTextVal()
        {
            return str;
        }

        public CMegaTextLine()
        {
            // Uses an empty string, not null, so a default line passes CheckDataIntegrity.
            PseudoConstructor("", 0, 0);
        }

        private string m_str;

        internal override bool CheckDataIntegrity()
        {
            if (str == null)
            {
                throw new Exception("str must not be null when creating an entity");
            }

            return true;
        }

        private unsafe void PseudoConstructor(string text, double x, double y)
        {
            char* pTemp = Module1.ToUnmanaged(text);

            // Initialize uses only the type, so the buffer is not kept and can be released below.
            Initialize(MegaType.MT_TXTLIN, pTemp, 1);

            str = text;

            // Pseudoconstructor inherited from CMegaTextBase
            pntStart.m_x = x;
            pntStart.m_y = y;

            Module1.ReleaseUnmanagedAnsi(pTemp);

            // Keeps this object reachable until the unmanaged steps above have finished.
            GC.KeepAlive(this);
        }

        public CMegaTextLine(string text /*Reference*/, CPoint2D pnt /*Reference*/)
        {
            bool constructing = true;
            try
            {
                // Copies the point's coordinates into pntStart rather than storing pnt itself.
                PseudoConstructor(text, pnt.m_x, pnt.m_y);

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        public CMegaTextLine(string text /*Reference*/, double x, double y)
        {
            bool constructing = true;
            try
            {
                PseudoConstructor(text, x, y);

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        // create a line of text at a predefined location
        public CMegaTextLine(string text /*Reference*/)
        {
            bool constructing = true;
            try
            {
                PseudoConstructor(text, 0, 0);

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        public string str
        {
            get => m_str;
            set => m_str = value;
        }
    };
}
