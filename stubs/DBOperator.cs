// Stand-in for BLWebControl's DBOperator and DBOperatorFactory (the site's own data library, not
// served by any registry): one connection to the PostgreSQL database that stands in for SQL Server.
using System;
using System.Data;
using System.Text.RegularExpressions;
using Npgsql;

namespace BLWebControl
{
	public class DBOperator
	{
		private NpgsqlConnection conn;

		public DBOperator(string connectionString)
		{
			conn = new NpgsqlConnection(connectionString);
		}

		public void Open()
		{
			conn.Open();
		}

		public void Close()
		{
			conn.Close();
		}

		// SQL Server's "select top N ..." is PostgreSQL's "select ... limit N".
		private static string ToPostgres(string sql)
		{
			Match top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s", RegexOptions.IgnoreCase);
			return top.Success ? "select " + sql.Substring(top.Length) + " limit " + top.Groups[1].Value : sql;
		}

		public DataSet ExeSqlForDataSet(string sql, string tableName)
		{
			DataSet ds = new DataSet();
			new NpgsqlDataAdapter(ToPostgres(sql), conn).Fill(ds, tableName);
			return ds;
		}

		public string ExeSqlForString(string sql)
		{
			object value = new NpgsqlCommand(ToPostgres(sql), conn).ExecuteScalar();
			return value == null ? "" : value.ToString();
		}

		public void AddToDBLog(string ip, string action, string description, string url)
		{
			NpgsqlCommand cmd = new NpgsqlCommand("insert into DBLog(LogTime, IP, Action, Description, Url) values(now(), @ip, @action, @description, @url)", conn);
			cmd.Parameters.AddWithValue("ip", (object)ip ?? DBNull.Value);
			cmd.Parameters.AddWithValue("action", (object)action ?? DBNull.Value);
			cmd.Parameters.AddWithValue("description", (object)description ?? DBNull.Value);
			cmd.Parameters.AddWithValue("url", (object)url ?? DBNull.Value);
			cmd.ExecuteNonQuery();
		}
	}

	public class DBOperatorFactory
	{
		public static DBOperator GetDBOperator(string connectionString)
		{
			return new DBOperator(connectionString);
		}
	}
}
