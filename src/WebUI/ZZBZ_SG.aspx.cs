/*
 * Lists published content items in dbList. On the first request the list is limited by the
 * comma-separated InfoType request value, and DropDownList1 is filled with the subtypes under
 * 资质标准施工. On postbacks, the search button, the drop-down change and each of the three radio
 * buttons call doSearch, which rebinds through the base class.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BLContent;
using BLWebControl;
namespace veldaza.WebUI
{
	/// <summary>
	/// ZZBZ_SG 的摘要说明。
	/// </summary>
	public class ZZBZ_SG : ContentBaseClass
	{
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected SkySword.Web.UI.PowerDataGrid dbList;
		protected System.Web.UI.WebControls.ImageButton btnSubmit;
		protected System.Web.UI.WebControls.TextBox TB_info_biaoti;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		protected System.Web.UI.WebControls.RadioButton rbZZBZ_1;
		protected System.Web.UI.WebControls.RadioButton rbZZBZ_2;
		protected System.Web.UI.WebControls.RadioButton rbZZBZ_3;
	
		
		private string[] sTypeList;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Request["InfoType"]!=null && Request["InfoType"].ToString()!="")
				sTypeList = Request["InfoType"].ToString().Split(',');
			BindData();		
		}
		private void BindData(){
			// Runs on every request, including before postback event handlers. A radio handler
			// that sets InfoType later in the same request overrides this value.
			if(DropDownList1.SelectedValue!="")
				InfoType =DropDownList1.SelectedValue;
			if(!this.IsPostBack) 
			{
				DBOperator CMSDB = Globals.CreateOperator();
				string CMSConn = Globals.GetCMSConnection();
				string SQLStr = "select * from contents where info_status=1";
				if(sTypeList!=null && sTypeList.Length>0)
				{
					// Each part is matched as a substring of info_typecode; for example, "A,B"
					// adds and (info_typecode like '%A%' or info_typecode like '%B%'). Empty parts
					// after the first are skipped, but an empty first part gives like '%%', which
					// matches every non-null code.
					SQLStr+=" and (info_typecode like '%" + sTypeList[0].Trim().Replace("'","''") + "%'";
					for(int i=1;i<sTypeList.Length;i++)
					{
						if(sTypeList[i].Trim()=="")
							continue;
						SQLStr += " or info_typecode like '%"+sTypeList[i].Trim().Replace("'","''") + "%'";
					}
					SQLStr+=")";
				}
				// The grid binds from the connection string, while CMSDB is used only to load the
				// drop-down.
				SparkFunction2.BindPowerDataGrid(CMSConn,SQLStr,dbList);
				string SQLStr2 = "select typename,infotype from d_infotype where parentname='资质标准施工' order by infotypeid";
				DropDownList1.Items.Clear();
				SparkFunction2.LoadDropDownListItems(SQLStr2, DropDownList1,CMSDB);
				CMSDB.Close();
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
			this.btnSubmit.Click += new System.Web.UI.ImageClickEventHandler(this.btnSubmit_Click);
			this.DropDownList1.SelectedIndexChanged += new System.EventHandler(this.DropDownList1_SelectedIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);
			this.rbZZBZ_1.CheckedChanged += new System.EventHandler(this.rbZZBZ_1_CheckedChanged);
			this.rbZZBZ_2.CheckedChanged += new System.EventHandler(this.rbZZBZ_2_CheckedChanged);
			this.rbZZBZ_3.CheckedChanged += new System.EventHandler(this.rbZZBZ_3_CheckedChanged);

		}
		#endregion
		private void doSearch()
		{
			string strWhereClause="select ContentID,info_biaoti,info_fabushijian,info_status,info_level from contents where info_status='1' ";
			if (TB_info_biaoti.Text !="")
				strWhereClause += " and info_biaoti like '%"+TB_info_biaoti.Text.Replace("'","''")+"%'";
			// A null InfoType also passes this test and becomes like '%%' through the ?? below.
			if(InfoType !="")
				strWhereClause +=" and info_typecode like '%" + (InfoType ?? "").Replace("'","''") + "%'";
			// Whatever clause SparkFunction2 builds from PlaceHolder1's controls is appended last.
			strWhereClause+=SparkFunction2.GetSearchClause(PlaceHolder1);
				
			// Binds through the base-class overload, which takes no connection string.
			BindPowerDataGrid(strWhereClause,dbList);
		}

		private void btnSubmit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			doSearch();
		}

		private void DropDownList1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			doSearch();
		}

		private void rbZZBZ_1_CheckedChanged(object sender, System.EventArgs e)
		{
			InfoType="ZZBZ_1";
			doSearch();
		}

		private void rbZZBZ_2_CheckedChanged(object sender, System.EventArgs e)
		{
			InfoType="ZZBZ_2";
			doSearch();
		}

		private void rbZZBZ_3_CheckedChanged(object sender, System.EventArgs e)
		{
			InfoType="ZZBZ_3";
			doSearch();
		}
	}
}
