/*
 * Business logic for records of WHCDTBMEntity keyed by WH_CODE: it checks and defaults entered
 * values, lists rows through a configured query, steps through records one at a time, and adds,
 * updates or deletes one record. Initialize must run first, because it passes the framework's
 * Trans, ZZLiveBlock and logon id to the helper objects every other method uses. AddNew and Update
 * run Verify before writing, and every public operation except Verify, Default and UserDefine
 * checks a document right before doing anything else. Errors are added to the entity's Exceptions
 * list, and callers decide by its Count. _DataPermission.TABLE_NAME is shared state: Verify
 * switches it for each lookup table, so later permission conditions use whatever name was set
 * last.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.XF;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Data;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.View.Invoke;
using Ixlelin.Framework.View.Binding;
namespace Ixlelin.UserPanel
{
	/// <summary>
	/// Every operation takes the entity and returns that same entity, with results or errors
	/// written onto it, so callers read the outcome from the returned object.
	/// </summary>
	public class UID02105AM : BLogic
	{
		/// <summary>
		/// Tag passed to ZZTrace.Debug so this class's trace lines can be told apart.
		/// </summary>
		const string ZFILE_NAME = "UID02105AM";
		const string IXLELIN_EDITION = "MIN";
		/// <summary>
		/// Reused for each key lookup in Verify, Update and Delete; each lookup builds a new one,
		/// so no value carries from one call to the next.
		/// </summary>
		private CriteriaRetrieve objRetrieveEntity;
		private List<EntityObject> objEntityContainer;
		/// <summary>
		/// Replaced together with objRetrieveEntity, because a condition only applies to the
		/// CriteriaRetrieve that created it.
		/// </summary>
		private Condition objCondition;
		/// <summary>
		/// Supplies the per-field values used by Default, keyed by the UID_CODE set in the
		/// constructor.
		/// </summary>
		private ZZDefault objDefault = new ZZDefault();											//...範本參數設定
		/// <summary>
		/// Adds row-level permission filters to conditions. Its TABLE_NAME changes as Verify,
		/// AddNew and Update run, and the filter applied depends on the value at call time.
		/// </summary>
		private ZZDataPermission _DataPermission = new ZZDataPermission();			//... 資料的權限
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();			//... 資料的權限
		private ZZSetting _Setting = new ZZSetting();												//... 專案參數設定
		private XConvert _Convert = new XConvert();														//... 轉換運算
		public UID02105AM()
		{
			// Set in the constructor so the defaults are tied to the screen code even before
			// Initialize runs.
			objDefault.UID_CODE = "UID02105A";
		}
		/// <summary>
		/// Must be called after the framework has set ZZLiveBlock, Trans and ZZLOGON_ID and before
		/// any other method; without it the helpers have no transaction to query through.
		/// </summary>
		public void Initialize()
		{
			objDefault.ZZLiveBlock = this.ZZLiveBlock;								//... 各模組共用 Session 元件
			objDefault.Trans = this.Trans;														//... Framework Transaction 元件
			objDefault.ZZLOGON_ID = this.ZZLOGON_ID;							//... 登入使用者的代碼

			_Convert.ZZLiveBlock = this.ZZLiveBlock;								//... 各模組共用 Session 元件
			_Convert.Trans = this.Trans;														//... Framework Transaction 元件

			_DataPermission.ZZLiveBlock = this.ZZLiveBlock;						//... 各模組共用 Session 元件
			_DataPermission.Trans = this.Trans;												//... Framework Transaction 元件
			_DataPermission.TABLE_NAME = "WHCDTBM";										//... 表格名稱
			_DataPermission.ZZLOGON_ID = this.ZZLOGON_ID;						//... 登入使用者的代碼
			// Loads the logon user's data rights for WHCDTBM. AddNew resets the table name and
			// calls this again before reading ACCESS_AUTH.
			_DataPermission.DataAccessRight();

			_DocsPermission.ZZLiveBlock = this.ZZLiveBlock;						//... 各模組共用 Session 元件
			_DocsPermission.Trans = this.Trans;												//... Framework Transaction 元件
			
			_Setting.ZZLOGON_ID = this.ZZLOGON_ID;									//... 登入使用者的代碼
			_Setting.Trans = this.Trans;															//... Framework Transaction 元件
		}
		/**
		 *
		 * 資料前的驗證
		 */
		public UID02105AE Verify(UID02105AE _Entity)
		{
			// WH_CODE must not be null here, because Trim runs before the empty check. Trimming
			// also means a code of only spaces counts as missing.
			_Entity.WH_CODE = _Entity.WH_CODE.Trim();
			if (Util.IsNullOrEmpty(_Entity.WH_CODE))
			{
				_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataMiss", ""));
			}
			if (Util.IsNullOrEmpty(_Entity.WH_NAME01))
			{
				_Entity.Exceptions.Add(new LogisticException("WH_NAME01", "DataMiss", ""));
			}
			
			// An empty COMP_CODE skips the lookup, so this field is optional. The same holds for
			// REGN_CODE and ACC_CODE01 below.
			if (!Util.IsNullOrEmpty(_Entity.COMP_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.ZNCOMPTMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();

				objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);							//...比對的條件
				// Switches the permission table to the lookup table. It stays set to ZNCOMPTM (or
				// the later REGNCDM or ACCDTBM) after Verify returns.
				_DataPermission.TABLE_NAME = "ZNCOMPTM";										//... 表格名稱
				_DataPermission.AccessCondition(objCondition);							//... 讀取條件 - 資料權限

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				if (objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
				}
				else
				{
					Ixlelin.Entity.ZNCOMPTMEntity _ZNCOMPTMEntity = ((Ixlelin.Entity.ZNCOMPTMEntity)objEntityContainer[0]);
					if (_ZNCOMPTMEntity.Verified)
					{
						_Entity.COMP_CODE = _ZNCOMPTMEntity.COMP_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
					}
				}
			}
			
			if (!Util.IsNullOrEmpty(_Entity.REGN_CODE))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.REGNCDMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();

				objCondition.Equals("REGN_CODE", _Entity.REGN_CODE);							//...比對的條件
				_DataPermission.TABLE_NAME = "REGNCDM";										//... 表格名稱
				_DataPermission.AccessCondition(objCondition);							//... 讀取條件 - 資料權限

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				if (objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add(new LogisticException("REGN_CODE", "DataNotFd", _Entity.REGN_CODE));
				}
				else
				{
					Ixlelin.Entity.REGNCDMEntity _REGNCDMEntity = ((Ixlelin.Entity.REGNCDMEntity)objEntityContainer[0]);
					if (_REGNCDMEntity.Verified)
					{
						_Entity.REGN_CODE = _REGNCDMEntity.REGN_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("REGN_CODE", "DataNotFd", _Entity.REGN_CODE));
					}
				}
			}
			
			// The entity field is ACC_CODE01, but the lookup column is ACC_CODE, and the error is
			// reported under ACC_CODE01.
			if (!Util.IsNullOrEmpty(_Entity.ACC_CODE01))
			{
				objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.ACCDTBMEntity));
				objRetrieveEntity.Top = 1;
				objCondition = objRetrieveEntity.NewCondition();

				objCondition.Equals("ACC_CODE", _Entity.ACC_CODE01);							//...比對的條件
				_DataPermission.TABLE_NAME = "ACCDTBM";										//... 表格名稱
				_DataPermission.AccessCondition(objCondition);							//... 讀取條件 - 資料權限

				objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
				if (objEntityContainer.Count == 0)
				{
					_Entity.Exceptions.Add(new LogisticException("ACC_CODE01", "DataNotFd", _Entity.ACC_CODE01));
				}
				else
				{
					Ixlelin.Entity.ACCDTBMEntity _ACCDTBMEntity = ((Ixlelin.Entity.ACCDTBMEntity)objEntityContainer[0]);
					if (_ACCDTBMEntity.Verified)
					{
						_Entity.ACC_CODE01 = _ACCDTBMEntity.ACC_CODE;
					}
					else
					{
						_Entity.Exceptions.Add(new LogisticException("ACC_CODE01", "DataNotFd", _Entity.ACC_CODE01));
					}
				}
			}
			
			// Returns the same instance it was given, so the caller's object has already been
			// changed.
			return _Entity;
		}
		/// <summary>
		/// Returns a new list holding the same entity objects in input order; each one is changed
		/// in place by the single-entity overload.
		/// </summary>
		public List<UID02105AE> Verify(List<UID02105AE> _Entitys)
		{
			List<UID02105AE> _Entites = new List<UID02105AE>();
			foreach (UID02105AE _Entity in _Entitys)
			{
				_Entites.Add(Verify(_Entity));
			}
			return _Entites;
		}
		/**
		 *
		 * 建立預設値
		 */
		public UID02105AE Default(UID02105AE _Entity)
		{
			_Entity.WH_CODE = objDefault.getDefault("WH_CODE", _Entity.WH_CODE);						//... 倉庫代碼
			_Entity.WH_NAME01 = objDefault.getDefault("WH_NAME01", _Entity.WH_NAME01);						//... 倉庫名稱01
			_Entity.WH_ADR01 = objDefault.getDefault("WH_ADR01", _Entity.WH_ADR01);						//... 倉庫地址01
			_Entity.WH_ADR02 = objDefault.getDefault("WH_ADR02", _Entity.WH_ADR02);						//... 倉庫地址02
			_Entity.WH_ADR03 = objDefault.getDefault("WH_ADR03", _Entity.WH_ADR03);						//... 倉庫地址03
			_Entity.WH_ADR04 = objDefault.getDefault("WH_ADR04", _Entity.WH_ADR04);						//... 倉庫地址04
			_Entity.WH_CONT = objDefault.getDefault("WH_CONT", _Entity.WH_CONT);						//... 倉庫聯絡人
			_Entity.WH_TEL = objDefault.getDefault("WH_TEL", _Entity.WH_TEL);						//... 倉庫電話
			_Entity.WH_FAX = objDefault.getDefault("WH_FAX", _Entity.WH_FAX);						//... 倉庫傳真
			_Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);						//... 公司代碼
			_Entity.REGN_CODE = objDefault.getDefault("REGN_CODE", _Entity.REGN_CODE);						//... 地區代碼
			_Entity.WH_DUMY = objDefault.getDefault("WH_DUMY", _Entity.WH_DUMY);						//... 假倉庫
			_Entity.NET_ABLE = objDefault.getDefault("NET_ABLE", _Entity.NET_ABLE);						//... 淨需求
			_Entity.WH_COST = objDefault.getDefault("WH_COST", _Entity.WH_COST);						//... 成本歸屬
			_Entity.FREEZE_BIT = objDefault.getDefault("FREEZE_BIT", _Entity.FREEZE_BIT);						//... 凍結
			_Entity.ACC_CODE01 = objDefault.getDefault("ACC_CODE01", _Entity.ACC_CODE01);						//... 會計科目

			return _Entity;
		}
		/// <summary>
		/// Same pattern as the list Verify: a new list of the same instances, each passed through
		/// Default.
		/// </summary>
		public List<UID02105AE> Default(List<UID02105AE> _Entitys)
		{
			List<UID02105AE> _Entites = new List<UID02105AE>();
			foreach (UID02105AE _Entity in _Entitys)
			{
				_Entites.Add(Default(_Entity));
			}
			return _Entites;
		}
		/**
		 *
		 * 資料的查詢
		 */
		public UID02105AE Search(XEventArgs objEventArgs, UID02105AE _Entity)
		{
			if (!_DocsPermission.AccessRight("UID02105A", ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02105A", "NotAccessRight", ""));
				return _Entity;
			}

			ZZSQLStatement zzSQLStatement = new ZZSQLStatement();
			zzSQLStatement.Trans = this.Trans;																		//... Framework Transaction 元件
			zzSQLStatement.UID_CODE = "UID02105A";
			zzSQLStatement.ZZLiveBlock = this.ZZLiveBlock;																//... LIVE Session 元件
			// The SQL is limited to one row more than QR.Top reads below.
			zzSQLStatement.Restrict = objEventArgs.Top + 1;

			zzSQLStatement.Process("QID02105A");
			ZZQLite zzQLite = zzSQLStatement.oZZQLite;
			// The T1/V1 to T3/V3 pairs come from the caller's event data and are passed as given.
			zzQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
			zzQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
			zzQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
			zzQLite.Make();

			QueryRows QR = new QueryRows(Trans);
			QR.CommandText = zzQLite.SQLStatement;
			QR.Top = objEventArgs.Top;
			QR.Open();
			Wxf wxf = new Wxf();
			// Columns are declared in AttributeMappings order before any row is added, and row
			// values are later read by the same positions.
			wxf.XDeclareStart();
			foreach (AttributeMapping oAttributeMapping in zzQLite.AttributeMappings)
			{
				wxf.XDeclare(oAttributeMapping);
			}
			wxf.XDeclareFinal();

			ZZCOLUMN zzCOLUMN = new ZZCOLUMN();
			zzCOLUMN.Trans = this.Trans;

			string PK_DATA;
			while(!QR.EOF)
			{
				PK_DATA = "";
				wxf.AddNew();
				
				int iColumn = 0;
				foreach (AttributeMapping oAttributeMapping in zzQLite.AttributeMappings)
				{
					// Info: Column Attributes
					object oColumnValue = QR[iColumn];
					wxf[oAttributeMapping.Name] = oColumnValue;
					// Loads column metadata for each column on every row; PK_COLUMN_BIT then tells
					// whether this column is part of the key.
					zzCOLUMN.getDefault(oAttributeMapping.TableName, oAttributeMapping.ColumnName);
					if (zzCOLUMN.PK_COLUMN_BIT)
					{
						// 增加PK，區別用
						if (PK_DATA != "") { PK_DATA += "|"; }
						// Each key column adds Base64 of "name=value", and multiple key columns
						// are joined by "|". For example, a key column WH_CODE with value A01
						// encodes the text "WH_CODE=A01".
						PK_DATA += Ixlelin.Framework.Util.ZZGeneral.Base64Encoder(oAttributeMapping.ColumnName + "=" + oColumnValue);
					}
					iColumn++;
				}
				wxf.PK_DATA = PK_DATA;
				wxf.Update();
				
				QR.MoveNext();
			}
			QR.Close();
			_Entity.Wxf = wxf;
			return _Entity;
		}
		/**
		 *
		 * 模糊的查詢
		 */
		public UID02105AE Retrieves(XEventArgs objEventArgs, UID02105AE _Entity)
		{
            if (!_DocsPermission.AccessRight("UID02105A", ZZLOGON_ID, "ACCESS"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02105A", "NotAccessRight", ""));
				return _Entity;
			}

			List<UID02105AE> _Entites = new List<UID02105AE>();

			// Info: 轉換 super key
			CriteriaRetrieve objCriteriaRetrieve = new CriteriaRetrieve(typeof(Ixlelin.Entity.WHCDTBMEntity));							//... datatype is xwdeclares 
			objCriteriaRetrieve.Top = objEventArgs.Top;
			objCondition = objCriteriaRetrieve.NewCondition();					//... like is where.

			// 設定SQL查詢的語法。
			bool bAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
			switch (objEventArgs.UDEF_CODE)
			{
				case "FIRST":
					objCriteriaRetrieve.OrderBy("WH_CODE", bAsc);
					break;
				// Reverses the order, so the first row returned is the last record.
				case "LAST":
					objCriteriaRetrieve.OrderBy("WH_CODE", !bAsc);
					break;
				// P_DATA, when not empty, takes the place of WH_CODE as the position to move past.
				// For example, with ascending order and WH_CODE A01, the query asks for WH_CODE >
				// A01 sorted ascending, so the first row is the next key.
				case "NEXT":
					if (_Entity.P_DATA == "")
					{
						if (bAsc)
						{
							objCondition.GreaterThan("WH_CODE", _Entity.WH_CODE);
						}
						else
						{
							objCondition.LessThan("WH_CODE", _Entity.WH_CODE);
						}
					}
					else
					{
						if (bAsc)
						{
							objCondition.GreaterThan("WH_CODE", _Entity.P_DATA);
						}
						else
						{
							objCondition.LessThan("WH_CODE", _Entity.P_DATA);
						}
					}
					objCriteriaRetrieve.OrderBy("WH_CODE", bAsc);
					break;
				// Filters before the current key and reverses the order, so the first row is the
				// nearest preceding record rather than the very first one.
				case "PREV":
					if (bAsc)
					{
						objCondition.LessThan("WH_CODE", _Entity.WH_CODE);
					}
					else
					{
						objCondition.GreaterThan("WH_CODE", _Entity.WH_CODE);
					}
					objCriteriaRetrieve.OrderBy("WH_CODE", !bAsc);
					break;
				case "CANCEL":
					objCriteriaRetrieve.OrderBy("WH_CODE", bAsc);
					break;
				// Applies one Expression per listed column, all with the same LOOKUP_DATA. When
				// the event data has more than one entry, each expression goes into its own
				// sub-condition; otherwise it is added to the main condition.
				case "LOOKUP":
					Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
					Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
					string _COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
					string _COLUMN_DATA = objEventArgs.Data["LOOKUP_DATA"];
					// The appended ";" gives Split one trailing empty entry. For example,
					// "WH_CODE;WH_NAME01" becomes three items, the last one "". Split is run again
					// on each loop pass.
					_COLUMN_NAME += ";";
					for (int i = 0; i < _COLUMN_NAME.Split(';').Length; i++)
					{
						string _COLUMN = _COLUMN_NAME.Split(';')[i];
						if (objEventArgs.Data.Count > 1)
						{
							Condition _Condition = objCondition.NewCondition();
							_Condition.Expression(
								_COLUMN, _COLUMN_DATA
								);
						}
						else
						{
							objCondition.Expression(
								_COLUMN,
								_COLUMN_DATA
								);
						}
					}
					objCriteriaRetrieve.OrderBy("WH_CODE", bAsc);
					break;
				// An empty WH_CODE adds no key filter, so the first record in sort order is
				// returned. The default case below behaves the same way.
				case "ACTIVETAB":
					if (_Entity.WH_CODE != "")
					{
						objCondition.Equals("WH_CODE", _Entity.WH_CODE);
					}
					objCriteriaRetrieve.OrderBy("WH_CODE", bAsc);
					break;
				default:
					if (_Entity.WH_CODE != "")
					{
						objCondition.Equals("WH_CODE", _Entity.WH_CODE);
					}
					objCriteriaRetrieve.OrderBy("WH_CODE", bAsc);
					break;
			} //... end switch
			// The permission filter is applied after the switch in every mode, using the
			// TABLE_NAME current at this point.
			_DataPermission.AccessCondition(objCondition);			//... 讀取條件 - 資料權限

			List<Ixlelin.Entity.WHCDTBMEntity> retrieveEntitys = Trans.RetrieveEntitys<Ixlelin.Entity.WHCDTBMEntity>(objCriteriaRetrieve);
			Dot.StreamObject.ZZTrace.Debug(ZFILE_NAME, "...123456...[" + retrieveEntitys.Count);
			// Maps an empty result by action: NEXT gives DataEOF, PREV gives DataBOF, FIRST or
			// LAST gives DataBlank, LOOKUP adds nothing, ACTIVETAB returns at once, CANCEL is
			// marked Verified, and any other action returns the entity unchanged.
			if (retrieveEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
			{
				_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataEOF", "DataEOF"));
				return _Entity;
			}
			else if (retrieveEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
			{
				_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataBOF", "DataBOF"));
				return _Entity;
			}
			else if (retrieveEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
			{
				_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataBlank", "DataBlank"));
				return _Entity;
			}
			else if (retrieveEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
			{
			}
			else if (retrieveEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
			{
				return _Entity;
			}
			else if (retrieveEntitys.Count == 0)
			{
				if (objEventArgs.UDEF_CODE == "CANCEL") { _Entity.DATA_STATUS_CODE = "Verified"; }
			}
			else
			{
				// Copies the first matching row and its audit and security fields onto the entity,
				// and marks it Verified.
				Ixlelin.Entity.WHCDTBMEntity oWHCDTBMEntity = retrieveEntitys[0];
				Dot.StreamObject.ZZTrace.IXLELIN_DEBUG_LOG = true;
				_Entity.WH_CODE = oWHCDTBMEntity.WH_CODE;
				_Entity.WH_NAME01 = oWHCDTBMEntity.WH_NAME01;
				_Entity.WH_ADR01 = oWHCDTBMEntity.WH_ADR01;
				_Entity.WH_ADR02 = oWHCDTBMEntity.WH_ADR02;
				_Entity.WH_ADR03 = oWHCDTBMEntity.WH_ADR03;
				_Entity.WH_ADR04 = oWHCDTBMEntity.WH_ADR04;
				_Entity.WH_CONT = oWHCDTBMEntity.WH_CONT;
				_Entity.WH_TEL = oWHCDTBMEntity.WH_TEL;
				_Entity.WH_FAX = oWHCDTBMEntity.WH_FAX;
				_Entity.COMP_CODE = oWHCDTBMEntity.COMP_CODE;
				_Entity.REGN_CODE = oWHCDTBMEntity.REGN_CODE;
				_Entity.WH_DUMY = oWHCDTBMEntity.WH_DUMY;
				_Entity.NET_ABLE = oWHCDTBMEntity.NET_ABLE;
				_Entity.WH_COST = oWHCDTBMEntity.WH_COST;
				_Entity.FREEZE_BIT = oWHCDTBMEntity.FREEZE_BIT;
				_Entity.ACC_CODE01 = oWHCDTBMEntity.ACC_CODE01;
				
				_Entity.UZADD_DATE = _Convert.ToDateTimeString(oWHCDTBMEntity.ZADD_DATE);	//... 建立日期
				_Entity.UZADD_USER = oWHCDTBMEntity.ZADD_USER;						//... 建立者
				_Entity.UZCHG_DATE = _Convert.ToDateTimeString(oWHCDTBMEntity.ZCHG_DATE);	//... 修改日期
				_Entity.UZCHG_USER = oWHCDTBMEntity.ZCHG_USER;						//... 修改者
				_Entity.USECURITY_CODE1 = oWHCDTBMEntity.ZSECURITY_CODE1;			//... 資料設定 1
				_Entity.USECURITY_CODE2 = oWHCDTBMEntity.ZSECURITY_CODE2;			//... 資料設定 2
				_Entity.USECURITY_CODE3 = oWHCDTBMEntity.ZSECURITY_CODE3;			//... 資料設定 3
				_Entity.USECURITY_CODE4 = oWHCDTBMEntity.ZSECURITY_CODE4;			//... 資料設定 4
				_Entity.USECURITY_CODE5 = oWHCDTBMEntity.ZSECURITY_CODE5;			//... 資料設定 5
				_Entity.USECURITY_CODE6 = oWHCDTBMEntity.ZSECURITY_CODE6;			//... 資料設定 6
				
				_Entity.DATA_STATUS_CODE = "Verified";
			}
			return _Entity;
		}
		/**
		 *
		 * 資料的新增
		 */
		public UID02105AE AddNew(UID02105AE _Entity)
		{
			if (!_DocsPermission.AccessRight("UID02105A", ZZLOGON_ID, "ADDNEW"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02105A", "NotAddnewRight", ""));
				return _Entity;
			}
			_Entity.ATVT_CODE = "ADDNEW";

			_Entity = Verify(_Entity);
			if(_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			}

			Ixlelin.Entity.WHCDTBMEntity oWHCDTBMEntity = new Ixlelin.Entity.WHCDTBMEntity();
			ZZHDKeyLib zzHDKeyLib = new ZZHDKeyLib();
			zzHDKeyLib.Trans = this.Trans;								//... Framework Transaction 元件
			oWHCDTBMEntity.WH_CODE = _Entity.WH_CODE;						//... 倉庫代碼
			
			// Looks up the record by key on the entity object itself, with no permission filter.
			// Verified set to true means the key already exists.
			Trans.RetrieveEntity(oWHCDTBMEntity);
			if (oWHCDTBMEntity.Verified)
			{
				_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataExist", _Entity.WH_CODE));
				return _Entity;
			}

			oWHCDTBMEntity.ZADD_DATE = System.DateTime.Now;						//... 建立日期
			oWHCDTBMEntity.ZADD_USER = ZZLOGON_ID;							//... 建立者
			// Resets the table name, which Verify may have switched to a lookup table, and reloads
			// rights so ACCESS_AUTH reflects WHCDTBM.
			_DataPermission.TABLE_NAME = "WHCDTBM";									//... 表格名稱
			_DataPermission.DataAccessRight();

			oWHCDTBMEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");		//... 資料設定 1
			oWHCDTBMEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");		//... 資料設定 2
			oWHCDTBMEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");		//... 資料設定 3
			oWHCDTBMEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");		//... 資料設定 4
			oWHCDTBMEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");		//... 資料設定 5
			oWHCDTBMEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");		//... 資料設定 6
			oWHCDTBMEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");	//... 設定授權

			_Entity.UZADD_DATE = _Convert.ToDateTimeString(oWHCDTBMEntity.ZADD_DATE);
			_Entity.UZADD_USER = oWHCDTBMEntity.ZADD_USER;
			// ZCHG_DATE and ZCHG_USER are not set for a new record, so these return whatever the
			// new entity holds by default.
			_Entity.UZCHG_DATE = _Convert.ToDateTimeString(oWHCDTBMEntity.ZCHG_DATE);
			_Entity.UZCHG_USER = oWHCDTBMEntity.ZCHG_USER;
			_Entity.USECURITY_CODE1 = oWHCDTBMEntity.ZSECURITY_CODE1;
			_Entity.USECURITY_CODE2 = oWHCDTBMEntity.ZSECURITY_CODE2;
			_Entity.USECURITY_CODE3 = oWHCDTBMEntity.ZSECURITY_CODE3;
			_Entity.USECURITY_CODE4 = oWHCDTBMEntity.ZSECURITY_CODE4;
			_Entity.USECURITY_CODE5 = oWHCDTBMEntity.ZSECURITY_CODE5;
			_Entity.USECURITY_CODE6 = oWHCDTBMEntity.ZSECURITY_CODE6;
			
			oWHCDTBMEntity.WH_CODE = _Entity.WH_CODE;
			oWHCDTBMEntity.WH_NAME01 = _Entity.WH_NAME01;
			oWHCDTBMEntity.WH_ADR01 = _Entity.WH_ADR01;
			oWHCDTBMEntity.WH_ADR02 = _Entity.WH_ADR02;
			oWHCDTBMEntity.WH_ADR03 = _Entity.WH_ADR03;
			oWHCDTBMEntity.WH_ADR04 = _Entity.WH_ADR04;
			oWHCDTBMEntity.WH_CONT = _Entity.WH_CONT;
			oWHCDTBMEntity.WH_TEL = _Entity.WH_TEL;
			oWHCDTBMEntity.WH_FAX = _Entity.WH_FAX;
			oWHCDTBMEntity.COMP_CODE = _Entity.COMP_CODE;
			oWHCDTBMEntity.REGN_CODE = _Entity.REGN_CODE;
			oWHCDTBMEntity.WH_DUMY = _Entity.WH_DUMY;
			oWHCDTBMEntity.NET_ABLE = _Entity.NET_ABLE;
			oWHCDTBMEntity.WH_COST = _Entity.WH_COST;
			oWHCDTBMEntity.FREEZE_BIT = _Entity.FREEZE_BIT;
			oWHCDTBMEntity.ACC_CODE01 = _Entity.ACC_CODE01;
			
			// No error handling here: a failure during SaveChanges passes to the caller before the
			// entity is marked Verified.
			Trans.SaveChanges(oWHCDTBMEntity);
			_Entity.DATA_STATUS_CODE = "Verified";
			return _Entity;
		}
		/**
		 *
		 * 資料的修改
		 */
		public UID02105AE Update(UID02105AE _Entity)
		{
			if (!_DocsPermission.AccessRight("UID02105A", ZZLOGON_ID, "UPDATE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02105A", "NotUpdateRight", ""));
				return _Entity;
			}
			_Entity.ATVT_CODE = "UPDATE";
			
			// Info 檢查空値。
			if (_Entity.WH_CODE == "")
			{
				_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataMiss", ""));
			}

			_Entity = Verify(_Entity);
			if(_Entity.Exceptions.Count > 0)
			{
				return _Entity;
			}

			// Info 轉換 super key
			objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.WHCDTBMEntity));				//... datatype is xwdeclares 
			objCondition = objRetrieveEntity.NewCondition();			//... like is where.
			// Where條件
			objCondition.Equals("WH_CODE", _Entity.WH_CODE);		//... 倉庫代碼
			_DataPermission.TABLE_NAME = "WHCDTBM";									//... 表格名稱
			// Restricts the lookup to rows the user may modify, so a row the user cannot change
			// comes back as not found.
			_DataPermission.UpdateCondition(objCondition);				//... 修改條件 - 資料權限

			EntityObject objEntityObject;
			objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
			if (objEntityObject != null)
			{
				Ixlelin.Entity.WHCDTBMEntity oWHCDTBMEntity = (Ixlelin.Entity.WHCDTBMEntity)objEntityObject;
				
				if (oWHCDTBMEntity.Verified)
				{
					oWHCDTBMEntity.ZCHG_DATE = System.DateTime.Now;		//... 修改日期
					oWHCDTBMEntity.ZCHG_USER = ZZLOGON_ID;		//... 修改者

					oWHCDTBMEntity.WH_CODE = _Entity.WH_CODE;
					oWHCDTBMEntity.WH_NAME01 = _Entity.WH_NAME01;
					oWHCDTBMEntity.WH_ADR01 = _Entity.WH_ADR01;
					oWHCDTBMEntity.WH_ADR02 = _Entity.WH_ADR02;
					oWHCDTBMEntity.WH_ADR03 = _Entity.WH_ADR03;
					oWHCDTBMEntity.WH_ADR04 = _Entity.WH_ADR04;
					oWHCDTBMEntity.WH_CONT = _Entity.WH_CONT;
					oWHCDTBMEntity.WH_TEL = _Entity.WH_TEL;
					oWHCDTBMEntity.WH_FAX = _Entity.WH_FAX;
					oWHCDTBMEntity.COMP_CODE = _Entity.COMP_CODE;
					oWHCDTBMEntity.REGN_CODE = _Entity.REGN_CODE;
					oWHCDTBMEntity.WH_DUMY = _Entity.WH_DUMY;
					oWHCDTBMEntity.NET_ABLE = _Entity.NET_ABLE;
					oWHCDTBMEntity.WH_COST = _Entity.WH_COST;
					oWHCDTBMEntity.FREEZE_BIT = _Entity.FREEZE_BIT;
					oWHCDTBMEntity.ACC_CODE01 = _Entity.ACC_CODE01;
					
					// Saved before the audit fields are copied back, so the returned UZCHG_DATE
					// and UZCHG_USER show the new change stamp.
					Trans.SaveChanges(oWHCDTBMEntity);
					
					_Entity.UZADD_DATE = _Convert.ToDateTimeString(oWHCDTBMEntity.ZADD_DATE);	//... 建立日期
					_Entity.UZADD_USER = oWHCDTBMEntity.ZADD_USER;						//... 建立者
					_Entity.UZCHG_DATE = _Convert.ToDateTimeString(oWHCDTBMEntity.ZCHG_DATE);	//... 修改日期
					_Entity.UZCHG_USER = oWHCDTBMEntity.ZCHG_USER;						//... 修改者
					_Entity.USECURITY_CODE1 = oWHCDTBMEntity.ZSECURITY_CODE1;			//... 資料設定 1
					_Entity.USECURITY_CODE2 = oWHCDTBMEntity.ZSECURITY_CODE2;			//... 資料設定 2
					_Entity.USECURITY_CODE3 = oWHCDTBMEntity.ZSECURITY_CODE3;			//... 資料設定 3
					_Entity.USECURITY_CODE4 = oWHCDTBMEntity.ZSECURITY_CODE4;			//... 資料設定 4
					_Entity.USECURITY_CODE5 = oWHCDTBMEntity.ZSECURITY_CODE5;			//... 資料設定 5
					_Entity.USECURITY_CODE6 = oWHCDTBMEntity.ZSECURITY_CODE6;			//... 資料設定 6
					
					_Entity.DATA_STATUS_CODE = "Verified";
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataNotFd", ""));
				}
			}
			else
			{
				_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataNotFd", ""));
			}
			return _Entity;
		}
		/**
		 *
		 * 資料的刪除
		 */
		public UID02105AE Delete(UID02105AE _Entity)
		{
			if (!_DocsPermission.AccessRight("UID02105A", ZZLOGON_ID, "DELETE"))
			{
				_Entity.Exceptions.Add(new LogisticException("UID02105A", "NotDeleteRight", ""));
				return _Entity;
			}
			_Entity.ATVT_CODE = "DELETE";

			// Info 檢查空値。
			if (_Entity.WH_CODE == "")
			{
				_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataMiss", ""));
				return _Entity;
			}

			// Info 轉換 super key
			objRetrieveEntity = new CriteriaRetrieve(typeof(Ixlelin.Entity.WHCDTBMEntity));				//... datatype is xwdeclares 
			objCondition = objRetrieveEntity.NewCondition();			//... like is where.
			// Where條件
			objCondition.Equals("WH_CODE", _Entity.WH_CODE);		//... 倉庫代碼
			// TABLE_NAME is not set here, so the filter uses the name left by earlier calls on
			// this instance.
			_DataPermission.DeleteCondition(objCondition);				//... 刪除條件 - 資料權限

			EntityObject objEntityObject;
			objEntityObject = Trans.RetrieveEntity(objRetrieveEntity);
			if (objEntityObject != null)
			{
				if (objEntityObject.Verified)
				{
					Trans.DeleteEntity(objEntityObject);
				}
				else
				{
					_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataNotFd", ""));
					return _Entity;
				}
			}
			else
			{
				_Entity.Exceptions.Add(new LogisticException("WH_CODE", "DataNotFd", ""));
			}
			return _Entity;
		}
		/// <summary>
		/// Returns the entity as given; cMethod is not read.
		/// </summary>
		public UID02105AE UserDefine(XEventArgs cMethod, UID02105AE _Entity)
		{
			return _Entity;
		}
	}
}
