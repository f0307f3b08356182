/*
 * Loads, edits and saves element records from the ELEMENTS table of the Firebird database while
 * holding the loaded elements as a bindable list. AddElement reads one row by EL_KEY, turns its
 * text columns into typed values, builds an Element and appends it to the list. If the key has no
 * row, it appends a default element instead. UpdateElementProperties writes a full set of values
 * back to the same row by key, but only when its SaveChangedMat flag is set. Neither method
 * rethrows a SystemException: both log it, and AddElement then returns null.
 */
using FirebirdSql.Data.FirebirdClient;
using VelraLin;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace MelbeMex
{
   /// <summary>
   /// Being a BindingList, every element added by AddElement raises the list-changed notifications
   /// that bound controls listen to.
   /// </summary>
   public class ElementProperties : BindingList<Element>
   {
      /// <summary>
      /// Kept out of XML serialization, so a deserialized list has no MtsxName until code sets it.
      /// </summary>
      [XmlIgnore]
      public string MtsxName { get; set; }

      public ElementProperties()
      { }

      public ElementProperties(string name)
      {
         MtsxName = name;
      }

      /// <summary>
      /// Returns the element it appended, or null when elKey is null or empty or when a
      /// SystemException occurs. The optional matKey replaces the stored first-material key, and
      /// elemName is taken from the caller rather than from the row.
      /// </summary>
      public Element AddElement(string elKey, string elemName, string matKey = null)
      {
         // An empty key returns before any connection is opened, so nothing is added to the list.
         if (string.IsNullOrEmpty(elKey))
            return null;

         Element element = null;
         try
         {
            using (FbConnection dbConn = new FbConnection(Global.DB.ConnectionString))
            {
               dbConn.Open();
               // The key is passed as a parameter rather than joined into the SQL text, and only
               // the first matching row is read.
               FbCommand cmd = new FbCommand("SELECT * FROM ELEMENTS where EL_KEY = @EL_KEY", dbConn);
               cmd.Parameters.AddWithValue("@EL_KEY", elKey);
               FbDataReader dr = cmd.ExecuteReader();
               if (dr.Read())
               {
                  // Argument order must match the Element constructor exactly. Flag columns are
                  // read as integers and passed through Convert.ToBoolean, so "0" gives false and
                  // any other integer, such as "1", gives true. When matKey is null the
                  // EL_MAT1_KEY column is used, otherwise matKey.
                  element = new Element(elKey, dr["EL_DESC"].ToString(),
                                                matKey == null ? dr["EL_MAT1_KEY"].ToString() : matKey,
                                                dr["EL_MAT2_KEY"].ToString(),
                                                dr["EL_MAT1_QTY"].ToString().StrToInt(),
                                                dr["EL_MAT2_QTY"].ToString().StrToInt(),
                                                dr["EL_MAT1_THK"].ToString().StrToFloatCC(),
                                                dr["EL_MAT2_THK"].ToString().StrToFloatCC(),
                                                dr["EL_REMARK"].ToString(),
                                                dr["EL_EF_MAT"].ToString(),
                                                dr["EL_EF_THK"].ToString().StrToFloatCC(),
                                                Convert.ToBoolean(dr["EL_EF_BA"].ToString().StrToInt()),
                                                dr["EL_EB_MAT"].ToString(),
                                                dr["EL_EB_THK"].ToString().StrToFloatCC(),
                                                Convert.ToBoolean(dr["EL_EB_BA"].ToString().StrToInt()),
                                                dr["EL_EL_MAT"].ToString(),
                                                dr["EL_EL_THK"].ToString().StrToFloatCC(),
                                                Convert.ToBoolean(dr["EL_EL_BA"].ToString().StrToInt()),
                                                dr["EL_ER_MAT"].ToString(),
                                                dr["EL_ER_THK"].ToString().StrToFloatCC(),
                                                Convert.ToBoolean(dr["EL_ER_BA"].ToString().StrToInt()),
                                                dr["EL_SUR_F"].ToString(),
                                                dr["EL_SUR_B"].ToString(),
                                                Convert.ToBoolean(dr["EL_USE_SF"].ToString().StrToInt()),
                                                Convert.ToBoolean(dr["EL_USE_SB"].ToString().StrToInt()),
                                                dr["EL_VAR_F"].ToString(),
                                                dr["EL_VAR_B"].ToString(),
                                                elemName);
               }
               else
               {
                  // Fallback for a key with no row: empty texts, a first-material quantity of 1,
                  // zero thicknesses, edge flags false, both surface-use flags true and the
                  // caller's elemName. In this branch matKey is ignored.
                  element = new Element(elKey, "", "", "", 1, 0, 0, 0, "", "", 0, false, "", 0, false, "", 0, false, "", 0, false, "", "", true, true, "", "", elemName);
               }
               // The element is appended in both branches, so an unknown key still yields a list
               // entry that later saves can refer to.
               this.Add(element);
               dr.Close();
               dbConn.Dispose();
            }
         }
         catch (System.SystemException ex)
         {
            // On failure the list has not been changed unless the exception came after the Add
            // above.
            Logger.Error(ex.Message.ToString(), "AddElement");
            return null;
         }
         return element;
      }

      /// <summary>
      /// Overwrites every editable column of the ELEMENTS row whose EL_KEY equals elKey. It does
      /// not touch the in-memory list, so callers must update the matching Element themselves.
      /// </summary>
      public void UpdateElementProperties(string elKey, string desc, string mat1_key, string mat2_key,
                                 int mat1_qty, int mat2_qty, string remark, string EFmat, double EFthk, bool EFba,
                                 string EBmat, double EBthk, bool EBba, string ELmat, double ELthk, bool ELba,
                                 string ERmat, double ERthk, bool ERba, string SFmat, string SBmat, bool UseSF, bool UseSB,
                                 string VFmat, string VBmat, bool SaveChangedMat, decimal mat1_thk, decimal mat2_thk)
      {
         try
         {
            // With SaveChangedMat false the method does nothing at all.
            if (SaveChangedMat)
            {
               var parameters_elements = new CollectionParametersSql();
               // Each name must match an @ placeholder in the UPDATE text below, and EL_KEY is
               // used only in the WHERE clause.
               parameters_elements.Add(new ParametriSql("EL_KEY", elKey));
               parameters_elements.Add(new ParametriSql("EL_DESC", desc));
               parameters_elements.Add(new ParametriSql("EL_MAT1_KEY", mat1_key));
               parameters_elements.Add(new ParametriSql("EL_MAT2_KEY", mat2_key));
               parameters_elements.Add(new ParametriSql("EL_MAT1_QTY", mat1_qty));
               parameters_elements.Add(new ParametriSql("EL_MAT2_QTY", mat2_qty));
               parameters_elements.Add(new ParametriSql("EL_MAT1_THK", mat1_thk));
               parameters_elements.Add(new ParametriSql("EL_MAT2_THK", mat2_thk));
               parameters_elements.Add(new ParametriSql("EL_REMARK", remark));
               parameters_elements.Add(new ParametriSql("EL_EF_MAT", EFmat));
               parameters_elements.Add(new ParametriSql("EL_EF_THK", EFthk));
               parameters_elements.Add(new ParametriSql("EL_EF_BA", EFba));
               parameters_elements.Add(new ParametriSql("EL_EB_MAT", EBmat));
               parameters_elements.Add(new ParametriSql("EL_EB_THK", EBthk));
               parameters_elements.Add(new ParametriSql("EL_EB_BA", EBba));
               parameters_elements.Add(new ParametriSql("EL_EL_MAT", ELmat));
               parameters_elements.Add(new ParametriSql("EL_EL_THK", ELthk));
               parameters_elements.Add(new ParametriSql("EL_EL_BA", ELba));
               parameters_elements.Add(new ParametriSql("EL_ER_MAT", ERmat));
               parameters_elements.Add(new ParametriSql("EL_ER_THK", ERthk));
               parameters_elements.Add(new ParametriSql("EL_ER_BA", ERba));
               parameters_elements.Add(new ParametriSql("EL_SUR_F", SFmat));
               parameters_elements.Add(new ParametriSql("EL_SUR_B", SBmat));
               // The surface-use flags are sent as Int16 1 or 0, whereas the edge flags above are
               // passed as bool.
               parameters_elements.Add(new ParametriSql("EL_USE_SF", Convert.ToInt16(UseSF)));
               parameters_elements.Add(new ParametriSql("EL_USE_SB", Convert.ToInt16(UseSB)));
               parameters_elements.Add(new ParametriSql("EL_VAR_F", VFmat));
               parameters_elements.Add(new ParametriSql("EL_VAR_B", VBmat));

               // If no row has this key, the UPDATE matches zero rows and nothing is inserted.
               SqlFunc.ExecuteCmdSql(
                           @"UPDATE ELEMENTS
                  SET 
                  EL_DESC = @EL_DESC,
                  EL_MAT1_KEY = @EL_MAT1_KEY,
                  EL_MAT2_KEY = @EL_MAT2_KEY,
                  EL_MAT1_QTY = @EL_MAT1_QTY,
                  EL_MAT2_QTY = @EL_MAT2_QTY,
                  EL_MAT1_THK = @EL_MAT1_THK,
                  EL_MAT2_THK = @EL_MAT2_THK,
                  EL_REMARK = @EL_REMARK,
                  EL_EF_MAT = @EL_EF_MAT,
                  EL_EF_THK = @EL_EF_THK,
                  EL_EF_BA = @EL_EF_BA,
                  EL_EB_MAT = @EL_EB_MAT,
                  EL_EB_THK = @EL_EB_THK,
                  EL_EB_BA = @EL_EB_BA,
                  EL_EL_MAT = @EL_EL_MAT,
                  EL_EL_THK = @EL_EL_THK,
                  EL_EL_BA = @EL_EL_BA,
                  EL_ER_MAT = @EL_ER_MAT,
                  EL_ER_THK = @EL_ER_THK,
                  EL_ER_BA = @EL_ER_BA,
                  EL_SUR_F = @EL_SUR_F,
                  EL_SUR_B = @EL_SUR_B,
                  EL_USE_SF = @EL_USE_SF,
                  EL_USE_SB = @EL_USE_SB,
                  EL_VAR_F = @EL_VAR_F,
                  EL_VAR_B = @EL_VAR_B
                  WHERE 
                  EL_KEY = @EL_KEY", parameters_elements, false);
            }
         }
         catch (System.SystemException ex)
         {
            // The error is only logged, so the caller cannot tell a failed save from a successful
            // one.
            Logger.Error(ex.Message.ToString(), "UpdateElementProperties");
         }
      }
   }
}
