/*
 * Shows one newest-first feed of credit records in a paged grid, merging enterprise and project
 * awards, enterprise and project penalties, and project quality and safety accidents. Page_Load
 * opens SCICDB on every request, but builds the query and binds MyDataGrid only on the first
 * request. Page_Unload closes SCICDB.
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
	/// Cxzl_List 的摘要说明。
	/// </summary>
	public class Cxzl_List : System.Web.UI.Page
	{
		/// <summary>
		/// Assigned and opened in Page_Load and closed in Page_Unload. It stays null if Page_Load
		/// fails before GetDBOperator returns, which is why the unload handler checks it first.
		/// </summary>
		protected DBOperator SCICDB=null;
		private string strConn = string.Empty;
		protected SkySword.Web.UI.PowerDataGrid MyDataGrid;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		/// <summary>
		/// Built only on the first request. Page fields do not survive between requests, so it is
		/// null during postbacks.
		/// </summary>
		private string primaryQuery;
		public Cxzl_List()
		{
			// Runs before OnInit, so every instance already carries this page code when its events
			// fire.
			strPageCode = "GCJSBZ";
		}

		/// <summary>
		/// Closes the connection that Page_Load opened, if Page_Load got as far as assigning SCICDB.
		/// </summary>
		private void Page_Unload(object sender, System.EventArgs e)
		{
			if(SCICDB!=null)
				SCICDB.Close();
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Reads the ConnSCIC key straight from appSettings, so a missing key yields null here.
			strConn = System.Configuration.ConfigurationSettings.AppSettings["ConnSCIC"];
			SCICDB = DBOperatorFactory.GetDBOperator(strConn);
			SCICDB.Open();
			// Postbacks run no query here, so this method does not rebind the grid on them.
			if (!this.Page.IsPostBack)
			{				
				// Each of the six SELECTs returns the same four columns (Infourl, infotype, info,
				// infodate), and only rows with sfgs_bz = 1 are included. Rows with no itm_number
				// use the enterprise name and IsItem=0; rows with one use the project name gcmc
				// and IsItem=1. For example, an award with prize_id 42 and no item gives
				// Pjpy_DetailView.aspx?Prize_ID=42&IsItem=0. UNION drops duplicate rows across the
				// branches, and the outer query sorts them all by infodate, newest first.
				primaryQuery = @"SELECT * FROM(" + 
								"SELECT 'EntPerson/Cxxm/Page/Pjpy_DetailView.aspx?Prize_ID=' + CAST(pjpyqkb.prize_id AS varchar(20)) + '&IsItem=0' AS Infourl," + 
								"'[企业荣耀荣誉]' AS infotype,qyjbqkb.enterp_nam + '获得了奖项' + pjpyqkb.cred_nam AS info," + 
								"pjpyqkb.cred_dat AS infodate FROM pjpyqkb, qyjbqkb, prize_enterp " + 
								"WHERE pjpyqkb.prize_id = prize_enterp.prize_id " + 
								"AND prize_enterp.Enterprise_ID = qyjbqkb.Enterprise_ID " + 
								"AND pjpyqkb.itm_number IS NULL " + 
								"AND pjpyqkb.sfgs_bz = 1 " + 
								"UNION " + 
								"SELECT 'EntPerson/Cxxm/Page/Pjpy_DetailView.aspx?Prize_ID=' + CAST(pjpyqkb.prize_id AS varchar(20)) " +
								"+ '&IsItem=1' AS Infourl, '[项目评奖评优]' AS infotype, " + 
								"cxxmjbqkb.gcmc + '获得了奖项' + pjpyqkb.cred_nam AS info, " + 
								" pjpyqkb.cred_dat AS infodate " + 
								"FROM pjpyqkb, cxxmjbqkb " + 
								"WHERE pjpyqkb.itm_number = cxxmjbqkb.itm_number " + 
								"AND pjpyqkb.itm_number IS NOT NULL AND " + 
								" pjpyqkb.sfgs_bz = 1 " + 
								"UNION " + 
								"SELECT 'EntPerson/Cxxm/Page/Xzcf_DetailView.aspx?Penalty_ID=' + CAST(xzcfqkb.penalty_id AS varchar(20)) + '&IsItem=0' AS Infourl, '[企业不良记录]' AS infotype, " + 
								"qyjbqkb.enterp_nam + '受到了处罚' + xzcfqkb.cfzl AS info, " + 
								"xzcfqkb.cfrq AS infodate " + 
								"FROM xzcfqkb, qyjbqkb, penalty_enterp " + 
								"WHERE xzcfqkb.penalty_id = penalty_enterp.penalty_id " + 
								"AND penalty_enterp.Enterprise_ID = qyjbqkb.Enterprise_ID " + 
								"AND xzcfqkb.itm_number IS NULL  AND xzcfqkb.sfgs_bz = 1 " + 
								"UNION " + 
								"SELECT 'EntPerson/Cxxm/Page/Xzcf_DetailView.aspx?Penalty_ID=' + CAST(xzcfqkb.penalty_id AS varchar(20)) " + 
								"+ '&IsItem=1' AS Infourl, '[项目行政处罚]' AS infotype, " + 
								"cxxmjbqkb.gcmc + '受到了处罚' + xzcfqkb.cfzl AS info, " + 
								"xzcfqkb.cfrq AS infodate FROM xzcfqkb,  cxxmjbqkb WHERE xzcfqkb.itm_number = cxxmjbqkb.itm_number AND xzcfqkb.itm_number IS NOT NULL AND xzcfqkb.sfgs_bz = 1 " + 
								" UNION " + 
								"SELECT 'EntPerson/Cxxm/Page/Zlsg_DetailView.aspx?Accident_ID=' + CAST(zlsgqkb.accident_id AS varchar(20)) + '&IsItem=1' AS Infourl, '[项目质量事故]' AS infotype, " + 
								"cxxmjbqkb.gcmc + '发生了质量事故' + zlsgqkb.sgbt AS info, " + 
								"zlsgqkb.sgfsrq AS infodate " + 
								"FROM zlsgqkb, cxxmjbqkb " + 
								"WHERE zlsgqkb.itm_number = cxxmjbqkb.itm_number " + 
								"AND zlsgqkb.itm_number IS NOT NULL AND zlsgqkb.sfgs_bz = 1 " + 
								" UNION " + 
								"SELECT 'EntPerson/Cxxm/Page/Aqsg_DetailView.aspx?Accident_ID=' + CAST(aqsgqkb.accident_id AS varchar(20)) + '&IsItem=1' AS Infourl, " + 
								" '[项目安全事故]' AS infotype, " + 
								"cxxmjbqkb.gcmc + '发生了安全事故' + aqsgqkb.sgbt AS info, " + 
								"aqsgqkb.sgfsrq AS infodate FROM aqsgqkb, cxxmjbqkb WHERE aqsgqkb.itm_number = cxxmjbqkb.itm_number AND aqsgqkb.itm_number IS NOT NULL AND aqsgqkb.sfgs_bz = 1) AS " + 
								"TempTable ORDER BY infodate DESC";
				// The binder receives the connection string, not the SCICDB operator opened above.
				SparkFunction2.BindPowerDataGrid(strConn, primaryQuery, MyDataGrid);

			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent attaches the Load and Unload handlers before base.OnInit, so they
		/// are in place before the page raises those events.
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
			this.Unload += new System.EventHandler(this.Page_Unload);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	
		public string strPageCode;
	}
}
