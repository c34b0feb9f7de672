/*
 * Drives the manufacturing order window of PCBA-100 on the sample data, logged in as admin. Each
 * test opens the window from button 1 of the PCBA tab and ends by reloading the sample tables and
 * closing every window, so no test sees another test's changes. The tests select a delivery note
 * in the upper list and set the quantity mode, checkboxes, filters and criteria. They click the
 * buttons of the bottom, right and area panels, then check the delivery list's columns, the
 * database rows and the Excel files written by Export and by the viewers' print buttons.
 */
namespace EPDB_GalbelorPartDataBase.Tests
{
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Threading;
	using System.Windows.Forms;
	using ClosedXML.Excel;
	using GUI;
	using NUnit.Framework;
	using Tools;

	public class ManufacturingOrderTests : AppStart
	{
		private MainForm m_Main;
		private ManufacturingOrder m_Form;
		/// <summary>
		/// m_MfrList lists the delivery notes of the order; m_List is the delivery list of PN lines
		/// that the mode and filters change.
		/// </summary>
		private SqlList m_MfrList, m_List;
		/// <summary>
		/// The quantity mode box; setting its Text switches the delivery list, e.g. to Synthesis,
		/// Stock only or Sent only.
		/// </summary>
		private ComboBox m_Mode;

		/// <summary>Opens the manufacturing order of PCBA-100 from the PCBA tab, as the admin.</summary>
		[SetUp]
		public void OpenMO1()
		{
			m_Main = StartOnPCBA100();
			m_Main.MTabPCBA.ButtonCreated[1].PerformClick();
			m_Form = m_Main.FormManufacturingOrder;
			m_MfrList = Find<SqlList>(m_Form, "m_SqlListMfr");
			m_List = Find<SqlList>(m_Form, "m_SqlListDelivery");
			m_Mode = Find<ComboBox>(m_Form, "m_CBQtyFilter");
		}

		[TearDown]
		public void Close()
		{
			// The data is reloaded before the windows close, since a test may have changed Stock,
			// BOMorder and BL rows.
			ReloadSampleData(m_Main.DVPELEC);
			Stop(m_Main);
		}

		private string[] Column(string x_strColumn)
		{
			return Column(m_List, x_strColumn);
		}

		private void Click(string x_strPanel, string x_strText)
		{
			ButtonOf(Find<Panel>(m_Form, x_strPanel), x_strText).PerformClick();
		}

		private string Value(string x_strRequest)
		{
			// Gives the first cell of the first row as text; throws when the request returns no
			// row.
			return m_Main.DVPELEC.SendRequest(x_strRequest).Rows[0][0].ToString();
		}

		private void SelectDN(string x_strDN)
		{
			// IndexOf gives -1 for a DN that isn't listed, and the assert then catches the wrong
			// selection.
			m_MfrList.GoToRow(Column(m_MfrList, "DN N°").ToList().IndexOf(x_strDN), true);
			Assert.That(m_Form.SelectedDN, Is.EqualTo(x_strDN));
		}

