/*
 * Exercises the tools layer without the GUI. The tests cover reading and validating the settings
 * file, logging in, building SQL text from condition and table descriptions, the stock check-box
 * filters, summing stock per part number, and the request helpers for PCBAs and delivery notes.
 * Every test except the two on SQL text builds its own connection from the shipped settings file.
 */
namespace EPDB_GalbelorPartDataBase.Tests
{
	using System.Collections.Generic;
	using System.IO;
	using System.Windows.Forms;
	using GUI;
	using NUnit.Framework;
	using Tools;

	/// <summary>Runs against the sample database that ./epdb.sh test loads.</summary>
	public class ToolsTests
	{
		/// <summary>
		/// Builds a connection from the login block of the shipped settings. Each test that calls
		/// it gets its own instance.
		/// </summary>
		private static ManageDataBase DataBase()
		{
			return new ManageDataBase(new ManageParameters().GetParams("Parameters.JSON").LogInInformation);
		}

		[Test]
		public void ShippedSettingsLoadAndReachTheDatabase()
		{
			var manage = new ManageParameters();
			var p = manage.GetParams("Parameters.JSON");
			Assert.That(manage.CheckParams(p), Is.True);
			Assert.That(new ManageDataBase(p.LogInInformation).Open(), Is.True);
		}

		[Test]
		public void MissingOrBrokenSettingsAreRefused()
		{
			var manage = new ManageParameters();
			// A missing file and truncated JSON both give null. JSON that parses but lacks fields
			// loads, but CheckParams rejects it.
			Assert.That(manage.GetParams("missing.JSON"), Is.Null);
			File.WriteAllText("broken.JSON", "{ \"LogInInformation\": ");
			Assert.That(manage.GetParams("broken.JSON"), Is.Null);
			File.WriteAllText("partial.JSON", "{ \"LogInInformation\": { \"Host\": \"127.0.0.1\" } }");
			Assert.That(manage.CheckParams(manage.GetParams("partial.JSON")), Is.False);
		}

		[Test]
		public void LogInAcceptsTheSampleUserAndRefusesAWrongPassword()
		{
			var db = DataBase();
			Assert.That(LogIn.Check(db, "admin", "wrong"), Is.False);
			Assert.That(LogIn.Check(db, "nobody", "admin"), Is.False);
			// A successful check stores the user in the static Global.UserAccess, which is shared
			// with every later test.
			Assert.That(LogIn.Check(db, "designer", "designer"), Is.True);
			Assert.That(Global.UserAccess.Username, Is.EqualTo("designer"));
			Assert.That(Global.UserAccess.Admin, Is.False);
		}

		[Test]
		public void SelectWithJoinsConditionsAndExpressions()
		{
			// The fields use inline markers: (SUM) and (DEFAULT) become SUM(IFNULL(...,0)), and
			// (CONCAT) splits its arguments on commas. Columns are emitted in Index order, so PN
			// comes first. The association's Alias names the real joined table, Stock, while
			// TableName2, STD, becomes its SQL alias. In the HAVING clause, (minus) becomes - and
			// => becomes >=.
			var list = new ParamsSqlList
			{
				Tables = new[]
				{
					new Table { TableName = "BOMorder", Columns = new[] { new Column { Field = "(SUM)Delivered Qty(DEFAULT)0", Alias = "Qty", Index = 1 }, new Column { Field = "PN", Index = 0 } } },
					new Table { TableName = "STD", Columns = new[] { new Column { Field = "(CONCAT)STD.Cabinet/Shelf(DEFAULT)'', \\ ,STD.Box", Alias = "Loc", Index = 2 } } }
				},
				Associations = new[] { new Association { TableName1 = "BOMorder", Field1 = "Stock ID", TableName2 = "STD", Field2 = "ID", Alias = "Stock" } },
				Conditions = new[] { new Condition { Table = "BOMorder", Restriction = "DN N°=$AllDN" }, new Condition { Table = "STD", Restriction = "Qty>=2" } },
				GroupBys = new[] { new TableField { TableName = "BOMorder", Field = "PN" } },
				Havings = new[] { new Condition { Table = "", Restriction = "SUM(`BOMorder`.`Delivered Qty`)(minus)1=>0" } },
				OrderBys = new[] { new OrderBy { TableName = "BOMorder", Field = "PN", Desc = true } }
			};
			// Every value is quoted as a string, including '2', '0' and the literal '$AllDN'. The
			// backslash in the separator is doubled.
			Assert.That(MySQLRequestCreator.SelectInMultitable(list), Is.EqualTo(
				"SELECT `BOMorder`.`PN` AS `PN`, SUM(IFNULL(`BOMorder`.`Delivered Qty`,0)) AS `Qty`, CONCAT(IFNULL(`STD`.`Cabinet/Shelf`,''),' \\\\ ',`STD`.`Box`) AS `Loc`"
				+ " FROM `BOMorder` LEFT JOIN `Stock` AS `STD` ON `BOMorder`.`Stock ID`=`STD`.`ID`"
				+ " WHERE `BOMorder`.`DN N°`='$AllDN' AND `STD`.`Qty`>='2' GROUP BY `BOMorder`.`PN`"
				+ " HAVING SUM(`BOMorder`.`Delivered Qty`)-1>='0' ORDER BY `BOMorder`.`PN` DESC"));
			// With no conditions, the query still ends in WHERE 1, so later text can always append
			// AND clauses.
			Assert.That(MySQLRequestCreator.SelectInMultitable(new ParamsSqlList { Tables = new[] { new Table { TableName = "Case", Columns = new Column[0] } } }), Does.EndWith(" WHERE 1"));
		}

