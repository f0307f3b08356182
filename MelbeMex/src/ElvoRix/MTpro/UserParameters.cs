/*
 * Loads every USERPARAMETERS row from the Firebird database into a list of Parameter objects that
 * can be looked up by name. Rows whose UP_TYPE is "0" become ParFloat with sign, integer and
 * min/max limits. Any other type becomes a ParString.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;

using static MelbeMex.Global;
using MtConvert = VelraLin.MtConvert;
using FirebirdSql.Data;
using FirebirdSql.Data.FirebirdClient;
using FB = FirebirdSql.Data.FirebirdClient;
using System.Data.Common;


namespace ElvoRix.MTpro
{
	#region user parameters
	public class UserParameters : List<Parameter>
	{
		public UserParameters() { }
		
		public static UserParameters Create()
		{
			UserParameters Params = new UserParameters();
			try
			{				
				using (FB.FbConnection Conn = new FB.FbConnection(DB.ConnectionString))
				{
					Conn.Open();
					FB.FbCommand comm = new FB.FbCommand("SELECT * FROM USERPARAMETERS", Conn);
					FB.FbDataReader DR = comm.ExecuteReader();
					while (DR.Read())
					{
						string key = DR["UP_KEY"].ToString();
						string desc = DR["UP_DESC"].ToString();
						string caption = DR["UP_CAPTION"].ToString();
						string longDesc = DR["UP_LONGDESC"].ToString();
						bool allowNeg = MtConvert.StrToBool(DR["UP_ALLOW_NEG"].ToString());
						bool isInt = MtConvert.StrToBool(DR["UP_IS_INT"].ToString());
						bool isWMF = MtConvert.StrToBool(DR["UP_IS_WMF"].ToString());
						string strMin = DR["UP_LIM_MIN"].ToString();
						string strMax = DR["UP_LIM_MAX"].ToString();

						if (DR["UP_TYPE"].ToString() == "0")
						{
							ParFloat param;
							param = new ParFloat(key, allowNeg, desc, caption, isWMF, longDesc, isInt, strMin, strMax);
							Params.Add(param);
						}
						else
						{
							ParString param;
							param = new ParString(key, desc, caption, isWMF, longDesc);
							Params.Add(param);
						}
					}
				}
			}
			catch (SystemException e)
			{
				// A SystemException is logged and shown in a message box, and the rows read before
				// it are still returned.
				MelbeMex.Logger.Error(e.Message.ToString(), "Create");
				MessageBox.Show(e.Message.ToString());
			}
			return Params;
		}

		public Parameter this[string name]
		{
			get
			{
				foreach (Parameter P in this)
				{
					if (P.Name == name)
						return P;
				}

				// An unknown name gives a new ParFloat with that name, which is not added to the
				// list, so this indexer never returns null.
				return new ParFloat(name);
			}
		}
	}
	#endregion

}
