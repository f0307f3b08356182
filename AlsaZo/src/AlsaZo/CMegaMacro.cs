/*
 * Macro entity holding a name and an info string array. Both constructors run the same helper,
 * which loads default macro attributes and sets the type before anything else. Delete removes the
 * macro from the native module by its id.
 */
using System;
using System.Runtime.CompilerServices;

namespace AlsaZo
{
    // CMegaMacro
    public class CMegaMacro : CMegaEntity
    {
        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedMacro));
        }

        private string m_name;
        private string[] m_info;

        private void PseudoConstructor()
        {
            attr = new CMegaAttributes();
            attr.ReadDefaultAttributes(MegaType.MT_MACRO);
            type = MegaType.MT_MACRO;      // baseclass CMegaEntity
        }

        public CMegaMacro(string name /*Reference*/)
        {
            // Stays true until every step succeeds, so the finally block disposes a half-built
            // object only when an exception escaped.
            bool constructing = true;
            try
            {
                PseudoConstructor();

                this.name = name;

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        public CMegaMacro()
        {
            bool constructing = true;
            try
            {
                PseudoConstructor();

                constructing = false;
            }
            finally
            {
                if (constructing) Dispose(true);
            }
        }

        public string name
        {
            get => m_name;
            set => m_name = value;
        }

        public string[] info
        {
            get => m_info;
            set => m_info = value;
        }

        public override bool Delete()
        {
            // A zero result from the native call means nothing was deleted; any other value counts
            // as success and clears id.
            bool deleted = (Module1.DeleteMacro(id) == 0) ? false : true;

            if (deleted)
            {
                id = 0;
            }

            GC.KeepAlive(this);

            return deleted;
        }
    };
}
