// Stand-in for the framework's core (Ixlelin.Framework): the action base that dispatches the web
// shell's events, event arguments, value bags, request status, live blocks and result rows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	/// <summary>
	/// Named values; a key it lacks reads "".
	/// </summary>
	public class VContexts : Dictionary<string, string>
	{
		public new string this[string cKey]
		{
			get
			{
				string cValue;
				return TryGetValue(cKey, out cValue) && cValue != null ? cValue : "";
			}
			set { base[cKey] = value; }
		}

		public string getValue(string cKey)
		{
			return this[cKey];
		}

		public int getInteger(string cKey)
		{
			int iValue;
			int.TryParse(this[cKey], out iValue);
			return iValue;
		}

		public bool getBoolean(string cKey)
		{
			string cValue = this[cKey].ToUpperInvariant();
			return cValue == "1" || cValue == "TRUE" || cValue == "YES";
		}

		/// <summary>
		/// The values as Spliter reads them back: Base64 "key=value" items separated by '|'.
		/// </summary>
		internal string Pack()
		{
			List<string> aItems = new List<string>();
			foreach (KeyValuePair<string, string> oItem in this)
			{
				aItems.Add(ZZGeneral.Base64Encoder(oItem.Key + "=" + oItem.Value));
			}
			return string.Join("|", aItems);
		}

		internal static VContexts Unpack(string cPacked)
		{
			Spliter aItems = new Spliter(cPacked);
			aItems.DecodeBase64 = true;
			aItems.Split();
			return aItems.Items;
		}
	}

	public class XEventArgs
	{
		public VContexts Data = new VContexts();
		public int Top = 0;
		public string UDEF_CODE = "";
		public string Events = "";
		public string STATUS_CODE = "";
		public string Sender = "";
	}

	/// <summary>
	/// The status fields that the page posts back with every request.
	/// </summary>
	public class XStatus : VContexts
	{
		private static string[] _Keys = { "ZZLiveBlock", "ZZEventArgs", "ZZEventStatus", "ZZEventStage", "ZZEventOpts", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "LOGON_LANG", "IsPostBack" };

		public void OnInit(HttpContext objHttpContext)
		{
			foreach (string cKey in _Keys)
			{
				this[cKey] = objHttpContext.Request[cKey] ?? "";
			}
		}
	}

	/// <summary>
	/// Stands in for sign-in: the live blocks stored in ZZLIVE. An unknown block gives blanks.
	/// </summary>
	public class XLiveManagement
	{
		private static XLiveManagement _Instance = new XLiveManagement();
		public string DbName = "";

		public static XLiveManagement getInstance()
		{
			return _Instance;
		}

		public VContexts this[string cLiveBlock]
		{
			get
			{
				List<VContexts> aRows = new StreamContext(DbName).Select("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVE WHERE LIVE_BLOCK = @p0", cLiveBlock);
				return aRows.Count > 0 ? aRows[0] : new VContexts();
			}
		}
	}

	/// <summary>
	/// Result rows: the declared columns, and each row's values by name with its PK_DATA.
	/// </summary>
	public class Wxf
	{
		public List<AttributeMapping> Columns = new List<AttributeMapping>();
		public List<VContexts> Rows = new List<VContexts>();
		private VContexts _Row;

		public void XDeclareStart()
		{
			Columns.Clear();
			Rows.Clear();
		}

		public void XDeclare(AttributeMapping oAttributeMapping)
		{
			Columns.Add(oAttributeMapping);
		}

		public void XDeclareFinal()
		{
		}

		public void AddNew()
		{
			_Row = new VContexts();
		}

		public object this[string cName]
		{
			set { _Row[cName] = Convert.ToString(value, CultureInfo.InvariantCulture); }
		}

		public string PK_DATA
		{
			set { _Row["PK_DATA"] = value; }
		}

		public void Update()
		{
			Rows.Add(_Row);
		}
	}

	/// <summary>
	/// The action that the web shell calls: OnInit, Process, Render. Process runs the handler that
	/// ZZEventArgs ("ACTION" or "ACTION;CODE") names; no event reads with the blank code.
	/// </summary>
	public abstract class BaseAction
	{
		public StreamContext Trans;
		public string DbName = "";
		public string ZZEventArgs = "";
		public string ZZVIEW_STATUS_CODE = "";

		public abstract void OnRetrieve(string cDefined_Code);
		public abstract void OnDefault();
		public abstract void OnUpdate();
		public abstract void OnAddNew();
		public abstract void OnDelete();
		public abstract void OnUserDef(string cAction_Code, string cDefined_Code);
		public abstract void OnInit(HttpContext objHttpContext);
		public abstract void Render(HtmlTextWriter objTextWriter);

		public virtual void Process()
		{
			string[] aArgs = (ZZEventArgs + ";").Split(';');
			switch (aArgs[0])
			{
				case "":
				case "RETRIEVE":
					OnRetrieve(aArgs[1]);
					break;
				case "ADDNEW":
					OnAddNew();
					break;
				case "UPDATE":
					OnUpdate();
					break;
				case "DELETE":
					OnDelete();
					break;
				case "DEFAULT":
					OnDefault();
					break;
				default:
					OnUserDef(aArgs[0], aArgs[1]);
					break;
			}
		}
	}
}
