/*
 * Offers four static routines: one enriches a file of material keys with stock quantities from the
 * database, two run the material import and export, and one looks up stock. Each public routine
 * catches SystemException and shows it in a message box.
 */
using FirebirdSql.Data.FirebirdClient;
using MelbeMex.MatConvert;
using VelraLin;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace MelbeMex
{
   public class ExportImport
   {
      /// <summary>
      /// Reads the file once to count lines, sizing the progress bar at two ticks per line, one for
      /// the lookup pass and one for the write pass. It then looks up each line's stock and
      /// rewrites the file as "key;stock" lines.
      /// </summary>
      public static void CreateFileWithStock(string filePath)
      {
         using (FormProgress myProg = new FormProgress())
         {
            try
            {
               int count = File.ReadAllLines(filePath).Length;
               myProg.Init(count * 2);
               myProg.Show(false, true);

               using (FbConnection connect = new FbConnection(Global.DB.ConnectionString))
               {
                  connect.Open();
                  var dict = new Dictionary<string, string>();
                  string str = string.Empty, stock = string.Empty;
                  using (StreamReader reader = new StreamReader(filePath))
                  {
                     while ((str = reader.ReadLine()) != null)
                     {
                        stock = GetStock(str, connect);
                        // A repeated line makes Dictionary.Add throw. The catch shows the error
                        // before anything is written, so the original file stays as it was.
                        dict.Add(str, stock);
                        myProg.Increment();
                     }
                     reader.Close();
                  }
                  var dirname = Path.GetDirectoryName(filePath);
                  dirname = Path.Combine(dirname, Path.GetTempFileName() + "." + Path.GetExtension(filePath));
                  using (StreamWriter w = File.AppendText(dirname))
                  {
                     foreach (var r in dict)
                     {
                        w.WriteLine(r.Key + ';' + r.Value);
                        myProg.Increment();
                     }
                  }
                  // The original is removed and the new file moved into its place, so afterwards
                  // the file holds only the "key;stock" lines.
                  File.Delete(filePath);
                  File.Move(dirname, filePath);
                  File.Delete(dirname);
                  connect.Dispose();
                  MessageBoxes.ShowInfo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.EndExport", "Izvoz je končan!"));
               }
            }
            catch (SystemException exc)
            {
               MessageBoxes.ShowErrorException(exc);
            }
         }
      }

      /// <summary>
      /// Shows a wait cursor and a progress form whose bar is handed to the converter. The finally
      /// block restores the cursor even when the conversion throws.
      /// </summary>
      public static void ImportMaterials(string filePath)
      {
         try
         {
            Cursor.Current = Cursors.WaitCursor;
            MatConvert.MatConvert convertor = new MatConvert.MatConvert();
            using (FormProgress myProg = new FormProgress())
            {
               myProg.Show(false, false);
               convertor.Convert(myProg.progressBar1, filePath, "", true, false);
            }
            MessageBoxes.ShowInfo(VelraLin.LanguageSupport.LangSupp.Data.LoadString("Msg.ImportFinished", "Uvoz je končan!"));
         }
         catch (SystemException exc)
         {
            MessageBoxes.ShowErrorException(exc);
         }
         finally
         {
            Cursor.Current = Cursors.Default;
         }
      }

      /// <summary>
      /// Delegates to the ExportMaterials class, only turning a SystemException into an error
      /// dialog.
      /// </summary>
      public static void ExportMaterials(string filePath)
      {
         try
         {
            MelbeMex.ExportMaterials.Export(filePath);
         }
         catch (SystemException exc)
         {
            MessageBoxes.ShowErrorException(exc);
         }
      }

      /// <summary>
      /// Uses the caller's open connection and reads only the first MATSTOCK row for the key. If
      /// there is no row, it returns "0.000".
      /// </summary>
      private static string GetStock(string mstMatKey, FbConnection connect)
      {
         var str = "0.000";
         using (FbCommand color = new FbCommand("SELECT MST_QTY FROM MATSTOCK WHERE MST_MAT_KEY = @MST_MAT_KEY", connect))
         {
            color.Parameters.AddWithValue("@MST_MAT_KEY", mstMatKey);
            using (var reader = color.ExecuteReader())
            {
               if (reader.Read())
               {
                  // The quantity is parsed and passed with 3 to MtConvert.FormatUni, keeping the
                  // width of the "0.000" default.
                  str = MtConvert.FormatUni(reader["MST_QTY"].ToString().StrToFloatCC(), 3);
               }
               reader.Close();
            }
         }
         return str;
      }
   }
}
