// Stand-in for the framework's data layer (Dot.StreamObject): entities mapped by AttributeMapping
// onto a SQLite database through Mono.Data.Sqlite. Every value goes to SQLite as a parameter; names
// of tables and columns are checked to be plain identifiers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Ixlelin.Framework;
using Ixlelin.Framework.View.Binding;

namespace Dot.StreamObject
{
	[AttributeUsage(AttributeTargets.Property)]
	public class AttributeMapping : Attribute
	{
		public string Name = "";
		public string TableName = "";
		public string ColumnName = "";
	}

	public class EntityObject
	{
		public bool Verified = false;
	}

	public class LogisticException : Exception
	{
		public string Name;
		public string Logistic;
		public string Refx;

		public LogisticException(string cName, string cLogistic, string cRefx) : base(cLogistic)
		{
			Name = cName;
			Logistic = cLogistic;
			Refx = cRefx;
		}
	}

	public static class ZZTrace
	{
		public static bool IXLELIN_DEBUG_LOG = false;

		public static void Debug(string cFile, string cText)
		{
			if (IXLELIN_DEBUG_LOG)
			{
				Console.Error.WriteLine(DateTime.Now.ToString("s") + " DEBUG " + cFile + " " + cText);
			}
		}

		public static void Error(string cFile, object oError)
		{
			Console.Error.WriteLine(DateTime.Now.ToString("s") + " ERROR " + cFile + " " + oError);
		}
	}

	public class Condition
	{
		private List<KeyValuePair<string, object>> _Terms = new List<KeyValuePair<string, object>>();
		private List<Condition> _Children = new List<Condition>();

		public void Equals(string cColumn, string cValue)
		{
			_Terms.Add(new KeyValuePair<string, object>(StreamContext.Column(cColumn) + " = {0}", cValue));
		}

		public void GreaterThan(string cColumn, string cValue)
		{
			_Terms.Add(new KeyValuePair<string, object>(StreamContext.Column(cColumn) + " > {0}", cValue));
		}

		public void LessThan(string cColumn, string cValue)
		{
			_Terms.Add(new KeyValuePair<string, object>(StreamContext.Column(cColumn) + " < {0}", cValue));
		}

		/// <summary>
		/// Rows whose column contains the text, ignoring case. A blank column adds nothing.
		/// </summary>
		public void Expression(string cColumn, string cText)
		{
			if (cColumn.Trim() == "")
			{
				return;
			}
			string cLike = "%" + cText.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_") + "%";
			_Terms.Add(new KeyValuePair<string, object>(StreamContext.Column(cColumn) + " LIKE {0} ESCAPE '\\'", cLike));
		}

		/// <summary>
		/// The children of one condition are alternatives to each other, ANDed with its own terms.
		/// </summary>
		public Condition NewCondition()
		{
			Condition oCondition = new Condition();
			_Children.Add(oCondition);
			return oCondition;
		}

		internal string ToSql(List<object> aValues)
		{
			List<string> aParts = new List<string>();
			foreach (KeyValuePair<string, object> oTerm in _Terms)
			{
				aValues.Add(oTerm.Value);
				aParts.Add(string.Format(oTerm.Key, "@p" + (aValues.Count - 1)));
			}
			List<string> aAlternatives = new List<string>();
			foreach (Condition oChild in _Children)
			{
				string cChild = oChild.ToSql(aValues);
				if (cChild != "")
				{
					aAlternatives.Add(cChild);
				}
			}
			if (aAlternatives.Count > 0)
			{
				aParts.Add("(" + string.Join(" OR ", aAlternatives) + ")");
			}
			return aParts.Count == 0 ? "" : "(" + string.Join(" AND ", aParts) + ")";
		}
	}

	public class CriteriaRetrieve
	{
		public int Top = 0;
		internal Type EntityType;
		private List<Condition> _Conditions = new List<Condition>();
		private string _OrderBy = "";

		public CriteriaRetrieve(Type objType)
		{
			EntityType = objType;
		}

		public Condition NewCondition()
		{
			Condition oCondition = new Condition();
			_Conditions.Add(oCondition);
			return oCondition;
		}

		public void OrderBy(string cColumn, bool bAsc)
		{
			_OrderBy += (_OrderBy == "" ? " ORDER BY " : ", ") + StreamContext.Column(cColumn) + (bAsc ? " ASC" : " DESC");
		}

		internal string Where(List<object> aValues)
		{
			List<string> aParts = new List<string>();
			foreach (Condition oCondition in _Conditions)
			{
				string cPart = oCondition.ToSql(aValues);
				if (cPart != "")
				{
					aParts.Add(cPart);
				}
			}
			return aParts.Count == 0 ? "" : " WHERE " + string.Join(" AND ", aParts);
		}

		internal string Tail(List<object> aValues)
		{
			if (Top <= 0)
			{
				return _OrderBy;
			}
			aValues.Add(Top);
			return _OrderBy + " LIMIT @p" + (aValues.Count - 1);
		}
	}

