/*
 * Static helpers that build and open DBOperator instances from named connection strings,
 * defaulting to ConnCMS, and look up an info type's display name. Whoever receives an operator
 * from CreateOperator owns it and has to Close it.
 */
using System;
using System.Data.SqlClient; 
using System.Web;
using BLWebControl;
namespace veldaza
{
	public class Globals
	{
		public Globals()
		{
		}
		public static string GetInfoText(string sType)
		{
			DBOperator WebPlatDB = CreateOperator();
			// A null type becomes an empty string, and apostrophes are doubled so the value stays
			// inside the quoted literal.
			string SQLStr=String.Format("select typename from d_infotype where infotype='{0}'",(sType ?? "").Replace("'","''"));
			try
			{
				return WebPlatDB.ExeSqlForString(SQLStr);
			}
			finally
			{
				WebPlatDB.Close();
			}
		}

		public static DBOperator CreateOperator()
		{
			try
			{
				DBOperator DB = DBOperatorFactory.GetDBOperator(GetCMSConnection());
				DB.Open();
				return DB;
			}
			catch (Exception e)
			{
				// The new exception carries the original type and stack only as message text.
				throw new Exception(e.ToString());
			}
		}

		public static DBOperator CreateOperator(string sKey)
		{
			try
			{
				DBOperator DB = DBOperatorFactory.GetDBOperator(GetConnectionStr(sKey));
				DB.Open();
				return DB;
			}
			catch (Exception e)
			{
				throw new Exception(e.ToString());
			}
		}
	
		public static string GetCMSConnection()
		{
			return GetConnectionStr("ConnCMS");
		}

		public static string GetConnectionStr(string sKey)
		{
			return SparkFunction2.GetConnectionStringByKey(sKey);
		}
	}
}
