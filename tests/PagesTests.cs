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
			Assert.Equal(1L, Db.Run("cms", "select count(*) from DBLog where Action = '可能存在攻击行为' and Description = '非法字符串' and Url = '/Search.aspx?sKey=x''' and IP = '127.0.0.1'"));
		}
	}
}