	/// <summary>
	/// One connection to the SQLite file that DbName names. Writeable = true opens it and begins a
	/// transaction; otherwise each statement opens and closes a connection of its own.
	/// </summary>
	public class StreamContext
	{
		private static Regex _Identifier = new Regex(@"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$");
		private string _DbName;
		private SqliteConnection _Connection;
		private SqliteTransaction _Transaction;

		public StreamContext(string DbName)
		{
			_DbName = DbName;
		}

		public bool Writeable
		{
			get { return _Transaction != null; }
			set
			{
				if (value && _Transaction == null)
				{
					if (_Connection == null)
					{
						_Connection = new SqliteConnection("Data Source=" + _DbName + ";Version=3;");
						_Connection.Open();
					}
					_Transaction = _Connection.BeginTransaction();
				}
			}
		}

		public void Commit()
		{
			_Transaction.Commit();
			_Transaction = null;
		}

		public void RollBack()
		{
			if (_Transaction != null)
			{
				_Transaction.Rollback();
				_Transaction = null;
			}
		}

		public void Close()
		{
			RollBack();
			if (_Connection != null)
			{
				_Connection.Dispose();
				_Connection = null;
			}
		}

		internal static string Column(string cName)
		{
			cName = cName.Trim();
			if (!_Identifier.IsMatch(cName))
			{
				throw new ArgumentException("Not a column name: " + cName);
			}
			return cName;
		}

		private T Run<T>(string cSQL, object[] aValues, Func<SqliteCommand, T> fRun)
		{
			SqliteConnection oConnection = _Connection ?? new SqliteConnection("Data Source=" + _DbName + ";Version=3;");
			try
			{
				if (_Connection == null)
				{
					oConnection.Open();
				}
				using (SqliteCommand oCommand = oConnection.CreateCommand())
				{
					oCommand.CommandText = cSQL;
					oCommand.Transaction = _Transaction;
					for (int i = 0; i < aValues.Length; i++)
					{
						object oValue = aValues[i];
						if (oValue is bool)
						{
							oValue = (bool)oValue ? 1 : 0;
						}
						else if (oValue is DateTime)
						{
							oValue = (DateTime)oValue == DateTime.MinValue ? (object)DBNull.Value : ((DateTime)oValue).ToString("yyyy-MM-dd HH:mm:ss");
						}
						oCommand.Parameters.AddWithValue("@p" + i, oValue);
					}
					return fRun(oCommand);
				}
			}
			finally
			{
				if (oConnection != _Connection)
				{
					oConnection.Dispose();
				}
			}
		}

		internal int Execute(string cSQL, params object[] aValues)
		{
			return Run(cSQL, aValues, oCommand => oCommand.ExecuteNonQuery());
		}

		internal List<object[]> Query(string cSQL, params object[] aValues)
		{
			return Run(cSQL, aValues, oCommand =>
			{
				List<object[]> aRows = new List<object[]>();
				using (SqliteDataReader oReader = oCommand.ExecuteReader())
				{
					while (oReader.Read())
					{
						object[] aRow = new object[oReader.FieldCount];
						oReader.GetValues(aRow);
						aRows.Add(aRow);
					}
				}
				return aRows;
			});
		}

		internal List<VContexts> Select(string cSQL, params object[] aValues)
		{
			return Run(cSQL, aValues, oCommand =>
			{
				List<VContexts> aRows = new List<VContexts>();
				using (SqliteDataReader oReader = oCommand.ExecuteReader())
				{
					while (oReader.Read())
					{
						VContexts oRow = new VContexts();
						for (int i = 0; i < oReader.FieldCount; i++)
						{
							oRow[oReader.GetName(i)] = Convert.ToString(oReader.GetValue(i), CultureInfo.InvariantCulture);
						}
						aRows.Add(oRow);
					}
				}
				return aRows;
			});
		}

		private static List<KeyValuePair<PropertyInfo, AttributeMapping>> Mappings(Type objType)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> aMappings = new List<KeyValuePair<PropertyInfo, AttributeMapping>>();
			foreach (PropertyInfo oProperty in objType.GetProperties())
			{
				AttributeMapping oMapping = (AttributeMapping)Attribute.GetCustomAttribute(oProperty, typeof(AttributeMapping));
				if (oMapping != null)
				{
					aMappings.Add(new KeyValuePair<PropertyInfo, AttributeMapping>(oProperty, oMapping));
				}
			}
			return aMappings;
		}

		private string Columns(List<KeyValuePair<PropertyInfo, AttributeMapping>> aMappings)
		{
			List<string> aColumns = new List<string>();
			foreach (KeyValuePair<PropertyInfo, AttributeMapping> oMapping in aMappings)
			{
				aColumns.Add(Column(oMapping.Value.ColumnName));
			}
			return string.Join(", ", aColumns);
		}

