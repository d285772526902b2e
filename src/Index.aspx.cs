/*
 * Builds the home page: on every load four data grids are filled from database views through one
 * operator, which is closed afterwards even if a query throws. GetSubString and GetImgVisible are
 * public so grid templates can shorten text and show a marker for recent items. The search button
 * sends the trimmed, URL-encoded keyword to Search.aspx with type "NULL", which Search.aspx treats
 * as no category filter.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
namespace veldaza
{
	/// <summary>
	/// index 的摘要说明。
	/// </summary>
	public class index : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid LatestFilesGrid;
		protected System.Web.UI.WebControls.DataGrid LatestFilesSzGrid;
		protected System.Web.UI.WebControls.DataGrid NoticeGrid;
		protected System.Web.UI.WebControls.DataGrid EnterpriseQueryGrid;
		protected System.Web.UI.WebControls.DataGrid DataGrid_BGT;
		protected System.Web.UI.WebControls.DataGrid DataGrid_BGT_SZ;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.ImageButton IB_Shearch;
		protected System.Web.UI.WebControls.DataGrid DataGrid_CXZL;
		protected System.Web.UI.WebControls.TextBox txtSearch;

		private void Page_Load(object sender, System.EventArgs e)
		{
		
			// 在此处放置用户代码以初始化页面
			BindGrid();
		}

		/// <summary>
		/// Shortens text by a weighted width: characters matched by the regex count 2 and all
		/// others 1, and once the running width passes length-3 nothing more is appended, though
		/// the character that crossed is kept. Example with length 20 and 30 Latin letters: the
		/// width passes 17 at the 18th letter, and the total of 30 exceeds 23, so 18 letters plus
		/// "..." are returned; 22 letters (total 22, at most 23) come back whole.
		/// </summary>
		public string GetSubString(object objString, int length)
		{
			if(objString == null || objString.ToString()=="")
			{
				return("");
			}	
			else
			{
				//去掉字符串中的空格
				string str = objString.ToString().Trim();
				//检查是否是中文字符
				Regex reg = new Regex("[一-龥]+",RegexOptions.Compiled);
				char[] ss = str.ToCharArray();
				System.Text.StringBuilder sResult = new System.Text.StringBuilder();
				int length1=0;
				bool IsOver=false;
				for(int i=0;i<ss.Length;i++)
				{
					if(reg.IsMatch(ss[i].ToString()))
					{
						if(!IsOver)
						{
							sResult.Append(ss[i]);
						}
						length1 +=2;
                    }
					else
					{
						if(!IsOver)
						{
							sResult.Append(ss[i]);
						}
						length1++;
					}
					if(length1>(length-3))
					{
						IsOver = true;
					}
		
				}
				if(length1 <= (length+3))
				{
					return(str); 
				}
				else if(IsOver)
				{
					return(sResult.ToString()+"...");
				}
				else
				{
					return(sResult.ToString());
				}
			}	
		}
		/// <summary>
		/// 在指定日期指定天数内为 True 反之为 False
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public bool GetImgVisible(object obj,int iLen)
		{
			// True when the date in obj is at most iLen days old: with iLen 3, a date two days ago
			// gives true and one five days ago false. Negative iLen gives false, and a null or
			// unparsable obj lands in the catch and gives false.
			if(iLen<0)
			{
				return false;
			}
			
			try
			{
				// With iLen 0, any time on today's calendar date counts; otherwise the check below
				// holds only for dates not earlier than now.
				if(iLen==0)
					if(DateTime.Parse(obj.ToString()).ToString("yyyy-MM-dd")==DateTime.Now.ToString("yyyy-MM-dd"))
					{ return true; }

				if(DateTime.Now <= DateTime.Parse(obj.ToString()).AddDays(iLen))
				{ return true; }
			}
			catch
			{
				return false;
			}
			return false;
		}
		#region 绑定数据
		///<summary>
		///绑定数据
		///</summary>
		private void BindGrid()
		{
			///数据绑定
			BLWebControl.DBOperator dbOper = Globals.CreateOperator();
			// Closing in finally keeps the operator from staying open when one of the four queries
			// fails.
			try
			{
				//通知公告
				this.NoticeGrid.DataSource = BLWebControl.SparkFunction2.CreateDataSource("select * from v_index_tzgg",dbOper);
				this.NoticeGrid.DataBind();
				//发布的最新文件
				this.LatestFilesGrid.DataSource = BLWebControl.SparkFunction2.CreateDataSource("select  * from v_index_zxwj",dbOper);
				this.LatestFilesGrid.DataBind();
				//业务办理
				this.DataGrid_BGT.DataSource = BLWebControl.SparkFunction2.CreateDataSource("select  * from v_index_bgt",dbOper);
				this.DataGrid_BGT.DataBind();
				//企业查询
				this.EnterpriseQueryGrid.DataSource = BLWebControl.SparkFunction2.CreateDataSource("select * from v_index_qycx",dbOper);
				this.EnterpriseQueryGrid.DataBind();
			}
			finally
			{
				dbOper.Close();
			}
		}
		#endregion
		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent must run before base.OnInit so the click and Load handlers are
		/// attached before the events fire.
		/// </summary>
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
			IB_Shearch.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Shearch_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void IB_Shearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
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
				sType1 = "NULL" ;
				// Encoding keeps spaces, ampersands and non-ASCII text intact in the query string;
				// passing true to Redirect ends this response.
				sKey = Server.UrlEncode(sKey1);
				sType = Server.UrlEncode(sType1);
				Response.Redirect("Search.aspx?sKey=" + sKey + "&sType=" + sType,true);				
			}
		}

	}
}
