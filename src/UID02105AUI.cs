/*
 * Runs the warehouse master screen: UID02105AUI, a BaseAction subclass, moves data between the
 * view UID02105AV, the business model UID02105AM and the entity UID02105AE, which maps columns of
 * the WHCDTBM table. OnInit must run before Process, because it copies DbName, event args and view
 * status from the view and loads the view's values into the entity, and Process opens its
 * connection from that DbName. Process opens a writable StreamContext, shares it with the model,
 * calls Initialize and then base.Process. It rolls back on any exception and closes the connection
 * in every case. Each On handler passes the view's entity to one model call and copies the result
 * back into the view only on success. Default, Update, AddNew and Delete commit on success;
 * Retrieve and UserDef never commit. Render asks the view for display data and then writes the
 * page.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Dot.StreamObject;
using System.Web;
using System.Diagnostics;

namespace Ixlelin.UserPanel
{
	/// <summary>
	/// 基本情報(倉庫ﾏｽﾀ)
	/// </summary>
	 public class UID02105AUI: BaseAction
	{
		#region const

		/// <summary>プログラムパス</summary>
		const string ZFILE_NAME = "UID02105AC";

		/// <summary>動的切替版番</summary>
		const string IXLELIN_EDITION = "MIN";
		#endregion

		#region Define Property

		/// <summary>
		/// One instance serves every call on this action object, so UDEF_CODE and Data entries set
		/// by OnRetrieve or OnUserDef stay in it for any later call on the same object.
		/// </summary>
		private XEventArgs _XEventArgs = new XEventArgs();

		/// <summary>ビジネスロジック</summary>
		private UID02105AM _UID02105AM = new UID02105AM();

		/// <summary>Web コントロール（ Lookup/1 オブジェクト ）</summary>
		private WebLookup objWebLookup = new WebLookup();

		/// <summary>Web コントロール（ CheckOption/1 オブジェクト ）</summary>
		private WebOption objWebOption = new WebOption();

		/// <summary>Web コントロール（ UserPanel/1 オブジェクト ）</summary>
		private WebCellsPanel oWebWxfPanel = new WebCellsPanel();

		/// <summary>キャプションタグ情報</summary>
		private ZZCaptions _Captions = new ZZCaptions();

		/// <summary>プレゼンテーション</summary>
		private UID02105AV _UID02105AV = new UID02105AV();
		#endregion

		#region Method

		/// <summary>
		/// データの検索処理
		/// </summary>
		/// <param name="cDefined_Code"></param>
		public override void OnRetrieve(string cDefined_Code)
		{
			//XEventArgsのUserDef
			_XEventArgs.UDEF_CODE = cDefined_Code;

			//==========Entity==========
			UID02105AE oDataEntity = _UID02105AV.Entity;

			//==========Event処理前設定==========
			switch (cDefined_Code)
			{
				case "LOOKUP":
					// With no column option the lookup runs on WH_CODE. The panel keeps the lookup
					// text under "lookup" and the (blank) option under "column", so an ACTIVETAB
					// later restores both as they were.
					if (_UID02105AV.ZZWebOption == "")
					{
						// Only the lookup text and the column name go to the model; WH_CODE is
						// sent as a literal column name, not as the entity value.
						_XEventArgs.Data["LOOKUP_DATA"] = _UID02105AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "WH_CODE";
						_UID02105AV.ZZPanels["UID02105A", "lookup"] = _UID02105AV.ZZLookup;
						_UID02105AV.ZZPanels["UID02105A", "column"] = _UID02105AV.ZZWebOption;
					}
					else
						if (_UID02105AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
					{
						// Any other named option is passed through as the single lookup column and
						// saved to the panel unchanged, so ACTIVETAB can select it again.
						_XEventArgs.Data["LOOKUP_DATA"] = _UID02105AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02105AV.ZZWebOption;
						_UID02105AV.ZZPanels["UID02105A", "lookup"] = _UID02105AV.ZZLookup;
						_UID02105AV.ZZPanels["UID02105A", "column"] = _UID02105AV.ZZWebOption;
					}
					else
					{
						// The any-column option turns the column name into a list: each of the
						// twelve WHCDTBM text columns is appended with a leading ';', giving
						// ";WHCDTBM.WH_CODE;WHCDTBM.WH_NAME01;...;WHCDTBM.ACC_CODE01". The four
						// bool columns WH_DUMY, NET_ABLE, WH_COST and FREEZE_BIT are not in it.
						string vOPTION_PARAM = "";
						vOPTION_PARAM += ";WHCDTBM.WH_CODE";
						vOPTION_PARAM += ";WHCDTBM.WH_NAME01";
						vOPTION_PARAM += ";WHCDTBM.WH_ADR01";
						vOPTION_PARAM += ";WHCDTBM.WH_ADR02";
						vOPTION_PARAM += ";WHCDTBM.WH_ADR03";
						vOPTION_PARAM += ";WHCDTBM.WH_ADR04";
						vOPTION_PARAM += ";WHCDTBM.WH_CONT";
						vOPTION_PARAM += ";WHCDTBM.WH_TEL";
						vOPTION_PARAM += ";WHCDTBM.WH_FAX";
						vOPTION_PARAM += ";WHCDTBM.COMP_CODE";
						vOPTION_PARAM += ";WHCDTBM.REGN_CODE";
						vOPTION_PARAM += ";WHCDTBM.ACC_CODE01";
						_XEventArgs.Data["LOOKUP_DATA"] = _UID02105AV.ZZLookup;
						_XEventArgs.Data["LOOKUP_COLUMN_NAME"] = vOPTION_PARAM;
						_UID02105AV.ZZPanels["UID02105A", "lookup"] = _UID02105AV.ZZLookup;
						// The panel keeps the option marker rather than the built list, so a
						// restored tab selects the same option and the list is built again on the
						// next lookup.
						_UID02105AV.ZZPanels["UID02105A", "column"] = "ZZLOOKUP_ANY_COLUMN";
					}

					break;

				// PICKUP reads the chosen row's key from ZZEventOpts: the text is split into pairs
				// on '|' and each pair into key and value on '=', with Base64 decoding switched
				// on. PK_DATA below yields a Base64 string of "WH_CODE=<code>", which is the same
				// key=value form this parser reads.
				case "PICKUP":
					Spliter aOpt = new Spliter(_UID02105AV.ZZEventOpts);
					aOpt.Separator = '|';
					aOpt.Separatorb = '=';
					aOpt.DecodeBase64 = true;
					aOpt.Split();

					// Only WH_CODE is taken; every other entity field keeps what the view
					// supplied, and the retrieve then looks the row up by this code.
					oDataEntity.WH_CODE = aOpt["WH_CODE"];

					break;
				// ACTIVETAB restores the lookup text, the column option, the stage, the panel view
				// status and the current code from the panel store under the "UID02105A" key, so
				// the retrieve reloads the record that was shown before the tab switch.
				case "ACTIVETAB":
					_UID02105AV.ZZLookup = _UID02105AV.ZZPanels["UID02105A", "lookup"];
					_UID02105AV.ZZWebOption = _UID02105AV.ZZPanels["UID02105A", "column"];
					_UID02105AV.ZZEventStage = _UID02105AV.ZZPanels["UID02105A", "stage"];
					oWebWxfPanel.VIEW_STATUS = _UID02105AV.ZZPanels.getVContexts("UID02105A", "view_status");
					oDataEntity.WH_CODE = _UID02105AV.ZZPanels["UID02105A", "XWH_CODE"];
					break;
				default:
					break;
			}

			// These traces log the status before and after the model call, every returned
			// exception and the resulting code; they do not change any state.
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");

			//==========Event処理==========
			UID02105AE objResult = _UID02105AM.Retrieves(_XEventArgs, oDataEntity);

			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objResult.DATA_STATUS_CODE);

			foreach (LogisticException exLogi in objResult.Exceptions)
			{
				// Each exception is logged with its Name, Logistic and Refx values joined by " -
				// ".
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + exLogi.Name + " - " + exLogi.Logistic + " - " + exLogi.Refx);
			}

			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objResult.Exceptions.Count);

			ZZTrace.Debug(ZFILE_NAME, objResult.WH_CODE);

			//==========Event処理後設定==========
			switch (cDefined_Code)
			{
				// LOOKUP and every other code apply the same rule: the view takes the result only
				// when the model marks it "Verified". A result left at the entity's default
				// "Unproven" leaves the view's entity and status codes as they were.
				case "LOOKUP":
					if (objResult.DATA_STATUS_CODE == "Verified")
					{
						//Entityの差分を設定
						_UID02105AV.Entity = objResult;
						//SubObjectの差分を設定
						_UID02105AV.ZZVIEW_STATUS_CODE = _UID02105AV.ZZEventStatus;
						// ZZEventStatus and ZZEventStage become the view's status and stage only
						// together with the new entity, so the screen mode never advances without
						// data.
						_UID02105AV.ZZVIEW_STAGEU_CODE = _UID02105AV.ZZEventStage;
					}

					break;
				default:
					// This branch is also the path for "NEXT", which OnDelete uses after a commit.
					if (objResult.DATA_STATUS_CODE == "Verified")
					{
						//Entityの差分を設定
						_UID02105AV.Entity = objResult;
						//SubObjectの差分を設定
						_UID02105AV.ZZVIEW_STATUS_CODE = _UID02105AV.ZZEventStatus;
						_UID02105AV.ZZVIEW_STAGEU_CODE = _UID02105AV.ZZEventStage;
					}

					break;
			}

			//==========Exception処理==========
			_UID02105AV.Exceptions = objResult.Exceptions;
		}

		/// <summary>
		/// デフォルト処理
		/// </summary>
		public override void OnDefault()
		{
			//==========Event処理==========
			UID02105AE objResult = _UID02105AM.Default(_UID02105AV.Entity);

			//==========Event処理後設定==========
			if (objResult.Exceptions.Count == 0)
			{
				// Default commits only when the returned list is empty. With any exception nothing
				// is committed here, and the view keeps its entity but still receives the
				// exceptions below.
				base.Trans.Commit();
				//Entityの差分を設定
				_UID02105AV.Entity = objResult;
				//SubObjectの差分を設定
				_UID02105AV.ZZVIEW_STATUS_CODE = _UID02105AV.ZZEventStatus;
				_UID02105AV.ZZVIEW_STAGEU_CODE = _UID02105AV.ZZEventStage;
			}

			//==========Exception処理==========
			_UID02105AV.Exceptions = objResult.Exceptions;
		}

		/// <summary>
		/// 更新処理
		/// </summary>
		public override void OnUpdate()
		{
			//==========Event処理==========
			UID02105AE objResult = _UID02105AM.Update(_UID02105AV.Entity);

			// Same tracing as in OnRetrieve, applied to the update result.
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objResult.DATA_STATUS_CODE);

			foreach (LogisticException exLogi in objResult.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + exLogi.Name + " - " + exLogi.Logistic + " - " + exLogi.Refx);
			}

			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objResult.Exceptions.Count);

			//==========Event処理後設定==========
			if (objResult.Exceptions.Count == 0)
			{
				// The update is committed only when the model returned no exceptions; the view
				// then takes the result as its new entity and moves to the event status and stage.
				base.Trans.Commit();
				//Entityの差分を設定
				_UID02105AV.Entity = objResult;
				//SubObjectの差分を設定
				_UID02105AV.ZZVIEW_STATUS_CODE = _UID02105AV.ZZEventStatus;
				_UID02105AV.ZZVIEW_STAGEU_CODE = _UID02105AV.ZZEventStage;
			}

			//==========Exception処理==========
			_UID02105AV.Exceptions = objResult.Exceptions;


		}

		/// <summary>
		/// 作成処理
		/// </summary>
		public override void OnAddNew()
		{
			//==========Event処理==========
			UID02105AE objResult = _UID02105AM.AddNew(_UID02105AV.Entity);

			// Same tracing as in OnRetrieve, applied to the add result.
			ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objResult.DATA_STATUS_CODE);

			foreach (LogisticException exLogi in objResult.Exceptions)
			{
				ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + exLogi.Name + " - " + exLogi.Logistic + " - " + exLogi.Refx);
			}

			ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objResult.Exceptions.Count);

			//==========Event処理後設定==========
			if (objResult.Exceptions.Count == 0)
			{
				// The insert is committed under the same no-exception rule as OnUpdate.
				base.Trans.Commit();
				//Entityの差分を設定
				_UID02105AV.Entity = objResult;
				//SubObjectの差分を設定
				_UID02105AV.ZZVIEW_STATUS_CODE = _UID02105AV.ZZEventStatus;
				_UID02105AV.ZZVIEW_STAGEU_CODE = _UID02105AV.ZZEventStage;
			}

			//==========Exception処理==========
			_UID02105AV.Exceptions = objResult.Exceptions;


		}

		/// <summary>
		/// 抹消処理
		/// </summary>
		public override void OnDelete()
		{
			//==========Event処理==========
			UID02105AE objResult = _UID02105AM.Delete(_UID02105AV.Entity);

			//==========Event処理後設定==========
			if (objResult.Exceptions.Count == 0)
			{
				// After the delete is committed, OnRetrieve("NEXT") passes the deleted entity
				// still held by the view to the model's Retrieves. The view shows the returned
				// record only if it comes back "Verified".
				base.Trans.Commit();

				//検索処理の実行
				OnRetrieve("NEXT");

				//SubObjectの差分を設定
				_UID02105AV.ZZVIEW_STATUS_CODE = _UID02105AV.ZZEventStatus;
				// Status and stage are set again after OnRetrieve, and the final Exceptions
				// assignment replaces the list that OnRetrieve placed on the view with the
				// delete's list.
				_UID02105AV.ZZVIEW_STAGEU_CODE = _UID02105AV.ZZEventStage;
			}

			//==========Exception処理==========
			_UID02105AV.Exceptions = objResult.Exceptions;
		}
		/// <summary>
		/// ユーザー拡張処理
		/// </summary>
		/// <param name="cAction_Code">Request Id</param>
		/// <param name="cDefined_Code">Defined Id</param>
		public override void OnUserDef(string cAction_Code, string cDefined_Code)
		{
			//XEventArgs
			_XEventArgs.UDEF_CODE = cDefined_Code;
			// The model receives the action code, the screen's current view status and a fixed
			// sender name, along with the defined code set above.
			_XEventArgs.Events = cAction_Code;
			_XEventArgs.STATUS_CODE = _UID02105AV.ZZVIEW_STATUS_CODE;
			_XEventArgs.Sender = "UID02105A";

			//==========Event処理==========
			UID02105AE objResult = _UID02105AM.UserDefine(_XEventArgs, _UID02105AV.Entity);

			//==========Event処理後設定==========
			if (objResult.Exceptions.Count == 0)
			{
				//Entityの差分を設定
				_UID02105AV.Entity = objResult;
				//SubObjectの差分を設定
				_UID02105AV.ZZVIEW_STATUS_CODE = _UID02105AV.ZZEventStatus;
				// UserDef never calls Commit, so any change the model makes here is not committed
				// by this handler.
				_UID02105AV.ZZVIEW_STAGEU_CODE = _UID02105AV.ZZEventStage;
				//基本情報(倉庫ﾏｽﾀ)
				ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
			}

			//==========Exception処理==========
			_UID02105AV.Exceptions = objResult.Exceptions;
		}

		/// <summary>
		/// 基本情報(倉庫ﾏｽﾀ)
		/// 処理
		/// </summary>
		public override void Process()
		{
			// The order matters: the connection needs DbName from OnInit, the model must hold the
			// transaction and ZZLiveBlock before Initialize, and the handlers that base.Process
			// runs then use that same transaction for their commits.
			try
			{
				//==========枠組み==========
				//１．コネクションを生成する
				base.Trans = new Dot.StreamObject.StreamContext(base.DbName);
				//２．コネクションを編集可能な状態にする
				base.Trans.Writeable = true;
				//３．ビジネスロジックにトランザクションを受け渡す
				_UID02105AM.Trans = base.Trans;
				// The model gets the view's ZZLiveBlock before Initialize runs.
				_UID02105AM.ZZLiveBlock = _UID02105AV.ZZLiveBlock;


				_UID02105AM.Initialize();

				//４．Process 実行
				base.Process();

				ZZTrace.Debug(ZFILE_NAME, "Process");
			}
			catch (LogisticException lgex)
			{
				// Only a LogisticException is added to the view's list; other exceptions are
				// traced but never reach the view here.
				_UID02105AV.Exceptions.Add(lgex);

				// Rollback runs inside its own try so that a failing rollback is only traced and
				// does not hide the first error.
				ZZTrace.Error(ZFILE_NAME, lgex);

				//ロールバック
				try
				{ base.Trans.RollBack(); }
				catch (Exception ex2)
				{ ZZTrace.Error(ZFILE_NAME, ex2); }
			}
			catch (Exception ex)
			{
				// Any other exception is traced and rolled back the same way, but it is not shown
				// on the view.
				ZZTrace.Error(ZFILE_NAME, ex);

				//ロールバック
				try
				{ base.Trans.RollBack(); }
				catch (Exception ex2)
				{ ZZTrace.Error(ZFILE_NAME, ex2); }
			}
			finally
			{
				// The connection is closed whether the handler succeeded, failed or already
				// committed.
				base.Trans.Close();
				ZZTrace.Debug(ZFILE_NAME, "Finally");
			}
		}

		/// <summary>
		/// Model,Portal処理
		/// </summary>
		/// <param name="objHttpContext"></param>
		public override void OnInit(HttpContext objHttpContext)
		{
			//-----inherits-----

			_UID02105AV.OnInit(objHttpContext);

			// These values come from the view, so they are read only after the view's own OnInit;
			// Process later opens its connection from DbName.
			base.DbName = _UID02105AV.DbName;
			base.ZZEventArgs = _UID02105AV.ZZEventArgs;
			base.ZZVIEW_STATUS_CODE = _UID02105AV.ZZVIEW_STATUS_CODE;

			//-----defined-----

			//ログオンID
			_UID02105AM.ZZLOGON_ID = _UID02105AV.ZZLOGON_ID;

			//View＞Entity
			_UID02105AV.setValue();
		}

		/// <summary>
		/// Render処理
		/// </summary>
		/// <param name="objTextWriter"></param>
		public override void Render(HtmlTextWriter objTextWriter)
		{
			//表示データ取得
			_UID02105AV.getValue();

			//画面をレンダリング
			_UID02105AV.Render(objTextWriter);

		}

		#endregion
	}

	#region Entity
	/// <summary>
	/// WH_CODE(倉庫ｺｰﾄﾞ)
	/// </summary>
	public class UID02105AE : EntityObject
	{
		#region Property
		/// <summary>
		/// 倉庫ｺｰﾄﾞ
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "WH_CODE")]
		public string WH_CODE
		{
			get { return _WH_CODE; }
			set { this._WH_CODE = value; }
		}

		/// <summary>
		/// Every string column starts as "" rather than null, so concatenation in PK_DATA and in
		/// the traces works even for an unset code.
		/// </summary>
		private string _WH_CODE = "";

		/// <summary>
		/// 倉庫名称
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "WH_NAME01")]
		public string WH_NAME01
		{
			get { return _WH_NAME01; }
			set { this._WH_NAME01 = value; }
		}

		private string _WH_NAME01 = "";

		/// <summary>
		/// 倉庫住所1
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "WH_ADR01")]
		public string WH_ADR01
		{
			get { return _WH_ADR01; }
			set { this._WH_ADR01 = value; }
		}

		private string _WH_ADR01 = "";

		/// <summary>
		/// 倉庫住所2
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "WH_ADR02")]
		public string WH_ADR02
		{
			get { return _WH_ADR02; }
			set { this._WH_ADR02 = value; }
		}

		private string _WH_ADR02 = "";

		/// <summary>
		/// 倉庫住所3
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "WH_ADR03")]
		public string WH_ADR03
		{
			get { return _WH_ADR03; }
			set { this._WH_ADR03 = value; }
		}

		private string _WH_ADR03 = "";

		/// <summary>
		/// 倉庫住所4
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "WH_ADR04")]
		public string WH_ADR04
		{
			get { return _WH_ADR04; }
			set { this._WH_ADR04 = value; }
		}

		private string _WH_ADR04 = "";

		/// <summary>
		/// 倉庫担当者
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "WH_CONT")]
		public string WH_CONT
		{
			get { return _WH_CONT; }
			set { this._WH_CONT = value; }
		}

		private string _WH_CONT = "";

		/// <summary>
		/// 倉庫TEL
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "WH_TEL")]
		public string WH_TEL
		{
			get { return _WH_TEL; }
			set { this._WH_TEL = value; }
		}

		private string _WH_TEL = "";

		/// <summary>
		/// 倉庫FAX
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "WH_FAX")]
		public string WH_FAX
		{
			get { return _WH_FAX; }
			set { this._WH_FAX = value; }
		}

		private string _WH_FAX = "";

		/// <summary>
		/// 担当企業ｺｰﾄﾞ
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "COMP_CODE")]
		public string COMP_CODE
		{
			get { return _COMP_CODE; }
			set { this._COMP_CODE = value; }
		}

		private string _COMP_CODE = "";

		/// <summary>
		/// 管轄支店ｺｰﾄﾞ
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "REGN_CODE")]
		public string REGN_CODE
		{
			get { return _REGN_CODE; }
			set { this._REGN_CODE = value; }
		}

		private string _REGN_CODE = "";

		/// <summary>
		/// 仮想倉庫区分
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "WH_DUMY")]
		public bool WH_DUMY
		{
			get { return _WH_DUMY; }
			set { this._WH_DUMY = value; }
		}

		/// <summary>
		/// The bool columns start as false.
		/// </summary>
		private bool _WH_DUMY = false;

		/// <summary>
		/// 登録使用
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "NET_ABLE")]
		public bool NET_ABLE
		{
			get { return _NET_ABLE; }
			set { this._NET_ABLE = value; }
		}

		private bool _NET_ABLE = false;

		/// <summary>
		/// WH_COST
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "WH_COST")]
		public bool WH_COST
		{
			get { return _WH_COST; }
			set { this._WH_COST = value; }
		}

		private bool _WH_COST = false;

		/// <summary>
		/// JS凍結
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "FREEZE_BIT")]
		public bool FREEZE_BIT
		{
			get { return _FREEZE_BIT; }
			set { this._FREEZE_BIT = value; }
		}

		private bool _FREEZE_BIT = false;

		/// <summary>
		///  仕訳登録コード
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ACC_CODE01")]
		public string ACC_CODE01
		{
			get { return _ACC_CODE01; }
			set { this._ACC_CODE01 = value; }
		}

		private string _ACC_CODE01 = "";
		#endregion

		#region Property WXF
		/// <summary>
		/// A new list is made per entity. Every handler checks its Count for zero to decide whether
		/// to commit or apply the result, and then hands this list to the view.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();

		/// <summary>
		/// データ作用コード
		/// </summary>
		public string DATA_ATVT_CODE
		{
			get { return _DATA_ATVT_CODE; }
			set { this._DATA_ATVT_CODE = value; }
		}

		private string _DATA_ATVT_CODE = "";

		/// <summary>
		/// データ状態コード
		/// </summary>
		public string DATA_STATUS_CODE
		{
			get { return _DATA_STATUS_CODE; }
			set { this._DATA_STATUS_CODE = value; }
		}

		/// <summary>
		/// The default is "Unproven"; OnRetrieve applies a result only when the model has replaced
		/// this with "Verified".
		/// </summary>
		private string _DATA_STATUS_CODE = "Unproven";

		/// <summary>
		/// データ含作用コード
		/// </summary>
		public string ATVT_CODE
		{
			get { return _ATVT_CODE; }
			set { this._ATVT_CODE = value; }
		}

		private string _ATVT_CODE = "";

		/// <summary>
		/// パッケージキャッシュ
		/// </summary>
		public string P_DATA
		{
			get { return _P_DATA; }
			set { this._P_DATA = value; }
		}

		private string _P_DATA = "";

		/// <summary>
		/// WXF型
		/// </summary>
		public Wxf Wxf
		{
			get { return _Wxf; }
			set { this._Wxf = value; }
		}

		/// <summary>
		/// Each entity gets its own Wxf instance, so entities never share one.
		/// </summary>
		private Wxf _Wxf = new Wxf();

		/// <summary>
		/// PK_DATA
		/// </summary>
		public string PK_DATA
		{ get { return ZZGeneral.Base64Encoder("WH_CODE=" + WH_CODE); } }

		#endregion

		#region Property SEC

		/// <summary>
		/// USECURITY_CODE1
		/// </summary>
		public string USECURITY_CODE1
		{
			get { return _USECURITY_CODE1; }
			set { _USECURITY_CODE1 = value; }
		}

		private string _USECURITY_CODE1 = "";

		/// <summary>
		/// USECURITY_CODE2
		/// </summary>
		public string USECURITY_CODE2
		{
			get { return _USECURITY_CODE2; }
			set { _USECURITY_CODE2 = value; }
		}

		private string _USECURITY_CODE2 = "";

		/// <summary>
		/// USECURITY_CODE3
		/// </summary>
		public string USECURITY_CODE3
		{
			get { return _USECURITY_CODE3; }
			set { _USECURITY_CODE3 = value; }
		}

		private string _USECURITY_CODE3 = "";

		/// <summary>
		/// USECURITY_CODE4
		/// </summary>
		public string USECURITY_CODE4
		{
			get { return _USECURITY_CODE4; }
			set { _USECURITY_CODE4 = value; }
		}

		private string _USECURITY_CODE4 = "";

		/// <summary>
		/// USECURITY_CODE5
		/// </summary>
		public string USECURITY_CODE5
		{
			get { return _USECURITY_CODE5; }
			set { _USECURITY_CODE5 = value; }
		}

		private string _USECURITY_CODE5 = "";

		/// <summary>
		/// USECURITY_CODE6
		/// </summary>
		public string USECURITY_CODE6
		{
			get { return _USECURITY_CODE6; }
			set { _USECURITY_CODE6 = value; }
		}

		private string _USECURITY_CODE6 = "";

		/// <summary>
		/// USECURITY_RIGHT
		/// </summary>
		public int USECURITY_RIGHT
		{
			get { return _USECURITY_RIGHT; }
			set { _USECURITY_RIGHT = value; }
		}

		/// <summary>
		/// Unlike the six empty security codes, the right value starts at 50.
		/// </summary>
		private int _USECURITY_RIGHT = 50;

		/// <summary>
		/// 登録日付
		/// </summary>
		public string UZADD_DATE
		{
			get { return _UZADD_DATE; }
			set { this._UZADD_DATE = value; }
		}

		/// <summary>
		/// The add and change audit fields are kept as strings and start empty.
		/// </summary>
		private string _UZADD_DATE = "";

		/// <summary>
		/// 登録ユーザ
		/// </summary>
		public string UZADD_USER
		{
			get { return _UZADD_USER; }
			set { this._UZADD_USER = value; }
		}

		private string _UZADD_USER = "";

		/// <summary>
		/// 変更日付
		/// </summary>
		public string UZCHG_DATE
		{
			get { return _UZCHG_DATE; }
			set { this._UZCHG_DATE = value; }
		}

		private string _UZCHG_DATE = "";

		/// <summary>
		/// 変更ユーザ
		/// </summary>
		public string UZCHG_USER
		{
			get { return _UZCHG_USER; }
			set { this._UZCHG_USER = value; }
		}

		private string _UZCHG_USER = "";
		#endregion

	}
	#endregion

}
