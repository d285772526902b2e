/*
 * Checks that single pages answer: the database error page, a blank page, a radio-button postback,
 * the refusal page's log entry, and 101 repeated views of each of six pages.
 */
using System.Net;
using Xunit;

namespace veldaza.Tests
{
	public class PagesTests
	{
		readonly Browser browser = new Browser();

		[Fact]
		public void DatabaseErrorPageShowsItsMessage()
		{
			Assert.Contains("数据库访问出错", browser.Get("BLDBError.aspx"));
			Assert.Equal(HttpStatusCode.OK, browser.Status);
		}

		[Fact]
		public void BlankPageAnswers()
		{
			browser.Get("Site/WebUI/zzgl.aspx");
			Assert.Equal(HttpStatusCode.OK, browser.Status);
		}

		[Fact]
		public void ChoosingRadioButton1WritesHello()
		{
			Assert.Contains("<textarea", browser.Get("WebForm1.aspx"));
			Assert.DoesNotContain("hello", browser.Html);
			Assert.StartsWith("hello", browser.Post("__EVENTTARGET", "RadioButton1", "Radio", "RadioButton1"));
		}

		[Fact]
		public void SafeCheckLogsTheRefusedUrl()
		{
			Assert.Contains("已被拒绝", browser.Get("BLSafeCheck.aspx?url=%2fSearch.aspx%3fsKey%3dx%27"));
			// The logged Url is the decoded url parameter. Its quote appears doubled inside the
			// SQL literal.
			Assert.Equal(1L, Db.Run("cms", "select count(*) from DBLog where Action = '可能存在攻击行为' and Description = '非法字符串' and Url = '/Search.aspx?sKey=x''' and IP = '127.0.0.1'"));
		}

		[Fact]
		public void ManyViewsLeaveConnectionsInThePool()
		{
			Db.Run("cms", "insert into UserInfo(LoginName, Password, UserVerify, UserEndTime) values('pool', 'x', '通过审核', now())");
			string[] pages = { "BLSafeCheck.aspx?url=x", "webui/Content.aspx?text=x", "PageTop.aspx", "bgxz.aspx", "Search.aspx?sKey=x&sType=NULL", "PublicLogin.aspx" };
			// Each page is viewed 101 times, and every PublicLogin view also posts a login. Every
			// response must be 200; the failure message names the page and the round.
			foreach (string page in pages)
				for (int i = 0; i < 101; i++)
				{
					browser.Get(page);
					if (page == "PublicLogin.aspx")
						browser.Post("TbUserName", "pool", "TbPass", "x", "Btn_Login", "登录");
					Assert.True(browser.Status == HttpStatusCode.OK, page + " " + i);
				}
		}
	}
}