		[Test]
		public void ConditionsKeepTheShapeThatTheFormsRewrite()
		{
			// An empty table name drops the table prefix. A value containing % switches to LIKE,
			// and a single quote inside the value is doubled.
			Assert.That(MySQLRequestCreator.CreateCondition("", "Part Number", "R-10K"), Is.EqualTo("`Part Number`='R-10K'"));
			Assert.That(MySQLRequestCreator.CreateCondition("BL", "Sent", "1"), Is.EqualTo("`BL`.`Sent`='1'"));
			Assert.That(MySQLRequestCreator.CreateCondition(new Condition { Table = "Stock", Restriction = "Cabinet/Shelf!=PT" }), Is.EqualTo("`Stock`.`Cabinet/Shelf`!='PT'"));
			Assert.That(MySQLRequestCreator.CreateCondition(new Condition { Table = "P", Restriction = "Name=%o'k%" }), Is.EqualTo("`P`.`Name` LIKE '%o''k%'"));
			Assert.That(MySQLRequestCreator.CreateCondition(new Condition[0], true), Is.EqualTo(""));
		}

		[Test]
		public void ExtraFilterOfTheStockCheckBoxes()
		{
			var stock = new ManageStock(DataBase());
			var conditions = new List<Condition>();
			// Unchecked Reserved gives Reserved='0' and Checked PaterNoster gives
			// Cabinet/Shelf='PT', both added to the list. Indeterminate On Order with a criterion
			// comes back as the returned OR group, prefixed with AND.
			var filter = new ManageStock.ExtraFilter { m_onOrder = CheckState.Indeterminate, m_onOrderCriteria = "PCBA-100", m_reserved = CheckState.Unchecked, m_paterNoster = CheckState.Checked };
			string strExtra = stock.CreateExtraCondition(conditions, filter);
			Assert.That(MySQLRequestCreator.CreateCondition(conditions.ToArray(), true) + strExtra, Is.EqualTo(
				"`Stock`.`Reserved`='0' AND `Stock`.`Cabinet/Shelf`='PT' AND (`Stock`.`On Order`='0' OR `Stock`.`PCBA prod.` LIKE '%PCBA-100%')"));
			// When both states are Indeterminate and PaterNoster is left at its default, no text
			// is returned.
			Assert.That(stock.CreateExtraCondition(new List<Condition>(), new ManageStock.ExtraFilter { m_onOrder = CheckState.Indeterminate, m_reserved = CheckState.Indeterminate }), Is.EqualTo(""));
		}

		[Test]
		public void StockSumFollowsTheFilter()
		{
			var stock = new ManageStock(DataBase());
			var all = new ManageStock.ExtraFilter { m_onOrder = CheckState.Indeterminate, m_reserved = CheckState.Indeterminate };
			// NONE has no stock, so only 2 rows come back. The primary key is set so that
			// Rows.Find can look rows up by part number.
			var sum = stock.SumStockPN(new[] { "R-10K", "C-100N", "NONE" }, all);
			sum.PrimaryKey = new[] { sum.Columns["Part Number"] };
			Assert.That(sum.Rows.Count, Is.EqualTo(2));
			Assert.That(System.Convert.ToInt64(sum.Rows.Find("R-10K")["Stock Qty"]), Is.EqualTo(120));
			Assert.That(System.Convert.ToInt64(sum.Rows.Find("C-100N")["Stock Qty"]), Is.EqualTo(55));
			// Excluding on-order stock and the PT location lowers the sums from 120 to 100 and
			// from 55 to 5.
			var noOrderNoPT = new ManageStock.ExtraFilter { m_onOrder = CheckState.Unchecked, m_reserved = CheckState.Indeterminate, m_paterNoster = CheckState.Unchecked };
			sum = stock.SumStockPN(new[] { "R-10K", "C-100N" }, noOrderNoPT);
			Assert.That(ManageDataTable.DataColumn(sum, "Stock Qty"), Is.EquivalentTo(new[] { "100", "5" }));
		}

		[Test]
		public void RequestsOnPCBAsAndDeliveryNotes()
		{
			var requests = new RequestSimplifier(DataBase());
			Assert.That(requests.GetAllWrongSC_PN("PCBA-100", true), Is.Empty);
			// With the Sent='1' condition, manufacturing order MO-1 yields only DN-1.
			Assert.That(requests.GetDNFromMfgOrder("MO-1", MySQLRequestCreator.CreateCondition("BL", "Sent", "1")), Is.EqualTo(new[] { "DN-1" }));
			// The 14 is the combined in-preparation and sent quantity of R-10K across both
			// delivery notes.
			Assert.That(requests.GetInPrepSentTot("R-10K", "`BOMorder`.`DN N°` in('DN-1','DN-2')"), Is.EqualTo(14));
			Assert.That(requests.GetDNData("DN-2", "Sent"), Is.EqualTo("False"));
			// The path is relative, uses backslashes and ends with a separator.
			Assert.That(requests.PathPCBA("PCBA-100"), Is.EqualTo("PCBA\\PCBA-100\\"));
		}
	}
}
