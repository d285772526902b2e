/*
 * Checks the home page's four news lists and its search box, plus the paged search results page,
 * against the served site. Tests seed contents rows, fetch or post back pages through Browser, and
 * read either the returned HTML or the redirect target in Browser.Location.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace veldaza.Tests
{
	public class HomeSearchTests
	{
		readonly Browser browser = new Browser();

		[Fact]
		public void HomeListsTheFourFeedsAndSearches()
		{
			// One published row per type code, plus an unpublished TZGG row that must not appear.
			Db.Content("首页通知", "TZGG", 1);
			Db.Content("首页文件", "ZXWJ", 1);
			Db.Content("首页办理", "BGT", 1);
			Db.Content("首页企业", "QYCX", 1);
			Db.Content("首页未发布", "TZGG", 1, status: 0);
			browser.Get("Index.aspx");
			Assert.Contains("<body id=\"Index\">", browser.Html);
			Assert.Contains("name=\"PageTop\" src=\"PageTop.aspx\"", browser.Html);
			foreach (string title in new[] { "首页通知", "首页文件", "首页办理", "首页企业" })
				Assert.Contains("href='webui/Content.aspx?text=" + WebUtility.UrlEncode(title).ToLower() + "' target=\"_blank\">" + title + "</a>", browser.Html);
			Assert.DoesNotContain("首页未发布", browser.Html);

			// An empty key gives a JavaScript alert instead of a redirect.
			browser.Post("txtSearch", "", "IB_Shearch.x", "1", "IB_Shearch.y", "1");
			Assert.Contains("alert('请输入查询关键字!')", browser.Html);
			browser.Post("txtSearch", " 通知 ", "IB_Shearch.x", "1", "IB_Shearch.y", "1");
			// The key arrives trimmed. Browser has URL-decoded Location, so the Chinese key
			// compares as plain text.
			Assert.Equal("Search.aspx?sKey=通知&sType=NULL", browser.Location.TrimStart('/'));
		}

		[Fact]
		public void HomeCutsLongTitlesAndMarksNewOnes()
		{
			Db.Content("一二三四五六七八九十一二三四五六七八九十", "TZGG", 0.5);
			Db.Content("abcdefghijklmnopqrstuvwxyz0123456789", "TZGG", 10);
			Db.Content("短标题", "TZGG", 2);
			browser.Get("Index.aspx");
			// Chinese characters count two: 27 counts fit in 30-3, then "..." follows.
			Assert.Contains(">一二三四五六七八九十一二三四...</a>", browser.Html);
			Assert.Contains(">abcdefghijklmnopqrstuvwxyz01...</a>", browser.Html);
			// The red new mark follows the titles seeded half a day and two days ago but not the
			// ten-day one. So the cut-off lies between two and ten days.
			Assert.Matches("一二三四五六七八九十一二三四...</a>\\s*<span style=\"color:Red;\">new</span>", browser.Html);
			Assert.Matches("短标题</a>\\s*<span style=\"color:Red;\">new</span>", browser.Html);
			Assert.DoesNotMatch("xyz01\\.\\.\\.</a>\\s*<span", browser.Html);
		}

		[Fact]
		public void SearchPagesThroughPublishedMatchesOfAType()
		{
			// Eleven published TZGG matches dated 1 to 11 days ago, one ZXWJ match at 20 days, and
			// one unpublished match. Under sType NULL that gives 12 records. At ten a page, page 2
			// holds 检索甲10 and 别类检索甲.
			for (int i = 0; i < 11; i++)
				Db.Content("检索甲" + i, "TZGG", i + 1, "内容检索甲");
			Db.Content("别类检索甲", "ZXWJ", 20, "", author: "");
			Db.Content("未发布检索甲", "TZGG", 1, status: 0);
			browser.Get("Search.aspx?sKey=" + WebUtility.UrlEncode("检索甲") + "&sType=NULL");
			Assert.Matches("共 <span id=\"lblRecNum\">12</span> 条，第 <span id=\"lblCurPageNO\">1</span> 页 / 共 <span id=\"lblPageNum\">2</span> 页", browser.Html);
			// The key is wrapped in a red font tag inside the linked title.
			Assert.Contains("<font color='red'>检索甲</font>0</a>", browser.Html);
			Assert.DoesNotContain("检索甲</font>10", browser.Html);

			browser.Post("btnNext", "下一页");
			Assert.Contains("<span id=\"lblCurPageNO\">2</span>", browser.Html);
			Assert.Contains("检索甲</font>10</a>", browser.Html);
			Assert.Contains("别类<font color='red'>检索甲</font></a>", browser.Html);
			// An empty author is shown as 无.
			Assert.Contains("作者：无", browser.Html);
			Assert.Equal(2, Regex.Matches(browser.Html, "Content.aspx\\?text=").Count);
			browser.Post("btnPreview", "上一页");
			Assert.Contains("<span id=\"lblCurPageNO\">1</span>", browser.Html);
			Assert.Contains("检索甲</font>0</a>", browser.Html);

			// sType ZXWJ keeps only that type's single match.
			browser.Get("Search.aspx?sKey=" + WebUtility.UrlEncode("检索甲") + "&sType=ZXWJ");
			Assert.Contains("<span id=\"lblRecNum\">1</span>", browser.Html);
		}

		[Fact]
		public void SearchBoxChecksItsKey()
		{
			// The results page has its own box, posted as IBtn_Search.x/.y, with txtType carrying
			// the type into the redirect.
			browser.Get("Search.aspx?sKey=x&sType=NULL");
			browser.Post("txtSearch", "", "IBtn_Search.x", "1", "IBtn_Search.y", "1");
			Assert.Contains("alert('请输入查询关键字!')", browser.Html);
			browser.Post("txtSearch", "新词", "txtType", "BGT", "IBtn_Search.x", "1", "IBtn_Search.y", "1");
			Assert.Equal("Search.aspx?sKey=新词&sType=BGT", browser.Location.TrimStart('/'));
			browser.Get("Search.aspx?sKey=x&sType=NULL");
			// A key with a semicolon or SQL words redirects to BLSafeCheck.aspx, carrying the
			// refused URL. So does a quote arriving in the sKey query string.
			browser.Post("txtSearch", "x;drop table contents", "IBtn_Search.x", "1", "IBtn_Search.y", "1");
			Assert.StartsWith("/BLSafeCheck.aspx?url=", browser.Location);
			browser.Get("Search.aspx?sKey=" + WebUtility.UrlEncode("1' or '1'='1") + "&sType=NULL");
			Assert.StartsWith("/BLSafeCheck.aspx?url=/Search.aspx?sKey=1", browser.Location);
		}
	}
}
