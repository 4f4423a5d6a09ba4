/*
 * Checks the page U1 first sees, on a fresh database that Screen seeds: warehouse fields,
 * captions, toolbar buttons, rights-dependent fields and user-defined fields. Each test opens the
 * page through Screen.Open, which posts live block LB1. Buttons are driven through Screen.Press,
 * which reposts the page's fields with what the button's onclick sets, and results are read back
 * out of the returned HTML.
 */
using Xunit;

namespace UID02105A.Tests
{
	/// <summary>
	/// The page that the started screen shows.
	/// </summary>
	public class PageTests
	{
		private Screen _Screen = new Screen();

		[Fact]
		public void OpenShowsTheFirstOrLinkedWarehouseWithCaptionsAndToolbar()
		{
			// With no fields posted, the page shows W01, the first warehouse.
			string cPage = _Screen.Open();
			Assert.Equal("North", Screen.Field(cPage, "Txt_WHCDTBM_WH_NAME01"));
			Assert.Contains("<th>倉庫名称<span class=\"compulsory\">*</span></th>", cPage);
			Assert.Contains("id=\"btn_edit\"", cPage);
			Assert.DoesNotContain("id=\"btn_save\"", cPage);
			// Pressing btn_new gives a page that offers cancel.
			Assert.Contains("id=\"btn_cancel\"", _Screen.Press(cPage, "btn_new"));

			Assert.Equal("South Dock", Screen.Field(_Screen.Open("lnk_WHCDTBM_WH_CODE", "W02"), "Txt_WHCDTBM_WH_NAME01"));

			// ZZLIVE holds only LB1, so this live block is refused: the page shows the message, an
			// empty form, no list and no edit button.
			cPage = _Screen.Request("ZZLiveBlock", "NOBODY");
			Assert.Equal(new[] { "UID02105A NotAccessRight" }, Screen.Messages(cPage));
			Assert.Equal("", Screen.Field(cPage, "Txt_WHCDTBM_WH_NAME01"));
			Assert.Empty(Screen.ListedCodes(cPage));
			Assert.DoesNotContain("id=\"btn_edit\"", cPage);
		}

		[Fact]
		public void SecurityAndAuditCaptionsShowOnlyWithTheSecurityRight()
		{
			string cPage = _Screen.Open();
			Assert.Contains("<span id=\"Txt_WHCDTBM_USECURITY_CODE1\">S1</span>", cPage);
			Assert.Contains("<th>登録日付</th>", cPage);

			// U1 was seeded with five rights. Dropping SECURITY_CODE should hide the security code
			// and the audit captions.
			_Screen.Exec("DELETE FROM ZZDOCSRIGHT WHERE RIGHT_CODE = 'SECURITY_CODE'");
			cPage = _Screen.Open();
			Assert.DoesNotContain("USECURITY_CODE1", cPage);
			Assert.DoesNotContain("登録日付", cPage);
		}

		[Fact]
		public void UserDefinedFieldShowsAtItsOrdinalWithItsControl()
		{
			// BIN is a compulsory number field with its own caption. COLD has an empty caption and
			// names lbl_WH_DUMY, so its header is expected to carry that label's text.
			_Screen.Exec("INSERT INTO ZZCDF VALUES ('UID02105A', 'BIN', 'N', 10, 2, 'ADDNEW,UPDATE', 0, '', 'Bin size', 110500), ('UID02105A', 'COLD', 'L', 1, 0, 'ADDNEW,UPDATE', 1, 'lbl_WH_DUMY', '', 126000)");
			string cPage = _Screen.Press(_Screen.Open(), "btn_edit");

			int iBin = cPage.IndexOf("<th>Bin size<span class=\"compulsory\">*</span></th><td><input type=\"number\" name=\"Txt_CDF_BIN\" value=\"\">");
			// Ordinal 110500 should place BIN between the ADR04 and CONT fields.
			Assert.True(iBin > cPage.IndexOf("Txt_WHCDTBM_WH_ADR04") && iBin < cPage.IndexOf("Txt_WHCDTBM_WH_CONT"));
			Assert.Contains("<th>仮想倉庫区分</th><td><input type=\"checkbox\" name=\"Txt_CDF_COLD\" value=\"True\">", cPage);
			// After saving, COLD shows as a disabled box, and a hidden input carries its value,
			// since browsers do not post disabled inputs.
			Assert.Contains("<input type=\"checkbox\" disabled checked><input type=\"hidden\" name=\"Txt_CDF_COLD\" value=\"True\">", _Screen.Press(cPage, "btn_save", "Txt_CDF_COLD", "True"));
		}
	}
}
