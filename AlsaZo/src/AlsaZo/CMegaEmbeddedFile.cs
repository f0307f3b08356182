/*
 * An entity for an embedded file, holding an object name, a file name and 16-bit flags. Both
 * constructors reset all three through PseudoConstructor and load the default attributes for the
 * type; the oname overload then stores its argument. fname can be read publicly but is set only
 * through the internal field, and flags is internal.
 */
using AlsaZo;


namespace AlsaZo
{
    public class CMegaEmbeddedFile : CMegaEntity
    {
      internal override unsafe CMegaUnmanaged* MakeMegaCadData()
      {
          return MakeMegaCadData(sizeof(CUnmanagedEmbeddedFile));
      }

      private string m_oname;
      private ushort m_flags;
        /// <summary>
        /// Internal so that code in this assembly can set it; the public fname property only reads
        /// it.
        /// </summary>
        internal string m_fname;
        public CMegaEmbeddedFile(string oname)
    : base()
    {
      bool constructed = false;
      try
      {
        this.PseudoConstructor();
        this.m_oname = oname;
        constructed = true;
      }
      finally
      {
        if (!constructed)
          this.Dispose(true);
      }
    }

        public CMegaEmbeddedFile()
    : base()
    {
      bool constructed = false;
      try
      {
        this.PseudoConstructor();
        constructed = true;
      }
      finally
      {
        if (!constructed)
          this.Dispose(true);
      }
    }

        public string fname
    {
      get
      {
        return this.m_fname;
      }
    }

        public string oname
    {
      get
      {
        return this.m_oname;
      }
      set
      {
        this.m_oname = value;
      }
    }

        internal ushort flags
    {
      get
      {
        return this.m_flags;
      }
      set
      {
        this.m_flags = value;
      }
    }

    private void PseudoConstructor()
    {
      this.m_oname = null;
      this.m_fname = null;
      this.m_flags = 0;
      this.attr = new CMegaAttributes();
      this.attr.ReadDefaultAttributes(MegaType.MT_FEMBED);
      this.type = MegaType.MT_FEMBED;
    }
    }
}
