/*
 * Loads a picture stored in the USERPARAMETERS row for a key into a PictureBox, zoomed to fit. The
 * caller must pass an open connection, which is used as is and left open. The box is cleared
 * first, so a missing row or empty picture leaves it without an image.
 */
#region Using

using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

using VelraLin;
using VelraLin.LanguageSupport;

using System.Drawing;
using System.IO;
#endregion

namespace MelbeMex
{
    /// <summary>
    /// Pridobi uporabniske parametre iz tabele UserParameters
    /// </summary>
    public static class USERPARAMETERS
    {
        #region Pictures
        /// <summary>
        /// Nastavi sliko v pictureBox ce obstaja 
        /// </summary>
        /// <param name="pictureBox"></param>
        /// <param name="parName"></param>
        public static void SetPictureBox(PictureBox pictureBox, string parName, FbConnection connect)
        {
            using (FbCommand cmd = new FbCommand( "SELECT * FROM USERPARAMETERS WHERE UP_KEY = @UP_KEY",connect))
            {
                cmd.Parameters.AddWithValue("@UP_KEY", parName);
                using (FbDataReader dr = cmd.ExecuteReader())
                {
                    // Cleared before reading, so a key with no row or no picture never leaves a
                    // previous image on screen.
                    pictureBox.Image = null;
                    if (dr.Read())
                    {
                      bool isWMF =   MtConvert.StrToBool(dr["UP_IS_WMF"].ToString());

                      // A NULL UP_PICTURE reads as DBNull, whose text is empty, so the cast below
                      // is reached only when the column holds data.
                      if (!string.IsNullOrEmpty(dr["UP_PICTURE"].ToString()))
                      {
                          // The stream stays open on purpose, because an Image created by
                          // FromStream needs its stream for as long as the image lives.
                          MemoryStream stream = new MemoryStream((byte[])dr["UP_PICTURE"]);
                         if (isWMF)
                         {
                             pictureBox.Image = System.Drawing.Image.FromStream(stream);
                                pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                         }
                         else
                         {
                             pictureBox.Image = System.Drawing.Image.FromStream(stream);
                             pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                         }
                      }
                    }
                    dr.Close();
                }
            }


        }
        #endregion
    }
}
