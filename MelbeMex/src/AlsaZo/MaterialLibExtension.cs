using MTpro;

using VelraLin;
using static MelbeMex.Data;
using static ElvoRix.Locator.Utils;


namespace AlsaZo
{
    /// <summary>
    /// Class to extend <see cref="CMaterialLib"/>
    /// </summary>
    public static class MaterialLibExtension
    {
        /// <summary>
        /// Select a <see cref="CMaterialLib"/> material by comparing its name.
        /// </summary>
        /// <param name="lib"></param>
        /// <param name="matName"></param>
        public static uint SelectMaterial(this CMaterialLib lib, string matName)
        {
            // The first material whose name matches exactly is chosen.
            for (uint i = 0; i < lib.cnt; i++)
            {
                if (lib.MaterialName(i) == matName)
                {
                    return lib.SelectMaterial(i);
                }
            }
            // 0 means no material matched.
            return 0;
        }

        /// <summary>
        /// Returns false when the dialog returns -1, and idx is then left unchanged.
        /// </summary>
        public static bool DoMaterialDlg(this CMaterialLib lib, ref uint idx)
        {
            int idxCheck = lib.DoMaterialDlg(idx);
            if (idxCheck == -1) return false;
            idx = (uint)idxCheck;

            return true;
        }
    }
}
