/*
 * Serves the dock page by copying query parameters t, d and l into the request's Items under
 * longer keys, then creating a DockNavigator, initializing it and rendering it into the response.
 */
using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework
{
	//docknavigator.ashx: t, d, l 以 DockNavigator 讀取的名稱交給它
	public class DockNavigatorHandler : IHttpHandler
	{
		public bool IsReusable
		{
			// Returning false makes ASP.NET create a new handler for each request.
			get{ return false;}
		}

		public void ProcessRequest(HttpContext objHttpContext)
		{
			objHttpContext.Items["lnk_ZZLOGON_SSD"] = objHttpContext.Request["t"];
			objHttpContext.Items["lnk_DbName"] = objHttpContext.Request["d"];
			objHttpContext.Items["lnk_LOGON_LANG"] = objHttpContext.Request["l"];
			objHttpContext.Response.ContentType = "text/html";
			DockNavigator objDockNavigator = new DockNavigator();
			objDockNavigator.OnInit(objHttpContext);
			HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
			objDockNavigator.Render(objTextWriter);
			// Flush pushes whatever the writer buffered into the response output.
			objTextWriter.Flush();
		}
	}
}
