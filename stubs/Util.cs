// Stand-in for the framework's utilities (Ixlelin.Framework.Util): conversions, the request, the
// database setting and the splitting of '|'-separated "key=value" options.
using System;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	public class Util
	{
		public static bool IsNullOrEmpty(string cText)
		{
			return string.IsNullOrEmpty(cText);
		}
	}

	public class ZZGeneral
	{
		public static string Base64Encoder(string cText)
		{
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
		}

		/// <summary>
		/// A field of the current request, "" when it lacks one.
		/// </summary>
		public static string XRequest(string cName)
		{
			return HttpContext.Current == null ? "" : HttpContext.Current.Request[cName] ?? "";
		}

		/// <summary>
		/// The SQLite file, from the setting ZZ_DBNAME (UID02105A.db unless set).
		/// </summary>
		public static string DbName()
		{
			return Environment.GetEnvironmentVariable("ZZ_DBNAME") ?? "UID02105A.db";
		}
	}

	/// <summary>
	/// Splits Separator-separated items, each Base64-decoded when DecodeBase64 is set, at the first
	/// Separatorb into key and value. A missing key reads "".
	/// </summary>
	public class Spliter
	{
		private string _Text;
		internal VContexts Items = new VContexts();
		public char Separator = '|';
		public char Separatorb = '=';
		public bool DecodeBase64 = false;

		public Spliter(string cText)
		{
			_Text = cText ?? "";
		}

		public void Split()
		{
			foreach (string cItem in _Text.Split(Separator))
			{
				string cPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cItem)) : cItem;
				int iAt = cPair.IndexOf(Separatorb);
				if (iAt >= 0)
				{
					Items[cPair.Substring(0, iAt)] = cPair.Substring(iAt + 1);
				}
			}
		}

		public string this[string cKey]
		{
			get { return Items[cKey]; }
		}
	}

	public class XConvert
	{
		public string ZZLiveBlock = "";
		public StreamContext Trans;

		public string ToString(string cText)
		{
			return cText ?? "";
		}

		public string ToString(bool bValue)
		{
			return bValue ? "True" : "False";
		}

		public bool ToBoolean(string cText)
		{
			return cText == "True";
		}

		/// <summary>
		/// Blank for an unset date.
		/// </summary>
		public string ToDateTimeString(DateTime dValue)
		{
			return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy/MM/dd HH:mm:ss");
		}
	}
}
