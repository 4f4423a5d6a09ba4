/*
 * Drives the quick search, the paged list and the return to the tab against Screen's seeded
 * warehouses. W01..W03 fall within U1's authority S1, and W99 does not, so W99 never appears. Each
 * step presses a button through Screen.Press, so the fields a test overrides travel with
 * everything the previous page posted. The first and the last steps show, row and restored search
 * are read from the next page.
 */
using Xunit;

namespace UID02105A.Tests
{
	/// <summary>
	/// Quick search, the list, picking a row and returning to the tab.
	/// </summary>
	public class SearchTests
	{
		private Screen _Screen = new Screen();

		[Fact]
		public void QuickSearchInAnyColumnShowsTheFirstMatchAndFiltersTheList()
		{
			// Searching every column, only W02's name contains DOCK. That single match becomes
			// both the shown warehouse and the whole list.
			string cPage = _Screen.Press(_Screen.Open(), "btn_lookup", "Txt_Quick_Lookup", "DOCK");
			Assert.Equal("W02", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			Assert.Equal(new[] { "W02" }, Screen.ListedCodes(cPage));
			Assert.Equal("DOCK", Screen.Field(cPage, "Txt_Quick_Lookup"));

			// When nothing matches, the shown warehouse stays W02, but the list empties.
			cPage = _Screen.Press(cPage, "btn_lookup", "Txt_Quick_Lookup", "nothing like it");
			Assert.Equal("W02", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			Assert.Empty(Screen.ListedCodes(cPage));
		}

		[Fact]
		public void QuickSearchInTheChosenColumn()
		{
			// Turning ZZLOOKUP_ANY_COLUMN off makes the search use only the column in
			// Txt_Quick_Field. "33" then matches W03's phone 333 alone.
			_Screen.Exec("INSERT INTO ZZSETTING VALUES ('ZZLOOKUP_ANY_COLUMN', '', 'NO')");
			string cPage = _Screen.Press(_Screen.Open(), "btn_lookup", "Txt_Quick_Lookup", "33", "Txt_Quick_Field", "WHCDTBM.WH_TEL");
			Assert.Equal("W03", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			Assert.Equal(new[] { "W03" }, Screen.ListedCodes(cPage));
			Assert.Equal("WHCDTBM.WH_TEL", Screen.Field(cPage, "Txt_Quick_Field"));

			// The page reposts "33", now against the names, where it matches nothing.
			cPage = _Screen.Press(cPage, "btn_lookup", "Txt_Quick_Field", "WHCDTBM.WH_NAME01");
			Assert.Equal("W03", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			Assert.Empty(Screen.ListedCodes(cPage));
		}

		[Fact]
		public void TheListPagesAndPicksAWarehouse()
		{
			// Adds X10..X29, making 23 listed rows in S1. At 15 rows a page, page 1 holds W01..W03
			// and X10..X21, and page 2 holds the remaining eight.
			_Screen.Exec("WITH RECURSIVE N(I) AS (SELECT 10 UNION ALL SELECT I + 1 FROM N WHERE I < 29) INSERT INTO WHCDTBM (WH_CODE, WH_NAME01, ZSECURITY_CODE1) SELECT 'X' || I, 'Extra', 'S1' FROM N");
			string cPage = _Screen.Open();
			Assert.Equal(15, Screen.ListedCodes(cPage).Length);
			Assert.Contains("class=\"current\"", cPage);

			cPage = _Screen.Press(cPage, "Wxf_page2");
			Assert.Equal(new[] { "X22", "X23", "X24", "X25", "X26", "X27", "X28", "X29" }, Screen.ListedCodes(cPage));
			// Row ids count from zero across all pages, so row 22 is the 23rd row: X29.
			cPage = _Screen.Press(cPage, "Wxf_row22");
			Assert.Equal("X29", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			Assert.Matches("<tr id=\"Wxf_row22\" class=\"current\"", cPage);
		}

		[Fact]
		public void ReturningToTheTabRestoresTheSearch()
		{
			// The lowercase "dock" still finds W02. Stage S9 is posted with the search, so the
			// return to the tab can restore it.
			string cPage = _Screen.Press(_Screen.Open(), "btn_lookup", "Txt_Quick_Lookup", "dock", "ZZEventStage", "S9");
			// Clearing the box and setting W03 before pressing the tab should not matter, because
			// the saved search is restored.
			cPage = _Screen.Press(cPage, "tab_UID02105A", "Txt_Quick_Lookup", "", "Txt_WHCDTBM_WH_CODE", "W03");

			Assert.Equal("W02", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			Assert.Equal("dock", Screen.Field(cPage, "Txt_Quick_Lookup"));
			Assert.Equal("S9", Screen.Field(cPage, "ZZVIEW_STAGEU_CODE"));
			Assert.Equal(new[] { "W02" }, Screen.ListedCodes(cPage));
		}

		[Fact]
		public void ReturningToTheTabAfterASearchWithoutColumnOption()
		{
			// Posts the lookup directly, without the column field that Press would carry.
			string cPage = _Screen.Open("IsPostBack", "True", "ZZEventArgs", "RETRIEVE;LOOKUP", "ZZEventStatus", "VIEW", "Txt_Quick_Lookup", "W03");
			Assert.Equal("W03", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			cPage = _Screen.Press(cPage, "tab_UID02105A", "Txt_Quick_Field", "");

			Assert.Equal("W03", Screen.Field(cPage, "Txt_WHCDTBM_WH_CODE"));
			// After this kind of search, the tab restores the shown warehouse but lists all three
			// S1 warehouses unfiltered.
			Assert.Equal(3, Screen.ListedCodes(cPage).Length);
		}
	}
}
