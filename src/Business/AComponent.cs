/*
 * Base for page components: a caller passes the request context to OnInit, which does nothing
 * unless overridden, then calls Render to write HTML.
 */
using System.IO;
using System.Web;
using System.Web.UI;

namespace Ixlelin.Framework.Business
{
	public abstract class AComponent
	{
		//應用程式根目錄的實體路徑, 以分隔符號結尾
		public string APP_PATH
		{
			get
			{
				string lnk_Path = HttpRuntime.AppDomainAppPath;
				return lnk_Path.EndsWith(Path.DirectorySeparatorChar.ToString()) ? lnk_Path : lnk_Path + Path.DirectorySeparatorChar;
			}
		}

		public virtual void OnInit(HttpContext objHttpContext)
		{
		}

		public abstract void Render(HtmlTextWriter objTextWriter);
	}
}