		[Test]
		public void PrepareDeleteSupplySendAndReturnPNs()
		{
			// The sample order has three delivery notes; Synthesis is the default mode, with
			// remaining quantities 2, 0 and -2.
			Assert.That(Column(m_MfrList, "DN N°"), Is.EqualTo(new[] { "DN-1", "DN-2", "DN-3" }));
			Assert.That(m_Mode.Text, Is.EqualTo("Synthesis"));
			Assert.That(Column("Remaining Qty to prepare"), Is.EqualTo(new[] { "2", "0", "-2" }));

			SelectDN("DN-2");
			// With reserved stock included and the mode set to Stock only, DN-2 offers a single
			// stock row, ID 5.
			Find<CheckBox>(m_Form, "m_CheckBoxReserved").CheckState = CheckState.Checked;
			m_Mode.Text = "Stock only";
			Assert.That(Column("Stock ID"), Is.EqualTo(new[] { "5" }));
			// CheckPreparedPN(false) reads Stock ID 5 from the selected line and takes
			// min(remaining, stock) from it: the new line holds 2 and row 5 falls to 0, so the
			// whole row of 2 was taken.
			Click("m_PanelBottom", "Check prepared PN");
			Assert.That(Value("SELECT `Delivered Qty` FROM `BOMorder` WHERE `DN N°`='DN-2' AND `Stock ID`=5 ORDER BY `N°` DESC"), Is.EqualTo("2"));
			Assert.That(Value("SELECT `Qty` FROM `Stock` WHERE `ID`=5"), Is.EqualTo("0"));
			m_Mode.Text = "In prep. only";
			// Selects the line just prepared, the one with 2 in preparation.
			m_List.GoToRow(Column("In prep/Sent Qty").ToList().IndexOf("2"));
			// Deleting it puts its 2 back into row 5 and leaves only the other prepared line,
			// which holds 1.
			Click("m_PanelBottom", "Delete prepared PN");
			Assert.That(Column("In prep/Sent Qty"), Is.EqualTo(new[] { "1" }));
			Assert.That(Value("SELECT `Qty` FROM `Stock` WHERE `ID`=5"), Is.EqualTo("2"));

			Find<CheckBox>(m_Form, "m_CheckBoxReserved").CheckState = CheckState.Unchecked;
			m_Mode.Text = "Synthesis";
			m_List.GoToRow(0);
			// On the Synthesis row this inserts a SuppliedMFR line for the remaining quantity, so
			// the remaining quantity drops to 0.
			Click("m_PanelBottom", "Set MFR supply");
			Assert.That(Column("Remaining Qty to prepare")[0], Is.EqualTo("0"));
			m_Mode.Text = "Supplied by MFR";
			Assert.That(Column("Part Number"), Is.EqualTo(new[] { "U-MCU1" }));
			// The same button now reads Reset; on the supplied line it deletes that line, leaving
			// no SuppliedMFR line in BOMorder.
			Click("m_PanelBottom", "Reset MFR supply");
			Assert.That(m_List.TotalRow, Is.EqualTo(0));
			Assert.That(Value("SELECT COUNT(*) FROM `BOMorder` WHERE `SuppliedMFR`=1"), Is.EqualTo("0"));

			// Send DN flips Sent with NOT and the button then reads UnSend DN; the second click
			// leaves DN-2 unsent again.
			Click("m_PanelBtnRight", "Send DN");
			Assert.That(Value("SELECT `Sent` FROM `BL` WHERE `DN N°`='DN-2'"), Is.EqualTo("True"));
			Click("m_PanelBtnRight", "UnSend DN");
			Assert.That(Value("SELECT `Sent` FROM `BL` WHERE `DN N°`='DN-2'"), Is.EqualTo("False"));

			SelectDN("DN-1");
			m_Mode.Text = "To return";
			Assert.That(Column("Potential returned Qty"), Is.EqualTo(new[] { "2" }));
			// ReturnPN adds the potential return, 2, to the stock row of the first returned line:
			// row 1 goes from 100 to 102.
			Click("m_PanelBottom", "Return PN");
			Assert.That(Value("SELECT `Qty` FROM `Stock` WHERE `ID`=1"), Is.EqualTo("102"));
			m_Mode.Text = "Returned";
			Assert.That(Column("Part Number"), Is.EqualTo(new[] { "R-10K" }));

			string file = Path.Combine(TestContext.CurrentContext.WorkDirectory, "PCBA", "PCBA-100", "Stock", "PCBA-100_Stock_Returned_ODRMO-1.xlsx");
			// The old export is deleted first, so the check reads the file written by this click;
			// the name holds the PCBA, the Returned mode and ODRMO-1.
			File.Delete(file);
			Click("m_PanelBottom", "Export");
			// Exactly one cell of the first sheet holds R-10K.
			using (var book = new XLWorkbook(file))
				Assert.That(book.Worksheet(1).Search("R-10K").Count(), Is.EqualTo(1));
		}
		[Test]
		public void FiltersCriteriaAndStockBoxesNarrowTheModes()
		{
			SelectDN("DN-2");
			var filter = Find<ComboBox>(m_Form, "m_CBFilter");
			var criteria = Find<ComboBox>(m_Form, "m_CBCriteria");
			var text = Find<TextBox>(m_Form, "m_TBCriteria");
			// Row 2 of the delivery list is R-10K; get PN filters the list on the selected PN, and
			// the button then reads Clear filter.
			m_List.GoToRow(2);
			Click("m_PanelBottom", "get PN (S+DClic)");
			Assert.That(Column("Part Number"), Is.EqualTo(new[] { "R-10K" }));
			Click("m_PanelBottom", "Clear filter (S+DClic)");
			Assert.That(m_List.TotalRow, Is.EqualTo(3));
			// Qty KO and Qty OK split the three lines: U-MCU1 on one side, C-100N and R-10K on the
			// other.
			filter.Text = "Qty KO";
			Assert.That(Column("Part Number"), Is.EqualTo(new[] { "U-MCU1" }));
			filter.Text = "Qty OK";
			Assert.That(Column("Part Number"), Is.EqualTo(new[] { "C-100N", "R-10K" }));
			Find<TextBox>(m_Form, "m_txtStockLevel").Text = "10";
			// With a stock level of 10, the KO filter keeps U-MCU1 and C-100N.
			filter.Text = "Stock Level KO (>crit)";
			Assert.That(Column("Part Number"), Is.EqualTo(new[] { "U-MCU1", "C-100N" }));
			var culture = Thread.CurrentThread.CurrentCulture;
			// The percentage filter is chosen under fr-FR, where the decimal separator is a comma,
			// and the culture is restored before the assert; the filter runs when it is chosen, so
			// the expected U-MCU1 shows it works under that culture.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
			filter.Text = "Stock Level KO % (>crit)";
			Thread.CurrentThread.CurrentCulture = culture;
			Assert.That(Column("Part Number"), Is.EqualTo(new[] { "U-MCU1" }));
			filter.Text = "";
			// Unchecking PaterNoster gives stock quantities 0, 5 and 100; setting the on-order box
			// to Indeterminate then turns 5 into 55.
			Find<CheckBox>(m_Form, "m_CheckBoxPaterNoster").CheckState = CheckState.Unchecked;
			Assert.That(Column("Stock Qty"), Is.EqualTo(new[] { "0", "5", "100" }));
			Find<CheckBox>(m_Form, "m_CheckBoxOnOrder").CheckState = CheckState.Indeterminate;
			Assert.That(Column("Stock Qty"), Is.EqualTo(new[] { "0", "55", "100" }));

			m_Mode.Text = "All";
			// All shows six lines, none of them at location PT / 1 / 4.
			Assert.That(Column("Location"), Has.Length.EqualTo(6).And.No.Member("PT / 1 / 4"));
			Find<CheckBox>(m_Form, "m_CheckBoxOnOrder").CheckState = CheckState.Checked;
			// With on-order checked, one line is left, at B1 with an empty drawer and box.
			Assert.That(Column("Location"), Is.EqualTo(new[] { "B1 /  / " }));
			Find<CheckBox>(m_Form, "m_CheckBoxOnOrder").CheckState = CheckState.Unchecked;
			Find<CheckBox>(m_Form, "m_CheckBoxPaterNoster").CheckState = CheckState.Indeterminate;
			text.Text = "R-10K";
			// Criteria is switched away and back so that choosing Part Number is a real change of
			// text and the filter runs on R-10K.
			criteria.Text = "Description";
			criteria.Text = "Part Number";
			Assert.That(Column("Part Number"), Is.EqualTo(new[] { "R-10K", "R-10K", "R-10K" }));
			text.Text = "PT%";
			criteria.Text = "Location";
			// A % in the criteria text acts as a wildcard: locations starting with PT leave one
			// line of 20.
			Assert.That(Column("Stock Qty"), Is.EqualTo(new[] { "20" }));
			text.Text = "";
			criteria.Text = "Part Number";
			// Clearing the text brings the six lines back.
			Assert.That(m_List.TotalRow, Is.EqualTo(6));

			m_Mode.Text = "Stock only";
			Find<CheckBox>(m_Form, "m_CheckBoxPaterNoster").CheckState = CheckState.Checked;
			// Stock only with PaterNoster checked leaves only stock row 2.
			Assert.That(Column("Stock ID"), Is.EqualTo(new[] { "2" }));

			m_Mode.Text = "In prep. only (ALL DNs)";
			Assert.That(Column("DN N°"), Is.EqualTo(new[] { "DN-2" }));
			m_Mode.Text = "Sent only";
			// DN-2 is unsent, so Sent only is empty for it, while across all notes two DN-1 lines
			// are sent.
			Assert.That(m_List.TotalRow, Is.EqualTo(0));
			m_Mode.Text = "Sent only (ALL DNs)";
			Assert.That(Column("DN N°"), Is.EqualTo(new[] { "DN-1", "DN-1" }));
		}

