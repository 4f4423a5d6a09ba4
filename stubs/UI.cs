// Stand-in for the framework's page classes (Ixlelin.Framework.UI): one plain HTML page whose form
// posts every field back. Buttons set the event fields (ZZEventArgs, ZZEventStatus, ZZEventOpts)
// and submit; the page's status and panel values travel as hidden fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Data;
using Ixlelin.Framework.XF;
using Ixlelin.Framework.View.Binding;

namespace Ixlelin.Framework.UI
{
	public class AComponent
	{
		public string Name = "";
		public string Text = "";
		public string Caption = "";
		public string STATUS_CODE = "";
		public string OnBlurEvents = "";
		public int Length = 0;
		public int Height = 0;
		public int Decimal_Point = 0;
		public int COLSPAN = 1;
		public int ROWSPAN = 1;
		public int Index = 0;
		public bool Compulsory = false;
		public bool NEW_LINE = false;
		public bool NEW_CELL = false;
		public bool LINE_REVEAL = false;

		protected virtual string InputType
		{
			get { return "text"; }
		}

		/// <summary>
		/// An input, read-only where the view status does not let it be edited.
		/// </summary>
		internal virtual void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext Trans)
		{
			objTextWriter.Write("<input type=\"{0}\" name=\"{1}\" value=\"{2}\"{3}>", InputType, Name, Window.Encode(Text), bEditable ? "" : " readonly");
		}
	}

	public class WebBrowser
	{
		public string UGET_CODE = "";
		public string Data_Viewer = "";
		public string ACTIVE_FIELD = "";
	}

	public class WebTextBox : AComponent
	{
		public WebBrowser Browser;
		public string UGET_CODE = "";

		/// <summary>
		/// With a Browser, an editable box offers the codes of its ACTIVE_FIELD column (table.column).
		/// </summary>
		internal override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext Trans)
		{
			if (Browser == null || !bEditable)
			{
				base.Render(objTextWriter, bEditable, Trans);
				return;
			}
			objTextWriter.Write("<input type=\"text\" name=\"{0}\" value=\"{1}\" list=\"{0}_list\"><datalist id=\"{0}_list\">", Name, Window.Encode(Text));
			string cField = StreamContext.Column(Browser.ACTIVE_FIELD);
			foreach (object[] aRow in Trans.Query("SELECT DISTINCT " + cField + " FROM " + cField.Split('.')[0] + " ORDER BY 1"))
			{
				objTextWriter.Write("<option value=\"{0}\">", Window.Encode(Convert.ToString(aRow[0])));
			}
			objTextWriter.Write("</datalist>");
		}
	}

	/// <summary>
	/// A ticked box posts "True"; one that cannot be changed posts its value from a hidden field.
	/// </summary>
	public class WebCheckBox : AComponent
	{
		internal override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext Trans)
		{
			string cChecked = Text == "True" ? " checked" : "";
			if (bEditable)
			{
				objTextWriter.Write("<input type=\"checkbox\" name=\"{0}\" value=\"True\"{1}>", Name, cChecked);
			}
			else
			{
				objTextWriter.Write("<input type=\"checkbox\" disabled{1}><input type=\"hidden\" name=\"{0}\" value=\"{2}\">", Name, cChecked, Window.Encode(Text));
			}
		}
	}

	public class WebDateBox : AComponent
	{
		protected override string InputType
		{
			get { return "date"; }
		}
	}

	public class WebFloatBox : AComponent
	{
		protected override string InputType
		{
			get { return "number"; }
		}
	}

	public class WebHideBox : AComponent
	{
	}

	/// <summary>
	/// Read-only text.
	/// </summary>
	public class WebCaption : AComponent
	{
		internal override void Render(HtmlTextWriter objTextWriter, bool bEditable, StreamContext Trans)
		{
			objTextWriter.Write("<span id=\"{0}\">{1}</span>", Name, Window.Encode(Text));
		}
	}

	/// <summary>
	/// The quick-search columns: a select, or the leading option as a hidden value when HIDDEN.
	/// </summary>
	public class WebOption
	{
		public string Name = "";
		public string Text = "";
		public string STATUS_CODE = "";
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		private List<KeyValuePair<string, string>> _Options = new List<KeyValuePair<string, string>>();

		public void Add(string cValue, string cCaption)
		{
			_Options.Add(new KeyValuePair<string, string>(cValue, cCaption));
		}

		internal void Render(HtmlTextWriter objTextWriter)
		{
			if (STATUS_CODE == "HIDDEN")
			{
				objTextWriter.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", Name, Window.Encode(_Options[0].Key));
				return;
			}
			objTextWriter.Write("<select name=\"{0}\">", Name);
			foreach (KeyValuePair<string, string> oOption in _Options)
			{
				objTextWriter.Write("<option value=\"{0}\"{1}>{2}</option>", Window.Encode(oOption.Key), oOption.Key == Text ? " selected" : "", Window.Encode(oOption.Value));
			}
			objTextWriter.Write("</select>");
		}
	}

	public class WebLookup
	{
		public string Text = "";
		public string UGET_CODE = "";
		public StreamContext Trans;
		public string DbName = "";
		public WebOption XWebOption = new WebOption();
	}

	/// <summary>
	/// The stored captions (ZZCAPTION); the label id where none is stored.
	/// </summary>
	public class ZZCaptions
	{
		public string DbName = "";
		private VContexts _Captions = new VContexts();

		public void LoadCaption()
		{
			foreach (VContexts oRow in new StreamContext(DbName).Select("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
			{
				_Captions[oRow["UID_CODE"] + "." + oRow["LABEL_ID"]] = oRow["CAPTION"];
			}
		}

		public string Caption(string cUID_CODE, string cLABEL_ID)
		{
			string cCaption = _Captions[cUID_CODE + "." + cLABEL_ID];
			return cCaption == "" ? cLABEL_ID : cCaption;
		}
	}

	/// <summary>
	/// Values kept under (UID, key) from one request to the next: the page posts them back.
	/// </summary>
	public class WebPanels
	{
		internal List<string> Tabs = new List<string>();
		private VContexts _Values = new VContexts();

		public string this[string cUID_CODE, string cKey]
		{
			get { return _Values[cUID_CODE + "." + cKey]; }
			set { _Values[cUID_CODE + "." + cKey] = value; }
		}

		public void setValue(string cUID_CODE, string cKey, VContexts oValue)
		{
			this[cUID_CODE, cKey] = oValue.Pack();
		}

		public VContexts getVContexts(string cUID_CODE, string cKey)
		{
			return VContexts.Unpack(this[cUID_CODE, cKey]);
		}

		internal string Pack()
		{
			return _Values.Pack();
		}

		internal void Load(string cPacked)
		{
			_Values = VContexts.Unpack(cPacked);
		}
	}

	/// <summary>
	/// The screen's panel set: one tab, the screen itself.
	/// </summary>
	public class dbTab
	{
		public string UID_CODE = "";
		public StreamContext Trans;
		public WebPanels Panels = new WebPanels();

		public void Create()
		{
			Panels = new WebPanels();
			Panels.Tabs.Add(UID_CODE);
		}
	}

	public class XOption
	{
		public string UID_CODE = "";
		public StreamContext Trans;
	}

	/// <summary>
	/// The dependencies stored for the screen (ZZDEPEND).
	/// </summary>
	public class XDepend
	{
		public string UID_CODE = "";
		public StreamContext Trans;
		public List<VContexts> Depends = new List<VContexts>();

		public void Process()
		{
			Depends = Trans.Select("SELECT SOURCE_NAME, TARGET_NAME FROM ZZDEPEND WHERE UID_CODE = @p0", UID_CODE);
		}
	}

	/// <summary>
	/// The user-defined fields stored for the screen (ZZCDF).
	/// </summary>
	public class ZZCDF
	{
		public string UID_CODE = "";
		public StreamContext Trans;
		public List<VContexts> ZZCDFS = new List<VContexts>();

		public void Process()
		{
			ZZCDFS = Trans.Select("SELECT CDF_CODE, CDF_TP_CODE, CDF_LENGTH, DECIMAL_POINT, STATUS_CODE, COLUMN_NULLABLE, LABEL_ID, CDF_NAME01, ORDINAL FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
		}
	}

	/// <summary>
	/// A toolbar button: the event it posts, the view status to move to, and the view statuses it
	/// shows in. A blank event posts the view status itself (ADDNEW or UPDATE).
	/// </summary>
	public class WebBTN
	{
		public string Name = "";
		public string Events = "";
		public string EventStatus = "";
		public string SHOW_STATUS = "";
	}

	public class WebBTNS : List<WebBTN>
	{
		internal void Add(string cName, string cEvents, string cEventStatus, string cSHOW_STATUS)
		{
			WebBTN oButton = new WebBTN();
			oButton.Name = cName;
			oButton.Events = cEvents;
			oButton.EventStatus = cEventStatus;
			oButton.SHOW_STATUS = cSHOW_STATUS;
			Add(oButton);
		}
	}

	/// <summary>
	/// The BASIC set of buttons; edit and delete only for a Verified record.
	/// </summary>
	public class dbToolbar
	{
		public string BTNS_CODE = "";
		public string UID_CODE = "";
		public StreamContext Trans;
		public string DATA_STATUS_CODE = "";
		public WebBTNS XWebBTNS = new WebBTNS();

		public void Process()
		{
			XWebBTNS = new WebBTNS();
			XWebBTNS.Add("first", "RETRIEVE;FIRST", "VIEW", "VIEW");
			XWebBTNS.Add("prev", "RETRIEVE;PREV", "VIEW", "VIEW");
			XWebBTNS.Add("next", "RETRIEVE;NEXT", "VIEW", "VIEW");
			XWebBTNS.Add("last", "RETRIEVE;LAST", "VIEW", "VIEW");
			XWebBTNS.Add("new", "DEFAULT", "ADDNEW", "VIEW");
			if (DATA_STATUS_CODE == "Verified")
			{
				XWebBTNS.Add("edit", "RETRIEVE", "UPDATE", "VIEW");
				XWebBTNS.Add("delete", "DELETE", "VIEW", "VIEW");
			}
			XWebBTNS.Add("save", "", "VIEW", "ADDNEW,UPDATE");
			XWebBTNS.Add("cancel", "RETRIEVE;CANCEL", "VIEW", "ADDNEW,UPDATE");
		}
	}

	/// <summary>
	/// The buttons stored for the screen and class (ZZBTNS); null when none are stored.
	/// </summary>
	public class ZZBTNS
	{
		public string BTNS_CODE = "";
		public string UID_CODE = "";
		public string BTN_CLASS_CODE = "";
		public string DATA_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public StreamContext Trans;
		public List<VContexts> BTNS;

		public void Process()
		{
			List<VContexts> aRows = Trans.Select("SELECT BTN_CODE, CAPTION FROM ZZBTNS WHERE UID_CODE = @p0 AND BTN_CLASS_CODE = @p1", UID_CODE, BTN_CLASS_CODE);
			BTNS = aRows.Count > 0 ? aRows : null;
		}
	}

	/// <summary>
	/// The form: its controls in Index order, then the captions added with AuthObject. A control is
	/// editable where its STATUS_CODE lists the view status; HIDDEN ones are hidden fields.
	/// </summary>
	public class XForm
	{
		public string UID_CODE = "";
		public string DbName = "";
		internal List<AComponent> Objects = new List<AComponent>();
		private List<AComponent> _AuthObjects = new List<AComponent>();
		internal List<VContexts> Depends = new List<VContexts>();

		public void AddObject(AComponent oObject)
		{
			Objects.Add(oObject);
		}

		public void AuthObject(WebCaption oObject)
		{
			_AuthObjects.Add(oObject);
		}

		public void AddXDepend(List<VContexts> aDepends)
		{
			Depends = aDepends;
		}

		internal void Render(HtmlTextWriter objTextWriter, string cVIEW_STATUS_CODE)
		{
			StreamContext Trans = new StreamContext(DbName);
			foreach (AComponent oObject in Objects.Where(oObject => oObject.STATUS_CODE == "HIDDEN"))
			{
				objTextWriter.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", oObject.Name, Window.Encode(oObject.Text));
			}
			objTextWriter.Write("<table class=\"form\"><tr>");
			foreach (AComponent oObject in Objects.Where(oObject => oObject.STATUS_CODE != "HIDDEN").OrderBy(oObject => oObject.Index).Concat(_AuthObjects))
			{
				if (oObject.NEW_LINE)
				{
					objTextWriter.Write("</tr><tr>");
				}
				objTextWriter.Write("<th>{0}{1}</th><td>", Window.Encode(oObject.Caption), oObject.Compulsory ? "<span class=\"compulsory\">*</span>" : "");
				oObject.Render(objTextWriter, oObject.STATUS_CODE.Split(',').Contains(cVIEW_STATUS_CODE), Trans);
				objTextWriter.Write("</td>");
			}
			objTextWriter.Write("</tr></table>");
		}
	}

	/// <summary>
	/// The list: the rows of the stored query USQL_CODE, filtered by the clauses given, PageSize rows
	/// a page. VIEW_STATUS holds the page; each row posts PICKUP with its PK_DATA.
	/// </summary>
	public class WebCellsPanel
	{
		public string ZZMUKI_EDITION = "";
		public string Name = "";
		public string UID_CODE = "";
		public string USQL_CODE = "";
		public string STATUS_CODE = "";
		public string DbName = "";
		public string ZZLiveBlock = "";
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public string ZZEventArgs = "";
		public string Pointer_Value = "";
		public bool IsRender = false;
		public bool WxfLook_Up = false;
		public int PageSize = 15;
		public StreamContext Trans;
		public VContexts VIEW_STATUS = new VContexts();
		private List<string[]> _Clauses = new List<string[]>();
		private Wxf _Wxf = new Wxf();

		public void OnInit(HttpContext objHttpContext)
		{
			VIEW_STATUS["PAGE"] = objHttpContext.Request[Name + "_PAGE"] ?? "";
			ZZLiveBlock = objHttpContext.Request["ZZLiveBlock"] ?? "";
		}

		public void AddXWhereClause(string cKind, string cColumns, string cText)
		{
			_Clauses.Add(new string[] { cKind, cColumns, cText });
		}

		public void Process()
		{
			ZZSQLStatement zzSQLStatement = new ZZSQLStatement();
			zzSQLStatement.Trans = Trans;
			zzSQLStatement.UID_CODE = UID_CODE;
			zzSQLStatement.ZZLiveBlock = ZZLiveBlock;
			zzSQLStatement.Process(USQL_CODE);
			ZZQLite zzQLite = zzSQLStatement.oZZQLite;
			foreach (string[] aClause in _Clauses)
			{
				zzQLite.AddXWhereClause(aClause[0], aClause[1], aClause[2]);
			}
			zzQLite.Make();

			QueryRows QR = new QueryRows(Trans);
			QR.CommandText = zzQLite.SQLStatement;
			QR.Open();
			ZZCOLUMN zzCOLUMN = new ZZCOLUMN();
			zzCOLUMN.Trans = Trans;
			List<bool> aKeys = new List<bool>();
			_Wxf.XDeclareStart();
			foreach (AttributeMapping oAttributeMapping in zzQLite.AttributeMappings)
			{
				_Wxf.XDeclare(oAttributeMapping);
				zzCOLUMN.getDefault(oAttributeMapping.TableName, oAttributeMapping.ColumnName);
				aKeys.Add(zzCOLUMN.PK_COLUMN_BIT);
			}
			_Wxf.XDeclareFinal();
			while (!QR.EOF)
			{
				List<string> aPK_DATA = new List<string>();
				_Wxf.AddNew();
				for (int iColumn = 0; iColumn < aKeys.Count; iColumn++)
				{
					_Wxf[zzQLite.AttributeMappings[iColumn].Name] = QR[iColumn];
					if (aKeys[iColumn])
					{
						aPK_DATA.Add(Util.ZZGeneral.Base64Encoder(zzQLite.AttributeMappings[iColumn].ColumnName + "=" + QR[iColumn]));
					}
				}
				_Wxf.PK_DATA = string.Join("|", aPK_DATA);
				_Wxf.Update();
				QR.MoveNext();
			}
			QR.Close();
		}

		internal void Render(HtmlTextWriter objTextWriter)
		{
			if (!IsRender)
			{
				return;
			}
			ZZCaptions oCaptions = new ZZCaptions();
			oCaptions.DbName = DbName;
			oCaptions.LoadCaption();
			int iPages = Math.Max(1, (_Wxf.Rows.Count + PageSize - 1) / PageSize);
			int iPage = Math.Min(Math.Max(VIEW_STATUS.getInteger("PAGE"), 1), iPages);
			objTextWriter.Write("<table class=\"list\"><tr>");
			foreach (AttributeMapping oAttributeMapping in _Wxf.Columns)
			{
				objTextWriter.Write("<th>{0}</th>", Window.Encode(oCaptions.Caption(UID_CODE, "lbl_" + oAttributeMapping.Name)));
			}
			objTextWriter.Write("</tr>");
			for (int iRow = (iPage - 1) * PageSize; iRow < Math.Min(iPage * PageSize, _Wxf.Rows.Count); iRow++)
			{
				VContexts oRow = _Wxf.Rows[iRow];
				objTextWriter.Write("<tr id=\"{0}_row{1}\"{2} onclick=\"zzPost('RETRIEVE;PICKUP','VIEW','{3}')\">", Name, iRow, oRow["PK_DATA"] == Pointer_Value ? " class=\"current\"" : "", oRow["PK_DATA"]);
				foreach (AttributeMapping oAttributeMapping in _Wxf.Columns)
				{
					objTextWriter.Write("<td>{0}</td>", Window.Encode(oRow[oAttributeMapping.Name]));
				}
				objTextWriter.Write("</tr>");
			}
			objTextWriter.Write("</table><input type=\"hidden\" name=\"{0}_PAGE\" value=\"{1}\">", Name, iPage);
			for (int iLink = 1; iLink <= iPages; iLink++)
			{
				objTextWriter.Write("<button type=\"button\" id=\"{0}_page{1}\" onclick=\"this.form.{0}_PAGE.value='{1}';zzPost('','VIEW','')\">{1}</button>", Name, iLink);
			}
		}
	}

	/// <summary>
	/// The page: exceptions, toolbar, quick search, tabs, form, list and the status fields.
	/// </summary>
	public class Window
	{
		public StreamContext Trans;
		public string ZZLiveBlock = "";
		public string LOGON_LANG = "";
		public string DbName = "";
		public string UID_CODE = "";
		public string Template = "";
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public XStatus WindowsStatus = new XStatus();
		public List<LogisticException> Exceptions = new List<LogisticException>();
		private WebPanels _Panels = new WebPanels();
		private WebLookup _Lookup = new WebLookup();
		private XForm _Form = new XForm();
		private WebCellsPanel _WxfPanel = new WebCellsPanel();
		private WebBTNS _ToolBar = new WebBTNS();

		internal static string Encode(string cText)
		{
			return HttpUtility.HtmlEncode(cText ?? "");
		}

		public void AddPanels(WebPanels oPanels)
		{
			_Panels = oPanels;
		}

		public void AddLookUp(WebLookup oLookup)
		{
			_Lookup = oLookup;
		}

		public void AddWebForm(XForm oForm)
		{
			_Form = oForm;
		}

		public void AddWxfPanel(WebCellsPanel oWxfPanel)
		{
			_WxfPanel = oWxfPanel;
		}

		public void AddToolBar(WebBTNS oToolBar)
		{
			_ToolBar = oToolBar;
		}

		/// <summary>
		/// On a postback, loads each control's posted value, the lookup text and option, and the panels.
		/// </summary>
		public void OnInit(HttpContext objHttpContext)
		{
			HttpRequest oRequest = objHttpContext.Request;
			if ((oRequest["IsPostBack"] ?? "") == "")
			{
				return;
			}
			foreach (AComponent oObject in _Form.Objects)
			{
				oObject.Text = oRequest[oObject.Name] ?? "";
			}
			_Lookup.Text = oRequest["Txt_Quick_Lookup"] ?? "";
			_Lookup.XWebOption.Text = oRequest[_Lookup.XWebOption.Name] ?? "";
			_Panels.Load(oRequest["ZZPanels"] ?? "");
		}

		public void Render(HtmlTextWriter objTextWriter)
		{
			string cStatus = VIEW_STATUS_CODE == "" ? "VIEW" : VIEW_STATUS_CODE;
			objTextWriter.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + Encode(UID_CODE) + "</title>");
			objTextWriter.Write("<style>.current{background:#ffd}.exceptions{color:#c00}</style>");
			objTextWriter.Write("<script>function zzPost(a,s,o){var f=document.getElementById('zz');f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;f.ZZEventOpts.value=o;f.submit();}</script>");
			objTextWriter.Write("</head><body><form method=\"post\" id=\"zz\"><ul class=\"exceptions\">");
			foreach (LogisticException oException in Exceptions)
			{
				objTextWriter.Write("<li>{0} {1} {2}</li>", Encode(oException.Name), Encode(oException.Logistic), Encode(oException.Refx));
			}
			objTextWriter.Write("</ul><div class=\"toolbar\">");
			foreach (WebBTN oButton in _ToolBar)
			{
				if (oButton.SHOW_STATUS.Split(',').Contains(cStatus))
				{
					objTextWriter.Write("<button type=\"button\" id=\"btn_{0}\" onclick=\"zzPost('{1}','{2}','')\">{0}</button>", oButton.Name, oButton.Events == "" ? cStatus : oButton.Events, oButton.EventStatus);
				}
			}
			objTextWriter.Write("</div><div class=\"lookup\"><input type=\"text\" name=\"Txt_Quick_Lookup\" value=\"{0}\">", Encode(_Lookup.Text));
			_Lookup.XWebOption.Render(objTextWriter);
			objTextWriter.Write("<button type=\"button\" id=\"btn_lookup\" onclick=\"zzPost('RETRIEVE;LOOKUP','VIEW','')\">search</button></div><div class=\"tabs\">");
			foreach (string cTab in _Panels.Tabs)
			{
				objTextWriter.Write("<button type=\"button\" id=\"tab_{0}\" onclick=\"zzPost('RETRIEVE;ACTIVETAB','VIEW','')\">{0}</button>", Encode(cTab));
			}
			objTextWriter.Write("</div>");
			_Form.Render(objTextWriter, cStatus);
			_WxfPanel.Render(objTextWriter);
			WindowsStatus["IsPostBack"] = "True";
			WindowsStatus["ZZEventArgs"] = "";
			WindowsStatus["ZZEventOpts"] = "";
			WindowsStatus["ZZEventStage"] = VIEW_STAGEU_CODE;
			foreach (KeyValuePair<string, string> oStatus in WindowsStatus)
			{
				objTextWriter.Write("<input type=\"hidden\" name=\"{0}\" value=\"{1}\">", Encode(oStatus.Key), Encode(oStatus.Value));
			}
			objTextWriter.Write("<input type=\"hidden\" name=\"ZZPanels\" value=\"{0}\"></form></body></html>", _Panels.Pack());
		}
	}
}
