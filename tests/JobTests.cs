/*
 * Drives the warehouse screen (UID02105A, table WHCDTBM) as a user would: each Fact opens a page,
 * presses toolbar buttons or posts hand-made fields, then checks the page's messages and fields
 * and the stored rows. Press is handed an earlier page string, so one page can be used to post
 * several separate attempts from the same state, as cNew is below. The last Fact calls the model
 * directly to check the search and its key. The asserts assume warehouses W01, W02 and W03 that
 * the user can read, and W99 that the user cannot.
 */
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02105A.Tests
{
	/// <summary>
	/// The screen's business jobs, each through UID02105AUI with the status and form fields.
	/// </summary>
	public class JobTests
	{
		/// <summary>
		/// A field initializer, so each Fact gets its own Screen, because xUnit builds a new
		/// JobTests for every test.
		/// </summary>
		private Screen _Screen = new Screen();

		[Fact]
		public void AddStoresTheWarehouseWithAuditAndSecurityCodes()
		{
			string cPage = _Screen.Press(_Screen.Open(), "btn_new");
			Assert.True(Screen.Editable(cPage, "Txt_WHCDTBM_WH_CODE"));
			// The code is posted as " W10 " but the row is then found under 'W10', so it is
			// trimmed before it is stored.
			cPage = _Screen.Press(cPage, "btn_save", "Txt_WHCDTBM_WH_CODE", " W10 ", "Txt_WHCDTBM_WH_NAME01", "West", "Txt_WHCDTBM_COMP_CODE", "C01",
				"Txt_WHCDTBM_REGN_CODE", "R01", "Txt_WHCDTBM_ACC_CODE01", "A01", "Txt_WHCDTBM_WH_DUMY", "True");

			Assert.Empty(Screen.Messages(cPage));
			// WH_DUMY posted as "True" is stored as "1", and NET_ABLE, which is not posted, is
			// stored as "0". ZADD_USER, ZSECURITY_CODE1 and ZSECURITY_RIGHT are not posted either,
			// so the save job fills them.
			Assert.Equal(new[] { "West", "C01", "R01", "A01", "1", "0", "U1", "S1", "50" },
				_Screen.Row("SELECT WH_NAME01, COMP_CODE, REGN_CODE, ACC_CODE01, WH_DUMY, NET_ABLE, ZADD_USER, ZSECURITY_CODE1, ZSECURITY_RIGHT FROM WHCDTBM WHERE WH_CODE = 'W10'"));
			// The add date is only checked for not being blank.
			Assert.NotEqual("", _Screen.Row("SELECT ZADD_DATE FROM WHCDTBM WHERE WH_CODE = 'W10'")[0]);
			Assert.Equal("VIEW", Screen.Field(cPage, "ZZVIEW_STATUS_CODE"));
			Assert.False(Screen.Editable(cPage, "Txt_WHCDTBM_WH_NAME01"));
		}

		[Fact]
		public void AddRefusesMissingUnknownAndExistingCodesAndStaysEditable()
		{
			string cNew = _Screen.Press(_Screen.Open(), "btn_new");
			// Two blank compulsory fields give one DataMiss each, in field order. The page stays
			// in ADDNEW with its fields editable so they can be corrected.
			string cPage = _Screen.Press(cNew, "btn_save", "Txt_WHCDTBM_WH_CODE", "", "Txt_WHCDTBM_WH_NAME01", "");
			Assert.Equal(new[] { "WH_CODE DataMiss", "WH_NAME01 DataMiss" }, Screen.Messages(cPage));
			Assert.Equal("ADDNEW", Screen.Field(cPage, "ZZVIEW_STATUS_CODE"));
			Assert.True(Screen.Editable(cPage, "Txt_WHCDTBM_WH_NAME01"));

			// This starts again from cNew. Each unknown code gives a DataNotFd message that
			// carries the rejected value, and the typed name is shown again.
			cPage = _Screen.Press(cNew, "btn_save", "Txt_WHCDTBM_WH_CODE", "W10", "Txt_WHCDTBM_WH_NAME01", "West",
				"Txt_WHCDTBM_COMP_CODE", "C9", "Txt_WHCDTBM_REGN_CODE", "R9", "Txt_WHCDTBM_ACC_CODE01", "A9");
			Assert.Equal(new[] { "COMP_CODE DataNotFd C9", "REGN_CODE DataNotFd R9", "ACC_CODE01 DataNotFd A9" }, Screen.Messages(cPage));
			Assert.Equal("West", Screen.Field(cPage, "Txt_WHCDTBM_WH_NAME01"));

			cPage = _Screen.Press(cNew, "btn_save", "Txt_WHCDTBM_WH_CODE", "W01", "Txt_WHCDTBM_WH_NAME01", "Again");
			Assert.Equal(new[] { "WH_CODE DataExist W01" }, Screen.Messages(cPage));
			// W10 from the refused attempt and the name 'Again' are both absent, so a save that is
			// refused writes nothing.
			Assert.Null(_Screen.Row("SELECT 1 FROM WHCDTBM WHERE WH_CODE = 'W10' OR WH_NAME01 = 'Again'"));
		}

		[Fact]
		public void ChangeStoresTheFieldsAndWhoChangedThem()
		{
			string cPage = _Screen.Press(_Screen.Open(), "btn_edit");
			Assert.Equal("UPDATE", Screen.Field(cPage, "ZZVIEW_STATUS_CODE"));
			Assert.False(Screen.Editable(cPage, "Txt_WHCDTBM_WH_CODE"));
			// WH_CODE is not among these fields, yet W01 is changed, so the key comes from the
			// edit page itself.
			cPage = _Screen.Press(cPage, "btn_save", "Txt_WHCDTBM_WH_NAME01", "North Hub", "Txt_WHCDTBM_FREEZE_BIT", "True");

			Assert.Empty(Screen.Messages(cPage));
			string[] aRow = _Screen.Row("SELECT WH_NAME01, FREEZE_BIT, ZCHG_USER, ZCHG_DATE FROM WHCDTBM WHERE WH_CODE = 'W01'");
			// FREEZE_BIT posted as "True" is stored as "1", and the logon user is written as
			// ZCHG_USER.
			Assert.Equal(new[] { "North Hub", "1", "U1" }, aRow.Take(3));
			Assert.NotEqual("", aRow[3]);
			Assert.Equal("VIEW", Screen.Field(cPage, "ZZVIEW_STATUS_CODE"));

			// A post built by hand saves in UPDATE for a code that has no row. The message carries
			// no value, and the view stays UPDATE.
			cPage = _Screen.Open("IsPostBack", "True", "ZZEventArgs", "UPDATE", "ZZEventStatus", "VIEW", "ZZVIEW_STATUS_CODE", "UPDATE",
				"Txt_WHCDTBM_WH_CODE", "W50", "Txt_WHCDTBM_WH_NAME01", "Nowhere");
			Assert.Equal(new[] { "WH_CODE DataNotFd" }, Screen.Messages(cPage));
			Assert.Equal("UPDATE", Screen.Field(cPage, "ZZVIEW_STATUS_CODE"));
		}

		[Fact]
		public void DeleteRemovesTheRowAndReadsTheNextWarehouse()
		{
			// The first record, W01, is deleted, and the page then shows the next one, W02.
			string cPage = _Screen.Press(_Screen.Open(), "btn_delete");

			Assert.Null(_Screen.Row("SELECT 1 FROM WHCDTBM WHERE WH_CODE = 'W01'"));
			Assert.Equal("W02", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
		}

		[Fact]
		public void BrowseMovesThroughTheWarehousesAndStopsAtTheEnds()
		{
			string cPage = _Screen.Press(_Screen.Open(), "btn_last");
			Assert.Equal("W03", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			// Going past either end leaves the record where it is and gives DataEOF or DataBOF.
			cPage = _Screen.Press(cPage, "btn_next");
			Assert.Equal(new[] { "WH_CODE DataEOF DataEOF" }, Screen.Messages(cPage));
			Assert.Equal("W03", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			cPage = _Screen.Press(_Screen.Press(cPage, "btn_prev"), "btn_first");
			Assert.Equal("W01", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			cPage = _Screen.Press(cPage, "btn_prev");
			Assert.Equal(new[] { "WH_CODE DataBOF DataBOF" }, Screen.Messages(cPage));
			cPage = _Screen.Press(cPage, "btn_next");
			Assert.Equal("W02", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));

			// For U1, ZZOrderByAsc set to 'NO' reverses the order, so first gives W03 and next
			// gives W02.
			_Screen.Exec("INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'U1', 'NO')");
			cPage = _Screen.Press(cPage, "btn_first");
			Assert.Equal("W03", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			cPage = _Screen.Press(cPage, "btn_next");
			Assert.Equal("W02", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));

			// With the table empty, a move gives DataBlank.
			_Screen.Exec("DELETE FROM WHCDTBM");
			cPage = _Screen.Press(cPage, "btn_first");
			Assert.Equal(new[] { "WH_CODE DataBlank DataBlank" }, Screen.Messages(cPage));
		}

		[Fact]
		public void CancelLeavesTheNewRecordForTheFirstWarehouse()
		{
			// Cancel drops the typed W10 and returns to W01 in VIEW.
			string cPage = _Screen.Press(_Screen.Press(_Screen.Open(), "btn_new"), "btn_cancel", "Txt_WHCDTBM_WH_CODE", "W10");

			Assert.Equal("W01", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			Assert.Equal("VIEW", Screen.Field(cPage, "ZZVIEW_STATUS_CODE"));
			Assert.Null(_Screen.Row("SELECT 1 FROM WHCDTBM WHERE WH_CODE = 'W10'"));
		}

		[Fact]
		public void DefaultsFillTheNewRecord()
		{
			// ZZDEFAULT rows for the screen fill a new record. The NET_ABLE default 'True' shows
			// in its field as "True".
			_Screen.Exec("INSERT INTO ZZDEFAULT VALUES ('UID02105A', 'WH_NAME01', 'New warehouse'), ('UID02105A', 'NET_ABLE', 'True')");
			string cPage = _Screen.Press(_Screen.Open(), "btn_new");

			Assert.Equal("ADDNEW", Screen.Field(cPage, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("New warehouse", Screen.Field(cPage, "Txt_WHCDTBM_WH_NAME01"));
			Assert.Equal("True", Screen.Field(cPage, "Txt_WHCDTBM_NET_ABLE"));
		}

		[Fact]
		public void UserDefinedActionKeepsTheEntityAndMovesTheView()
		{
			// An event that is neither a save nor a move (PRINT;LABEL) switches the view to the
			// posted status, UPDATE. The typed name is kept rather than read back from the table.
			string cPage = _Screen.Open("IsPostBack", "True", "ZZEventArgs", "PRINT;LABEL", "ZZEventStatus", "UPDATE", "Txt_WHCDTBM_WH_CODE", "W02", "Txt_WHCDTBM_WH_NAME01", "Typed");

			Assert.Equal("UPDATE", Screen.Field(cPage, "ZZVIEW_STATUS_CODE"));
			Assert.Equal("Typed", Screen.Field(cPage, "Txt_WHCDTBM_WH_NAME01"));
		}

		[Fact]
		public void EachActionIsRefusedWithoutItsRight()
		{
			string cPage = _Screen.Open();
			string cNew = _Screen.Press(cPage, "btn_new");
			string cEdit = _Screen.Press(cPage, "btn_edit");
			// The pages are taken while the rights are still in place. Emptying ZZDOCSRIGHT
			// afterwards means every later press reaches the rights check.
			_Screen.Exec("DELETE FROM ZZDOCSRIGHT");

			Assert.Equal(new[] { "UID02105A NotAccessRight" }, Screen.Messages(_Screen.Press(cPage, "btn_first")));
			Assert.Equal(new[] { "UID02105A NotAddnewRight" }, Screen.Messages(_Screen.Press(cNew, "btn_save", "Txt_WHCDTBM_WH_CODE", "W10", "Txt_WHCDTBM_WH_NAME01", "West")));
			Assert.Equal(new[] { "UID02105A NotUpdateRight" }, Screen.Messages(_Screen.Press(cEdit, "btn_save", "Txt_WHCDTBM_WH_NAME01", "Renamed")));
			Assert.Equal(new[] { "UID02105A NotDeleteRight" }, Screen.Messages(_Screen.Press(cPage, "btn_delete")));
			// W01 keeps its name and W10 is never added, so each refused action left the table
			// unchanged.
			Assert.Equal(new[] { "North" }, _Screen.Row("SELECT WH_NAME01 FROM WHCDTBM WHERE WH_CODE = 'W01'"));
			Assert.Null(_Screen.Row("SELECT 1 FROM WHCDTBM WHERE WH_CODE = 'W10'"));
		}

		[Fact]
		public void RowsOutsideTheDataAuthorityAreNeitherReadNorChanged()
		{
			string cPage = _Screen.Press(_Screen.Open(), "btn_last");
			Assert.Equal("W03", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			// W99 is outside this user's data authority, so it is not listed and browsing stops at
			// W03.
			Assert.Equal(new[] { "W01", "W02", "W03" }, Screen.ListedCodes(cPage));
			cPage = _Screen.Open("lnk_WHCDTBM_WH_CODE", "W99");
			Assert.Equal("", Screen.Field(cPage, "Txt_WHCDTBM_WH_NAME01"));

			// An update aimed at W99 is refused with DataNotFd, as for a missing row, and the
			// stored name does not change.
			cPage = _Screen.Open("IsPostBack", "True", "ZZEventArgs", "UPDATE", "ZZEventStatus", "VIEW", "ZZVIEW_STATUS_CODE", "UPDATE",
				"Txt_WHCDTBM_WH_CODE", "W99", "Txt_WHCDTBM_WH_NAME01", "Taken", "Txt_WHCDTBM_COMP_CODE", "C01");
			Assert.Equal(new[] { "WH_CODE DataNotFd" }, Screen.Messages(cPage));
			Assert.Equal("South Secret", _Screen.Row("SELECT WH_NAME01 FROM WHCDTBM WHERE WH_CODE = 'W99'")[0]);
		}

		[Fact]
		public void SearchGivesOneRowAMatchWithItsKey()
		{
			UID02105AM oModel = new UID02105AM();
			oModel.Trans = new StreamContext(_Screen.Db);
			oModel.ZZLOGON_ID = "U1";
			oModel.ZZLiveBlock = "LB1";
			// The XLiveManagement instance gets the database before Initialize is called.
			XLiveManagement.getInstance().DbName = _Screen.Db;
			oModel.Initialize();
			XEventArgs oArgs = new XEventArgs();
			// Each T/V pair names a column and the value to search it for, and both apply
			// together: here they leave only W02.
			oArgs.Data["T1"] = "WHCDTBM.WH_NAME01";
			oArgs.Data["V1"] = "south";
			oArgs.Data["T2"] = "WHCDTBM.WH_TEL";
			oArgs.Data["V2"] = "2";

			Wxf oWxf = oModel.Search(oArgs, new UID02105AE()).Wxf;

			Assert.Equal("W02", oWxf.Rows.Single()["WH_CODE"]);
			// PK_DATA is the Base64 of "column=value" for the key column, here "WH_CODE=W02".
			Assert.Equal(Ixlelin.Framework.Util.ZZGeneral.Base64Encoder("WH_CODE=W02"), oWxf.Rows[0]["PK_DATA"]);
			// The same model and arguments under logon U2 are refused with NotAccessRight.
			oModel.ZZLOGON_ID = "U2";
			Assert.Equal(new[] { "NotAccessRight" }, oModel.Search(oArgs, new UID02105AE()).Exceptions.Select(oException => oException.Logistic));
		}
	}
}