		[Test]
		public void InPrepPotReturnAndPTViewsWriteTheirReports()
		{
			Click("m_PanelBtnArea", "In prep./Pot. return");
			// Last takes the newest open RecordViewer, the one this click opened.
			var view = Application.OpenForms.OfType<RecordViewer>().Last();
			// Compared in any order: the pot. return quantities are 0 and 2.
			Assert.That(ManageDataTable.DataColumn(view.GetSqlDataTableCopy, "Pot. Return Qty"), Is.EquivalentTo(new[] { "0", "2" }));
			// The partial PN R-1 still finds R-10K.
			view.SetFilterValue("BOMorder", "PN", "R-1");
			Assert.That(ManageDataTable.DataColumn(view.GetSqlDataTableCopy, "PN"), Is.EqualTo(new[] { "R-10K" }));
			view.GetCheckBox2.Checked = true;
			view.SetFilterValue("BOMorder", "PN", "");
			// With the second checkbox on and the PN filter cleared, only DN-2 remains.
			Assert.That(ManageDataTable.DataColumn(view.GetSqlDataTableCopy, "DN N°"), Is.EqualTo(new[] { "DN-2" }));
			// The report name holds Global.CurrentDate; the file is deleted first so File.Exists
			// proves this print wrote it.
			string report = Path.Combine(TestContext.CurrentContext.WorkDirectory, "Reports", "AllInPrep_" + Global.CurrentDate + ".xlsx");
			File.Delete(report);
			((Button)view.Controls["m_BtnPrint"]).PerformClick();
			Assert.That(File.Exists(report));

			SelectDN("DN-3");
			Find<CheckBox>(m_Form, "m_CheckBoxReserved").CheckState = CheckState.Checked;
			m_Mode.Text = "Stock only";
			// CheckPreparedPN(true) moves the quantity into a new PT stock row and records it in
			// BOMorderPT; the subquery follows MovedToPTStockID to that row and needs exactly one
			// BOMorderPT line for DN-3.
			Click("m_PanelBottom", "Check PT PN");
			Assert.That(Value("SELECT `Cabinet/Shelf` FROM `Stock` WHERE `ID`=(SELECT `MovedToPTStockID` FROM `BOMorderPT` WHERE `DN N°`='DN-3')"), Is.EqualTo("PT"));
			Click("m_PanelBtnArea", "Prepare PT stock");
			view = Application.OpenForms.OfType<RecordViewer>().Last();
			// The PT stock view reports -1 left after production.
			Assert.That(ManageDataTable.DataColumn(view.GetSqlDataTableCopy, "Remain. Qty after prod."), Is.EqualTo(new[] { "-1" }));
			// Written under PCBA/PCBA-100/Stock and named after the order and DN-3.
			report = Path.Combine(TestContext.CurrentContext.WorkDirectory, "PCBA", "PCBA-100", "Stock", "PCBA-100_PT_Stock_Prepared_ODRMO-1_DNDN-3.xlsx");
			File.Delete(report);
			((Button)view.Controls["m_BtnPrint"]).PerformClick();
			Assert.That(File.Exists(report));
		}
	}
}
