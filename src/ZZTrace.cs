/*
 * Starts each error line with the local time in sortable "s" format, then the file name in
 * brackets.
 */
using System;

namespace Ixlelin.Framework
{
	public class ZZTrace
	{
		//寫入伺服器的記錄(標準錯誤輸出)
		public static void Error(string fileName, string message)
		{
			Console.Error.WriteLine(DateTime.Now.ToString("s") + " [" + fileName + "] " + message);
		}
	}
}
