/*
 * Renders a dock-style navigation bar as HTML built from the docknavigator.tpl template, filled
 * with JavaScript oApps.push entries drawn from active ZUMUTBLM menu rows. The database name, menu
 * code, language and session token come from request values, and OnInit must run before Render
 * because the self-links use the stored request path. With no menu code it lists the root-level
 * menus; with one it lists the items under that menu, plus a home entry, an add entry and, on
 * mobile, a logout entry. Failures are logged through ZZTrace, and the stream context is closed in
 * every case.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using Dot.StreamObject;
using System.Text;
using System.Collections;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework 
{
	public class DockNavigator : Ixlelin.Framework.Business.AComponent
	{
		/// <summary>
		/// Passed to ZZTrace.Error as the source name when rendering fails.
		/// </summary>
		private const string ZFILE_NAME = "DockNavigator";

		/// <summary>
		/// Created fresh at each _Render call from the request's database name and closed in that
		/// method's finally block.
		/// </summary>
		private StreamContext _Trans;
		public StreamContext Trans
		{
			set{ _Trans = value;}
			get{ return _Trans;}
		}
		/// <summary>
		/// Turns label IDs into display captions; _Render sets its session, database and language
		/// before any Caption call.
		/// </summary>
		private ZZCaptions objULabel = new ZZCaptions();
		private string _ZZLOGON_SSD="";
		/// <summary>
		/// Starts as "s" but is overwritten by the lnk_LOGON_LANG request value on every render.
		/// </summary>
		private string lnk_LOGON_LANG = "s";
		/// <summary>
		/// Filled by OnInit with the request path and used as the base of every link that reopens
		/// this navigator.
		/// </summary>
		private string lnk_Path = "";

		//20101001-修改為Singleton模式
		private XLaunchManagement objXLaunchManagement = XLaunchManagement.getInstance();

		public DockNavigator() : base()
		{
		}

		public override void OnInit(HttpContext objHttpContext)
		{
			lnk_Path = objHttpContext.Request.Path;
		}

		public override void Render(HtmlTextWriter objTextWriter)
		{
			this._Render(objTextWriter);
		}

		//20101105-Cache special item-oApps
		private Hashtable _Data = new Hashtable();

		/// <summary>
		/// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
		/// becomes O''Neil; null yields an empty string.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		private void _Render(HtmlTextWriter objTextWriter)
		{
			try
			{
				string lnk_Program="";
				string UID_CODE="";
				string lnk_DbName ="";
				string lnk_MU="";

				lnk_DbName = Ixlelin.Framework.Util.ZZGeneral.XRequest("lnk_DbName");
				lnk_MU = Ixlelin.Framework.Util.ZZGeneral.XRequest("lnk_MU");
				lnk_LOGON_LANG = Ixlelin.Framework.Util.ZZGeneral.XRequest("lnk_LOGON_LANG");

				//20101001-重新初始化
				objXLaunchManagement.DbName = lnk_DbName;
				// DbName is set on the shared instance first because Initialize runs against it.
				objXLaunchManagement.Initialize(base.APP_PATH);

				Trans = new StreamContext(lnk_DbName);

				_ZZLOGON_SSD = Ixlelin.Framework.Util.ZZGeneral.XRequest("lnk_ZZLOGON_SSD");

				ZZSetting objZZSetting = new ZZSetting();
				objZZSetting.Trans = Trans;

				//20121018-取得啟動他系統參數
				bool lnk_SideBar = objZZSetting.getBoolean("ZZSideBarMode","No");
				string lnk_NavigatorMode = objZZSetting.getValue("ZZNavigator_Mode","T");

				objULabel.ZZLOGON_SSD = _ZZLOGON_SSD;
				objULabel.DbName = lnk_DbName;
				objULabel.ZZLOGON_LANG = lnk_LOGON_LANG;

				//20060501-莫以马类工具列为了可以更改样版.
				StringBuilder sb_Toolbar = Ixlelin.Framework.Util.ZZGeneral.ReadStream(base.APP_PATH + "system\\templates\\docknavigator.tpl");

				ZZDocsPermission objZZDocsPermission = new ZZDocsPermission();
				// Key made from database, session and menu code, e.g.
				// "db1_abc_XLiveBlock_Navigator_M01".
				string lnkCached1 = lnk_DbName + "_" + _ZZLOGON_SSD + "_XLiveBlock_Navigator_" + lnk_MU;
				objZZDocsPermission.DbName = lnk_DbName;
				objZZDocsPermission.ZZLOGON_SSD = _ZZLOGON_SSD;
				objZZDocsPermission.Trans = Trans;

				string root_action_Url="UPl/l.ashx";

				// Builds the markup when the key is absent; otherwise the value stored under the
				// key is cast back to a StringBuilder.
				if (_Data.ContainsKey(lnkCached1) == false)
				{

				StringBuilder sb_Package;

				sb_Package = new StringBuilder();
			

				string vURL_code = "";
				string LNK_ICOIN_NAME = "";
				StreamContext objDataCo1 = new StreamContext(lnk_DbName);

				QueryRows objRow1 = new QueryRows(objDataCo1);
				// An empty menu code means the top level: one entry per active menu whose parent
				// is 'root'.
				if (lnk_MU=="")
				{
					//20140709-添加底部功能區塊
					objRow1.CommandText = "SELECT * FROM ZUMUTBLM WHERE ACTIVE_BIT<>0 AND LNK_UID_CODE ='root' ORDER BY ORDINAL";
					objRow1.Open();

					while (!objRow1.EOF)
					{
						UID_CODE= objRow1.getValue("UID_CODE");
						string LabelID1 = objRow1.getValue("LABEL_ID");
						LabelID1 = LabelID1.Trim();
						LabelID1 = objULabel.Caption(LabelID1);
						//20091001-掛載頭像使用
						LNK_ICOIN_NAME = objRow1.getValue("ICON_NAME");
						if (LNK_ICOIN_NAME=="")
						{
							LNK_ICOIN_NAME="master.gif";
						}
						// Each root menu links back to this page one level down, e.g.
						// path?t=abc&d=db1&l=s&lnk_MU=A01.
						lnk_Program= lnk_Path + "?t=" + _ZZLOGON_SSD + "&d=" + lnk_DbName  + "&l=" + lnk_LOGON_LANG + "&lnk_MU=" + UID_CODE;
						sb_Package.AppendLine(string.Format("oApps.push({{Url:\"{0}\",Icon:\"{1}\",Description:\"{2}\"}});",lnk_Program,LNK_ICOIN_NAME,LabelID1));
						objRow1.MoveNext();
					}
					objRow1.Close();
				}
				else
				{
					bool ExitLoop = true;
					LNK_ICOIN_NAME = "ghome.png";
					lnk_Program= lnk_Path + "?t=" + _ZZLOGON_SSD + "&d=" + lnk_DbName  + "&l=" + lnk_LOGON_LANG;
					// Replacing the table empties the seen-UID set used below, so duplicate checks
					// start clean for this menu.
					_Data = new Hashtable();
					sb_Package.AppendLine(string.Format("oApps.push({{Url:\"{0}\",Icon:\"{1}\",Description:\"{2}\"}});",lnk_Program,LNK_ICOIN_NAME,objULabel.Caption("lbl_All")));

					objRow1.CommandText = "SELECT * FROM ZUMUTBLM WHERE ACTIVE_BIT<>0 AND LNK_UID_CODE ='" + SqlQuote(lnk_MU) + "' ORDER BY ORDINAL";
					objRow1.Open();
					while (!(objRow1.EOF) && ExitLoop)
					{
						string LabelID1 = objRow1.getValue("LABEL_ID");
						LabelID1 = LabelID1.Trim();
						LabelID1 = objULabel.Caption(LabelID1);

						QueryRows objRow2 = new QueryRows(objDataCo1);
						// First tries the grandchildren of lnk_MU through the current child row.
						objRow2.CommandText = "SELECT * FROM ZUMUTBLM WHERE ACTIVE_BIT<>0 AND LNK_UID_CODE IN (SELECT UID_CODE FROM ZUMUTBLM WHERE ACTIVE_BIT<>0 AND LNK_UID_CODE ='" + SqlQuote(objRow1.getValue("UID_CODE")) + "') ORDER BY LNK_UID_CODE,ORDINAL";
						objRow2.Open();
						// If there are no grandchildren, falls back to the child's own direct
						// children.
						if (objRow2.EOF)
						{
							objRow2.Close();       
							objRow2.CommandText = "SELECT * FROM ZUMUTBLM WHERE ACTIVE_BIT<>0 AND LNK_UID_CODE ='" + SqlQuote(objRow1.getValue("UID_CODE")) +  "' ORDER BY LNK_UID_CODE,ORDINAL";
							objRow2.Open();
						}
						// If that is also empty, falls back to all direct children of lnk_MU.
						if (objRow2.EOF)
						{
							objRow2.Close();       
							objRow2.CommandText = "SELECT * FROM ZUMUTBLM WHERE ACTIVE_BIT<>0 AND LNK_UID_CODE ='" + SqlQuote(lnk_MU) +  "' ORDER BY LNK_UID_CODE,ORDINAL";
							objRow2.Open();
						}
						while (!(objRow2.EOF))
						{
							UID_CODE= objRow2.getValue("UID_CODE");
							vURL_code = objRow2.getValue("VURL_CODE");
							LNK_ICOIN_NAME = objRow2.getValue("ICON_NAME");
							lnk_Program = objRow2.getValue("VOPT_CODE");

							//20101105-控制不可快取
							if (_Data.ContainsKey(UID_CODE) == false)
							{
								// Marks the UID as seen, so an item returned by several child
								// queries is pushed only once.
								_Data[UID_CODE]="";

								string LabelID2 = objRow2.getValue("LABEL_ID");
								LabelID2 = LabelID2.Trim();
								LabelID2 = objULabel.Caption(LabelID2);

								if (vURL_code=="") 
								{ vURL_code = root_action_Url; }
								if (LNK_ICOIN_NAME=="")
								{ LNK_ICOIN_NAME="master.gif"; }
								if (Ixlelin.Framework.Util.ZZGeneral.IsMobile() ) 
								{
									// Mobile items become a direct URL of the form
									// VirtualPath/handler?u=UID&VOPT_CODE&l=lang. Session (t=) and
									// database (&d=) parameters are added only when that text is
									// not already present.
									lnk_Program =  Ixlelin.Framework.Util.ZZGeneral.VirtualPath() + "/" + vURL_code + "?u=" + UID_CODE + "&" +  lnk_Program + "&l=" + lnk_LOGON_LANG;
									if (lnk_Program.IndexOf("t=")==-1) { lnk_Program = lnk_Program + "&t=" + _ZZLOGON_SSD; }
									if (lnk_Program.IndexOf("&d=")==-1) { lnk_Program = lnk_Program + "&d=" + lnk_DbName; }
								}
								else
								{
									//20130219-整合apple的手機..
									lnk_Program =  "WinNavigate('" + UID_CODE + "','" + vURL_code + "?u=" + UID_CODE + "&" +  lnk_Program + "&l=" + lnk_LOGON_LANG + "','" + LabelID2 + "');";
								}
								//20101001-判斷異動權限
								bool AccessRight = objZZDocsPermission.AccessRight(UID_CODE,"ACCESS");

								if (Ixlelin.Framework.Util.ZZGeneral.IsMobile()) 
								{
									sb_Package.AppendLine(string.Format("oApps.push({{Url:\"{0}\",Icon:\"{1}\",Description:\"{2}\"}});",lnk_Program,LNK_ICOIN_NAME,LabelID2));
								}
								else
								{
									// Desktop items carry the WinNavigate script in a Click
									// property instead of a Url.
									sb_Package.AppendLine(string.Format("oApps.push({{Click:\"{0}\",Icon:\"{1}\",Description:\"{2}\"}});",lnk_Program,LNK_ICOIN_NAME,LabelID2));
								}
							}

							objRow2.MoveNext();
						}
						objRow2.Close();
						objRow1.MoveNext();
					}
					objRow1.Close();

					// Closing entry opens this page in add mode for the same menu code.
					lnk_Program= lnk_Path + "?t=" + _ZZLOGON_SSD + "&d=" + lnk_DbName  + "&l=" + lnk_LOGON_LANG + "&lnk_package_do=add&lnk_MU=" + lnk_MU;
					LNK_ICOIN_NAME="add.png";
					sb_Package.AppendLine(string.Format("oApps.push({{Url:\"{0}\",Icon:\"{1}\",Description:\"{2}\"}});",lnk_Program,LNK_ICOIN_NAME,objULabel.Caption("lbl_AddNew_App")));

					if (Ixlelin.Framework.Util.ZZGeneral.IsMobile())
					{
						// Mobile users also get a logout entry pointing at the shutdown event of
						// default.ashx.
						lnk_Program="../default.ashx?t=" + _ZZLOGON_SSD + "&lnk_event=shutdown";
						LNK_ICOIN_NAME="shutdown.png";
						sb_Package.AppendLine(string.Format("oApps.push({{Url:\"{0}\",Icon:\"{1}\",Description:\"{2}\"}});",lnk_Program,LNK_ICOIN_NAME,objULabel.Caption("lbl_Logout")));
					}
				}
				objDataCo1.Close();

			
				//20060501-莫以马类工具列为了可以更改样版.
				sb_Toolbar = sb_Toolbar.Replace("{lbl_ZZCORP_TITLE}",objULabel.Caption("lbl_ZZCORP_TITLE"));
				sb_Toolbar = sb_Toolbar.Replace("{ZZLOGON_SSD}",_ZZLOGON_SSD);
				sb_Toolbar = sb_Toolbar.Replace("{lnk_DbName}",lnk_DbName);
				sb_Toolbar = sb_Toolbar.Replace("${LOGON_LANG}",lnk_LOGON_LANG);
				// The placeholder receives every collected push line, in query order.
				sb_Toolbar = sb_Toolbar.Replace("{{Navigator_Data}}",sb_Package.ToString());
				} //快取
				else
				{
					sb_Toolbar = (StringBuilder)_Data[lnkCached1];
				}
			
				//最後的輸出.
				objTextWriter.Write(sb_Toolbar);	
			}
			catch(System.Exception err)
			{
				// Joins the message, source, stack trace and target site with <HR> separators. The
				// error is logged and not rethrown, so nothing is written to the output.
				string lnkErrMessage = "<HR>Message=["+err.Message + "]<HR>Source=["+err.Source+ "]<HR>StackTrace=["+err.StackTrace + "]<HR>TargetSite=["+err.TargetSite + "]";
				ZZTrace.Error(ZFILE_NAME,lnkErrMessage);
			}
			finally
			{
				// Runs on success and on failure, so the request-level context is always released.
				Trans.Close();
			}
		}
	}
}
