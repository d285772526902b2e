/*
 * Renders the site's top bar. On every request GetMainMenu opens its own CMS connection and finds
 * the node named 导航菜单. It binds that node's SiteLeftMenu children to DataList_Menu, then fills
 * each item's HyperLink1 from a second run of the same query before closing. On the first request
 * only, the logout link shows the current user, and clicking it removes LoginName from the
 * session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BLWebControl;


namespace veldaza
{
	/// <summary>
	/// PageTop 的摘要说明。
	/// </summary>
	public class PageTop : System.Web.UI.Page
	{

	
		protected System.Web.UI.WebControls.LinkButton LB_Logout;
		protected System.Web.UI.WebControls.TextBox txtSearch;
		protected System.Web.UI.WebControls.ImageButton IBtn_Search;
		protected System.Web.UI.WebControls.DataList DataList_Menu;
		
		
		//得到数据库连接
		private DBOperator webplatDB = null;
		private string connWebPlat = string.Empty;
		/// <summary>
		/// Public so the markup can read it. It is set only on the first request and stays null on
		/// postbacks.
		/// </summary>
		public string userName;
		private void LB_Logout_Click(object sender, System.EventArgs e)
		{
			Session.Remove("LoginName");
			// Blanks the link in the same response that ends the session login.
			this.LB_Logout.Text="";
		}
		

		#region  从数据库得到数据的方法

		/// <summary>
		/// 根据指定的查询表达式，在指定的表中，找一个字段值
		/// </summary>
		/// <param name="SelFieldName">待查字段名</param>
		/// <param name="WhereFieldName">查询字段名</param>
		/// <param name="WhereFieldValue">查询字段值</param>
		/// <param name="TableName">查询表名</param>
		/// <returns></returns>
		private string GetFieldValue(string SelFieldName,string WhereFieldName,string WhereFieldValue,string TableName)
		{
			string strSql="select " + SelFieldName + " from "+ TableName +" where " + WhereFieldName + "='" + WhereFieldValue + "'";
			DataSet ds = webplatDB.ExeSqlForDataSet(strSql,"temp");
			if(ds==null || ds.Tables.Count==0 || ds.Tables[0].Rows.Count==0)
				return string.Empty;
			else
				return ds.Tables["temp"].Rows[0][SelFieldName].ToString();
		}
		#endregion
		
		//加载菜单数据
		private void GetMainMenu(string sMenuName)
		{
			//添加数据库连接
			connWebPlat = SparkFunction2.GetConnectionStringByKey("ConnCMS");
			webplatDB = DBOperatorFactory.GetDBOperator(connWebPlat);
			webplatDB.Open();
			// If no node has this name, sParentId is empty and the menu query matches ParentId =
			// ''.
			string sParentId = GetFieldValue("NodeId", "NodeName", sMenuName, "SiteLeftMenu");
			string sSql = "select * from SiteLeftMenu where ParentId = '"+sParentId+"' order by NodeId";
			DataList_Menu.DataSource = SparkFunction2.CreateDataSource(sSql, webplatDB);
			DataList_Menu.DataBind();
			DataSet dssMenu = new DataSet();
			dssMenu=webplatDB.ExeSqlForDataSet(sSql,"Data") ;
			for(int i = 0;i < DataList_Menu.Items.Count;i++)
			{
				HyperLink hyp = (HyperLink)DataList_Menu.Items[i].FindControl("HyperLink1");
				hyp.Text = dssMenu.Tables["Data"].Rows[i]["NodeName"].ToString();
				// Unlike the left menu, the address is used unchanged, with no "../" prefix and
				// even when empty.
				hyp.NavigateUrl = dssMenu.Tables["data"].Rows[i]["Address"].ToString();
				hyp.Target = dssMenu.Tables["data"].Rows[i]["Target"].ToString();
			}
			webplatDB.Close();
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs before the IsPostBack check, so the menu also renders on the logout postback.
			GetMainMenu("导航菜单");
			
			if(!this.IsPostBack)
			{
				userName = SparkFunction2.CheckSessionForUserName(Session,Response);
				// Upper-casing first means "guest" in any letter case hides the logout text.
				if(userName.ToUpper() =="GUEST")
					this.LB_Logout.Text="";
				else
					this.LB_Logout.Text="注销 " + userName;
			}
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
			this.LB_Logout.Click += new System.EventHandler(this.LB_Logout_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
