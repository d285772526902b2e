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
	}
}
