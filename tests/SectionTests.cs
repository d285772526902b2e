/*
 * Checks the section frame Item.aspx, the left menu built from SiteLeftMenu rows, and login with
 * the top bar's logout. Db.Node returns each new NodeId so children can name their parent.
 * UserInfo passwords are seeded as upper-case MD5 hex, the form DataFormat.ToMD5 produces.
 */
using System.Net;
using Xunit;

namespace veldaza.Tests
{
	public class SectionTests
	{
		readonly Browser browser = new Browser();

		[Fact]
		public void SectionFrameRoutesItsCode()
		{
			// The DO code picks the frame sources. TZGG sends the main frame to Content_List with
			// InfoType=TZGG.
			browser.Get("Item.aspx?DO=TZGG");
			Assert.Contains("name=\"PageTop\" src=\"/PageTop.aspx\"", browser.Html);
			Assert.Contains("src=\"/ItemLeftMenu.aspx?DO=TZGG\"", browser.Html);
			Assert.Contains("src=\"Content/Content_List.Aspx?InfoType=TZGG\"", browser.Html);
			// Posting KEYWORD replaces InfoType with the keyword in the main frame's source.
			browser.Post("KEYWORD", "规划");
			Assert.Contains("src=\"Content/Content_List.Aspx?KEYWORD=规划\"", browser.Html);
			browser.Get("Item.aspx?DO=cxzlmore");
			Assert.Contains("src=\"public/Cxzl_List.aspx\"", browser.Html);
			Assert.Contains("<title>诚信资料</title>", browser.Get("public/Cxzl_List.aspx"));
			foreach (string code in new[] { "ZJZL", "SGXKZ" })
			{
				// ZJZL and SGXKZ send the main frame straight to Content.aspx with a Text
				// parameter. The test reads that address out of the frame tag and fetches it.
				string url = System.Text.RegularExpressions.Regex.Match(browser.Get("Item.aspx?DO=" + code), "name=\"Main\" src=\"([^\"]*)\"").Groups[1].Value;
				Assert.StartsWith("/webui/Content.aspx?Text=", url);
				Assert.Contains("市建设局</h1>", browser.Get(url));
			}
			// A DO value holding a quote and -- redirects to BLSafeCheck.aspx.
			browser.Get("Item.aspx?DO=" + WebUtility.UrlEncode("a'--"));
			Assert.StartsWith("/BLSafeCheck.aspx?url=", browser.Location);
		}

		[Fact]
		public void LeftMenuShowsItemsAndSubItems()
		{
			// Builds a section at parent 0. Its first item carries TypeCode LEFT1 and an address;
			// its second item has neither. The first item gets three children, the last without an
			// address.
			int section = Db.Node(0, "左栏目");
			int first = Db.Node(section, "第一项", "LEFT1", "a/first.aspx");
			Db.Node(section, "第二项");
			Db.Node(first, "子项一", "", "a/sub1.aspx");
			Db.Node(first, "子项二", "", "a/sub2.aspx");
			Db.Node(first, "子项三");
			// The section is found through its item's TypeCode LEFT1, and the section name is
			// shown as the heading.
			browser.Get("ItemLeftMenu.aspx?DO=LEFT1");
			Assert.Contains(">左栏目</span>", browser.Html);
			Assert.Contains("href=\"../a/first.aspx\" target=\"main\">第一项</a>", browser.Html);
			Assert.Contains("HyperLink1_1\" target=\"main\">第二项</a>", browser.Html);
			// Children before the last get the z_+ icon and the last gets z_+2. Newlines are
			// stripped so that . can span the whole list.
			Assert.Matches("z_\\+\\.gif.*href=\"../a/sub1.aspx\"[^>]*>子项一</a>.*z_\\+\\.gif.*>子项二</a>.*z_\\+2\\.gif.*>子项三</a>", browser.Html.Replace("\n", ""));
			// A code with no menu rows, or no DO at all, renders no Label1.
			Assert.DoesNotContain("id=\"Label1\"", browser.Get("ItemLeftMenu.aspx?DO=CXZL"));
			Assert.DoesNotContain("id=\"Label1\"", browser.Get("ItemLeftMenu.aspx"));
		}

		[Fact]
		public void LoginChecksTheUserThenTheTopBarLogsOut()
		{
			// zhang is approved and valid for one more day. old is approved but ends now. new is
			// not yet approved.
			Db.Run("cms", "insert into UserInfo(LoginName, Password, UserVerify, UserType, UserEndTime) values('zhang', upper(md5('mima')), '通过审核', 'A', now() + interval '1 day'), ('old', upper(md5('mima')), '通过审核', 'A', now()), ('new', upper(md5('mima')), '未审核', 'A', now() + interval '1 day')");
			// The test database already holds the 导航菜单 root. A child added under it shows as a
			// link in the top bar.
			int root = (int)Db.Run("cms", "select NodeId from SiteLeftMenu where NodeName = '导航菜单'");
			Db.Node(root, "网站首页", "", "Index.aspx");
			Assert.Contains("href=\"Index.aspx\" target=\"main\">网站首页</a>", browser.Get("PageTop.aspx"));
			// With no one logged in, the logout link has no text.
			Assert.Contains("<a id=\"LB_Logout\" href=\"javascript:__doPostBack(&#39;LB_Logout&#39;,&#39;&#39;)\"></a>", browser.Html);

			Assert.DoesNotContain("Btn_Register", browser.Get("PublicLogin.aspx"));
			Assert.Contains("网站后台管理系统", browser.Html);
			// Wrong password and unknown user share one alert. Expired and unapproved users each
			// get their own.
			foreach (var (name, pass, alert) in new[] { ("zhang", "wrong", "用户不存在或密码错误"), ("nobody", "mima", "用户不存在或密码错误"), ("old", "mima", "会员资格已经到期"), ("new", "mima", "还没有通过审核") })
			{
				browser.Get("PublicLogin.aspx");
				Assert.Contains(alert, browser.Post("TbUserName", name, "TbPass", pass, "Btn_Login", "登录"));
			}
			browser.Get("PublicLogin.aspx");
			browser.Post("TbUserName", "zh'ang", "TbPass", "mima", "Btn_Login", "登录");
			Assert.StartsWith("/BLSafeCheck.aspx?url=", browser.Location);
			browser.Get("PublicLogin.aspx");
			browser.Post("Btn_Cancel", "取消");
			// Cancel redirects to the site root.
			Assert.Equal("/", browser.Location);
			browser.Get("PublicLogin.aspx");
			browser.Post("TbUserName", "zhang", "TbPass", "mima", "Btn_Login", "登录");
			Assert.Equal("/ManageCenter/ManageCenter.aspx", browser.Location);
			// Once logged in, opening the login page again redirects to the manage center.
			browser.Get("PublicLogin.aspx");
			Assert.Equal("/ManageCenter/ManageCenter.aspx", browser.Location);

			Assert.Contains(">注销 zhang</a>", browser.Get("PageTop.aspx"));
			// The logout postback removes the 注销 link, and the login page answers 200 again
			// afterwards.
			Assert.DoesNotContain("注销", browser.Post("__EVENTTARGET", "LB_Logout"));
			browser.Get("PublicLogin.aspx");
			Assert.Equal(HttpStatusCode.OK, browser.Status);
			Assert.DoesNotContain("注销", browser.Get("PageTop.aspx"));
		}
	}
}
