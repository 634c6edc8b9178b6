/*
 * Reads settings through a caller-supplied StreamContext that it never closes; getBoolean builds
 * on getValue.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	public class ZZSetting
	{
		public StreamContext Trans { get; set; }

		//系統參數表 ZUSTTBLM, 無資料時回傳預設值
		public string getValue(string key, string defaultValue)
		{
			QueryRows objRow = new QueryRows(Trans);
			objRow.CommandText = "SELECT SETTING_VALUE FROM ZUSTTBLM WHERE SETTING_ID='" + key.Replace("'", "''") + "'";
			objRow.Open();
			string lnk_Value = objRow.EOF ? defaultValue : objRow.getValue("SETTING_VALUE");
			objRow.Close();
			return lnk_Value;
		}

		public bool getBoolean(string key, string defaultValue)
		{
			// Case and surrounding spaces are ignored: " yes " gives true, while "no", empty or
			// any other text gives false.
			string lnk_Value = getValue(key, defaultValue).Trim().ToUpper();
			return lnk_Value == "YES" || lnk_Value == "Y" || lnk_Value == "TRUE" || lnk_Value == "1";
		}
	}
}
