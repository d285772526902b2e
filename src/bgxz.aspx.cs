/*
 * Lists files from MSS_UploadFiles in MyDataGrid, with grid column 3 linking to UploadPath
 * followed by each row's NewFileName. On the first request the list is filtered by the type
 * request value against DeptCode, and DL_SSDW is filled with the 下载中心 categories and preselected.
 * IB_Shearch_Click later rebuilds the filter from the file-name text and the selected category.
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
	/// bgxz 的摘要说明。
	/// </summary>
	public class bgxz : System.Web.UI.Page
	{
		protected SkySword.Web.UI.PowerDataGrid MyDataGrid;
		private DBOperator WebPlatDB=null;
		public string strConn;
		public string primaryQuery;
		protected System.Web.UI.WebControls.ImageButton IB_Shearch;
		protected System.Web.UI.WebControls.DropDownList DL_SSDW;
		protected System.Web.UI.WebControls.TextBox TB_FileName;

		private void Page_Load(object sender, System.EventArgs e)
		{
			string uploadbase=System.Configuration.ConfigurationSettings.AppSettings["UploadPath"];
			strConn = SparkFunction2.GetConnectionStringByKey("ConnCMS");
			WebPlatDB = DBOperatorFactory.GetDBOperator(strConn);
			WebPlatDB.Open();
			((System.Web.UI.WebControls.HyperLinkColumn)MyDataGrid.Columns[3]).DataNavigateUrlField = "NewFileName";
			((System.Web.UI.WebControls.HyperLinkColumn)MyDataGrid.Columns[3]).DataNavigateUrlFormatString = uploadbase+"{0}";
			// This clause is bound only on the first request; on postbacks the click handler
			// builds its own.
			string searchclause="select MSS_UploadFiles.* from MSS_UploadFiles where 1=1 ";
			
			if(TB_FileName.Text.Length>0)
				searchclause+=" and MSS_UploadFiles.FileName like '%" + TB_FileName.Text.ToString().Replace("'","''") + "%'";
			#region 初始化类型DropdownList

			if (!this.Page.IsPostBack)
			{
				string _infotype = Request["type"];
				if (_infotype != null && _infotype != "")
					searchclause = searchclause + " and MSS_UploadFiles.DeptCode like '%" + _infotype.Replace("'","''") + @"%'"; 
 

				string SQLStr2 = "select typename,infotype from d_infotype where parentname='下载中心' order by infotypeid";
				SparkFunction2.LoadDropDownListItems(SQLStr2, DL_SSDW, WebPlatDB);

				SparkFunction2.BindPowerDataGrid(strConn,searchclause, MyDataGrid);

				// Runs after the items are loaded, so the requested type can be found in the list.
				DL_SSDW.SelectedValue = _infotype; 
			}
			#endregion
			// The click handler never uses this operator; it binds from strConn.
			WebPlatDB.Close();
	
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
			this.IB_Shearch.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Shearch_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void IB_Shearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(!DataFormat.CheckSafeRequest(TB_FileName.Text))
			{
				DataFormat.GotoSafePage(this.Page);
				// Ends the request so an unsafe file name never reaches the query.
				Response.End();
			}
			string searchclause="select MSS_UploadFiles.* from MSS_UploadFiles where 1=1 ";
			
			
			if(TB_FileName.Text.Length>0)
				searchclause+=" and MSS_UploadFiles.FileName like '%" + TB_FileName.Text.ToString().Replace("'","''") + "%'";
			// An empty selected value means all categories.
			if(DL_SSDW.SelectedValue.ToString()!="")
				searchclause+=" and MSS_UploadFiles.DeptCode like '%" + DL_SSDW.SelectedValue.ToString().Replace("'","''") + "%'";
			
			SparkFunction2.BindPowerDataGrid(strConn,searchclause, MyDataGrid);
		}
	}
}
