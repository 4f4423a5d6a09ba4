// The web shell's part, for a try: serves the screen UID02105A on 127.0.0.1 with HttpListener.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.UI;
using Mono.Data.Sqlite;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;

namespace Example
{
	public class Program
	{
		/// <summary>
		/// Creates the database from the shipped SQL files when there is none, runs the SQL files
		/// given, and serves the screen on the port that ZZ_PORT sets (8080 unless set).
		/// </summary>
		public static void Main(string[] args)
		{
			string cDbName = ZZGeneral.DbName();
			if (!File.Exists(cDbName))
			{
				CreateDatabase(cDbName);
			}
			foreach (string cFile in args)
			{
				RunSql(cDbName, cFile);
			}
			string cUrl = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("ZZ_PORT") ?? "8080") + "/";
			HttpListener oListener = new HttpListener();
			oListener.Prefixes.Add(cUrl);
			oListener.Start();
			Console.WriteLine("Serving " + cDbName + " on " + cUrl);
			while (true)
			{
				HttpListenerContext oContext = oListener.GetContext();
				NameValueCollection aFields = HttpUtility.ParseQueryString(oContext.Request.Url.Query);
				using (StreamReader oReader = new StreamReader(oContext.Request.InputStream))
				{
					NameValueCollection aPosted = HttpUtility.ParseQueryString(oReader.ReadToEnd());
					foreach (string cName in aPosted)
					{
						aFields[cName] = aPosted[cName];
					}
				}
				byte[] aPage = Encoding.UTF8.GetBytes(Serve(aFields.ToString()));
				oContext.Response.ContentType = "text/html; charset=utf-8";
				oContext.Response.OutputStream.Write(aPage, 0, aPage.Length);
				oContext.Response.Close();
			}
		}

		/// <summary>
		/// One request: an HttpContext from the query string and posted fields, then the action's
		/// OnInit, Process and Render.
		/// </summary>
		public static string Serve(string cQuery)
		{
			StringWriter oPage = new StringWriter();
			try
			{
				HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", cQuery), new HttpResponse(oPage));
				UID02105AUI oAction = new UID02105AUI();
				oAction.OnInit(HttpContext.Current);
				oAction.Process();
				oAction.Render(new HtmlTextWriter(oPage));
			}
			catch (Exception ex)
			{
				oPage.Write("<pre>" + HttpUtility.HtmlEncode(ex.ToString()) + "</pre>");
			}
			return oPage.ToString();
		}

		public static void CreateDatabase(string cDbName)
		{
			RunSql(cDbName, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Framework.sql"));
			RunSql(cDbName, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UID02105A.sql"));
		}

		public static void RunSql(string cDbName, string cFile)
		{
			using (SqliteConnection oConnection = new SqliteConnection("Data Source=" + cDbName + ";Version=3;"))
			{
				oConnection.Open();
				using (SqliteCommand oCommand = oConnection.CreateCommand())
				{
					oCommand.CommandText = File.ReadAllText(cFile);
					oCommand.ExecuteNonQuery();
				}
			}
		}
	}
}
