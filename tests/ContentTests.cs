/*
 * End-to-end xUnit checks of the content pages, run through a Browser against the served site
 * after Db seeds the cms and scic test databases. Each test inserts rows, fetches a page or posts
 * it back, and matches the returned HTML with Contains or regular expressions. Titles and Files
 * pull the listed names out of that HTML through Found, so order and membership can be compared
 * exactly. Post resends the hidden fields of the last page fetched, so each Post depends on the
 * Get or Post before it.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace veldaza.Tests
{
	public class ContentTests
	{
		/// <summary>
		/// xUnit builds a new instance of the class for each Fact, so every test starts with its
		/// own Browser and session.
		/// </summary>
		readonly Browser browser = new Browser();

		[Fact]
		public void ContentShowsTheNewestOfItsTitleAndType()
		{
			// Four rows share the title. The page should pick the published ZJZL_JJ row dated 1
			// day ago: the 5-day row is older, the 0-day row has status 0 (passed positionally),
			// and the other 0-day row has another InfoType.
			Db.Content("机构简介", "ZJZL", 5, "旧的简介", infoType: "ZJZL_JJ");
			Db.Content("机构简介", "ZJZL", 1, "第一行\n第二行", infoType: "ZJZL_JJ");
			Db.Content("机构简介", "ZJZL", 0, "未发布的简介", 0, "ZJZL_JJ");
			Db.Content("机构简介", "ZJZL", 0, "别类的简介", infoType: "OTHER");
			browser.Get("webui/Content.aspx?text=" + System.Net.WebUtility.UrlEncode("机构简介") + "&InfoType=ZJZL_JJ");
			Assert.Contains("<h2>机构简介</h2>", browser.Html);
			// The newline in the seeded text comes back as a <br>.
			Assert.Contains("<div>第一行<br>第二行</div>", browser.Html);
			Assert.Contains("市建设局</h1>", browser.Html);
			Assert.Contains("版权所有", browser.Html);
			// Without InfoType, the type filter drops out. The newest published row with that
			// title is then the OTHER row seeded at 0 days. The path here is written in a
			// different case.
			Assert.Contains("别类的简介", browser.Get("WebUI/Content.aspx?text=" + System.Net.WebUtility.UrlEncode("机构简介")));
			// An InfoType with no rows gives the placeholder text, not an error.
			Assert.Contains("<div>请在后台添加相应的内容。</div>", browser.Get("webui/Content.aspx?text=" + System.Net.WebUtility.UrlEncode("机构简介") + "&InfoType=NONE"));
		}

		[Fact]
		public void StandardsListNarrowsByTypeTitleAndAuthor()
		{
			// Two types sit under one parent name and one under another. The dropdown is expected
			// to list only the first parent's types.
			Db.Run("cms", "insert into d_infotype(infotype, typename, parentname) values('ZZBZ_1', '总承包标准', '资质标准施工'), ('ZZBZ_2', '专业承包标准', '资质标准施工'), ('XZ_1', '下载部门', '下载中心')");
			Db.Content("标准甲", "ZZBZ_1", 1, author: "王");
			Db.Content("标准乙", "ZZBZ_2", 2, author: "李");
			Db.Content("标准丙", "ZZBZ_3", 3, author: "王");
			Db.Content("标准丁", "OTHER", 3);
			// The comma-separated InfoType limits the first view to ZZBZ_1 and ZZBZ_2. So 标准丙
			// (ZZBZ_3) and 标准丁 (OTHER) stay out.
			browser.Get("WebUI/ZZBZ_SG.aspx?InfoType=ZZBZ_1,ZZBZ_2");
			Assert.Contains("<option value=\"ZZBZ_1\">总承包标准</option>", browser.Html);
			Assert.DoesNotContain("下载部门", browser.Html);
			Assert.Contains("标准甲", browser.Html);
			Assert.Contains("标准乙", browser.Html);
			Assert.DoesNotContain("标准丙", browser.Html);
			Assert.Contains("市建设局</h1>", browser.Html);

			// Choosing ZZBZ_2 posts back through __EVENTTARGET, which narrows the list to that
			// type's single row.
			Assert.Equal(new[] { "标准乙" }, Titles(browser.Post("__EVENTTARGET", "DropDownList1", "DropDownList1", "ZZBZ_2")));
			// The radio button's postback wins over the dropdown. With rbZZBZ_3 as the target,
			// only the ZZBZ_3 row shows, even though DropDownList1 still sends ZZBZ_2.
			Assert.Equal(new[] { "标准丙" }, Titles(browser.Post("__EVENTTARGET", "rbZZBZ_3", "ZZBZ", "rbZZBZ_3", "DropDownList1", "ZZBZ_2")));
			// A fresh Get renews the hidden fields before the search posts.
			browser.Get("WebUI/ZZBZ_SG.aspx?InfoType=ZZBZ_1,ZZBZ_2");
			// The image button posts as btnSubmit.x/.y. Title 标准 plus author 李 within ZZBZ_2
			// leaves 标准乙. Author 王 matches nothing in that type.
			Assert.Equal(new[] { "标准乙" }, Titles(browser.Post("DropDownList1", "ZZBZ_2", "TB_info_biaoti", "标准", "info_zuozhe", "李", "btnSubmit.x", "1", "btnSubmit.y", "1")));
			Assert.Empty(Titles(browser.Post("DropDownList1", "ZZBZ_2", "TB_info_biaoti", "标准", "info_zuozhe", "王", "btnSubmit.x", "1", "btnSubmit.y", "1")));
		}

		/// <summary>
		/// A title is the text of a new-window link: 标准 followed by exactly one character.
		/// </summary>
		static string[] Titles(string html) => Found(html, "target=\"_blank\">(标准.)</a>");

		// The first group of each match of pattern, in order.
		static string[] Found(string html, string pattern)
		{
			var found = new System.Collections.Generic.List<string>();
			foreach (Match m in Regex.Matches(html, pattern))
				found.Add(m.Groups[1].Value);
			return found.ToArray();
		}

		[Fact]
		public void DownloadsListFilesByTypeNameAndDepartment()
		{
			// Two departments under the downloads parent, then three files: one in DEPT_A and two
			// in DEPT_B.
			Db.Run("cms", "insert into d_infotype(infotype, typename, parentname) values('DEPT_A', '甲处', '下载中心'), ('DEPT_B', '乙处', '下载中心')");
			Db.Run("cms", "insert into MSS_UploadFiles(FileName, NewFileName, DeptCode) values('申请表', 'f1.doc', 'DEPT_A'), ('审批表', 'f2.doc', 'DEPT_B'), ('申请说明', 'f3.doc', 'DEPT_B')");
			browser.Get("bgxz.aspx");
			// The department list starts with an empty-valued option meaning all departments,
			// followed by the seeded types in order.
			Assert.Matches("<select name=\"DL_SSDW\" id=\"DL_SSDW\">\\s*<option value=\"\">全部</option>\\s*<option value=\"DEPT_A\">甲处</option>", browser.Html);
			Assert.Contains("<td>申请表</td>", browser.Html);
			// Download links are built from NewFileName under /UploadFiles/, while the cell shows
			// FileName.
			Assert.Contains("href=\"/UploadFiles/f2.doc\" target=\"_blank\">下载</a>", browser.Html);
			// The type query narrows the list to DEPT_B's two files and preselects that
			// department.
			Assert.Equal(new[] { "审批表", "申请说明" }, Files(browser.Get("bgxz.aspx?type=DEPT_B")));
			Assert.Contains("<option selected=\"selected\" value=\"DEPT_B\">乙处</option>", browser.Html);
			// Name 申请 within DEPT_B leaves only 申请说明. The empty department value on the next post
			// searches every department and gives 申请表 and 申请说明.
			Assert.Equal(new[] { "申请说明" }, Files(browser.Post("TB_FileName", "申请", "DL_SSDW", "DEPT_B", "IB_Shearch.x", "1", "IB_Shearch.y", "1")));
			Assert.Equal(new[] { "申请表", "申请说明" }, Files(browser.Post("TB_FileName", "申请", "DL_SSDW", "", "IB_Shearch.x", "1", "IB_Shearch.y", "1")));
		}

		/// <summary>
		/// Picks out table cells holding any of the three seeded file names.
		/// </summary>
		static string[] Files(string html) => Found(html, "<td>(申请表|审批表|申请说明)</td>");

		[Fact]
		public void CreditListMergesSixFeedsNewestFirst()
		{
			// One enterprise and one project, with rows in six tables. The two rows ending in 0
			// (铜奖 on the 9th, 隐瞒 on the 8th) are the newest, yet the expected list leaves them
			// out. Rows with a null project link to the enterprise through prize_enterp or
			// penalty_enterp.
			Db.Run("scic", "insert into qyjbqkb values(1, '甲公司'); insert into cxxmjbqkb values('P1', '乙工程');" +
				"insert into pjpyqkb values(1, null, '金奖', '2024-01-06', 1), (2, 'P1', '银奖', '2024-01-05', 1), (3, 'P1', '铜奖', '2024-01-09', 0); insert into prize_enterp values(1, 1);" +
				"insert into xzcfqkb values(1, null, '罚款', '2024-01-04', 1), (2, 'P1', '停工', '2024-01-03', 1); insert into penalty_enterp values(1, 1);" +
				"insert into zlsgqkb values(1, 'P1', '裂缝', '2024-01-02', 1); insert into aqsgqkb values(1, 'P1', '坠落', '2024-01-07', 1), (2, 'P1', '隐瞒', '2024-01-08', 0)");
			string html = browser.Get("public/Cxzl_List.aspx");
			var infos = new System.Collections.Generic.List<string>();
			// Captures the bracketed category label, the link address and the link text of each
			// row whose date is 2024-01-0x. They are joined as label+text, a space, then the
			// address.
			foreach (Match m in Regex.Matches(html, "<td>(\\[[^<]*\\])</td><td><a href=\"([^\"]*)\" target=\"_blank\">([^<]*)</a></td><td>2024-01-0\\d</td>"))
				infos.Add(m.Groups[1].Value + m.Groups[3].Value + " " + m.Groups[2].Value);
			// One row from each feed, ordered newest first by date: the 7th, 6th, 5th, 4th, 3rd,
			// then 2nd. IsItem is 0 for enterprise rows and 1 for project rows. &amp; is the
			// ampersand as written in the markup.
			Assert.Equal(new[] {
				"[项目安全事故]乙工程发生了安全事故坠落 ../EntPerson/Cxxm/Page/Aqsg_DetailView.aspx?Accident_ID=1&amp;IsItem=1",
				"[企业荣耀荣誉]甲公司获得了奖项金奖 ../EntPerson/Cxxm/Page/Pjpy_DetailView.aspx?Prize_ID=1&amp;IsItem=0",
				"[项目评奖评优]乙工程获得了奖项银奖 ../EntPerson/Cxxm/Page/Pjpy_DetailView.aspx?Prize_ID=2&amp;IsItem=1",
				"[企业不良记录]甲公司受到了处罚罚款 ../EntPerson/Cxxm/Page/Xzcf_DetailView.aspx?Penalty_ID=1&amp;IsItem=0",
				"[项目行政处罚]乙工程受到了处罚停工 ../EntPerson/Cxxm/Page/Xzcf_DetailView.aspx?Penalty_ID=2&amp;IsItem=1",
				"[项目质量事故]乙工程发生了质量事故裂缝 ../EntPerson/Cxxm/Page/Zlsg_DetailView.aspx?Accident_ID=1&amp;IsItem=1" }, infos);
		}
	}
}
