// Stand-in for BLWebControl's SparkFunction2, DataFormat and SCICFunction (the site's own helper
// library, not served by any registry): only the members the pages call.
using System;
using System.Configuration;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BLWebControl
{
	public class SparkFunction2
	{
		public static string GetConnectionStringByKey(string key)
		{
			return ConfigurationManager.AppSettings[key];
		}

		public static DataView CreateDataSource(string sql, DBOperator db)
		{
			return CreateDataSource2(sql, db).Tables[0].DefaultView;
		}

		public static DataSet CreateDataSource2(string sql, DBOperator db)
		{
			return db.ExeSqlForDataSet(sql, "Data");
		}

		public static DataSet CreateDataSource_Ds2(string sql, DBOperator db)
		{
			return CreateDataSource2(sql, db);
		}

		// Only rows start .. start+count-1 of the result.
		public static DataSet CreateDataSource_Ds(string sql, DBOperator db, int start, int count)
		{
			DataSet ds = CreateDataSource2(sql, db);
			DataRowCollection rows = ds.Tables[0].Rows;
			for (int i = rows.Count - 1; i >= 0; i--)
				if (i < start || i >= start + count)
					rows.RemoveAt(i);
			return ds;
		}

		public static void BindPowerDataGrid(string connectionString, string sql, DataGrid grid)
		{
			DBOperator db = DBOperatorFactory.GetDBOperator(connectionString);
			db.Open();
			try
			{
				grid.DataSource = CreateDataSource(sql, db);
				grid.DataBind();
			}
			finally
			{
				db.Close();
			}
		}

		// One item a row: text from the first column, value from the second.
		public static void LoadDropDownListItems(string sql, ListControl list, DBOperator db)
		{
			foreach (DataRow row in CreateDataSource2(sql, db).Tables[0].Rows)
				list.Items.Add(new ListItem(row[0].ToString(), row[1].ToString()));
		}

		public static string CheckSessionForUserName(HttpSessionState session, HttpResponse response)
		{
			string name = CheckNullToEmpty(session["LoginName"]);
			return name == "" ? "GUEST" : name;
		}

		public static string CheckNullToEmpty(object o)
		{
			return o == null ? "" : o.ToString();
		}

		public static string FormatString(string s)
		{
			return s.Replace("\r\n", "<br>").Replace("\n", "<br>");
		}

		// " and ID like '%text%'" for each TextBox in the holder that has text.
		public static string GetSearchClause(Control holder)
		{
			StringBuilder clause = new StringBuilder();
			foreach (Control c in holder.Controls)
			{
				TextBox box = c as TextBox;
				if (box != null && box.Text != "")
					clause.Append(" and " + box.ID + " like '%" + box.Text.Replace("'", "''") + "%'");
			}
			return clause.ToString();
		}
	}

	public class DataFormat
	{
		private static readonly Regex Unsafe = new Regex("'|--|;|<|>|exec|insert|delete|update|drop|truncate|xp_", RegexOptions.IgnoreCase);

		public static bool CheckSafeRequest(string s)
		{
			return s == null || !Unsafe.IsMatch(s);
		}

		public static void GotoSafePage(Page page)
		{
			page.Response.Redirect("~/BLSafeCheck.aspx?url=" + HttpUtility.UrlEncode(page.Request.RawUrl), false);
		}

		public static string ToMD5(string s)
		{
			StringBuilder hex = new StringBuilder();
			foreach (byte b in MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s)))
				hex.Append(b.ToString("X2"));
			return hex.ToString();
		}
	}

	public class SCICFunction
	{
		public static string GetVirtualPath()
		{
			string path = HttpRuntime.AppDomainAppVirtualPath;
			return path.EndsWith("/") ? path : path + "/";
		}
	}
}
