namespace ElvoRix.MTpro { 
    /// <summary>
    /// MatV has only a getter here, so callers of this interface cannot replace it.
    /// </summary>
    public interface IDrawer {

        /// <summary>Interface Variabla.
        /// </summary>
        ParString MatV {
            get;
        }

        /// <summary>Zmanjšaj vrednost za eno.
        /// </summary>
        void DecreaseVal();

        /// <summary>Povečaj vrednost za eno.
        /// </summary>
        void IncreaseVal();
    }
}
