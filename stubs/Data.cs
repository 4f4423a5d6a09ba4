// Stand-in for the framework's query services (Ixlelin.Framework.Data, .XF, .View.Binding and
// .View.Invoke): stored list queries (ZZUSQL), their filters, rows and column data (ZZCOLUMN).
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.Data
{
	/// <summary>
	/// A statement's text with the values that go with its parameters @p0, @p1, ...
	/// </summary>
	public class ZZSQLCommand
	{
		public string Text = "";
		public List<object> Values = new List<object>();
	}

	public class QueryRows
	{
		private StreamContext _Trans;
		private List<object[]> _Rows = new List<object[]>();
		private int _Index = 0;
		public ZZSQLCommand CommandText = new ZZSQLCommand();
		public int Top = 0;

		public QueryRows(StreamContext Trans)
		{
			_Trans = Trans;
		}

		public void Open()
		{
			List<object> aValues = new List<object>(CommandText.Values);
			string cLimit = "";
			if (Top > 0)
			{
				aValues.Add(Top);
				cLimit = " LIMIT @p" + (aValues.Count - 1);
			}
			_Rows = _Trans.Query(CommandText.Text + cLimit, aValues.ToArray());
			_Index = 0;
		}

		public bool EOF
		{
			get { return _Index >= _Rows.Count; }
		}

		public object this[int iColumn]
		{
			get { return _Rows[_Index][iColumn]; }
		}

		public void MoveNext()
		{
			_Index++;
		}

		public void Close()
		{
			_Rows = new List<object[]>();
		}
	}
}

namespace Ixlelin.Framework.XF
{
	using Ixlelin.Framework.Data;
	using Ixlelin.Framework.Business;

	/// <summary>
	/// Loads a stored list query: its columns from ZZUSQL, in ORDINAL order, read for the user that
	/// ZZLiveBlock signs in: no rows without the ACCESS right on UID_CODE, else only the rows within
	/// the user's data authority on each table.
	/// </summary>
	public class ZZSQLStatement
	{
		public StreamContext Trans;
		public string UID_CODE = "";
		public string ZZLiveBlock = "";
		public int Restrict = 0;
		public ZZQLite oZZQLite = new ZZQLite();

		public void Process(string cUSQL_CODE)
		{
			oZZQLite = new ZZQLite();
			foreach (VContexts oRow in Trans.Select("SELECT NAME, TABLE_NAME, COLUMN_NAME FROM ZZUSQL WHERE USQL_CODE = @p0 ORDER BY ORDINAL", cUSQL_CODE))
			{
				AttributeMapping oAttributeMapping = new AttributeMapping();
				oAttributeMapping.Name = oRow["NAME"];
				oAttributeMapping.TableName = oRow["TABLE_NAME"];
				oAttributeMapping.ColumnName = oRow["COLUMN_NAME"];
				oZZQLite.AttributeMappings.Add(oAttributeMapping);
			}
			string cLOGON_ID = XLiveManagement.getInstance()[ZZLiveBlock].getValue("LOGON_ID");
			ZZDocsPermission oDocsPermission = new ZZDocsPermission();
			oDocsPermission.ZZLiveBlock = ZZLiveBlock;
			oDocsPermission.Trans = Trans;
			oZZQLite.NoRows = !oDocsPermission.AccessRight(UID_CODE, cLOGON_ID, "ACCESS");
			foreach (AttributeMapping oAttributeMapping in oZZQLite.AttributeMappings)
			{
				if (!oZZQLite.Access.ContainsKey(oAttributeMapping.TableName))
				{
					ZZDataPermission oDataPermission = new ZZDataPermission();
					oDataPermission.ZZLiveBlock = ZZLiveBlock;
					oDataPermission.Trans = Trans;
					oDataPermission.TABLE_NAME = oAttributeMapping.TableName;
					oDataPermission.ZZLOGON_ID = cLOGON_ID;
					oZZQLite.Access[oAttributeMapping.TableName] = new Condition();
					oDataPermission.AccessCondition(oZZQLite.Access[oAttributeMapping.TableName]);
				}
			}
		}
	}

	public class ZZQLite
	{
		public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
		public ZZSQLCommand SQLStatement = new ZZSQLCommand();
		private CriteriaRetrieve _Criteria = new CriteriaRetrieve(null);
		internal bool NoRows = false;
		internal Dictionary<string, Condition> Access = new Dictionary<string, Condition>();

		/// <summary>
		/// Kind "" filters one column, "ZZLOOKUP_ANY_COLUMN" any of the ';'-separated columns, to rows
		/// that contain the text. A blank text adds nothing.
		/// </summary>
		public void AddXWhereClause(string cKind, string cColumns, string cText)
		{
			if (cText == "")
			{
				return;
			}
			Condition oCondition = _Criteria.NewCondition();
			if (cKind == "ZZLOOKUP_ANY_COLUMN")
			{
				foreach (string cColumn in cColumns.Split(';'))
				{
					oCondition.NewCondition().Expression(cColumn, cText);
				}
			}
			else
			{
				oCondition.Expression(cColumns, cText);
			}
		}

		public void Make()
		{
			List<string> aColumns = new List<string>();
			List<string> aTables = new List<string>();
			foreach (AttributeMapping oAttributeMapping in AttributeMappings)
			{
				aColumns.Add(oAttributeMapping.TableName + "." + oAttributeMapping.ColumnName);
				if (!aTables.Contains(oAttributeMapping.TableName))
				{
					aTables.Add(oAttributeMapping.TableName);
				}
			}
			SQLStatement = new ZZSQLCommand();
			List<string> aAccess = new List<string>();
			if (NoRows)
			{
				aAccess.Add("0");
			}
			// Each table's own rows within the authority, so that its columns need no table name.
			foreach (KeyValuePair<string, Condition> oAccess in Access)
			{
				string cCondition = oAccess.Value.ToSql(SQLStatement.Values);
				if (cCondition != "")
				{
					aAccess.Add(StreamContext.Column(oAccess.Key) + ".rowid IN (SELECT rowid FROM " + StreamContext.Column(oAccess.Key) + " WHERE " + cCondition + ")");
				}
			}
			string cWhere = _Criteria.Where(SQLStatement.Values);
			if (aAccess.Count > 0)
			{
				cWhere += (cWhere == "" ? " WHERE " : " AND ") + string.Join(" AND ", aAccess);
			}
			SQLStatement.Text = "SELECT " + string.Join(", ", aColumns.ConvertAll(StreamContext.Column)) + " FROM " + string.Join(", ", aTables.ConvertAll(StreamContext.Column)) + cWhere + " ORDER BY 1";
		}
	}
}

namespace Ixlelin.Framework.View.Binding
{
	public class ZZCOLUMN
	{
		public StreamContext Trans;
		public bool PK_COLUMN_BIT = false;

		/// <summary>
		/// Reads the column's data from ZZCOLUMN.
		/// </summary>
		public void getDefault(string cTable, string cColumn)
		{
			PK_COLUMN_BIT = Trans.Query("SELECT 1 FROM ZZCOLUMN WHERE TABLE_NAME = @p0 AND COLUMN_NAME = @p1 AND PK_COLUMN_BIT = 1", cTable, cColumn).Count > 0;
		}
	}
}

namespace Ixlelin.Framework.View.Invoke
{
	public class ZZHDKeyLib
	{
		public StreamContext Trans;
	}
}
