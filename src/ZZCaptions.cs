/*
 * Looks up a label's caption in the configured language, opening and closing its own connection on
 * each call.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	public class ZZCaptions
	{
		public string ZZLOGON_SSD { get; set; }
		public string DbName { get; set; }
		public string ZZLOGON_LANG { get; set; }

		//標籤表 ZULBTBLM, 無此語言的標籤時回傳標籤代碼
		public string Caption(string labelId)
		{
			StreamContext objTrans = new StreamContext(DbName);
			QueryRows objRow = new QueryRows(objTrans);
			// Doubling each single quote keeps the values inside the SQL string literals.
			objRow.CommandText = "SELECT CAPTION FROM ZULBTBLM WHERE LABEL_ID='" + labelId.Replace("'", "''") + "' AND LANG_CODE='" + ZZLOGON_LANG.Replace("'", "''") + "'";
			objRow.Open();
			string lnk_Caption = objRow.EOF ? labelId : objRow.getValue("CAPTION");
			objRow.Close();
			objTrans.Close();
			return lnk_Caption;
		}
	}
}
