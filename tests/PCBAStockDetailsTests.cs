/*
 * Drives the PCBA stock details window from the PCBA tab against the sample data. It switches
 * between the quantity modes, filters, check boxes and export, and checks the grid, the exported
 * workbook and its page header. The first test runs as one long sequence, so each step starts from
 * the filters the step before it left behind. The second test opens the same window as the
 * designer user.
 */
namespace EPDB_GalbelorPartDataBase.Tests
{
	using System.Data;
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using ClosedXML.Excel;
	using DocumentFormat.OpenXml.Packaging;
	using DocumentFormat.OpenXml.Spreadsheet;
	using GUI;
	using NUnit.Framework;
	using Tools;

	public class PCBAStockDetailsTests : AppStart
	{
		[Test]
		public void ModesFiltersAndExportOfPCBA100()
		{
			var main = StartOnPCBA100();
			main.MTabPCBA.ButtonCreated[0].PerformClick();
			var form = main.FormPCBAStockDetails;
			var mode = Find<ComboBox>(form, "m_CBQtyFilter");
			var qty = Find<TextBox>(form, "m_TBPCBAQty");
			var list = Find<SqlList>(form, "m_SqlListPCBAStock");

			Assert.That(mode.Text, Is.EqualTo("Stock sum"));
			// Before any board quantity is typed, the sum mode shows one remaining quantity per
			// part.
			Assert.That(Column(list, "Remaining Stock Qty"), Is.EqualTo(new[] { "3", "116", "-1" }));
			// Setting the board count to 3 lowers every remaining quantity (3 to -1, 116 to 108,
			// -1 to -3), so the column depends on the number of boards.
			qty.Text = "3";
			form.UpdateParams();
			Assert.That(Column(list, "Remaining Stock Qty"), Is.EqualTo(new[] { "-1", "108", "-3" }));
			// A non-numeric entry is refused and the box keeps its previous value.
			qty.Text = "x";
			Assert.That(qty.Text, Is.EqualTo("3"));
			// A stock level criterion of 0.5 keeps only the two rows that are already negative.
			Find<TextBox>(form, "m_TBCriteria").Text = "0.5";
			Find<ComboBox>(form, "m_CBFilter").Text = "Stock Level %";
			Assert.That(Column(list, "Remaining Stock Qty"), Is.EqualTo(new[] { "-1", "-3" }));
			// The filter is cleared so the export below sees the full list.
			Find<TextBox>(form, "m_TBCriteria").Text = "";
			Find<ComboBox>(form, "m_CBFilter").Text = "Part Number";

			string file = Path.Combine(TestContext.CurrentContext.WorkDirectory, "PCBA", "PCBA-100", "Stock", "PCBA-100_Stock.xlsx");
			// The old file is removed first, so the workbook opened below must be the new export.
			File.Delete(file);
			// Column names are captured so the test can confirm that exporting leaves the grid's
			// columns unchanged.
			var columns = list.CurrentDataTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
			ButtonOf(Find<Panel>(form, "m_PanelBottomBtn"), "Export").PerformClick();
			Assert.That(list.CurrentDataTable.Columns.Cast<DataColumn>().Select(c => c.ColumnName), Is.EqualTo(columns));
			using (var book = new XLWorkbook(file))
			{
				var sheet = book.Worksheet(1);
				Assert.That(sheet.Cell(1, 2).GetString(), Is.EqualTo("PCBA-100"));
				Assert.That(sheet.Cell(5, 2).GetString(), Is.EqualTo("Part Number"));
				Assert.That(sheet.Cell(8, 2).GetString(), Is.EqualTo("U-MCU1"));
				Assert.That(sheet.CellsUsed().Select(c => c.GetString()), Has.None.Contains("$"));
			}
			// The page header is read through the raw OpenXML package, because the header text is
			// checked separately from the cells.
			using (var doc = SpreadsheetDocument.Open(file, false))
				Assert.That(doc.WorkbookPart.WorksheetParts.Single().Worksheet.Descendants<OddHeader>().Single().Text, Does.Not.Contain("$"));

			mode.Text = "Stock details";
			// EquivalentTo is used, so the order of the locations is not checked.
			Assert.That(Column(list, "Location"), Is.EquivalentTo(new[] { "A2 / 1 / 1", "PT / 1 / 4", "A1 / 2 / 3" }));
			var getPN = ButtonOf(Find<Panel>(form, "m_PanelBottomBtn"), "get PN (S+DClic)");
			// The button toggles: the first click narrows the list to one part and the second
			// click brings back all 3 rows.
			getPN.PerformClick();
			Assert.That(Column(list, "Part Number"), Is.EqualTo(new[] { "C-100N" }));
			getPN.PerformClick();
			Assert.That(list.TotalRow, Is.EqualTo(3));
			Find<ComboBox>(form, "m_CBFilter").Text = "Stock KO";
			Assert.That(Column(list, "Part Number"), Is.EqualTo(new[] { "C-100N" }));
			Find<ComboBox>(form, "m_CBFilter").Text = "Location";
			Assert.That(list.TotalRow, Is.EqualTo(3));
			// The criterion is applied by calling UpdateParams, and the wildcard limits the result
			// to the PT location.
			Find<TextBox>(form, "m_TBCriteria").Text = "PT%";
			form.UpdateParams();
			Assert.That(Column(list, "Stock Qty"), Is.EqualTo(new[] { "20" }));
			Find<TextBox>(form, "m_TBCriteria").Text = "";
			Find<CheckBox>(form, "m_CheckBoxOnOrder").CheckState = CheckState.Checked;
			// An on-order line has no shelf or box, so its location ends in empty parts.
			Assert.That(Column(list, "Location"), Is.EqualTo(new[] { "B1 /  / " }));
			Find<CheckBox>(form, "m_CheckBoxReserved").CheckState = CheckState.Checked;
			Assert.That(Column(list, "Part Number"), Is.EqualTo(new[] { "U-MCU1" }));

			mode.Text = "In prep.";
			Assert.That(Column(list, "DN N°"), Is.EqualTo(new[] { "DN-2" }));
			mode.Text = "Potential Mfr return";
			Assert.That(Column(list, "Pot. Return Qty"), Is.EqualTo(new[] { "2" }));
			// Both boxes are reset so the All mode lists every row.
			Find<CheckBox>(form, "m_CheckBoxReserved").CheckState = CheckState.Unchecked;
			Find<CheckBox>(form, "m_CheckBoxOnOrder").CheckState = CheckState.Unchecked;
			mode.Text = "All";
			Assert.That(Column(list, "Part Number"), Is.EqualTo(new[] { "C-100N", "R-10K", "R-10K", "U-MCU1", "R-10K" }));
			Stop(main);
		}

		[Test]
		public void WrongSCPNBecomesAShortageRow()
		{
			var main = Start("designer");
			main.m_tabControl.SelectedTab = main.m_tabControl.TabPages["m_tabPCBA"];
			main.MTabPCBA.ButtonCreated[0].PerformClick();
			var form = main.FormPCBAStockDetails;
			Find<ComboBox>(form, "m_CBQtyFilter").Text = "Stock details";
			Find<CheckBox>(form, "m_CheckBoxOnOrder").CheckState = CheckState.Indeterminate;
			Find<CheckBox>(form, "m_CheckBoxReserved").CheckState = CheckState.Indeterminate;
			var list = Find<SqlList>(form, "m_SqlListPCBAStock");
			// The row is found by its Description, X-OLD1, and must report -1 remaining, which
			// marks it as a shortage.
			Assert.That(list.CurrentDataTable.Select("Description = 'X-OLD1'").Single()["Remaining Stock Qty"].ToString(), Is.EqualTo("-1"));
			Stop(main);
		}
	}
}
