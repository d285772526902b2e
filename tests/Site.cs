/*
 * Test harness: Browser drives the served site over HTTP, and Db writes straight into the
 * PostgreSQL test databases. Browser remembers the path of the last Get so Post can send the form
 * back there. It keeps the last response's status, decoded Location and body for assertions.
 * Redirects are not followed, which is how tests read where a page sends them. Parallel test runs
 * are switched off because every test shares one site and one database.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace veldaza.Tests
{
	// A visitor of the site that tests/run.sh serves, keeping its session cookie.
	public class Browser
	{
		/// <summary>
		/// HttpClientHandler keeps cookies by default, which carries the session from one request
		/// to the next.
		/// </summary>
		readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri("http://127.0.0.1:8090/") };
		string page = "";
		public string Html = "", Location = "";
		public HttpStatusCode Status;

		public string Get(string path)
		{
			page = path;
			return Send(new HttpRequestMessage(HttpMethod.Get, path));
		}

		// Posts the last page's form back to it as a browser does: its hidden fields and the given name/value pairs.
		public string Post(params string[] fields)
		{
			var form = new Dictionary<string, string>();
			// Matches hidden inputs whose attributes come in the order type, name, id, value.
			// Their values are HTML-decoded because the markup encodes them.
			foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
				form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
			// Fields come as alternating name and value. A given name replaces a hidden field of
			// the same name.
			for (int i = 0; i < fields.Length; i += 2)
				form[fields[i]] = fields[i + 1];
			return Send(new HttpRequestMessage(HttpMethod.Post, page) { Content = new FormUrlEncodedContent(form) });
		}

		string Send(HttpRequestMessage request)
		{
			HttpResponseMessage response = client.Send(request);
			Status = response.StatusCode;
			// Empty when there is no redirect. URL-decoded so tests can compare Chinese keys as
			// text.
			Location = WebUtility.UrlDecode(response.Headers.Location?.ToString() ?? "");
			Html = response.Content.ReadAsStringAsync().Result;
			return Html;
		}
	}

	public static class Db
	{
		// Runs sql on the test copy of "cms" or "scic", with values as $1, $2, ...
		public static object Run(string db, string sql, params object[] values)
		{
			// Each call opens its own connection to "<db>_test" and disposes it on return.
			using var conn = new NpgsqlConnection($"Host=127.0.0.1;Database={db}_test;Username=veldaza;Password=veldaza");
			conn.Open();
			using var cmd = new NpgsqlCommand(sql, conn);
			foreach (object value in values)
				cmd.Parameters.Add(new NpgsqlParameter { Value = value });
			// Gives the first column of the first row, or null when there are no rows. count(*)
			// comes back as a long, hence 1L in the tests.
			return cmd.ExecuteScalar();
		}

		/// <summary>
		/// A local time the given number of days ago, with Kind Unspecified. For example, 0.5 is
		/// twelve hours back.
		/// </summary>
		public static DateTime DaysAgo(double days) => new DateTime(DateTime.Now.AddDays(-days).Ticks);

		public static void Content(string title, string typeCode, double daysAgo, string text = "正文", int status = 1, string infoType = "", string author = "") =>
			Run("cms", "insert into contents(info_biaoti, info_neirong, info_zuozhe, info_fabushijian, info_status, info_typecode, InfoType) values($1, $2, $3, $4, $5, $6, $7)",
				title, text, author, DaysAgo(daysAgo), status, typeCode, infoType);

		/// <summary>
		/// Returns the new NodeId. Target is always main and state is always 1.
		/// </summary>
		public static int Node(int parent, string name, string typeCode = "", string address = "") =>
			(int)Run("cms", "insert into SiteLeftMenu(ParentId, NodeName, TypeCode, Address, Target, state) values($1, $2, $3, $4, 'main', 1) returning NodeId",
				parent, name, typeCode, address);
	}
}
