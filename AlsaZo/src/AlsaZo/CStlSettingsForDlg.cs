namespace AlsaZo
{
    // STL settings including the output format chosen in the dialog
    public class CStlSettingsForDlg : CStlSettings
    {
        private bool? m_bBinary;

        public CStlSettingsForDlg()
        {
            // Nullable so a dialog can show an unset state; the constructor starts it at false,
            // not null.
            bBinary = false;
        }

        // true for binary output
        public bool? bBinary
        {
            get => m_bBinary;
            set => m_bBinary = value;
        }
    };
}
