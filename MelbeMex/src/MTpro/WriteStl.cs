/*
 * Exports selected polygons to an STL file. The options dialog comes first, then the polygon
 * selection, then a save dialog that starts in the Prt folder under the Megacad data path.
 * WriteEntitiesSTL writes binary output when the chosen export type is Binary.
 */
using System;
using System.Windows.Forms;

using AlsaZo;

using MelbeMex;

namespace MTpro
{
    public static class WriteStl
    {
        /// <summary>
        /// Save polygons to STL file.
        /// </summary>
        public static void Save()
        {
            try
            {
                string fName = string.Empty;

                using (FormExportStl f = new FormExportStl())
                {
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        EntityList polys = new EntityList(MegaTypeFlags.POLYGON);
                        polys.SelectEntities();

                        // With no polygons selected, no file dialog appears and nothing is
                        // written.
                        if (polys.Items.Count > 0)
                        {
                            using (SaveFileDialog sfd = new SaveFileDialog())
                            {
                                sfd.InitialDirectory = Global.Params.MegacadDataPath + "Prt\\";
                                sfd.Filter = "Stl files (*.stl)|*.stl";
                                sfd.RestoreDirectory = true;

                                if (sfd.ShowDialog() == DialogResult.OK)
                                {
                                    fName = sfd.FileName;
                                    Megacad.Call.WriteEntitiesSTL(fName, f.Settings.ExportType == StlExportTypes.Binary, f.Settings.MCsettings, polys.Items);
                                }
                            }
                        }
                    }
                }
            }
            catch (SystemException e)
            {
                // Only a SystemException is caught and shown; cancelling either dialog just
                // returns.
                MessageBoxes.ShowErrorException(e);
            }
        }
    }
}
