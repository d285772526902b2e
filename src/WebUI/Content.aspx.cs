/*
 * Shows the newest published content item whose title equals the text request value, optionally
 * limited to one InfoType. It fills the public neiRong and title fields for the markup. An unsafe
 * text value sends the user to the safe page and ends the request, and a missing one searches for
 * an empty title.
 */
using System;
using System.Data;
using BLContent;
using BLWebControl;

namespace veldaza.WebUI
{
	/// <summary>
	/// Content 的摘要说明。
	/// </summary>
	public class Content : ContentBaseClass
	{
		protected System.Web.UI.WebControls.TextBox TB_info_biaoti;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
	
		

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(Request["text"]!=null && Request["text"].ToString()!="")
			{
				_text = Request["text"].ToString();
				if(!BLWebControl.DataFormat.CheckSafeRequest(_text))
				{
					BLWebControl.DataFormat.GotoSafePage(this.Page);
					// Ends the request so BindData never runs with a rejected title.
					Response.End();
				}
			}
			else
				_text="";
			BindData();
	
		}
		private void BindData()
		{
			DBOperator webDB =Globals.CreateOperator();

			// With top 1 and the descending publish time added below, the latest of several items
			// sharing a title is chosen.
			string SQLStr = "select top 1 * from contents where info_status=1 and info_biaoti='" + _text.Replace("'","''") + "'";
			if(Request["InfoType"]!=null && Request["InfoType"].ToString()!="")
				SQLStr+=string.Format(" and InfoType = '{0}'",Request["InfoType"].ToString().Replace("'","''"));
			SQLStr+=" order by info_fabushijian desc";
			DataSet ds = webDB.ExeSqlForDataSet(SQLStr,"contents");
			webDB.Close();
			// With no match, the body shows a placeholder and title stays null.
			if(ds==null || ds.Tables.Count==0 || ds.Tables[0].Rows.Count==0)
				neiRong="请在后台添加相应的内容。";
			else
			{
				// Only the body passes through FormatString; the title is used as stored.
				neiRong=SparkFunction2.FormatString(ds.Tables[0].Rows[0]["info_neirong"].ToString());
				title = ds.Tables[0].Rows[0]["info_biaoti"].ToString();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		public string neiRong;

		public string title;
		private string _text="";
	}
}
