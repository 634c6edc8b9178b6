/*
 * Static helpers for the current HTTP request and the application's paths.
 */
using System.IO;
using System.Text;
using System.Web;

namespace Ixlelin.Framework.Util
{
	public class ZZGeneral
	{
		//先取 HttpContext.Items, 再取 Request 的參數
		public static string XRequest(string name)
		{
			HttpContext objHttpContext = HttpContext.Current;
			// An Items entry wins over the request value, a missing or non-string entry falls
			// through, and if neither exists the result is empty, never null.
			return (objHttpContext.Items[name] as string) ?? objHttpContext.Request[name] ?? "";
		}

		public static StringBuilder ReadStream(string path)
		{
			// Backslashes become the platform separator, so Windows-style paths also work on Unix.
			return new StringBuilder(File.ReadAllText(path.Replace('\\', Path.DirectorySeparatorChar)));
		}

		//Mono 的 Browser.IsMobileDevice 對手機也回 false, 故讀 UserAgent
		public static bool IsMobile()
		{
			string lnk_Agent = HttpContext.Current.Request.UserAgent ?? "";
			return lnk_Agent.Contains("iPhone") || lnk_Agent.Contains("Android");
		}

		public static string VirtualPath()
		{
			// At the site root, "/" trims to empty, so callers can prepend the result to "/page".
			return HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/');
		}
	}
}
