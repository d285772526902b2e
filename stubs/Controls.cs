// Stand-ins for outside libraries that no registry serves: BLContent's ContentBaseClass (the
// content pages' base page), SkySword.Web.UI's PowerDataGrid and Lion.Data.Library's HtmlEditor.
using System.Web.UI;
using System.Web.UI.WebControls;
using BLWebControl;

namespace BLContent
{
	public class ContentBaseClass : Page
	{
		public string InfoType;

		public void BindPowerDataGrid(string sql, DataGrid grid)
		{
			SparkFunction2.BindPowerDataGrid(SparkFunction2.GetConnectionStringByKey("ConnCMS"), sql, grid);
		}
	}
}

namespace SkySword.Web.UI
{
	public class PowerDataGrid : DataGrid
	{
	}
}

namespace Lion.Data.Library.HtmlEditor
{
	public class HtmlEditor : TextBox
	{
		public HtmlEditor()
		{
			TextMode = TextBoxMode.MultiLine;
		}
	}
}
