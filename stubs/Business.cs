// Stand-in for the framework's business services (Ixlelin.Framework.Business): rights, data
// authority, settings and defaults, read from the framework's tables (stubs/Framework.sql).
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	public class BLogic
	{
		public string ZZLiveBlock = "";
		public StreamContext Trans;
		public string ZZLOGON_ID = "";
	}

	/// <summary>
	/// A right (ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE) only where ZZDOCSRIGHT grants it.
	/// </summary>
	public class ZZDocsPermission
	{
		public string ZZLiveBlock = "";
		public StreamContext Trans;

		public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE)
		{
			return cLOGON_ID != "" && Trans.Query("SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", cUID_CODE, cLOGON_ID, cRIGHT_CODE).Count > 0;
		}
	}

	/// <summary>
	/// The user's data authority on TABLE_NAME (ZZDATAAUTH): the rows whose ZSECURITY_CODEn equal
	/// each code that it sets.
	/// </summary>
	public class ZZDataPermission
	{
		public string ZZLiveBlock = "";
		public StreamContext Trans;
		public string TABLE_NAME = "";
		public string ZZLOGON_ID = "";
		public VContexts ACCESS_AUTH = new VContexts();

		private VContexts Authority()
		{
			List<VContexts> aRows = Trans.Select("SELECT SECURITY_CODE1, SECURITY_CODE2, SECURITY_CODE3, SECURITY_CODE4, SECURITY_CODE5, SECURITY_CODE6, SECURITY_RIGHT FROM ZZDATAAUTH WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME);
			return aRows.Count > 0 ? aRows[0] : new VContexts();
		}

		public void DataAccessRight()
		{
			ACCESS_AUTH = Authority();
		}

		public void AccessCondition(Condition objCondition)
		{
			VContexts oAuthority = Authority();
			for (int i = 1; i <= 6; i++)
			{
				if (oAuthority["SECURITY_CODE" + i] != "")
				{
					objCondition.Equals("ZSECURITY_CODE" + i, oAuthority["SECURITY_CODE" + i]);
				}
			}
		}

		public void UpdateCondition(Condition objCondition)
		{
			AccessCondition(objCondition);
		}

		public void DeleteCondition(Condition objCondition)
		{
			AccessCondition(objCondition);
		}
	}

	/// <summary>
	/// A stored setting (ZZSETTING), the user's own before everyone's (LOGON_ID ''); "YES" is true.
	/// </summary>
	public class ZZSetting
	{
		public string ZZLOGON_ID = "";
		public StreamContext Trans;

		public bool getBoolean(string cName, string cDefault)
		{
			List<VContexts> aRows = Trans.Select("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_NAME = @p0 AND LOGON_ID IN (@p1, '') ORDER BY LOGON_ID DESC", cName, ZZLOGON_ID);
			return (aRows.Count > 0 ? aRows[0]["SETTING_VALUE"] : cDefault).ToUpperInvariant() == "YES";
		}
	}

	/// <summary>
	/// A default stored for the screen and column (ZZDEFAULT) replaces the value.
	/// </summary>
	public class ZZDefault
	{
		public string UID_CODE = "";
		public string ZZLiveBlock = "";
		public StreamContext Trans;
		public string ZZLOGON_ID = "";

		public string getDefault(string cColumn, string cValue)
		{
			List<VContexts> aRows = Trans.Select("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cColumn);
			return aRows.Count > 0 ? aRows[0]["DEFAULT_VALUE"] : cValue;
		}

		public bool getDefault(string cColumn, bool bValue)
		{
			XConvert oConvert = new XConvert();
			return oConvert.ToBoolean(getDefault(cColumn, oConvert.ToString(bValue)));
		}
	}
}
