/*
 * Writes one entry to the CMS database log on every load of this page, recording the client's IP
 * address, two fixed label strings and the request's url value, then closes the connection; the
 * page adds no content of its own.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BLWebControl;
namespace veldaza
{
	/// <summary>
	/// BLSafeCheck 的摘要说明。
	/// </summary>
	public class BLSafeCheck : System.Web.UI.Page
	{
	

		private void Page_Load(object sender, System.EventArgs e)
		{

			DBOperator CMSDB = DBOperatorFactory.GetDBOperator(SparkFunction2.GetConnectionStringByKey("ConnCMS"));
			CMSDB.Open();
			// Request["url"] searches the query string, form, cookies and server variables in
			// turn, so it is null when no source has that key.
			CMSDB.AddToDBLog(Request.UserHostAddress.ToString(), "可能存在攻击行为", "非法字符串", Request["url"]);
			CMSDB.Close();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
