/*
 * Shows keyword search results ten per page. Each request runs DataBinds from Page_Load with the
 * sKey and sType query values and queries twice: once for the full match set, whose row count
 * gives the total and page count, and once for just the current page slice. The page index and
 * page count live in ViewState; on a postback Page_Load first binds page 0, then the Previous or
 * Next handler restores the saved index and binds again. The Set methods are public for use by the
 * result template.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace veldaza
{
	/// <summary>
	/// Search 的摘要说明。
	/// </summary>
	public class Search : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList ResultsList;
		protected System.Web.UI.WebControls.Label lblRecNum;
		protected System.Web.UI.WebControls.Label lblCurPageNO;
		protected System.Web.UI.WebControls.Label lblPageNum;
		protected System.Web.UI.WebControls.Button btnPreview;
		protected System.Web.UI.WebControls.Button btnNext;
		protected System.Web.UI.WebControls.DropDownList txtType;
		protected System.Web.UI.WebControls.TextBox txtSearch;
		protected System.Web.UI.WebControls.ImageButton IBtn_Search;

		//得到记录总数
		public string sCount="";
		protected string connString;
		protected int PageSize;
		protected int curPageNO= -1;
		protected int pageNum= -1;
		protected int recNum= -1;
		protected int pageRecNum= -1;
		protected int RecordCount;
		protected int PageCount;
		protected int CurrentPage;
		private DataSet Ds = new DataSet();
		private DataSet Ds2 = new DataSet();
		public string sKey;
		public string sType;
		public string sTypeText;
		private void Page_Load(object sender, System.EventArgs e)
		{
			PageSize = 10;
			DataBinds();
			// On first load the index starts at 0; on postbacks the saved ViewState value is kept
			// for the paging handlers.
			if(!Page.IsPostBack)
			{
				CurrentPage = 0;
				ViewState["PageIndex"] = 0;					
			}
			// PageCount rounds up: 23 records give 23 % 10 = 3 > 0, so 23 / 10 + 1 = 3 pages; 20
			// records give exactly 2, and 0 records give 0. This pageRecNum is a local, not the
			// field.
			RecordCount = CalculateRecord();
			lblRecNum.Text =RecordCount.ToString();
			int pageRecNum = RecordCount % PageSize;			
			if (pageRecNum > 0)
			{
				PageCount = RecordCount / PageSize + 1;
			}else{
				PageCount = RecordCount / PageSize;				
			}
			lblPageNum.Text = PageCount.ToString() ;
			ViewState["PageCount"] = PageCount ;	
			// DataBinds ran before PageCount was known: the last page has no next page.
			if(CurrentPage >= PageCount - 1)
			{
				btnNext.Enabled = false;
			}
		}
		//计算记录总数
		public int CalculateRecord()
		{
			int count;
			// Counts rows of the unpaged result set filled by DataBinds, so it must run after
			// DataBinds; an empty result gives 0.
			if (Ds2.Tables[0].Rows.Count > 0) 
			{
				count = Ds2.Tables[0].Rows.Count;
			}
			else
			{
				count = 0;
			}
			return count;
		}

		//绑定数据源
		private void DataBinds()
		{			
			// Row offset of the page shown: page index 2 with PageSize 10 starts at row 20.
			int start = CurrentPage*PageSize;
			sKey = Request["sKey"].ToString().Trim();
			sType = Request["sType"].ToString().Trim();
			// Only sKey goes through CheckSafeRequest; on failure Response.End stops the request
			// before any query runs.
			if(!BLWebControl.DataFormat.CheckSafeRequest(sKey))
			{
				BLWebControl.DataFormat.GotoSafePage(this.Page);
				Response.End();
			}
			// sType must be one of txtType's item values, including "NULL" as sent from the home
			// page, since FindByValue returns null for any other value.
			sTypeText = txtType.Items.FindByValue(sType).Text;
			string sql = "";

			//数据绑定
			BLWebControl.DBOperator dbOper = BLWebControl.DBOperatorFactory.GetDBOperator(BLWebControl.SparkFunction2.GetConnectionStringByKey("ConnCMS"));
			dbOper.Open();
			int iCount;
			// Single quotes are doubled before the keyword goes inside the LIKE literals.
			string sKeySql = sKey.Replace("'","''");
			sql = "select ContentID,info_biaoti,info_fabushijian,info_zuozhe,info_neirong,info_click from Contents where info_status = 1 and (info_biaoti like '%"+sKeySql+"%' or info_neirong like '%"+sKeySql+"%')";
			// The value "NULL" means all types; any other value adds a LIKE filter on the type
			// code.
			if (!sType.Equals("NULL"))
			{
				sql = sql + " and info_typecode like '%"+sType.Replace("'","''")+"%'";
			}
			sql += " order by info_fabushijian desc" ;
			
			// Ds2 holds every match for counting; Ds holds only PageSize rows from start onward
			// for display.
			Ds2 = BLWebControl.SparkFunction2.CreateDataSource_Ds2(sql,dbOper);
			Ds=BLWebControl.SparkFunction2.CreateDataSource_Ds(sql,dbOper,start ,PageSize);
			dbOper.Close();
		
			iCount = Ds2.Tables[0].Rows.Count; 
			sCount = iCount.ToString();
			this.ResultsList.DataSource = (Ds.Tables[0].DefaultView);
			this.ResultsList.DataBind();
			this.btnNext.Enabled = true;
			this.btnPreview.Enabled = true;
			// PageCount is still 0 during the first call from Page_Load, so this test only works
			// when a paging handler has restored PageCount beforehand.
			if(CurrentPage == PageCount - 1)
			{
				btnNext.Enabled = false;
			}
			if(CurrentPage == 0)
			{
				btnPreview.Enabled = false;
			}
			// The label is 1-based: index 0 shows as page 1.
			lblCurPageNO.Text=(CurrentPage +1).ToString() ;
		}
		/// <summary>
		/// 增加互动显示
		/// </summary>
		/// <param name="title"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public string SetColor(object title, object type)
		{
			// The highlight term comes from the query string; mode "0" wraps each occurrence in
			// the title in red with the term HTML-encoded, mode "1" colours the whole title green,
			// and other modes return it unchanged.
			string key = Request.QueryString["sKey"].ToString().Trim();
			string str=title.ToString();
			string colors=type.ToString();
			
			switch (colors) 
			{
				case "0":
					str = str.Replace(key,"<font color='red'>" + Server.HtmlEncode(key) + "</font>");
					break;
				case "1":
					str = "<font color='green'>" + str + "</font>";
					break;
				default:
					break;
			}
			return str;
		}
		
		/// <summary>
		/// 增加截取字符并显示省略号
		/// </summary>
		/// <param name="str"></param>
		/// <param name="type"></param>
		/// <returns></returns>
		public string SetStrLength(object str, object type)
		{
			string sN=str.ToString();
			string sW=type.ToString();
			switch (sW) 
			{
				// Mode "0" keeps at most 500 characters and mode "1" at most 10, adding "..." only
				// when cut: a 12-character title in mode "1" becomes its first 10 characters plus
				// "...".
				case "0":
					if (sN.Length > 500)
					{
						sN = sN.Substring(0,500) ;
						sN = sN +"...";
					}
					break;
				case "1":
					if (sN.Length > 10)
					{
						sN = sN.Substring(0,10) ;
						sN = sN +"...";
					}
					break;
				default:
					break;
			}
			return sN;
		}

		///转换编码
		public string SetHtml(object str)
		{
			string sHTML=str.ToString();
			// Removing &nbsp; first matters because HtmlEncode would otherwise turn it into
			// visible literal text.
			sHTML = sHTML.Replace("&nbsp;","");
			sHTML = Server.HtmlEncode(sHTML);
			return sHTML;
		}

		//检查是否为空
		public string SetDefault(object str)
		{
			string s=str.ToString();
			if(s.Equals("") || s==null)
				s="无";
			return s;

		}

		//首页
		private void MoveFirst()
		{
			CurrentPage = 1 ;
			ViewState["PageIndex"]=CurrentPage.ToString();
			DataBinds();
			btnPreview.Enabled=false;
			btnNext.Enabled=true;
		}

		//上一页
		private void MovePrevious()
		{
			// Index and count come from ViewState because the fields of this page instance start
			// fresh on each postback; the index never drops below 0.
			CurrentPage = (int)ViewState["PageIndex"];
			PageCount = (int)ViewState["PageCount"];
			if (CurrentPage > 0)
				CurrentPage --;
			ViewState["PageIndex"]=CurrentPage;
			DataBinds();

			if(CurrentPage == 0)
			{
				btnPreview.Enabled=false;
			}
			btnNext.Enabled=true;
		}

		//下一页
		private void MoveNext()
		{
			CurrentPage = (int)ViewState["PageIndex"];
			PageCount = (int)ViewState["PageCount"];
			// The index only advances while below the last page, so with 3 pages index 2 stays 2;
			// DataBinds then disables Next on the last page because PageCount was restored first.
			if (CurrentPage < (PageCount - 1))
				CurrentPage ++;
			ViewState["PageIndex"]=CurrentPage;
			DataBinds();
			btnPreview.Enabled=true;
			if(CurrentPage == PageCount)
			{
				btnNext.Enabled=false;
			}
		}

		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			MovePrevious();
		}
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			MoveNext();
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
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			this.IBtn_Search.Click += new System.Web.UI.ImageClickEventHandler(this.IBtn_Search_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void IBtn_Search_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if (txtSearch.Text == "")
			{
				Page.RegisterStartupScript("","<script>alert('请输入查询关键字!');</script>");
			}
			else
			{
				string sKey;
				string sType;
				string sKey1;
				string sType1;
				sKey1 = txtSearch.Text.Trim();
				sType1 = txtType.SelectedItem.Value.Trim() ;
				// Unlike the home page search, this one sends the selected type and checks the
				// keyword before redirecting.
				if(!BLWebControl.DataFormat.CheckSafeRequest(sKey1))
				{
					BLWebControl.DataFormat.GotoSafePage(this.Page);
					Response.End();
				}
				sKey = Server.UrlEncode(sKey1);
				sType = Server.UrlEncode(sType1);
				Response.Redirect("Search.aspx?sKey=" + sKey + "&sType=" + sType,true);				
			}
		}
	}
}
