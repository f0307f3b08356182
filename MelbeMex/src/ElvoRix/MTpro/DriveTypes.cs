namespace ElvoRix.MTpro {

    /// <summary>Vrste podajanja
    /// </summary>
    public enum DriveTypes {

        /// <summary>
        /// None is 0, so an unset field reads as None.
        /// </summary>
        None = 0,
        
        Standard = 1, // 1

        Tandem = 2, // 2

        /// <summary>
        /// Drives whose length is not chosen from the drive lengths.
        /// </summary>
        ClickIt = 3
    }
}
