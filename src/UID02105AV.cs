/*
 * Drives one data-entry page for a master record with a code, a name, four address lines, contact,
 * phone and fax, company, region and account codes, and four flags. It builds input controls for
 * those columns plus any custom fields, a quick-search lookup and a 15-row grid, and renders them
 * all through one Window. OnInit must run first: it reads the request's status store, opens the
 * StreamContext every helper shares, loads captions and registers the controls, lookup, form and
 * grid with the window. setValue copies control text into the entity and getValue copies the
 * entity back into the controls. Render builds the toolbar, writes view status and stage back,
 * applies the quick-search filter to the grid and renders the window.
 */
using System;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Collections.Generic;

using Dot.StreamObject;

using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;


namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Keeps the entity, every control and the framework helpers as fields; most are created with
	/// the instance but only get names, captions and the shared Trans once OnInit has run.
	/// </summary>
	public class UID02105AV
	{

		/// <summary>
		/// Source name passed to ZZTrace.Debug and ZZTrace.Error in this class.
		/// </summary>
		private     const string            ZFILE_NAME  = "UID02105AV";
		/// <summary>
		/// Copied into the grid panel's ZZMUKI_EDITION in OnInit and not read anywhere else here.
		/// </summary>
		private		const string			IXLELIN_EDITION = "MIN" ;


		/// <summary>
		/// Created in OnInit, where every fixed and custom field control is added to it before it
		/// is handed to the window.
		/// </summary>
		private     Ixlelin.Framework.UI.XForm oXForm ;
		/// <summary>
		/// This initial instance is replaced in OnInit by the panels dbTab builds, so anything
		/// written into it earlier is lost; getValue and Render write into the replacement.
		/// </summary>
		private WebPanels objWebPanels = new WebPanels();
		/// <summary>
		/// Database context opened in OnInit and shared by the converter, permission check, panel
		/// builder, window, settings reader, lookup and the custom-field and dependency loaders,
		/// and in Render by the toolbars and grid; it stays null until OnInit runs.
		/// </summary>
		StreamContext Trans ;
		/// <summary>
		/// Public list handed to the window just before it renders; nothing in this class adds to
		/// it.
		/// </summary>
		public List<Dot.StreamObject.LogisticException> Exceptions = new List<Dot.StreamObject.LogisticException>();
		private XEventArgs objXEventArgs = new XEventArgs() ;
		/// <summary>
		/// Decides in OnInit whether the security and audit captions are added to the form.
		/// </summary>
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission() ;
		/// <summary>
		/// Status store: OnInit initialises it from the HttpContext and copies the event and view
		/// values out of it, Render writes the view status and stage back, and the window receives
		/// the whole store before rendering.
		/// </summary>
		private XStatus _STATUS_DATA = new XStatus() ;

		private string _ATVT_CODE = "" ;
		/// <summary>
		/// Reset to the same value at the start of OnInit; used as the key for captions, panels,
		/// permissions, toolbars and the grid.
		/// </summary>
		private string UID_CODE = "UID02105A" ;
		/// <summary>
		/// Backing field for DbName, which OnInit overwrites from ZZGeneral.DbName().
		/// </summary>
		private string _DbName = "" ;
		/// <summary>
		/// Backing field for DATA_STATUS_CODE; the toolbars in Render take the entity's
		/// DATA_STATUS_CODE instead, so setting this property does not change them.
		/// </summary>
		private string _DATA_STATUS_CODE = "NONE" ;
		/// <summary>
		/// Backing field for LOGON_LANG; if the status store leaves it empty, OnInit falls back to
		/// the live block's LOGON_LANG.
		/// </summary>
		private string _LOGON_LANG = "";

		/// <summary>
		/// Holds the quick-search text; together with _WebOption.Text it decides in Render whether
		/// the grid gets a where clause.
		/// </summary>
		private WebLookup _WebLookup = new WebLookup();
		/// <summary>
		/// Holds the searchable columns offered in OnInit and, through its Text, the column or
		/// columns the user chose.
		/// </summary>
		private WebOption _WebOption = new WebOption();
		/// <summary>
		/// Single Window that collects panels, lookup, form, grid and toolbar and renders them at
		/// the end of Render.
		/// </summary>
		private Window oWindow = new Window() ;
		/// <summary>
		/// Replaced in Render by the buttons dbToolbar produces; the initial instance is not passed
		/// to the window.
		/// </summary>
		private WebBTNS objWebBTNS = new WebBTNS();

		/// <summary>
		/// Backing fields for the public properties below; OnInit overwrites seven of them from the
		/// status store and _ZZLOGON_ID from the live block.
		/// </summary>
		private string _ZZLiveBlock = "";
		private string _ZZEventOpts = "";
		private string _ZZVIEW_STATUS_CODE = "";
		private string _ZZVIEW_STAGEU_CODE = "";
		private string _ZZEventStatus = "";
		private string _ZZEventStage = "";
		private string _ZZEventArgs = "";
		private string _ZZLOGON_ID = "";

		/// <summary>
		/// Converter used for every control-to-entity and entity-to-control copy; OnInit gives it
		/// the live block and Trans.
		/// </summary>
		XConvert _Convert = new XConvert();
		/// <summary>
		/// Replaced with a fresh instance in OnInit before captions are loaded.
		/// </summary>
		ZZCaptions _Captions = new ZZCaptions();
		/// <summary>
		/// Paged result grid, configured in OnInit and filled in Render after the quick-search
		/// filter is applied.
		/// </summary>
		private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
		/// <summary>
		/// Record the form edits: setValue fills it from the controls, getValue pushes it back, and
		/// Render reads its DATA_STATUS_CODE and PK_DATA.
		/// </summary>
		private UID02105AE _UID02105AEntity = new UID02105AE();


		/// <summary>
		/// One control per editable column; setValue and getValue address them directly, so adding
		/// a column means touching this list, OnInit, setValue, getValue and, for searchable
		/// columns, both lookup column lists.
		/// </summary>
		private WebTextBox objWHCDTBM_WH_CODE = new WebTextBox();
		private WebTextBox objWHCDTBM_WH_NAME01 = new WebTextBox();
		private WebTextBox objWHCDTBM_WH_ADR01 = new WebTextBox();
		private WebTextBox objWHCDTBM_WH_ADR02 = new WebTextBox();
		private WebTextBox objWHCDTBM_WH_ADR03 = new WebTextBox();
		private WebTextBox objWHCDTBM_WH_ADR04 = new WebTextBox();
		private WebTextBox objWHCDTBM_WH_CONT = new WebTextBox();
		private WebTextBox objWHCDTBM_WH_TEL = new WebTextBox();
		private WebTextBox objWHCDTBM_WH_FAX = new WebTextBox();
		private WebTextBox objWHCDTBM_COMP_CODE = new WebTextBox();
		/// <summary>
		/// Picker attached to the company code box in OnInit; the region and account boxes each
		/// have one as well.
		/// </summary>
		private WebBrowser objWHCDTBM_COMP_CODEBrw = new WebBrowser();
		private WebTextBox objWHCDTBM_REGN_CODE = new WebTextBox();
		private WebBrowser objWHCDTBM_REGN_CODEBrw = new WebBrowser();
		/// <summary>
		/// Checkboxes whose Text is converted to a boolean in setValue and written back with
		/// ToString in getValue.
		/// </summary>
		private WebCheckBox objWHCDTBM_WH_DUMY = new WebCheckBox();
		private WebCheckBox objWHCDTBM_NET_ABLE = new WebCheckBox();
		private WebCheckBox objWHCDTBM_WH_COST = new WebCheckBox();
		private WebCheckBox objWHCDTBM_FREEZE_BIT = new WebCheckBox();
		private WebTextBox objWHCDTBM_ACC_CODE01 = new WebTextBox();
		private WebBrowser objWHCDTBM_ACC_CODE01Brw = new WebBrowser();
		/// <summary>
		/// Read-only captions filled by getValue; they are added to the form only when the
		/// permission check in OnInit passes.
		/// </summary>
		private WebCaption objWHCDTBM_USECURITY_CODE1 = new WebCaption();
		private WebCaption objWHCDTBM_USECURITY_CODE2 = new WebCaption();
		private WebCaption objWHCDTBM_USECURITY_CODE3 = new WebCaption();
		private WebCaption objWHCDTBM_USECURITY_CODE4 = new WebCaption();
		private WebCaption objWHCDTBM_USECURITY_CODE5 = new WebCaption();
		private WebCaption objWHCDTBM_USECURITY_CODE6 = new WebCaption();
		private WebCaption objWHCDTBM_UZADD_DATE = new WebCaption();
		private WebCaption objWHCDTBM_UZADD_USER = new WebCaption();
		private WebCaption objWHCDTBM_UZCHG_DATE = new WebCaption();
		private WebCaption objWHCDTBM_UZCHG_USER = new WebCaption();
		private WebCaption objWHCDTBM_USECURITY_RIGHT = new WebCaption();
		private WebCaption objWHCDTBM_USTAGE_CODE = new WebCaption();
		/// <summary>
		/// Hidden box registered with the form in OnInit; neither setValue nor getValue touches it.
		/// </summary>
		private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
		/// <summary>
		/// Added for every user, with its Text fixed to the page code.
		/// </summary>
		private WebCaption objWHCDTBM_XUID_CODE = new WebCaption();
		/// <summary>
		/// Collects the custom-field controls created in OnInit, in the order the custom-field
		/// loader returns them.
		/// </summary>
		private List<AComponent> _ZZCDFElect = new List<AComponent>();

		/// <summary>
		/// Copies the controls into the entity with no checks here; Compulsory is only set on the
		/// controls. On a first request, when the status store has no IsPostBack value, a non-empty
		/// lnk_WHCDTBM_WH_CODE request value replaces the code in the box: a request with
		/// lnk_WHCDTBM_WH_CODE=A01 yields WH_CODE A01, while a later post keeps the box text.
		/// Security and audit values are not read back.
		/// </summary>
		public void setValue()
		{
			_UID02105AEntity.WH_CODE = _Convert.ToString(objWHCDTBM_WH_CODE.Text);
			// IsPostBack is read from the status store that OnInit initialises from the
			// HttpContext.
			if ( _STATUS_DATA["IsPostBack"] == "" )
			{
				if (ZZGeneral.XRequest("lnk_WHCDTBM_WH_CODE") != "" ) {
					_UID02105AEntity.WH_CODE = ZZGeneral.XRequest("lnk_WHCDTBM_WH_CODE");
				}
			}
			_UID02105AEntity.WH_NAME01 = _Convert.ToString(objWHCDTBM_WH_NAME01.Text);
			_UID02105AEntity.WH_ADR01 = _Convert.ToString(objWHCDTBM_WH_ADR01.Text);
			_UID02105AEntity.WH_ADR02 = _Convert.ToString(objWHCDTBM_WH_ADR02.Text);
			_UID02105AEntity.WH_ADR03 = _Convert.ToString(objWHCDTBM_WH_ADR03.Text);
			_UID02105AEntity.WH_ADR04 = _Convert.ToString(objWHCDTBM_WH_ADR04.Text);
			_UID02105AEntity.WH_CONT = _Convert.ToString(objWHCDTBM_WH_CONT.Text);
			_UID02105AEntity.WH_TEL = _Convert.ToString(objWHCDTBM_WH_TEL.Text);
			_UID02105AEntity.WH_FAX = _Convert.ToString(objWHCDTBM_WH_FAX.Text);
			_UID02105AEntity.COMP_CODE = _Convert.ToString(objWHCDTBM_COMP_CODE.Text);
			_UID02105AEntity.REGN_CODE = _Convert.ToString(objWHCDTBM_REGN_CODE.Text);
			_UID02105AEntity.WH_DUMY = _Convert.ToBoolean(objWHCDTBM_WH_DUMY.Text);
			_UID02105AEntity.NET_ABLE = _Convert.ToBoolean(objWHCDTBM_NET_ABLE.Text);
			_UID02105AEntity.WH_COST = _Convert.ToBoolean(objWHCDTBM_WH_COST.Text);
			_UID02105AEntity.FREEZE_BIT = _Convert.ToBoolean(objWHCDTBM_FREEZE_BIT.Text);
			_UID02105AEntity.ACC_CODE01 = _Convert.ToString(objWHCDTBM_ACC_CODE01.Text);
		}

		/// <summary>
		/// Pushes the entity into the page: the code is also stored in the panels under XWH_CODE,
		/// the editable boxes get converted text, and the security, right and audit values go into
		/// caption controls. Call after OnInit, because OnInit swaps objWebPanels for the dbTab
		/// panels and an earlier write would land in the discarded instance.
		/// </summary>
		public void getValue()
		{
			objWebPanels["UID02105A", "XWH_CODE"] = _Convert.ToString(_UID02105AEntity.WH_CODE);
			objWHCDTBM_WH_CODE.Text = _Convert.ToString(_UID02105AEntity.WH_CODE);
			objWHCDTBM_WH_NAME01.Text = _Convert.ToString(_UID02105AEntity.WH_NAME01);
			objWHCDTBM_WH_ADR01.Text = _Convert.ToString(_UID02105AEntity.WH_ADR01);
			objWHCDTBM_WH_ADR02.Text = _Convert.ToString(_UID02105AEntity.WH_ADR02);
			objWHCDTBM_WH_ADR03.Text = _Convert.ToString(_UID02105AEntity.WH_ADR03);
			objWHCDTBM_WH_ADR04.Text = _Convert.ToString(_UID02105AEntity.WH_ADR04);
			objWHCDTBM_WH_CONT.Text = _Convert.ToString(_UID02105AEntity.WH_CONT);
			objWHCDTBM_WH_TEL.Text = _Convert.ToString(_UID02105AEntity.WH_TEL);
			objWHCDTBM_WH_FAX.Text = _Convert.ToString(_UID02105AEntity.WH_FAX);
			objWHCDTBM_COMP_CODE.Text = _Convert.ToString(_UID02105AEntity.COMP_CODE);
			objWHCDTBM_REGN_CODE.Text = _Convert.ToString(_UID02105AEntity.REGN_CODE);
			objWHCDTBM_WH_DUMY.Text = _Convert.ToString(_UID02105AEntity.WH_DUMY);
			objWHCDTBM_NET_ABLE.Text = _Convert.ToString(_UID02105AEntity.NET_ABLE);
			objWHCDTBM_WH_COST.Text = _Convert.ToString(_UID02105AEntity.WH_COST);
			objWHCDTBM_FREEZE_BIT.Text = _Convert.ToString(_UID02105AEntity.FREEZE_BIT);
			objWHCDTBM_ACC_CODE01.Text = _Convert.ToString(_UID02105AEntity.ACC_CODE01);
			objWHCDTBM_USECURITY_CODE1.Text = _UID02105AEntity.USECURITY_CODE1;
			objWHCDTBM_USECURITY_CODE2.Text = _UID02105AEntity.USECURITY_CODE2;
			objWHCDTBM_USECURITY_CODE3.Text = _UID02105AEntity.USECURITY_CODE3;
			objWHCDTBM_USECURITY_CODE4.Text = _UID02105AEntity.USECURITY_CODE4;
			objWHCDTBM_USECURITY_CODE5.Text = _UID02105AEntity.USECURITY_CODE5;
			objWHCDTBM_USECURITY_CODE6.Text = _UID02105AEntity.USECURITY_CODE6;
			// Unlike its neighbours this value is turned into text with ToString rather than
			// assigned directly.
			objWHCDTBM_USECURITY_RIGHT.Text = _UID02105AEntity.USECURITY_RIGHT.ToString();
			objWHCDTBM_UZADD_DATE.Text = _UID02105AEntity.UZADD_DATE;
			objWHCDTBM_UZADD_USER.Text = _UID02105AEntity.UZADD_USER;
			objWHCDTBM_UZCHG_DATE.Text = _UID02105AEntity.UZCHG_DATE;
			objWHCDTBM_UZCHG_USER.Text = _UID02105AEntity.UZCHG_USER;
		}

     	
		/// <summary>
		/// Builds the whole page and must precede setValue, getValue and Render. Order matters: the
		/// status store is read first, Trans is opened before any helper gets it, captions load
		/// before the first Caption call, every control joins oXForm before the form goes to the
		/// window, and the window's own OnInit comes last.
		/// </summary>
		public void OnInit( HttpContext objHttpContext )
        {

			#region 固定的程式碼
			UID_CODE = "UID02105A";
			// DbName comes from the framework here, replacing any value set through the property.
			DbName = ZZGeneral.DbName() ;

			// Must precede every read of the status store below.
			_STATUS_DATA.OnInit(objHttpContext);
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			// The same query code the grid panel uses further down.
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02105A" ;   

			// Event and view values held in the status store are copied into the properties;
			// Render later writes the view status and stage back.
			ZZEventOpts                 =  _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock                 =  _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG                  =  _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus				=  _STATUS_DATA["ZZEventStatus"];
            ZZEventStage				=  _STATUS_DATA["ZZEventStage"];
            ZZEventArgs				    =  _STATUS_DATA["ZZEventArgs"];           
			ZZVIEW_STATUS_CODE			=  _STATUS_DATA["ZZVIEW_STATUS_CODE"] ;
			ZZVIEW_STAGEU_CODE			=  _STATUS_DATA["ZZVIEW_STAGEU_CODE"] ;


			// 連線資料庫
			Trans = new StreamContext(DbName);

			// Logs the live block at debug level before it is used to look up the session entry.
			ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock ) ;
			// The shared XLiveManagement instance gets this page's DbName, then the live block
			// from the status store selects the entry holding LOGON_ID.
			XLiveManagement objXLiveManagement = XLiveManagement.getInstance() ; 
			objXLiveManagement.DbName = DbName;
			ZZLOGON_ID = objXLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
			
			// A language from the status store wins; only when it is empty is the live block's
			// LOGON_LANG used.
			if ( LOGON_LANG == "" ) {
				LOGON_LANG = objXLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
			}

			// The converter needs the live block and Trans before setValue or getValue use it.
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans ;
			// A fresh caption set bound to DbName; LoadCaption runs below, before the first
			// Caption lookup.
			_Captions = new ZZCaptions();
			_Captions.DbName = DbName ;

			_DocsPermission.Trans = Trans;

			// dbTab builds the panel set for UID_CODE; its Panels replace objWebPanels and become
			// the instance the window, getValue and Render share.
			dbTab oTriggers = new Ixlelin.Framework.UI.dbTab();
            oTriggers.UID_CODE = UID_CODE;
            oTriggers.Trans = Trans;
            oTriggers.Create();
            objWebPanels = oTriggers.Panels;
            oWindow.AddPanels(objWebPanels);  

			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock ;
			oWindow.LOGON_LANG = LOGON_LANG ;

			// Settings reader used only for the any-column lookup option below.
			ZZSetting objZZSetting = new ZZSetting();
			objZZSetting.Trans = Trans ;
			#endregion

			#region LookUp
			// Must run before any Caption call in this method.
			_Captions.LoadCaption();
			
			// The option list starts in VIEW status; when the ZZLOOKUP_ANY_COLUMN setting is on,
			// an any-column entry is added ahead of the real columns and its STATUS_CODE and
			// VIEW_STAGEU_CODE become HIDDEN.
			_WebOption.Name = "Txt_Quick_Field";
			_WebOption.STATUS_CODE = "VIEW";
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			bool Load_LookUp_Any_Column = objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
			if (Load_LookUp_Any_Column)
			{						
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
				_WebOption.STATUS_CODE           = "HIDDEN";
				_WebOption.VIEW_STAGEU_CODE      = "HIDDEN";
			} 
			// Keys are TABLE.COLUMN names matching the list Render builds for the any-column
			// search; keep both lists in step when columns change.
			_WebOption.Add("WHCDTBM.WH_CODE", _Captions.Caption(UID_CODE,"lbl_WH_CODE"));
			_WebOption.Add("WHCDTBM.WH_NAME01", _Captions.Caption(UID_CODE,"lbl_WH_NAME01"));
			_WebOption.Add("WHCDTBM.WH_ADR01", _Captions.Caption(UID_CODE,"lbl_WH_ADR01"));
			_WebOption.Add("WHCDTBM.WH_ADR02", _Captions.Caption(UID_CODE,"lbl_WH_ADR02"));
			_WebOption.Add("WHCDTBM.WH_ADR03", _Captions.Caption(UID_CODE,"lbl_WH_ADR03"));
			_WebOption.Add("WHCDTBM.WH_ADR04", _Captions.Caption(UID_CODE,"lbl_WH_ADR04"));
			_WebOption.Add("WHCDTBM.WH_CONT", _Captions.Caption(UID_CODE,"lbl_WH_CONT"));
			_WebOption.Add("WHCDTBM.WH_TEL", _Captions.Caption(UID_CODE,"lbl_WH_TEL"));
			_WebOption.Add("WHCDTBM.WH_FAX", _Captions.Caption(UID_CODE,"lbl_WH_FAX"));
			_WebOption.Add("WHCDTBM.COMP_CODE", _Captions.Caption(UID_CODE,"lbl_COMP_CODE"));
			_WebOption.Add("WHCDTBM.REGN_CODE", _Captions.Caption(UID_CODE,"lbl_REGN_CODE"));
			_WebOption.Add("WHCDTBM.ACC_CODE01", _Captions.Caption(UID_CODE,"lbl_ACC_CODE01"));
			// The lookup is bound to query QDD02105A, the option list above and Trans, then
			// registered with the window.
			_WebLookup.UGET_CODE = "QDD02105A" ;
			_WebLookup.Trans = Trans ;
			_WebLookup.DbName = DbName ;
			_WebLookup.XWebOption = _WebOption ;
			oWindow.AddLookUp(_WebLookup);
			#endregion

			XOption objXOption = new XOption();
			objXOption.UID_CODE = UID_CODE ;
			objXOption.Trans = Trans;

			// Dependency rules for UID_CODE; they are loaded and handed to the form only after all
			// controls exist.
			XDepend objXDepend = new XDepend();
			objXDepend.UID_CODE = UID_CODE ;
			objXDepend.Trans = Trans;

			// Loader for the custom fields of UID_CODE, processed after the fixed controls are
			// added.
			ZZCDF objZZCDF = new ZZCDF();
			objZZCDF.UID_CODE = UID_CODE ;
			objZZCDF.Trans = Trans;

			// The form receives the fixed controls, the custom fields, the hidden directory code
			// and the captions, in that order, before it goes to the window.
			oXForm = new Ixlelin.Framework.UI.XForm();
			oXForm.UID_CODE = UID_CODE;
			oXForm.DbName = DbName ;

				// Each fixed column follows one pattern: name Txt_WHCDTBM plus the column, a field
				// length, STATUS_CODE, Compulsory, caption, one-by-one span, an Index rising from
				// 102000 to 125000, and its own new line and cell.
				objWHCDTBM_WH_CODE.Name = "Txt_WHCDTBM_WH_CODE";
				objWHCDTBM_WH_CODE.OnBlurEvents = "";
				objWHCDTBM_WH_CODE.Length = 8;
				objWHCDTBM_WH_CODE.Height = 0;
				objWHCDTBM_WH_CODE.Decimal_Point = 0;
				// The code is the only field listed with ADDNEW alone; the others list
				// ADDNEW,UPDATE.
				objWHCDTBM_WH_CODE.STATUS_CODE = "ADDNEW";
				// Only the code and the first name are Compulsory.
				objWHCDTBM_WH_CODE.Compulsory = true;
				objWHCDTBM_WH_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_WH_CODE");
				objWHCDTBM_WH_CODE.COLSPAN = 1;
				objWHCDTBM_WH_CODE.ROWSPAN = 1;
				objWHCDTBM_WH_CODE.Index = 102000;
				objWHCDTBM_WH_CODE.NEW_LINE = true;
				objWHCDTBM_WH_CODE.NEW_CELL = true;
				objWHCDTBM_WH_CODE.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_WH_CODE);

				objWHCDTBM_WH_NAME01.Name = "Txt_WHCDTBM_WH_NAME01";
				objWHCDTBM_WH_NAME01.OnBlurEvents = "";
				objWHCDTBM_WH_NAME01.Length = 40;
				objWHCDTBM_WH_NAME01.Height = 0;
				objWHCDTBM_WH_NAME01.Decimal_Point = 0;
				objWHCDTBM_WH_NAME01.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_WH_NAME01.Compulsory = true;
				objWHCDTBM_WH_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_WH_NAME01");
				objWHCDTBM_WH_NAME01.COLSPAN = 1;
				objWHCDTBM_WH_NAME01.ROWSPAN = 1;
				objWHCDTBM_WH_NAME01.Index = 103000;
				objWHCDTBM_WH_NAME01.NEW_LINE = true;
				objWHCDTBM_WH_NAME01.NEW_CELL = true;
				objWHCDTBM_WH_NAME01.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_WH_NAME01);

				objWHCDTBM_WH_ADR01.Name = "Txt_WHCDTBM_WH_ADR01";
				objWHCDTBM_WH_ADR01.OnBlurEvents = "";
				objWHCDTBM_WH_ADR01.Length = 40;
				objWHCDTBM_WH_ADR01.Height = 0;
				objWHCDTBM_WH_ADR01.Decimal_Point = 0;
				objWHCDTBM_WH_ADR01.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_WH_ADR01.Compulsory = false;
				objWHCDTBM_WH_ADR01.Caption = _Captions.Caption(UID_CODE,"lbl_WH_ADR01");
				objWHCDTBM_WH_ADR01.COLSPAN = 1;
				objWHCDTBM_WH_ADR01.ROWSPAN = 1;
				objWHCDTBM_WH_ADR01.Index = 107000;
				objWHCDTBM_WH_ADR01.NEW_LINE = true;
				objWHCDTBM_WH_ADR01.NEW_CELL = true;
				objWHCDTBM_WH_ADR01.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_WH_ADR01);

				objWHCDTBM_WH_ADR02.Name = "Txt_WHCDTBM_WH_ADR02";
				objWHCDTBM_WH_ADR02.OnBlurEvents = "";
				objWHCDTBM_WH_ADR02.Length = 40;
				objWHCDTBM_WH_ADR02.Height = 0;
				objWHCDTBM_WH_ADR02.Decimal_Point = 0;
				objWHCDTBM_WH_ADR02.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_WH_ADR02.Compulsory = false;
				objWHCDTBM_WH_ADR02.Caption = _Captions.Caption(UID_CODE,"lbl_WH_ADR02");
				objWHCDTBM_WH_ADR02.COLSPAN = 1;
				objWHCDTBM_WH_ADR02.ROWSPAN = 1;
				objWHCDTBM_WH_ADR02.Index = 108000;
				objWHCDTBM_WH_ADR02.NEW_LINE = true;
				objWHCDTBM_WH_ADR02.NEW_CELL = true;
				objWHCDTBM_WH_ADR02.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_WH_ADR02);

				objWHCDTBM_WH_ADR03.Name = "Txt_WHCDTBM_WH_ADR03";
				objWHCDTBM_WH_ADR03.OnBlurEvents = "";
				objWHCDTBM_WH_ADR03.Length = 40;
				objWHCDTBM_WH_ADR03.Height = 0;
				objWHCDTBM_WH_ADR03.Decimal_Point = 0;
				objWHCDTBM_WH_ADR03.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_WH_ADR03.Compulsory = false;
				objWHCDTBM_WH_ADR03.Caption = _Captions.Caption(UID_CODE,"lbl_WH_ADR03");
				objWHCDTBM_WH_ADR03.COLSPAN = 1;
				objWHCDTBM_WH_ADR03.ROWSPAN = 1;
				objWHCDTBM_WH_ADR03.Index = 109000;
				objWHCDTBM_WH_ADR03.NEW_LINE = true;
				objWHCDTBM_WH_ADR03.NEW_CELL = true;
				objWHCDTBM_WH_ADR03.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_WH_ADR03);

				objWHCDTBM_WH_ADR04.Name = "Txt_WHCDTBM_WH_ADR04";
				objWHCDTBM_WH_ADR04.OnBlurEvents = "";
				objWHCDTBM_WH_ADR04.Length = 40;
				objWHCDTBM_WH_ADR04.Height = 0;
				objWHCDTBM_WH_ADR04.Decimal_Point = 0;
				objWHCDTBM_WH_ADR04.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_WH_ADR04.Compulsory = false;
				objWHCDTBM_WH_ADR04.Caption = _Captions.Caption(UID_CODE,"lbl_WH_ADR04");
				objWHCDTBM_WH_ADR04.COLSPAN = 1;
				objWHCDTBM_WH_ADR04.ROWSPAN = 1;
				objWHCDTBM_WH_ADR04.Index = 110000;
				objWHCDTBM_WH_ADR04.NEW_LINE = true;
				objWHCDTBM_WH_ADR04.NEW_CELL = true;
				objWHCDTBM_WH_ADR04.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_WH_ADR04);

				objWHCDTBM_WH_CONT.Name = "Txt_WHCDTBM_WH_CONT";
				objWHCDTBM_WH_CONT.OnBlurEvents = "";
				objWHCDTBM_WH_CONT.Length = 20;
				objWHCDTBM_WH_CONT.Height = 0;
				objWHCDTBM_WH_CONT.Decimal_Point = 0;
				objWHCDTBM_WH_CONT.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_WH_CONT.Compulsory = false;
				objWHCDTBM_WH_CONT.Caption = _Captions.Caption(UID_CODE,"lbl_WH_CONT");
				objWHCDTBM_WH_CONT.COLSPAN = 1;
				objWHCDTBM_WH_CONT.ROWSPAN = 1;
				objWHCDTBM_WH_CONT.Index = 111000;
				objWHCDTBM_WH_CONT.NEW_LINE = true;
				objWHCDTBM_WH_CONT.NEW_CELL = true;
				objWHCDTBM_WH_CONT.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_WH_CONT);

				objWHCDTBM_WH_TEL.Name = "Txt_WHCDTBM_WH_TEL";
				objWHCDTBM_WH_TEL.OnBlurEvents = "";
				objWHCDTBM_WH_TEL.Length = 20;
				objWHCDTBM_WH_TEL.Height = 0;
				objWHCDTBM_WH_TEL.Decimal_Point = 0;
				objWHCDTBM_WH_TEL.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_WH_TEL.Compulsory = false;
				objWHCDTBM_WH_TEL.Caption = _Captions.Caption(UID_CODE,"lbl_WH_TEL");
				objWHCDTBM_WH_TEL.COLSPAN = 1;
				objWHCDTBM_WH_TEL.ROWSPAN = 1;
				objWHCDTBM_WH_TEL.Index = 112000;
				objWHCDTBM_WH_TEL.NEW_LINE = true;
				objWHCDTBM_WH_TEL.NEW_CELL = true;
				objWHCDTBM_WH_TEL.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_WH_TEL);

				objWHCDTBM_WH_FAX.Name = "Txt_WHCDTBM_WH_FAX";
				objWHCDTBM_WH_FAX.OnBlurEvents = "";
				objWHCDTBM_WH_FAX.Length = 20;
				objWHCDTBM_WH_FAX.Height = 0;
				objWHCDTBM_WH_FAX.Decimal_Point = 0;
				objWHCDTBM_WH_FAX.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_WH_FAX.Compulsory = false;
				objWHCDTBM_WH_FAX.Caption = _Captions.Caption(UID_CODE,"lbl_WH_FAX");
				objWHCDTBM_WH_FAX.COLSPAN = 1;
				objWHCDTBM_WH_FAX.ROWSPAN = 1;
				objWHCDTBM_WH_FAX.Index = 113000;
				objWHCDTBM_WH_FAX.NEW_LINE = true;
				objWHCDTBM_WH_FAX.NEW_CELL = true;
				objWHCDTBM_WH_FAX.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_WH_FAX);

				objWHCDTBM_COMP_CODE.Name = "Txt_WHCDTBM_COMP_CODE";
				objWHCDTBM_COMP_CODE.OnBlurEvents = "";
				objWHCDTBM_COMP_CODE.Length = 8;
				objWHCDTBM_COMP_CODE.Height = 0;
				objWHCDTBM_COMP_CODE.Decimal_Point = 0;
				objWHCDTBM_COMP_CODE.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_COMP_CODE.Compulsory = false;
				objWHCDTBM_COMP_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_COMP_CODE");
				objWHCDTBM_COMP_CODE.COLSPAN = 1;
				objWHCDTBM_COMP_CODE.ROWSPAN = 1;
				objWHCDTBM_COMP_CODE.Index = 114000;
				objWHCDTBM_COMP_CODE.NEW_LINE = true;
				objWHCDTBM_COMP_CODE.NEW_CELL = true;
				objWHCDTBM_COMP_CODE.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_COMP_CODE);
				// The company code gets a picker on ZNCOMPTM.COMP_CODE, and its blank blur script
				// is replaced by a RefreshData call whose third argument must equal the control
				// Name set above.
				objWHCDTBM_COMP_CODE.Browser = objWHCDTBM_COMP_CODEBrw;
				objWHCDTBM_COMP_CODEBrw.UGET_CODE="COMP_CODE";
				objWHCDTBM_COMP_CODEBrw.Data_Viewer="";
				objWHCDTBM_COMP_CODEBrw.ACTIVE_FIELD="ZNCOMPTM.COMP_CODE";
				objWHCDTBM_COMP_CODE.OnBlurEvents="RefreshData('COMP_CODE','XREF','Txt_WHCDTBM_COMP_CODE');";
				objWHCDTBM_COMP_CODE.UGET_CODE="COMP_CODE";

				objWHCDTBM_REGN_CODE.Name = "Txt_WHCDTBM_REGN_CODE";
				objWHCDTBM_REGN_CODE.OnBlurEvents = "";
				objWHCDTBM_REGN_CODE.Length = 8;
				objWHCDTBM_REGN_CODE.Height = 0;
				objWHCDTBM_REGN_CODE.Decimal_Point = 0;
				objWHCDTBM_REGN_CODE.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_REGN_CODE.Compulsory = false;
				objWHCDTBM_REGN_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_REGN_CODE");
				objWHCDTBM_REGN_CODE.COLSPAN = 1;
				objWHCDTBM_REGN_CODE.ROWSPAN = 1;
				objWHCDTBM_REGN_CODE.Index = 115000;
				objWHCDTBM_REGN_CODE.NEW_LINE = true;
				objWHCDTBM_REGN_CODE.NEW_CELL = true;
				objWHCDTBM_REGN_CODE.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_REGN_CODE);
				// Same picker and blur pattern as the company code, on REGNCDM.REGN_CODE.
				objWHCDTBM_REGN_CODE.Browser = objWHCDTBM_REGN_CODEBrw;
				objWHCDTBM_REGN_CODEBrw.UGET_CODE="REGN_CODE";
				objWHCDTBM_REGN_CODEBrw.Data_Viewer="";
				objWHCDTBM_REGN_CODEBrw.ACTIVE_FIELD="REGNCDM.REGN_CODE";
				objWHCDTBM_REGN_CODE.OnBlurEvents="RefreshData('REGN_CODE','XREF','Txt_WHCDTBM_REGN_CODE');";
				objWHCDTBM_REGN_CODE.UGET_CODE="REGN_CODE";
				// Checkboxes take Length 0; the four flags share the same settings apart from
				// name, caption and Index.
				objWHCDTBM_WH_DUMY.Name = "Txt_WHCDTBM_WH_DUMY";
				objWHCDTBM_WH_DUMY.OnBlurEvents = "";
				objWHCDTBM_WH_DUMY.Length = 0;
				objWHCDTBM_WH_DUMY.Height = 0;
				objWHCDTBM_WH_DUMY.Decimal_Point = 0;
				objWHCDTBM_WH_DUMY.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_WH_DUMY.Compulsory = false;
				objWHCDTBM_WH_DUMY.Caption = _Captions.Caption(UID_CODE,"lbl_WH_DUMY");
				objWHCDTBM_WH_DUMY.COLSPAN = 1;
				objWHCDTBM_WH_DUMY.ROWSPAN = 1;
				objWHCDTBM_WH_DUMY.Index = 117000;
				objWHCDTBM_WH_DUMY.NEW_LINE = true;
				objWHCDTBM_WH_DUMY.NEW_CELL = true;
				objWHCDTBM_WH_DUMY.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_WH_DUMY);

				objWHCDTBM_NET_ABLE.Name = "Txt_WHCDTBM_NET_ABLE";
				objWHCDTBM_NET_ABLE.OnBlurEvents = "";
				objWHCDTBM_NET_ABLE.Length = 0;
				objWHCDTBM_NET_ABLE.Height = 0;
				objWHCDTBM_NET_ABLE.Decimal_Point = 0;
				objWHCDTBM_NET_ABLE.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_NET_ABLE.Compulsory = false;
				objWHCDTBM_NET_ABLE.Caption = _Captions.Caption(UID_CODE,"lbl_NET_ABLE");
				objWHCDTBM_NET_ABLE.COLSPAN = 1;
				objWHCDTBM_NET_ABLE.ROWSPAN = 1;
				objWHCDTBM_NET_ABLE.Index = 118000;
				objWHCDTBM_NET_ABLE.NEW_LINE = true;
				objWHCDTBM_NET_ABLE.NEW_CELL = true;
				objWHCDTBM_NET_ABLE.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_NET_ABLE);

				objWHCDTBM_WH_COST.Name = "Txt_WHCDTBM_WH_COST";
				objWHCDTBM_WH_COST.OnBlurEvents = "";
				objWHCDTBM_WH_COST.Length = 0;
				objWHCDTBM_WH_COST.Height = 0;
				objWHCDTBM_WH_COST.Decimal_Point = 0;
				objWHCDTBM_WH_COST.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_WH_COST.Compulsory = false;
				objWHCDTBM_WH_COST.Caption = _Captions.Caption(UID_CODE,"lbl_WH_COST");
				objWHCDTBM_WH_COST.COLSPAN = 1;
				objWHCDTBM_WH_COST.ROWSPAN = 1;
				objWHCDTBM_WH_COST.Index = 119000;
				objWHCDTBM_WH_COST.NEW_LINE = true;
				objWHCDTBM_WH_COST.NEW_CELL = true;
				objWHCDTBM_WH_COST.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_WH_COST);

				objWHCDTBM_FREEZE_BIT.Name = "Txt_WHCDTBM_FREEZE_BIT";
				objWHCDTBM_FREEZE_BIT.OnBlurEvents = "";
				objWHCDTBM_FREEZE_BIT.Length = 0;
				objWHCDTBM_FREEZE_BIT.Height = 0;
				objWHCDTBM_FREEZE_BIT.Decimal_Point = 0;
				objWHCDTBM_FREEZE_BIT.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_FREEZE_BIT.Compulsory = false;
				objWHCDTBM_FREEZE_BIT.Caption = _Captions.Caption(UID_CODE,"lbl_FREEZE_BIT");
				objWHCDTBM_FREEZE_BIT.COLSPAN = 1;
				objWHCDTBM_FREEZE_BIT.ROWSPAN = 1;
				objWHCDTBM_FREEZE_BIT.Index = 120000;
				objWHCDTBM_FREEZE_BIT.NEW_LINE = true;
				objWHCDTBM_FREEZE_BIT.NEW_CELL = true;
				objWHCDTBM_FREEZE_BIT.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_FREEZE_BIT);

				objWHCDTBM_ACC_CODE01.Name = "Txt_WHCDTBM_ACC_CODE01";
				objWHCDTBM_ACC_CODE01.OnBlurEvents = "";
				objWHCDTBM_ACC_CODE01.Length = 18;
				objWHCDTBM_ACC_CODE01.Height = 0;
				objWHCDTBM_ACC_CODE01.Decimal_Point = 0;
				objWHCDTBM_ACC_CODE01.STATUS_CODE = "ADDNEW,UPDATE";
				objWHCDTBM_ACC_CODE01.Compulsory = false;
				objWHCDTBM_ACC_CODE01.Caption = _Captions.Caption(UID_CODE,"lbl_ACC_CODE01");
				objWHCDTBM_ACC_CODE01.COLSPAN = 1;
				objWHCDTBM_ACC_CODE01.ROWSPAN = 1;
				objWHCDTBM_ACC_CODE01.Index = 125000;
				objWHCDTBM_ACC_CODE01.NEW_LINE = true;
				objWHCDTBM_ACC_CODE01.NEW_CELL = true;
				objWHCDTBM_ACC_CODE01.LINE_REVEAL = false;
				oXForm.AddObject(objWHCDTBM_ACC_CODE01);
				// The account picker's UGET_CODE, UGET0106A, differs from the column name, and the
				// same code goes into the blur script and the box.
				objWHCDTBM_ACC_CODE01.Browser = objWHCDTBM_ACC_CODE01Brw;
				objWHCDTBM_ACC_CODE01Brw.UGET_CODE="UGET0106A";
				objWHCDTBM_ACC_CODE01Brw.Data_Viewer="";
				objWHCDTBM_ACC_CODE01Brw.ACTIVE_FIELD="ACCDTBM.ACC_CODE";
				objWHCDTBM_ACC_CODE01.OnBlurEvents="RefreshData('UGET0106A','XREF','Txt_WHCDTBM_ACC_CODE01');";
				objWHCDTBM_ACC_CODE01.UGET_CODE="UGET0106A";

				// Process loads the custom-field rows; the loop builds one control per row.
				objZZCDF.Process();
				AComponent OneAssembly;  
				// CDF_TP_CODE picks the control: D a date box, L a checkbox, N a float box, any
				// other value, empty included, a text box. A row with type N, CDF_CODE X1,
				// CDF_LENGTH 10 and DECIMAL_POINT 2 becomes a WebFloatBox named Txt_CDF_X1 with
				// length 10 and 2 decimals.
				foreach ( VContexts objXZZCDFContext in objZZCDF.ZZCDFS )
				{
					if ( objXZZCDFContext.getValue("CDF_TP_CODE") == "D" )
					{
						OneAssembly = new WebDateBox();
					} 
					else if ( objXZZCDFContext.getValue("CDF_TP_CODE") == "L" ) 
					{
						OneAssembly = new WebCheckBox();
					} 
					else if ( objXZZCDFContext.getValue("CDF_TP_CODE") == "N" ) 
					{   
						OneAssembly = new WebFloatBox();  
					} 
					else 
					{
						OneAssembly = new WebTextBox();
					}

					OneAssembly.Name          = "Txt_CDF_" + objXZZCDFContext.getValue("CDF_CODE");
					OneAssembly.Length        = objXZZCDFContext.getInteger("CDF_LENGTH");
					// Custom fields take Height 1 while the fixed ones use 0.
					OneAssembly.Height        = 1 ;
					OneAssembly.Decimal_Point = objXZZCDFContext.getInteger("DECIMAL_POINT");
					// Status comes from the row instead of a fixed list.
					OneAssembly.STATUS_CODE   = objXZZCDFContext.getValue("STATUS_CODE");
					// A nullable column gives a non-compulsory field and a non-nullable one a
					// compulsory field.
					OneAssembly.Compulsory    = !objXZZCDFContext.getBoolean("COLUMN_NULLABLE");
					// A LABEL_ID is looked up in the caption set; without one the row's CDF_NAME01
					// is shown as it is.
					if ( objXZZCDFContext.getValue("LABEL_ID") != "" ) 
					{
						OneAssembly.Caption = _Captions.Caption(UID_CODE,objXZZCDFContext.getValue("LABEL_ID"));
					}
					else
					{					
						OneAssembly.Caption = objXZZCDFContext.getValue("CDF_NAME01");
					}
					OneAssembly.COLSPAN       = 1;
					OneAssembly.ROWSPAN       = 1;
					// Custom fields take their Index from ORDINAL instead of the fixed 102000 to
					// 125000 sequence.
					OneAssembly.Index         = objXZZCDFContext.getInteger("ORDINAL");
					OneAssembly.NEW_LINE      = true;
					OneAssembly.NEW_CELL      = true;
					OneAssembly.LINE_REVEAL   = false;       
					// The control goes both into _ZZCDFElect and onto the form.
					_ZZCDFElect.Add(OneAssembly);
					oXForm.AddObject(OneAssembly);
				}


 
				// Only when the logged-on user passes the SECURITY_CODE access check are the six
				// security codes, the right, the stage and the add and change audit captions
				// added, through AuthObject rather than AddObject. NEW_LINE is set on codes 1, 3
				// and 5, the right and both dates, and cleared on the stage; the rest keep their
				// default.
				if ( _DocsPermission.AccessRight( UID_CODE, ZZLOGON_ID, "SECURITY_CODE" ) )
				{

					objWHCDTBM_USECURITY_CODE1.NEW_LINE = true;
					objWHCDTBM_USECURITY_CODE1.Name    = "Txt_WHCDTBM_USECURITY_CODE1";
					objWHCDTBM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
					oXForm.AuthObject(objWHCDTBM_USECURITY_CODE1);

					objWHCDTBM_USECURITY_CODE2.Name    = "Txt_WHCDTBM_USECURITY_CODE2";
					objWHCDTBM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
					oXForm.AuthObject(objWHCDTBM_USECURITY_CODE2);

					objWHCDTBM_USECURITY_CODE3.NEW_LINE = true;
					objWHCDTBM_USECURITY_CODE3.Name    = "Txt_WHCDTBM_USECURITY_CODE3";
					objWHCDTBM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
					oXForm.AuthObject(objWHCDTBM_USECURITY_CODE3);

					objWHCDTBM_USECURITY_CODE4.Name    = "Txt_WHCDTBM_USECURITY_CODE4";
					objWHCDTBM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
					oXForm.AuthObject(objWHCDTBM_USECURITY_CODE4);

					objWHCDTBM_USECURITY_CODE5.NEW_LINE = true;
					objWHCDTBM_USECURITY_CODE5.Name    = "Txt_WHCDTBM_USECURITY_CODE5";
					objWHCDTBM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
					oXForm.AuthObject(objWHCDTBM_USECURITY_CODE5);

					objWHCDTBM_USECURITY_CODE6.Name    = "Txt_WHCDTBM_USECURITY_CODE6";
					objWHCDTBM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
					oXForm.AuthObject(objWHCDTBM_USECURITY_CODE6);

					objWHCDTBM_USECURITY_RIGHT.NEW_LINE = true;
					objWHCDTBM_USECURITY_RIGHT.Name    = "Txt_WHCDTBM_USECURITY_RIGHT";
					objWHCDTBM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
					oXForm.AuthObject(objWHCDTBM_USECURITY_RIGHT);

					objWHCDTBM_USTAGE_CODE.NEW_LINE    = false;
					objWHCDTBM_USTAGE_CODE.Name        = "Txt_WHCDTBM_USTAGE_CODE";
					objWHCDTBM_USTAGE_CODE.Caption     = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
					oXForm.AuthObject(objWHCDTBM_USTAGE_CODE);

					objWHCDTBM_UZADD_DATE.NEW_LINE = true;
					objWHCDTBM_UZADD_DATE.Name     = "Txt_WHCDTBM_UZADD_DATE";
					objWHCDTBM_UZADD_DATE.Caption  = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
					oXForm.AuthObject(objWHCDTBM_UZADD_DATE);

					objWHCDTBM_UZADD_USER.Name     = "Txt_WHCDTBM_UZADD_USER";
					objWHCDTBM_UZADD_USER.Caption  = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
					oXForm.AuthObject(objWHCDTBM_UZADD_USER);

					objWHCDTBM_UZCHG_DATE.NEW_LINE = true;
					objWHCDTBM_UZCHG_DATE.Name     = "Txt_WHCDTBM_UZCHG_DATE";
					objWHCDTBM_UZCHG_DATE.Caption  = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
					oXForm.AuthObject(objWHCDTBM_UZCHG_DATE);

					objWHCDTBM_UZCHG_USER.Name     = "Txt_WHCDTBM_UZCHG_USER";
					objWHCDTBM_UZCHG_USER.Caption  = _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
					oXForm.AuthObject(objWHCDTBM_UZCHG_USER);


				}
		
				// The directory-code box is added whatever the permission result, with STATUS_CODE
				// HIDDEN and Index 102002, numerically between the code at 102000 and the name at
				// 103000.
				objDATA_VFS_UXDIR_CODE.Name       = "Txt_DATA_VFS_UXDIR_CODE";
				objDATA_VFS_UXDIR_CODE.Caption    = _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
				objDATA_VFS_UXDIR_CODE.NEW_CELL   = true ;
				objDATA_VFS_UXDIR_CODE.NEW_LINE   = true ;
				objDATA_VFS_UXDIR_CODE.Index      = 102002;
				objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN" ;
				oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

				// Added through AuthObject outside the permission check, so it is registered for
				// every user.
				objWHCDTBM_XUID_CODE.NEW_LINE    = true;
				objWHCDTBM_XUID_CODE.Name    = "Txt_WHCDTBM_XUID_CODE";
				objWHCDTBM_XUID_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
				objWHCDTBM_XUID_CODE.Text    = "UID02105A";
				oXForm.AuthObject(objWHCDTBM_XUID_CODE);

			_Captions.Caption(UID_CODE,"lbl_XUID_CODE");   
			// Dependencies are loaded and attached only now, once every fixed and custom control
			// is on the form.
			objXDepend.Process();
			oXForm.AddXDepend(objXDepend.Depends);
			
			// The form is handed to the window only once it is complete.
			oWindow.AddWebForm(oXForm);

			// The grid runs query QID02105A, the code also stored as ZZUSQL_CODE in the status
			// store, in VIEW status with 15 rows a page.
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION ;
			_WebCellsPanel.Name           = "Wxf";
			_WebCellsPanel.UID_CODE       = UID_CODE ;
			_WebCellsPanel.USQL_CODE      = "QID02105A";
			_WebCellsPanel.STATUS_CODE    = "VIEW" ;
			_WebCellsPanel.IsRender       = true;
			_WebCellsPanel.DbName         = DbName ;
			_WebCellsPanel.PageSize          = 15;
			// WxfLook_Up is set after the panel's own OnInit has run.
			_WebCellsPanel.OnInit( objHttpContext );
			_WebCellsPanel.WxfLook_Up = true ;

			// The grid is registered with the window only when its query code is non-empty after
			// its own OnInit.
			if (_WebCellsPanel.USQL_CODE != "")
			{
				oWindow.AddWxfPanel(_WebCellsPanel);
			}
			

			oWindow.DbName = DbName ;
			// The window initialises last, after lookup, panels, form and grid are attached.
			oWindow.OnInit( objHttpContext ) ;
		}

		/// <summary>
		/// Produces the page after OnInit and any setValue or getValue work. It feeds the grid's
		/// view status and the stage into the panels, builds the toolbar from the entity's
		/// DATA_STATUS_CODE, writes view status and stage back to the status store, window and
		/// grid, narrows the grid by the quick search, runs the grid query and renders the window.
		/// </summary>
		public void Render(HtmlTextWriter objTextWriter)
        {
			objWebPanels.setValue("UID02105A", "view_status", _WebCellsPanel.VIEW_STATUS);
			objWebPanels["UID02105A", "stage"] = ZZVIEW_STAGEU_CODE;

				// BASIC buttons for this page, chosen by the entity's DATA_STATUS_CODE; the result
				// replaces objWebBTNS and is what the window receives.
				dbToolbar objXCallToolbar = new dbToolbar();
				objXCallToolbar.BTNS_CODE       = "BASIC;" ;
				objXCallToolbar.UID_CODE        = UID_CODE ;
				objXCallToolbar.Trans           = Trans ;
				objXCallToolbar.DATA_STATUS_CODE = _UID02105AEntity.DATA_STATUS_CODE ;
				objXCallToolbar.Process();
				objWebBTNS = objXCallToolbar.XWebBTNS ;
		
					ZZBTNS _xzzbtns_BASIC;            	
					_xzzbtns_BASIC       = new ZZBTNS();
					_xzzbtns_BASIC.BTNS_CODE       = "UID02105A_FUNS;Basic_VFS" ;
					_xzzbtns_BASIC.UID_CODE        = UID_CODE ;
					_xzzbtns_BASIC.BTN_CLASS_CODE  = "FUNS"; 
					_xzzbtns_BASIC.Trans           = Trans ;
					_xzzbtns_BASIC.DATA_STATUS_CODE = _UID02105AEntity.DATA_STATUS_CODE ;
					_xzzbtns_BASIC.Process();
					if ( _xzzbtns_BASIC.BTNS != null ) 
					{
					}
		
					ZZBTNS objZZBTNS;            	
					objZZBTNS = new ZZBTNS();
					objZZBTNS.BTNS_CODE      = "ADVANCE;UID02105A" ;
					objZZBTNS.UID_CODE       = UID_CODE ;
					objZZBTNS.BTN_CLASS_CODE = "PRINT"; 
					objZZBTNS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE ;         
					objZZBTNS.Trans          = Trans ;
					objZZBTNS.DATA_STATUS_CODE = _UID02105AEntity.DATA_STATUS_CODE ;
					objZZBTNS.Process();
					if ( objZZBTNS.BTNS != null ) 
					{
					}

			oWindow.AddToolBar(objWebBTNS) ;

			// The stage caption gets the current stage whether or not the permission check added
			// it to the form.
			objWHCDTBM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			// Written back under the same keys OnInit reads, so the values travel with the status
			// store the window receives.
			_STATUS_DATA["ZZVIEW_STATUS_CODE"]    = ZZVIEW_STATUS_CODE ;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"]    = ZZVIEW_STAGEU_CODE ;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.Trans          = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE ;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE ;
			_WebCellsPanel.ZZEventArgs              = ZZEventArgs ;
			// The entity's PK_DATA becomes the grid's Pointer_Value.
			_WebCellsPanel.Pointer_Value  = _UID02105AEntity.PK_DATA ;
			if (_WebCellsPanel.USQL_CODE != "")
			{
				// A filter is added only when both the chosen option and the search text are
				// non-empty.
				if ( _WebOption.Text != "" && _WebLookup.Text != "")
				{  
					// Column list for the any-column search, built with a leading separator,
					// ;WHCDTBM.WH_CODE;WHCDTBM.WH_NAME01 and so on through WHCDTBM.ACC_CODE01,
					// twelve entries in the order of the options added in OnInit.
					string sOPTION_PARAM = "";
					sOPTION_PARAM = sOPTION_PARAM + ";" + "WHCDTBM.WH_CODE";
					sOPTION_PARAM = sOPTION_PARAM + ";" + "WHCDTBM.WH_NAME01";
					sOPTION_PARAM = sOPTION_PARAM + ";" + "WHCDTBM.WH_ADR01";
					sOPTION_PARAM = sOPTION_PARAM + ";" + "WHCDTBM.WH_ADR02";
					sOPTION_PARAM = sOPTION_PARAM + ";" + "WHCDTBM.WH_ADR03";
					sOPTION_PARAM = sOPTION_PARAM + ";" + "WHCDTBM.WH_ADR04";
					sOPTION_PARAM = sOPTION_PARAM + ";" + "WHCDTBM.WH_CONT";
					sOPTION_PARAM = sOPTION_PARAM + ";" + "WHCDTBM.WH_TEL";
					sOPTION_PARAM = sOPTION_PARAM + ";" + "WHCDTBM.WH_FAX";
					sOPTION_PARAM = sOPTION_PARAM + ";" + "WHCDTBM.COMP_CODE";
					sOPTION_PARAM = sOPTION_PARAM + ";" + "WHCDTBM.REGN_CODE";
					sOPTION_PARAM = sOPTION_PARAM + ";" + "WHCDTBM.ACC_CODE01";
					// The chosen option text is logged at error level on every filtered render.
					ZZTrace.Error(ZFILE_NAME,"lookup_xxxxxx" + _WebOption.Text );
					// Three cases: option text containing a semicolon is already a column list and
					// is searched in any-column mode; the exact value ZZLOOKUP_ANY_COLUMN expands
					// to the twelve-column list above; anything else is one column, so option
					// WHCDTBM.WH_TEL with text 555 calls AddXWhereClause with an empty mode,
					// WHCDTBM.WH_TEL and 555.
					if ( _WebOption.Text.IndexOf(";") >= 0 )
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text,_WebLookup.Text);
					}
					else if ( _WebOption.Text == "ZZLOOKUP_ANY_COLUMN" ) 
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", sOPTION_PARAM,_WebLookup.Text);
					}
					else 
					{
						_WebCellsPanel.AddXWhereClause("", _WebOption.Text,_WebLookup.Text);
					}
				}
			}
			
			// Runs the grid query after all filters and view values are set.
			_WebCellsPanel.Process();


			// The window gets the status store, page code, an empty template, Trans and the
			// Exceptions list immediately before it renders.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = "UID02105A";
			oWindow.Template = "" ;
			oWindow.Trans = Trans;
			oWindow.Exceptions = Exceptions ;
			oWindow.Render(objTextWriter);
        }


		#region Public member variables
		/// <summary>
		/// Gets or sets the entity value.
		/// </summary>
        public UID02105AE Entity 
		{
			get {
					// Replacing the entity redirects later setValue, getValue and Render calls to
					// the new object.
					return _UID02105AEntity ;
			}
			set {
					_UID02105AEntity = value ;
			}

		}
		/// <summary>
		/// Gets or sets the ZZLookup value.
		/// </summary>
        public string ZZLookup
        {
            // Pass-through to the lookup text; Render filters the grid only when this and
            // ZZWebOption are both non-empty.
            get { return _WebLookup.Text;}
            set { _WebLookup.Text = value ; }
        }

		/// <summary>
		/// Gets or sets the ZZWebOption value.
		/// </summary>
        public string ZZWebOption
        {
            // Pass-through to the option text; a value containing a semicolon or equal to
            // ZZLOOKUP_ANY_COLUMN switches Render to any-column search.
            get { return _WebOption.Text;}
            set { _WebOption.Text = value ; }
        }

		/// <summary>
		/// Gets or sets the panels object.
		/// </summary>
		public Ixlelin.Framework.UI.WebPanels ZZPanels
		{
			// A value set before OnInit is discarded there when the dbTab panels replace it.
			get { return objWebPanels; }
			set { objWebPanels = value; }
		}

		/// <summary>
		/// Gets or sets the DbName value.
		/// </summary>
        public string DbName
        {
            // OnInit overwrites this from ZZGeneral.DbName().
            get { return _DbName;}
            set { _DbName = value ; }
        }

		/// <summary>
		/// Gets or sets the ZZLiveBlock value.
		/// </summary>
        public string ZZLiveBlock
        {
            // OnInit overwrites this from the status store; it selects the live-session entry and
            // is given to the converter and window.
            get { return _ZZLiveBlock;}
            set { _ZZLiveBlock = value ; }
        }

		/// <summary>
		/// Gets or sets the ZZLOGON_ID value.
		/// </summary>
        public string ZZLOGON_ID
        {
            // OnInit fills this from the live block's LOGON_ID; it is the user checked for the
            // SECURITY_CODE right.
            get { return _ZZLOGON_ID;}
            set { _ZZLOGON_ID = value ; }
        }

		/// <summary>
		/// Gets or sets the ZZEventOpts value.
		/// </summary>
        public string ZZEventOpts
        {
            // OnInit overwrites this from the status store.
            get { return _ZZEventOpts;}
            set { _ZZEventOpts = value ; }
        }

		/// <summary>
		/// Gets or sets the ZZVIEW_STATUS_CODE value.
		/// </summary>
        public string ZZVIEW_STATUS_CODE
        {
            // Loaded in OnInit and written back to the status store, window and grid in Render.
            get { return _ZZVIEW_STATUS_CODE;}
            set { _ZZVIEW_STATUS_CODE = value ; }
        }

		/// <summary>
		/// Gets or sets the ZZVIEW_STAGEU_CODE value.
		/// </summary>
        public string ZZVIEW_STAGEU_CODE
        {
            // Also shown in the stage caption and stored as the panels' stage in Render.
            get { return _ZZVIEW_STAGEU_CODE;}
            set { _ZZVIEW_STAGEU_CODE = value ; }
        }

		/// <summary>
		/// Gets or sets the ZZEventStatus value.
		/// </summary>
        public string ZZEventStatus
        {
            get { return _ZZEventStatus;}
            set { _ZZEventStatus = value ; }
        }

		/// <summary>
		/// Gets or sets the ZZEventStage value.
		/// </summary>
        public string ZZEventStage
        {
            get { return _ZZEventStage;}
            set { _ZZEventStage = value ; }
        }

		/// <summary>
		/// Gets or sets the ZZEventArgs value.
		/// </summary>
        public string ZZEventArgs
        {
            // Passed to the grid in Render.
            get { return _ZZEventArgs;}
            set { _ZZEventArgs = value ; }
        }

		/// <summary>
		/// Gets or sets the LOGON_LANG value.
		/// </summary>
        public string LOGON_LANG
        {
            // Resolved in OnInit from the status store, else from the live block, and passed to
            // the window.
            get { return _LOGON_LANG;}
            set { _LOGON_LANG = value ; }
        }

		/// <summary>
		/// Gets or sets the ATVT_CODE value.
		/// </summary>
        public string ATVT_CODE
        {
            get { return _ATVT_CODE;}
            set { _ATVT_CODE = value ; }
        }
        
		/// <summary>
		/// Gets or sets the DATA_STATUS_CODE value.
		/// </summary>
        public string DATA_STATUS_CODE
        {
            // The toolbars in Render read the entity's DATA_STATUS_CODE, not this value.
            get { return _DATA_STATUS_CODE;}
            set { _DATA_STATUS_CODE = value ; }
        }
		#endregion
	}
}
