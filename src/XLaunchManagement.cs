/*
 * Single process-wide instance, created when the class loads, holding a database name and an
 * application path that Initialize stores.
 */
namespace Ixlelin.Framework
{
	//Singleton
	public class XLaunchManagement
	{
		private static XLaunchManagement _Instance = new XLaunchManagement();
		private string _APP_PATH = "";

		public string DbName { get; set; }

		public static XLaunchManagement getInstance()
		{
			return _Instance;
		}

		public void Initialize(string APP_PATH)
		{
			_APP_PATH = APP_PATH;
		}
	}
}
