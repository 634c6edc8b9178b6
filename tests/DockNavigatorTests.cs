/*
 * Integration tests that request the dock handler over HTTP on a local port with browser-like
 * User-Agent headers, then check the page title, the oApps.push entries in order, the empty page
 * returned on failure and the traced error.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Ixlelin.Framework.Tests
{
	//向 test.sh 啟動的 nginx 要頁面, 如同瀏覽器
	public class DockNavigatorTests
	{
		/// <summary>
		/// Every request sends session S1, and each test appends the database name and any further
		/// parameters after d=.
		/// </summary>
		private const string PAGE = "http://127.0.0.1:8089/docknavigator.ashx?t=S1&d=";
		/// <summary>
		/// Contains "iPhone", so ZZGeneral.IsMobile treats it as a phone, while DESKTOP matches
		/// neither "iPhone" nor "Android".
		/// </summary>
		private const string PHONE = "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) Mobile/15E148";
		private const string DESKTOP = "Mozilla/5.0 (X11; Linux x86_64) Firefox/140.0";
		/// <summary>
		/// A single HttpClient serves all tests, including the concurrent requests below.
		/// </summary>
		private static HttpClient objClient = new HttpClient();

		private static HttpResponseMessage Get(string query, string agent = DESKTOP)
		{
			HttpRequestMessage objRequest = new HttpRequestMessage(HttpMethod.Get, PAGE + query);
			objRequest.Headers.Add("User-Agent", agent);
			return objClient.Send(objRequest);
		}

		private static string Body(string query, string agent = DESKTOP)
		{
			// .Result blocks until the body has been read.
			return Get(query, agent).Content.ReadAsStringAsync().Result;
		}

		private static string[] Apps(string query, string agent = DESKTOP)
		{
			// Captures each oApps.push argument in page order; "." does not match newlines, so the
			// greedy group stops at the last ");" on its line.
			return Regex.Matches(Body(query, agent), "oApps.push\\((.*)\\);").Select(m => m.Groups[1].Value).ToArray();
		}

		[Fact]
		public void RootDockListsActiveModulesInOrderAndLanguage()
		{
			string lnk_Body = Body("demo&l=s");
			Assert.Contains("<title>演示桌面</title>", lnk_Body);
			Assert.Equal(new[] {
				"{Url:\"/docknavigator.ashx?t=S1&d=demo&l=s&lnk_MU=OFF\",Icon:\"app.png\",Description:\"lbl_Office\"}",
				"{Url:\"/docknavigator.ashx?t=S1&d=demo&l=s&lnk_MU=SYS\",Icon:\"master.gif\",Description:\"系统\"}" }, Apps("demo&l=s"));
		}

		[Fact]
		public void DesktopModuleDockOpensAppsWithWinNavigate()
		{
			Assert.Equal(new[] {
				"{Url:\"/docknavigator.ashx?t=S1&d=demo&l=e\",Icon:\"ghome.png\",Description:\"All\"}",
				"{Click:\"WinNavigate('ADM_ADD','UPl/user.ashx?u=ADM_ADD&m=add&l=e','Add user');\",Icon:\"app.png\",Description:\"Add user\"}",
				"{Click:\"WinNavigate('ADM_LST','UPl/l.ashx?u=ADM_LST&m=list&l=e','User list');\",Icon:\"master.gif\",Description:\"User list\"}",
				"{Click:\"WinNavigate('CFG_SET','UPl/set.ashx?u=CFG_SET&m=edit&l=e','Settings');\",Icon:\"app.png\",Description:\"Settings\"}",
				"{Url:\"/docknavigator.ashx?t=S1&d=demo&l=e&lnk_package_do=add&lnk_MU=SYS\",Icon:\"add.png\",Description:\"Add new app\"}" }, Apps("demo&l=e&lnk_MU=SYS"));
			//同時的請求各自列出全部 app
			foreach (string lnk_Body in System.Threading.Tasks.Task.WhenAll(Enumerable.Range(0, 16).Select(i => objClient.GetStringAsync(PAGE + "demo&l=e&lnk_MU=SYS"))).Result)
			{
				Assert.Equal(5, Regex.Matches(lnk_Body, "oApps.push").Count);
			}
		}

		[Fact]
		public void PhoneModuleDockLinksAppsAndLogout()
		{
			string[] lnk_Apps = Apps("demo&l=e&lnk_MU=SYS", PHONE);
			// A phone gets Url links with t and d appended instead of WinNavigate clicks, and
			// index 5 is a sixth entry, the logout link.
			Assert.Equal("{Url:\"/UPl/l.ashx?u=ADM_LST&m=list&l=e&t=S1&d=demo\",Icon:\"master.gif\",Description:\"User list\"}", lnk_Apps[2]);
			Assert.Equal("{Url:\"../default.ashx?t=S1&lnk_event=shutdown\",Icon:\"shutdown.png\",Description:\"Logout\"}", lnk_Apps[5]);
		}

		[Fact]
		public void UnknownDatabaseGivesEmptyPageAndTracesError()
		{
			HttpResponseMessage objResponse = Get("nosuch&l=e");
			Assert.Equal(HttpStatusCode.OK, objResponse.StatusCode);
			// An unknown database still gives status 200, but with an empty body.
			Assert.Equal(0, objResponse.Content.Headers.ContentLength);
			// The logged text carries the message that StreamContext.Connection throws for
			// d=nosuch, and DOCK_LOG names the file that holds it.
			Assert.Contains("[DockNavigator] <HR>Message=[Unknown database [nosuch]]", File.ReadAllText(Environment.GetEnvironmentVariable("DOCK_LOG")));
		}

		[Fact]
		public void ModuleListsGrandchildrenElseChildrenElseItsOwnChildren()
		{
			// Each entry is reduced to its Description, so this checks both order and that an
			// untranslated label such as lbl_Calendar appears as its code.
			Assert.Equal(new[] { "All", "Mail", "lbl_Calendar", "Add new app" }, Array.ConvertAll(Apps("demo&l=e&lnk_MU=OFF"), a => Regex.Match(a, "Description:\"(.*)\"").Groups[1].Value));
			// A module code that matches nothing still yields two entries.
			Assert.Equal(2, Apps("demo&l=e&lnk_MU=NOPE").Length);
		}
	}
}
