/*
 * Entity classes that map properties onto SQLite columns through AttributeMapping, one class per
 * table: WHCDTBM with its full set of columns, and ZNCOMPTM, REGNCDM and ACCDTBM with a single
 * code column each. Each property is a plain get/set over a private field that starts blank, so a
 * new entity reads "", false, DateTime.MinValue or 0 until it is filled. StreamContext, as shown
 * in this document, finds the columns by reflection over these attributes, so the TableName and
 * ColumnName strings decide which column is read or written, not the property names. It takes the
 * table from the first mapped property. It sets the inherited Verified flag when a row fills the
 * entity, and reads that flag to choose UPDATE over INSERT.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	/// <summary>
	/// WHCDTBM(倉庫ﾏｽﾀ)
	/// </summary>
	public class WHCDTBMEntity : EntityObject
	{
		/// <summary>
		/// 倉庫ｺｰﾄﾞ
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "WH_CODE")]
		public string WH_CODE
		{
			// Nothing here marks which columns form the key. StreamContext, as shown, looks up
			// each column's PK_COLUMN_BIT in ZZCOLUMN to build the WHERE clause for reading,
			// updating or deleting by key.
			get { return _WH_CODE; }
			set { this._WH_CODE = value; }
		}

		/// <summary>
		/// The setter stores null if it is given null. StreamContext, as shown, reads a NULL column
		/// back as "", so "" is the value that means no code.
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
			// WH_ADR01 to WH_ADR04 are four separate columns, and nothing in this class joins or
			// checks them together.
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
			// This carries the same column name as ZNCOMPTMEntity.COMP_CODE, which is the only
			// column that entity maps.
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
			// As a bool, this goes to SQLite as 1 or 0, and is read back as true for any non-zero
			// integer and false for NULL. For example, a stored 2 reads as true and is saved back
			// as 1.
			get { return _WH_DUMY; }
			set { this._WH_DUMY = value; }
		}

		/// <summary>
		/// False is also what a NULL column reads as, so a new entity and a NULL row look the same
		/// here.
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
		/// 仕訳登録コード
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ACC_CODE01")]
		public string ACC_CODE01
		{
			// The column is ACC_CODE01 here but ACC_CODE in ACCDTBMEntity, so the two do not share
			// a column name.
			get { return _ACC_CODE01; }
			set { this._ACC_CODE01 = value; }
		}

		private string _ACC_CODE01 = "";

		/// <summary>
		/// 登録日付
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ZADD_DATE")]
		public System.DateTime ZADD_DATE
		{
			// StreamContext, as shown, writes DateTime.MinValue as NULL and any other value as
			// text in the form yyyy-MM-dd HH:mm:ss, then parses it back. A value holding 750 ms
			// therefore comes back cut to the whole second.
			get { return _ZADD_DATE; }
			set { this._ZADD_DATE = value; }
		}

		/// <summary>
		/// MinValue stands for no date. It is what a new entity holds, and what a NULL column reads
		/// as.
		/// </summary>
		private System.DateTime _ZADD_DATE = System.DateTime.MinValue;

		/// <summary>
		/// 登録ユーザ
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ZADD_USER")]
		public string ZADD_USER
		{
			get { return _ZADD_USER; }
			set { this._ZADD_USER = value; }
		}

		private string _ZADD_USER = "";

		/// <summary>
		/// 変更日付
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ZCHG_DATE")]
		public System.DateTime ZCHG_DATE
		{
			// Nothing in this class sets ZADD_DATE or ZCHG_DATE; they change only when a caller
			// assigns them.
			get { return _ZCHG_DATE; }
			set { this._ZCHG_DATE = value; }
		}

		private System.DateTime _ZCHG_DATE = System.DateTime.MinValue;

		/// <summary>
		/// 変更ユーザ
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ZCHG_USER")]
		public string ZCHG_USER
		{
			get { return _ZCHG_USER; }
			set { this._ZCHG_USER = value; }
		}

		private string _ZCHG_USER = "";

		/// <summary>
		/// 資料設定 1
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ZSECURITY_CODE1")]
		public string ZSECURITY_CODE1
		{
			// ZZDataPermission.AccessCondition, as shown, compares ZSECURITY_CODE1 to
			// ZSECURITY_CODE6 with the user's SECURITY_CODE1 to 6 in ZZDATAAUTH, adding one
			// equality for each code that is not blank. So a row whose code here is "" is hidden
			// from a user whose matching code is set.
			get { return _ZSECURITY_CODE1; }
			set { this._ZSECURITY_CODE1 = value; }
		}

		private string _ZSECURITY_CODE1 = "";

		/// <summary>
		/// 資料設定 2
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ZSECURITY_CODE2")]
		public string ZSECURITY_CODE2
		{
			get { return _ZSECURITY_CODE2; }
			set { this._ZSECURITY_CODE2 = value; }
		}

		private string _ZSECURITY_CODE2 = "";

		/// <summary>
		/// 資料設定 3
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ZSECURITY_CODE3")]
		public string ZSECURITY_CODE3
		{
			get { return _ZSECURITY_CODE3; }
			set { this._ZSECURITY_CODE3 = value; }
		}

		private string _ZSECURITY_CODE3 = "";

		/// <summary>
		/// 資料設定 4
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ZSECURITY_CODE4")]
		public string ZSECURITY_CODE4
		{
			get { return _ZSECURITY_CODE4; }
			set { this._ZSECURITY_CODE4 = value; }
		}

		private string _ZSECURITY_CODE4 = "";

		/// <summary>
		/// 資料設定 5
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ZSECURITY_CODE5")]
		public string ZSECURITY_CODE5
		{
			get { return _ZSECURITY_CODE5; }
			set { this._ZSECURITY_CODE5 = value; }
		}

		private string _ZSECURITY_CODE5 = "";

		/// <summary>
		/// 資料設定 6
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ZSECURITY_CODE6")]
		public string ZSECURITY_CODE6
		{
			get { return _ZSECURITY_CODE6; }
			set { this._ZSECURITY_CODE6 = value; }
		}

		private string _ZSECURITY_CODE6 = "";

		/// <summary>
		/// 設定授權
		/// </summary>
		[AttributeMapping(TableName = "WHCDTBM", ColumnName = "ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT
		{
			// For a NULL column, Fill, as shown, gives 0 through
			// Activator.CreateInstance(typeof(int)), the same as the field's default. A stored
			// integer beyond int's range makes Convert.ChangeType throw OverflowException.
			get { return _ZSECURITY_RIGHT; }
			set { this._ZSECURITY_RIGHT = value; }
		}

		private int _ZSECURITY_RIGHT = 0;
	}

	/// <summary>
	/// ZNCOMPTM
	/// </summary>
	public class ZNCOMPTMEntity : EntityObject
	{
		/// <summary>
		/// 担当企業ｺｰﾄﾞ
		/// </summary>
		[AttributeMapping(TableName = "ZNCOMPTM", ColumnName = "COMP_CODE")]
		public string COMP_CODE
		{
			// This is the only column ZNCOMPTMEntity maps, so with StreamContext as shown it is
			// the only one read, and an insert writes this column alone.
			get { return _COMP_CODE; }
			set { this._COMP_CODE = value; }
		}

		private string _COMP_CODE = "";
	}

	/// <summary>
	/// REGNCDM
	/// </summary>
	public class REGNCDMEntity : EntityObject
	{
		/// <summary>
		/// 管轄支店ｺｰﾄﾞ
		/// </summary>
		[AttributeMapping(TableName = "REGNCDM", ColumnName = "REGN_CODE")]
		public string REGN_CODE
		{
			// This is REGNCDM's only mapped column, and it shares its name with
			// WHCDTBMEntity.REGN_CODE.
			get { return _REGN_CODE; }
			set { this._REGN_CODE = value; }
		}

		private string _REGN_CODE = "";
	}

	/// <summary>
	/// ACCDTBM
	/// </summary>
	public class ACCDTBMEntity : EntityObject
	{
		/// <summary>
		/// 仕訳登録コード
		/// </summary>
		[AttributeMapping(TableName = "ACCDTBM", ColumnName = "ACC_CODE")]
		public string ACC_CODE
		{
			// This is ACCDTBM's only mapped column. It starts as "" like the other string fields,
			// and NULL reads back as "".
			get { return _ACC_CODE; }
			set { this._ACC_CODE = value; }
		}

		private string _ACC_CODE = "";
	}
}
