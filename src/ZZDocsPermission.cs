/*
 * Checks a right by looking for a matching row through a StreamContext the caller supplies and
 * that this class never closes.
 */
using Dot.StreamObject;

namespace Ixlelin.Framework
{
	public class ZZDocsPermission
	{
		public string DbName { get; set; }
		public string ZZLOGON_SSD { get; set; }
		public StreamContext Trans { get; set; }

		//權限表 ZUDPTBLM: 登入者對該程式是否有此權限
		public bool AccessRight(string uidCode, string right)
		{
			QueryRows objRow = new QueryRows(Trans);
			objRow.CommandText = "SELECT UID_CODE FROM ZUDPTBLM WHERE UID_CODE='" + uidCode.Replace("'", "''") + "' AND ZZLOGON_SSD='" + ZZLOGON_SSD.Replace("'", "''") + "' AND RIGHT_CODE='" + right.Replace("'", "''") + "'";
			objRow.Open();
			// Any matching row grants the right, and no row denies it.
			bool lnk_Right = !objRow.EOF;
			objRow.Close();
			return lnk_Right;
		}
	}
}
