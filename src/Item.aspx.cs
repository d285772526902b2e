using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace veldaza
{
	/// <summary>
	/// Item 的摘要说明。
	/// </summary>
	public class Item : System.Web.UI.Page
	{
		public string iframe_url;
	
        protected  string virtualPath;
		public Item()
		{
			iframe_url="";
		}
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(RouteTable.MenuRoutes==null)
			{
			System.Collections.Hashtable TempDic=new System.Collections.Hashtable(108, 0.5F);
			TempDic.Add("SEARCH",0);
			TempDic.Add("CXZL",1);
			TempDic.Add("CXZLMORE",2);
			TempDic.Add("ENTERP_FJQY",3);
			TempDic.Add("ENTERP_SZQY",4);
			TempDic.Add("ENTERP_JLQY",5);
			TempDic.Add("ENTERP_KCQY",6);
			TempDic.Add("ENTERP_SJQY",7);
			TempDic.Add("ENTERP_ZJZX",8);
			TempDic.Add("ENTERP_ZBDL",9);
			TempDic.Add("ENTERP_JCJG",10);
			TempDic.Add("ENTERP_FCQY",11);
			TempDic.Add("ENTERP_YLLH",12);
			TempDic.Add("PEOPLE_XMJL",13);
			TempDic.Add("PEOPLE_ZBDL",14);
			TempDic.Add("PEOPLE_ZCJL",15);
			TempDic.Add("PEOPLE_ZCJG",16);
			TempDic.Add("PEOPLE_ZCZJ",17);
			TempDic.Add("PEOPLE_ZCJZ",18);
			TempDic.Add("PEOPLE_JSRY",19);
			TempDic.Add("PEOPLE_GLRY",20);
			TempDic.Add("PEOPLE_ZPJL",21);
			TempDic.Add("PYPJ",22);
			TempDic.Add("XZCF",23);
			TempDic.Add("ZLSG",24);
			TempDic.Add("AQSG",25);
			TempDic.Add("QYRY",26);
			TempDic.Add("QYBL",27);
			TempDic.Add("CXXM",28);
			TempDic.Add("ZBGG",29);
			TempDic.Add("ZJZL",30);
			TempDic.Add("ZBXX",31);
			TempDic.Add("SGXKZ",32);
			TempDic.Add("DEPT_JBGS",33);
			TempDic.Add("DEPT_ZBB",34);
			TempDic.Add("DEPT_JGK",35);
			TempDic.Add("DEPT_SZK",36);
			TempDic.Add("DEPT_CZK",37);
			TempDic.Add("DEPT_LHK",38);
			TempDic.Add("DEPT_CQB",39);
			TempDic.Add("DEPT_FCK",40);
			TempDic.Add("DEPT_TSZX",41);
			TempDic.Add("DEPT_JCDD",42);
			TempDic.Add("DEPT_AJZ",43);
			TempDic.Add("DEPT_RQB",44);
			TempDic.Add("DEPT_JSB",45);
			TempDic.Add("DEPT_ZJC",46);
			TempDic.Add("DEPT_ZJZ",47);
			TempDic.Add("DEPT_ZGS",48);
			TempDic.Add("DEPT_SZXH",49);
			TempDic.Add("DEPT_JZYXH",50);
			TempDic.Add("DEPT_ZSXH",51);
			TempDic.Add("DEPT_JLXH",52);
			TempDic.Add("DEPT_ZTBXH",53);
			RouteTable.MenuRoutes=TempDic;
			}
			this.virtualPath=BLWebControl.SCICFunction.GetVirtualPath();
			// 在此处放置用户代码以初始化页面
			if(Request["DO"] != null )
			{
				//验证S
				string sDO = Request["DO"].ToUpper();
				if(!BLWebControl.DataFormat.CheckSafeRequest(sDO))
				{
					BLWebControl.DataFormat.GotoSafePage(this.Page);
					Response.End();
				}
				object routeIndex = RouteTable.MenuRoutes[sDO];
				switch(routeIndex == null ? -1 : (int)routeIndex)
				{
					case 0:
					iframe_url = "Content/Content_Search.Aspx?From=List";
					break;

					case 1:
					iframe_url = "public/Cxzl.htm";
					break;

					case 2:
					iframe_url = "public/Cxzl_List.aspx";
					break;

					case 3:
					iframe_url = "EntPerson/QyAndRy/Page/Qyjbqk_List.aspx?QYTYPE=FJQY&OPERATETYPE=VIEW";
					break;

					case 4:
					iframe_url = "EntPerson/QyAndRy/Page/Qyjbqk_List.aspx?QYTYPE=SZQY&OPERATETYPE=VIEW";
					break;

					case 5:
					iframe_url = "EntPerson/QyAndRy/Page/Qyjbqk_List.aspx?QYTYPE=JLQY&OPERATETYPE=VIEW";
					break;

					case 6:
					iframe_url = "EntPerson/QyAndRy/Page/Qyjbqk_List.aspx?QYTYPE=KCQY&OPERATETYPE=VIEW";
					break;

					case 7:
					iframe_url = "EntPerson/QyAndRy/Page/Qyjbqk_List.aspx?QYTYPE=SJQY&OPERATETYPE=VIEW";
					break;

					case 8:
					iframe_url = "EntPerson/QyAndRy/Page/Qyjbqk_List.aspx?QYTYPE=ZJZX&OPERATETYPE=VIEW";
					break;

					case 9:
					iframe_url = "EntPerson/QyAndRy/Page/Qyjbqk_List.aspx?QYTYPE=ZBDL&OPERATETYPE=VIEW";
					break;

					case 10:
					iframe_url = "EntPerson/QyAndRy/Page/Qyjbqk_List.aspx?QYTYPE=JCJG&OPERATETYPE=VIEW";
					break;

					case 11:
					iframe_url = "EntPerson/QyAndRy/Page/Qyjbqk_List.aspx?QYTYPE=FCQY&OPERATETYPE=VIEW";
					break;

					case 12:
					iframe_url = "EntPerson/QyAndRy/Page/Qyjbqk_List.aspx?QYTYPE=YLLH&OPERATETYPE=VIEW";
					break;

					case 13:
					iframe_url = "EntPerson/QyAndRy/Page/Ryjbqk_List.aspx?RYTYPE=XMJL&OPERATETYPE=VIEW";
					break;

					case 14:
					iframe_url = "EntPerson/QyAndRy/Page/Ryjbqk_List.aspx?RYTYPE=DLRY&OPERATETYPE=VIEW";
					break;

					case 15:
					iframe_url = "EntPerson/QyAndRy/Page/Ryjbqk_List.aspx?RYTYPE=ZCJL&OPERATETYPE=VIEW";
					break;

					case 16:
					iframe_url = "EntPerson/QyAndRy/Page/Ryjbqk_List.aspx?RYTYPE=ZCJG&OPERATETYPE=VIEW";
					break;

					case 17:
					iframe_url = "EntPerson/QyAndRy/Page/Ryjbqk_List.aspx?RYTYPE=ZCZJ&OPERATETYPE=VIEW";
					break;

					case 18:
					iframe_url = "EntPerson/QyAndRy/Page/Ryjbqk_List.aspx?RYTYPE=ZCJZ&OPERATETYPE=VIEW";
					break;

					case 19:
					iframe_url = "EntPerson/QyAndRy/Page/Ryjbqk_List.aspx?RYTYPE=JSRY&OPERATETYPE=VIEW";
					break;

					case 20:
					iframe_url = "EntPerson/QyAndRy/Page/Ryjbqk_List.aspx?RYTYPE=GLRY&OPERATETYPE=VIEW";
					break;

					case 21:
					iframe_url = "EntPerson/QyAndRy/Page/Ryjbqk_List.aspx?RYTYPE=ZPJL&OPERATETYPE=VIEW";
					break;

					case 22:
					iframe_url = "EntPerson/Cxxm/Page/Pjpy_ListView.aspx";
					break;

					case 23:
					iframe_url = "EntPerson/Cxxm/Page/Xzcf_ListView.aspx";
					break;

					case 24:
					iframe_url = "EntPerson/Cxxm/Page/Zlsg_ListView.aspx";
					break;

					case 25:
					iframe_url = "EntPerson/Cxxm/Page/Aqsg_ListView.aspx";
					break;

					case 26:
					iframe_url = "EntPerson/Cxxm/Page/PjpyQy_ListView.aspx";
					break;

					case 27:
					iframe_url = "EntPerson/Cxxm/Page/XzcfQy_ListView.aspx";
					break;

					case 28:
					iframe_url = "EntPerson/Cxxm/Page/Cxxm_ListView.aspx";
					break;

					case 29:
					iframe_url = "Project/Proj_Zbgg/Zbgg_List.aspx?MODULECODE=ZBGG";
					break;

					case 30:
					iframe_url = "/webui/Content.aspx?Text=机构简介&InfoType=ZJZL_JJ";
					break;

					case 31:
					iframe_url = "Project/Proj_Zbxx/Zbxx_List.aspx?MODULECODE=ZBXX";
					break;

					case 32:
					iframe_url = "/webui/Content.aspx?Text=建筑工程施工许可流程图&InfoType=SGXKZ_LC";
					break;

					case 33:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_JBGS";
					break;
				

					case 34:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_ZBB";
					break;
				

					case 35:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_JGK";
					break;
				

					case 36:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_SZK";
					break;
				

					case 37:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_CZK";
					break;
				

					case 38:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_LHK";
					break;
				

					case 39:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_CQB";
					break;
				

					case 40:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_FCK";
					break;
				

					case 41:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_TSZX";
					break;
				

					case 42:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_JCDD";
					break;
				

					case 43:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_AJZ";
					break;
				

					case 44:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_RQB";
					break;
				

					case 45:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_JSB";
					break;
				

					case 46:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_ZJC";
					break;
				

					case 47:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_ZJZ";
					break;
				

					case 48:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_ZGS";
					break;
				

					case 49:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_SZXH";
					break;
				

					case 50:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_JZYXH";
					break;
				

					case 51:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_ZSXH";
					break;
				

					case 52:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_JLXH";
					break;
				

					case 53:
					iframe_url = "OnlineOffice/Dept/DeptInfo.aspx?DeptCode=DEPT_ZTBXH";
					break;
					
					default:
					iframe_url = "Content/Content_List.Aspx?InfoType=" + sDO +"";
					break;
				}
			}
			if(Request.Form["KEYWORD"] != "" && Request.Form["KEYWORD"] != null)
			{
				iframe_url = "Content/Content_List.Aspx?KEYWORD=" + Request.Form["KEYWORD"] +"";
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
	}
}
internal class RouteTable {
    internal static System.Collections.Hashtable MenuRoutes;

}
