using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UID02105A.Tests
{
	/// <summary>
	/// A fresh database for one test, and the screen served as the example serves it. User U1 signs
	/// in with live block LB1, holds every right and data authority SECURITY_CODE1 = S1 on WHCDTBM.
	/// W01..W03 are within that authority, W99 is not.
	/// </summary>
	public class Screen
	{
		public string Db = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");

		public Screen()
		{
			Environment.SetEnvironmentVariable("ZZ_DBNAME", Db);
			Example.Program.CreateDatabase(Db);
			Exec(@"INSERT INTO ZZLIVE VALUES ('LB1', 'U1', '');
				INSERT INTO ZZDOCSRIGHT SELECT 'UID02105A', 'U1', RIGHT_CODE FROM (SELECT 'ACCESS' AS RIGHT_CODE UNION SELECT 'ADDNEW' UNION SELECT 'UPDATE' UNION SELECT 'DELETE' UNION SELECT 'SECURITY_CODE');
				INSERT INTO ZZDATAAUTH (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('U1', 'WHCDTBM', 'S1', 50);
				INSERT INTO ZNCOMPTM VALUES ('C01'); INSERT INTO REGNCDM VALUES ('R01'); INSERT INTO ACCDTBM VALUES ('A01');
				INSERT INTO WHCDTBM (WH_CODE, WH_NAME01, WH_TEL, ZSECURITY_CODE1) VALUES ('W01', 'North', '111', 'S1'), ('W02', 'South Dock', '222', 'S1'), ('W03', 'East', '333', 'S1'), ('W99', 'South Secret', '292', 'S2');");
		}

		public void Exec(string cSQL)
		{
			using (SqliteConnection oConnection = new SqliteConnection("Data Source=" + Db + ";Version=3;"))
			{
				oConnection.Open();
				SqliteCommand oCommand = oConnection.CreateCommand();
				oCommand.CommandText = cSQL;
				oCommand.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The first row of a query, its values as text; null when there is none.
		/// </summary>
		public string[] Row(string cSQL)
		{
			using (SqliteConnection oConnection = new SqliteConnection("Data Source=" + Db + ";Version=3;"))
			{
				oConnection.Open();
				SqliteCommand oCommand = oConnection.CreateCommand();
				oCommand.CommandText = cSQL;
				using (SqliteDataReader oReader = oCommand.ExecuteReader())
				{
					return oReader.Read() ? Enumerable.Range(0, oReader.FieldCount).Select(i => Convert.ToString(oReader.GetValue(i))).ToArray() : null;
				}
			}
		}

		/// <summary>
		/// A request with the given fields, as name, value pairs.
		/// </summary>
		public string Request(params string[] aFields)
		{
			List<string> aQuery = new List<string>();
			for (int i = 0; i < aFields.Length; i += 2)
			{
				aQuery.Add(HttpUtility.UrlEncode(aFields[i]) + "=" + HttpUtility.UrlEncode(aFields[i + 1]));
			}
			return Example.Program.Serve(string.Join("&", aQuery));
		}

		/// <summary>
		/// The warehouse codes that the list shows.
		/// </summary>
		public static string[] ListedCodes(string cPage)
		{
			return Regex.Matches(cPage, "<tr id=\"Wxf_row\\d+\"[^>]*><td>(\\w+)</td>").Cast<Match>().Select(oRow => oRow.Groups[1].Value).ToArray();
		}

		public string Open(params string[] aFields)
		{
			return Request(new[] { "ZZLiveBlock", "LB1" }.Concat(aFields).ToArray());
		}

		/// <summary>
		/// What a browser posts from the page: its fields, the ticked boxes and the selected options.
		/// </summary>
		public static Dictionary<string, string> Fields(string cPage)
		{
			Dictionary<string, string> aFields = new Dictionary<string, string>();
			foreach (Match oInput in Regex.Matches(cPage, "<input type=\"(\\w+)\" name=\"(\\w+)\" value=\"([^\"]*)\"([^>]*)>"))
			{
				if (oInput.Groups[1].Value != "checkbox" || oInput.Groups[4].Value.Contains("checked"))
				{
					aFields[oInput.Groups[2].Value] = HttpUtility.HtmlDecode(oInput.Groups[3].Value);
				}
			}
			foreach (Match oSelect in Regex.Matches(cPage, "<select name=\"(\\w+)\">(.*?)</select>"))
			{
				Match oOption = Regex.Match(oSelect.Groups[2].Value, "value=\"([^\"]*)\" selected");
				aFields[oSelect.Groups[1].Value] = oOption.Success ? oOption.Groups[1].Value : Regex.Match(oSelect.Groups[2].Value, "value=\"([^\"]*)\"").Groups[1].Value;
			}
			return aFields;
		}

		public static string Field(string cPage, string cName)
		{
			string cValue;
			return Fields(cPage).TryGetValue(cName, out cValue) ? cValue : null;
		}

		/// <summary>
		/// Presses the element with the id as its onclick does, after setting the fields given.
		/// </summary>
		public string Press(string cPage, string cId, params string[] aFields)
		{
			Dictionary<string, string> aPosted = Fields(cPage);
			for (int i = 0; i < aFields.Length; i += 2)
			{
				aPosted[aFields[i]] = aFields[i + 1];
			}
			Match oClick = Regex.Match(cPage, "id=\"" + cId + "\"[^>]*onclick=\"([^\"]*)\"");
			Assert.True(oClick.Success, cId + " is not on the page");
			foreach (Match oSet in Regex.Matches(oClick.Groups[1].Value, "this\\.form\\.(\\w+)\\.value='([^']*)'"))
			{
				aPosted[oSet.Groups[1].Value] = oSet.Groups[2].Value;
			}
			Match oPost = Regex.Match(oClick.Groups[1].Value, "zzPost\\('([^']*)','([^']*)','([^']*)'\\)");
			aPosted["ZZEventArgs"] = oPost.Groups[1].Value;
			aPosted["ZZEventStatus"] = oPost.Groups[2].Value;
			aPosted["ZZEventOpts"] = oPost.Groups[3].Value;
			return Request(aPosted.SelectMany(oField => new[] { oField.Key, oField.Value }).ToArray());
		}

		public static string[] Messages(string cPage)
		{
			return Regex.Matches(cPage, "<li>([^<]*)</li>").Cast<Match>().Select(oItem => HttpUtility.HtmlDecode(oItem.Groups[1].Value).Trim()).ToArray();
		}

		public static bool Editable(string cPage, string cName)
		{
			return Regex.IsMatch(cPage, "name=\"" + cName + "\" value=\"[^\"]*\"( list=\"\\w+\")?>");
		}
	}
}
