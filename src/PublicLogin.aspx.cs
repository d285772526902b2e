/*
 * Back-office login form. Btn_Login rejects any input that fails CheckSafeRequest and hashes the
 * password with ToMD5. It then looks for a UserInfo row matching the login name and hash. A match
 * has to have an unexpired UserEndTime and a UserVerify value of 通过审核 before LoginName is stored
 * in the session and the browser goes to ManageCenter. Page_Load sends users who are already
 * signed in and not guests straight there.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BLWebControl;

namespace veldaza
{
	/// <summary>
	/// publicLogin 的摘要说明。
	/// </summary>
	public class publicLogin : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Btn_Cancel;
		protected System.Web.UI.WebControls.Button Btn_Login;
		protected System.Web.UI.WebControls.TextBox TbPass;
		protected System.Web.UI.WebControls.TextBox TbUserName;
		protected System.Web.UI.WebControls.Label lb_project;
		protected System.Web.UI.WebControls.Button Btn_Register;
	
		private void Btn_Cancel_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("~/");
		}
	
	
		private void Btn_Login_Click(object sender, System.EventArgs e)
		{
			
			if(!DataFormat.CheckSafeRequest(TbUserName.Text) || !DataFormat.CheckSafeRequest(TbPass.Text))
			{
				DataFormat.GotoSafePage(this.Page);
				// Response.End stops the request here, so the lookup below never runs for rejected
				// input.
				Response.End();
			}
			string ssUsePass=TbPass.Text;
			string ssUseName=TbUserName.Text;
			ssUsePass=DataFormat.ToMD5(ssUsePass);
			DBOperator CMSDB = DBOperatorFactory.GetDBOperator(SparkFunction2.GetConnectionStringByKey("ConnCMS"));
			CMSDB.Open();
			// Only the login name needs its apostrophes doubled; the password slot holds the hash
			// computed above.
			string SQLStr="SELECT * FROM UserInfo WHERE LoginName = '"+ssUseName.Replace("'","''")+"' AND Password = '"+ssUsePass+"'";
			DataSet UserInfoDs=CMSDB.ExeSqlForDataSet(SQLStr,"UserInfo");
			CMSDB.Close();
			// Each alert is written as raw script into the response before the page's own HTML.
			if(UserInfoDs.Tables[0].Rows.Count==0)
				Response.Write("<Script>alert('用户不存在或密码错误！请核实后重新登录！');</Script>");
			else
			{
				string TempLoginName=UserInfoDs.Tables["UserInfo"].Rows[0]["LoginName"].ToString();
				string TempLoginID=UserInfoDs.Tables["UserInfo"].Rows[0]["LoginID"].ToString();
				string TempUserVerify=UserInfoDs.Tables["UserInfo"].Rows[0]["UserVerify"].ToString();
				string TempUserType=UserInfoDs.Tables["UserInfo"].Rows[0]["UserType"].ToString();
				string TempUserEndTime=UserInfoDs.Tables["UserInfo"].Rows[0]["UserEndTime"].ToString();
				// The column text is parsed with the current culture. An expiry exactly equal to
				// now already counts as expired.
				if(DateTime.Parse(TempUserEndTime)<=DateTime.Now)
				{
					Response.Write("<Script>alert('您的会员资格已经到期，请到交易中心办理续费手续！');</Script>");
					
				}
				else
				{
					if(TempUserVerify=="通过审核")
					{
						System.Web.HttpContext.Current.Session.Add("LoginName",TempLoginName);
						string script="<script>if (opener.document != null && opener.document.body.id == 'Index') opener.document.frames.PageTop.location='PageTop.aspx';</script>";
						Response.Write(script);
						Response.Redirect("../ManageCenter/ManageCenter.aspx");
					}
					else
						Response.Write("<Script>alert('您还没有通过审核，暂时不允许登录！');</Script>");
				}
			}
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Btn_Register is hidden on every request, and a hidden button is not rendered, so its
			// click handler cannot be reached from this page.
			lb_project.Text = "网站后台管理系统";
			Btn_Register.Visible = false;
			if (!IsPostBack)
			{
				// The stored name is upper-cased, so a guest session in any letter case stays on
				// the login form.
				string userName=SparkFunction2.CheckNullToEmpty(Session["LoginName"]).ToUpper();//得到登陆名
				if(userName.Equals(null) || userName.Equals("") || userName.Equals("GUEST"))
					return;
				Response.Redirect("../ManageCenter/ManageCenter.aspx");
			}
		}

		private void Btn_Register_Click(object sender, System.EventArgs e)
		{
			Response.Redirect(@"EntPerson/QyAndRy/Page/QyAndRyZc.aspx");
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
			this.Btn_Login.Click += new System.EventHandler(this.Btn_Login_Click);
			this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
			this.Btn_Register.Click += new System.EventHandler(this.Btn_Register_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
