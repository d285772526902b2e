/******************************************************
* 页面名称 ：ItemLeftMenu.aspx.cs
* 
* 功能说明 ： 项目建设 -> 左侧菜单。
* 
*			 根据父菜单加载子菜单。
*******************************************************/
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BLWebControl;


namespace veldaza
{
	/// <summary>
	/// ItemLeftMenu 的摘要说明。
	/// </summary>
	public class ItemLeftMenu : System.Web.UI.Page
	{
		/// <summary>
		/// Each item template holds a HyperLink1 and a Panel1, and Page_Load fills both by item
		/// index.
		/// </summary>
		protected System.Web.UI.WebControls.DataList DataList_LeftMenu;
		protected System.Web.UI.WebControls.Label Label1;

		private string connWebPlat=string.Empty;
		private DBOperator webplatDB = null;
		private string DoCode;

		/// <summary>
		/// Protected so the .aspx markup derived from this class can read it. It is false when DO
		/// is missing, empty, CXZL or CXZLMORE, and then no menu data is loaded.
		/// </summary>
		protected bool HasLeftMenu;

		public ItemLeftMenu()
		{
		}

		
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
			// Field and table names are inserted as they are; only the value is quoted, with
			// apostrophes doubled and null turned into ''. For example,
			// ("NodeName","NodeId","7","SiteLeftMenu") gives select NodeName from SiteLeftMenu
			// where NodeId='7'. The method returns "" when no row matches.
			string strSql="select " + SelFieldName + " from "+ TableName +" where " + WhereFieldName + "='" + (WhereFieldValue ?? "").Replace("'","''") + "'";
			DataSet ds = webplatDB.ExeSqlForDataSet(strSql,"temp");
			if(ds==null || ds.Tables.Count==0 || ds.Tables[0].Rows.Count==0)
				return "";
			else
				return ds.Tables["temp"].Rows[0][SelFieldName].ToString();
		}

		/// <summary>
		/// 初始化子菜单
		/// </summary>
		/// <param name="dsMenus">待加载的数据集</param>
		/// <param name="sParentId">父菜单Id</param>
		/// <param name="panel">子菜单也放在面板中</param>
		/// <returns>如果有子菜单加载，则返回真，否则，返回假</returns>
		private bool InitSubMenu(DataSet dsMenus,string sParentId,Panel panel)
		{
			// An empty parent id returns early, which also avoids building the incomplete filter
			// "ParentId =".
			if(dsMenus==null || dsMenus.Tables.Count==0 || dsMenus.Tables[0].Rows.Count==0 || sParentId=="")
				return false;

			System.Data.DataView dtView=new DataView();
			dtView.Table = dsMenus.Tables[0];
			// The id is inserted without quotes, so NodeId 12 gives ParentId =12.
			dtView.RowFilter = string.Format("ParentId ={0}",sParentId);
			if(dtView.Count==0)
				return false;
			
			Table table = new Table();
			table.CellSpacing=0;
			table.CellPadding=0;
			for(int i=0;i<dtView.Count;i++)
			{
				TableRow tr = new TableRow();
				
				TableCell tc1 = new TableCell();
				tc1.HorizontalAlign = HorizontalAlign.Right;
				System.Web.UI.WebControls.Image img = new System.Web.UI.WebControls.Image();
				// The last child gets z_+2.gif and every other child gets z_+.gif; with three
				// children the images are +, +, +2.
				if(i<dtView.Count-1)
					img.ImageUrl = "/images/page/z_+.gif";
				else
					img.ImageUrl = "/images/page/z_+2.gif";
				tc1.Controls.Add(img);
				tc1.Width = Unit.Parse("50px");
				tr.Cells.Add(tc1);
					
				TableCell tc2 = new TableCell();
				tc2.HorizontalAlign = HorizontalAlign.Left;
				HyperLink hyp = new HyperLink();
				hyp.Text = dtView[i]["NodeName"].ToString();
				// DataRowView returns DBNull rather than null for an empty column, and
				// DBNull.ToString() is "", so a DBNull address also leaves the link without a URL.
				// Non-empty addresses are made relative to the parent folder.
				if(dtView[i]["Address"]!=null && dtView[i]["Address"].ToString()!="")
					hyp.NavigateUrl = "../"+dtView[i]["Address"].ToString();
				hyp.Target = dtView[i]["Target"].ToString();
				tc2.Controls.Add(hyp);
				tr.Cells.Add(tc2);

				table.Rows.Add(tr);
			}
			// The caller uses the true result to make this panel visible.
			panel.Controls.Add(table);
			return true;
		}
		