		private static void Fill(EntityObject objEntity, List<KeyValuePair<PropertyInfo, AttributeMapping>> aMappings, object[] aRow)
		{
			for (int i = 0; i < aMappings.Count; i++)
			{
				PropertyInfo oProperty = aMappings[i].Key;
				object oValue = aRow[i];
				if (oProperty.PropertyType == typeof(bool))
				{
					oValue = oValue != DBNull.Value && Convert.ToInt64(oValue) != 0;
				}
				else if (oProperty.PropertyType == typeof(DateTime))
				{
					oValue = oValue == DBNull.Value ? DateTime.MinValue : DateTime.Parse(Convert.ToString(oValue), CultureInfo.InvariantCulture);
				}
				else if (oValue == DBNull.Value)
				{
					oValue = oProperty.PropertyType == typeof(string) ? "" : Activator.CreateInstance(oProperty.PropertyType);
				}
				oProperty.SetValue(objEntity, Convert.ChangeType(oValue, oProperty.PropertyType, CultureInfo.InvariantCulture));
			}
			objEntity.Verified = true;
		}

		/// <summary>
		/// The key columns of the entity's table, from the column data in ZZCOLUMN, as a WHERE clause.
		/// </summary>
		private string KeyWhere(EntityObject objEntity, List<KeyValuePair<PropertyInfo, AttributeMapping>> aMappings, List<object> aValues)
		{
			List<string> aKeys = new List<string>();
			ZZCOLUMN zzCOLUMN = new ZZCOLUMN();
			zzCOLUMN.Trans = this;
			foreach (KeyValuePair<PropertyInfo, AttributeMapping> oMapping in aMappings)
			{
				zzCOLUMN.getDefault(oMapping.Value.TableName, oMapping.Value.ColumnName);
				if (zzCOLUMN.PK_COLUMN_BIT)
				{
					aValues.Add(oMapping.Key.GetValue(objEntity));
					aKeys.Add(Column(oMapping.Value.ColumnName) + " = @p" + (aValues.Count - 1));
				}
			}
			return " WHERE " + string.Join(" AND ", aKeys);
		}

		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> aMappings = Mappings(objCriteria.EntityType);
			List<object> aValues = new List<object>();
			string cSQL = "SELECT " + Columns(aMappings) + " FROM " + Column(aMappings[0].Value.TableName) + objCriteria.Where(aValues) + objCriteria.Tail(aValues);
			List<EntityObject> aEntitys = new List<EntityObject>();
			foreach (object[] aRow in Query(cSQL, aValues.ToArray()))
			{
				EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
				Fill(objEntity, aMappings, aRow);
				aEntitys.Add(objEntity);
			}
			return aEntitys;
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
		{
			return RetrieveEntitys(objCriteria).ConvertAll(objEntity => (T)objEntity);
		}

		public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
		{
			List<EntityObject> aEntitys = RetrieveEntitys(objCriteria);
			return aEntitys.Count == 0 ? null : aEntitys[0];
		}

		/// <summary>
		/// Reads the entity by its key, fills it and sets Verified when found.
		/// </summary>
		public void RetrieveEntity(EntityObject objEntity)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> aMappings = Mappings(objEntity.GetType());
			List<object> aValues = new List<object>();
			string cSQL = "SELECT " + Columns(aMappings) + " FROM " + Column(aMappings[0].Value.TableName) + KeyWhere(objEntity, aMappings, aValues);
			List<object[]> aRows = Query(cSQL, aValues.ToArray());
			if (aRows.Count > 0)
			{
				Fill(objEntity, aMappings, aRows[0]);
			}
		}

		/// <summary>
		/// Inserts an entity that was not found, or updates a Verified one by its key.
		/// </summary>
		public void SaveChanges(EntityObject objEntity)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> aMappings = Mappings(objEntity.GetType());
			List<object> aValues = new List<object>();
			List<string> aColumns = new List<string>();
			foreach (KeyValuePair<PropertyInfo, AttributeMapping> oMapping in aMappings)
			{
				aValues.Add(oMapping.Key.GetValue(objEntity));
				aColumns.Add(Column(oMapping.Value.ColumnName) + " = @p" + (aValues.Count - 1));
			}
			string cTable = Column(aMappings[0].Value.TableName);
			if (objEntity.Verified)
			{
				Execute("UPDATE " + cTable + " SET " + string.Join(", ", aColumns) + KeyWhere(objEntity, aMappings, aValues), aValues.ToArray());
			}
			else
			{
				Execute("INSERT INTO " + cTable + " (" + Columns(aMappings) + ") VALUES (" + string.Join(", ", aColumns.ConvertAll(c => c.Substring(c.IndexOf('@')))) + ")", aValues.ToArray());
				objEntity.Verified = true;
			}
		}

		public void DeleteEntity(EntityObject objEntity)
		{
			List<KeyValuePair<PropertyInfo, AttributeMapping>> aMappings = Mappings(objEntity.GetType());
			List<object> aValues = new List<object>();
			Execute("DELETE FROM " + Column(aMappings[0].Value.TableName) + KeyWhere(objEntity, aMappings, aValues), aValues.ToArray());
		}
	}
}