		/// <summary>
		/// No IsPostBack check, so the menu is rebuilt and rebound on every request.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			//添加数据库连接
			connWebPlat = SparkFunction2.GetConnectionStringByKey("ConnCMS");
			webplatDB = DBOperatorFactory.GetDBOperator(connWebPlat);
			webplatDB.Open();

			DoCode = Request["DO"];
			if (DoCode=="" || DoCode == null || DoCode =="CXZL" || DoCode == "CXZLMORE")
				HasLeftMenu = false;
			else 
				HasLeftMenu = true;

			if(HasLeftMenu)
			{
				//获取菜单数据
				string parentId = GetFieldValue("ParentId", "TypeCode", Request["DO"], "SiteLeftMenu");
				// The top-level query keeps only state=1 rows ordered by NodeId. SubMenuSql
				// fetches every row whose parent is any child of parentId, with no state filter,
				// and InitSubMenu later splits those rows by ParentId.
				string MenuSql = "select * from SiteLeftMenu where ParentId = '"+ parentId +  @"' and state=1 order by NodeId";
				string SubMenuSql = string.Format("select * from SiteLeftMenu where ParentId in (SELECT nodeid FROM SiteLeftMenu WHERE (ParentId = '{0}'))",parentId);
				DataSet dsSubMenu = SparkFunction2.CreateDataSource2(SubMenuSql, webplatDB);
				DataList_LeftMenu.DataSource = SparkFunction2.CreateDataSource(MenuSql, webplatDB);
				DataList_LeftMenu.DataBind();

				// The heading is the name of the parent node itself.
				Label1.Text = GetFieldValue("NodeName","NodeId",parentId,"SiteLeftMenu");

				DataSet dssMenu = new DataSet();
				// The same MenuSql runs again so rows can be read by position. Row i has to match
				// DataList item i, which the shared ORDER BY NodeId gives as long as NodeIds are
				// distinct.
				dssMenu=webplatDB.ExeSqlForDataSet(MenuSql,"Data") ;
				
				for(int i = 0;i < DataList_LeftMenu.Items.Count;i++)
				{
					HyperLink hyp = (HyperLink)DataList_LeftMenu.Items[i].FindControl("HyperLink1");
					hyp.Text = dssMenu.Tables["Data"].Rows[i]["NodeName"].ToString();
					if(dssMenu.Tables["Data"].Rows[i]["Address"]!=null && dssMenu.Tables["Data"].Rows[i]["Address"].ToString()!="")
						hyp.NavigateUrl = "../" + dssMenu.Tables["data"].Rows[i]["Address"].ToString();
					hyp.Target = dssMenu.Tables["data"].Rows[i]["Target"].ToString();

					Panel pn = (Panel)DataList_LeftMenu.Items[i].FindControl("Panel1");
					// A panel stays visible only when InitSubMenu actually added a child table to
					// it.
					if(dsSubMenu==null)
						pn.Visible = false;
					else
						pn.Visible = InitSubMenu(dsSubMenu,dssMenu.Tables["Data"].Rows[i]["NodeId"].ToString(),pn);
					
				}
			}
		}

		private void Page_Unload(object sender, System.EventArgs e)
		{
			// Closes the operator that Page_Load opened for this request.
			webplatDB.Close();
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
			this.Unload += new System.EventHandler(this.Page_Unload);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
