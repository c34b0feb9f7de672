/*
 * Stock, BOM and DataTable rules of the Tools library: stock sums and filters (ManageStock), the
 * small requests on PCBAs, delivery notes and MFG orders (RequestSimplifier), and the helpers that
 * merge and reshape the tables the lists show (ManageDataTable).
 */
namespace Tools
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using System.Linq;
	using ClosedXML.Excel;

	public static class ManageDataTable
	{
		private static readonly Type[] s_IntegerTypes =
		{
			typeof(decimal), typeof(double), typeof(float), typeof(int), typeof(short), typeof(sbyte),
			typeof(byte), typeof(uint), typeof(ushort), typeof(ulong)
		};

		/// <summary>The values of one column, as text.</summary>
		public static string[] DataColumn(DataTable x_DataTable, string x_strColumn)
		{
			return x_DataTable.Rows.Cast<DataRow>().Select(r => r[x_strColumn].ToString()).ToArray();
		}

		/// <summary>A copy whose numeric columns are Int64, so tables from different requests merge.</summary>
		public static DataTable ConvertToInt64(DataTable x_DataTable)
		{
			DataTable result = x_DataTable.Clone();
			foreach (DataColumn column in result.Columns)
				if (s_IntegerTypes.Contains(column.DataType))
					column.DataType = typeof(long);
			foreach (DataRow row in x_DataTable.Rows)
				result.Rows.Add(row.ItemArray.Select(v => v is DBNull || !(v is IConvertible) || v is string || v is bool ? v : Convert.ToInt64(v)).ToArray());
			return result;
		}

		/// <summary>Empty cells become 0 in numeric columns, false in boolean columns and "" in text columns.</summary>
		public static DataTable SetDefaultValue(DataTable x_DataTable)
		{
			foreach (DataColumn column in x_DataTable.Columns)
			{
				object value = column.DataType == typeof(string) ? (object)"" : column.DataType == typeof(bool) ? (object)false :
					column.DataType == typeof(long) || s_IntegerTypes.Contains(column.DataType) ? Convert.ChangeType(0, column.DataType) : null;
				if (value == null)
					continue;
				foreach (DataRow row in x_DataTable.Rows)
					if (row[column] is DBNull)
						row[column] = value;
			}
			return x_DataTable;
		}

		/// <summary>x_strResult = x_strColumn minus each of x_astrSubtract (added as Int64 when missing).</summary>
		public static DataTable ComputeSubstract(DataTable x_DataTable, string x_strColumn, string[] x_astrSubtract, string x_strResult)
		{
			if (!x_DataTable.Columns.Contains(x_strResult))
				x_DataTable.Columns.Add(x_strResult, typeof(long));
			foreach (DataRow row in x_DataTable.Rows)
				row[x_strResult] = x_astrSubtract.Aggregate(ToLong(row[x_strColumn]), (total, c) => total - ToLong(row[c]));
			return x_DataTable;
		}

		/// <summary>x_strColumn = x_lValue minus x_strColumn, in every row.</summary>
		public static DataTable ComputeSubstract(DataTable x_DataTable, string x_strColumn, long x_lValue)
		{
			foreach (DataRow row in x_DataTable.Rows)
				row[x_strColumn] = x_lValue - ToLong(row[x_strColumn]);
			return x_DataTable;
		}

		/// <summary>The rows whose x_strColumn is not one of x_astrValues.</summary>
		public static DataTable RemoveRows(DataTable x_DataTable, string x_strColumn, string[] x_astrValues)
		{
			foreach (var row in x_DataTable.Rows.Cast<DataRow>().Where(r => x_astrValues.Contains(r[x_strColumn].ToString())).ToList())
				x_DataTable.Rows.Remove(row);
			return x_DataTable;
		}

		/// <summary>Adds "N°" first, numbering the rows from 1.</summary>
		public static void AddColumnIndex(DataTable x_DataTable)
		{
			string strName = x_DataTable.Columns.Contains("N°") ? "Index" : "N°";
			x_DataTable.Columns.Add(strName, typeof(int)).SetOrdinal(0);
			for (int i = 0; i < x_DataTable.Rows.Count; i++)
				x_DataTable.Rows[i][strName] = i + 1;
		}

		/// <summary>Adds an empty text column at x_iIndex (at the end when past it).</summary>
		public static void AddEmptyColumn(DataTable x_DataTable, string x_strName, int x_iIndex)
		{
			x_DataTable.Columns.Add(x_strName, typeof(string)).SetOrdinal(Math.Min(x_iIndex, x_DataTable.Columns.Count - 1));
		}

		/// <summary>Runs x_Action; a column that the table lacks is passed over.</summary>
		public static void SafeActionColumn(Action x_Action)
		{
			try
			{
				x_Action();
			}
			catch (ArgumentException)
			{
			}
		}

		/// <summary>Runs x_Action only when the table has the column.</summary>
		public static void SafeActionColumn(DataTable x_DataTable, string x_strColumn, Action x_Action)
		{
			if (x_DataTable.Columns.Contains(x_strColumn))
				x_Action();
		}

		private static long ToLong(object x_Value)
		{
			return x_Value is DBNull || x_Value == null ? 0 : Convert.ToInt64(x_Value);
		}
	}

	public class ManageStock
	{
		/// <summary>
		/// The three stock check boxes of a form. On Order and Reserved: Checked keeps only those
		/// rows (and the criteria), Unchecked drops them, Indeterminate keeps the standard stock
		/// plus those matching the criteria. Pater Noster: Checked keeps only the PT stock,
		/// Unchecked drops it, Indeterminate keeps both.
		/// </summary>
		public class ExtraFilter
		{
			public System.Windows.Forms.CheckState m_onOrder;
			public string m_onOrderCriteria = "";
			public System.Windows.Forms.CheckState m_reserved;
			public string m_reservedCriteria = "";
			public System.Windows.Forms.CheckState m_paterNoster = System.Windows.Forms.CheckState.Indeterminate;
		}

		private readonly ManageDataBase m_DataBase;

		public ManageStock(ManageDataBase x_DataBase)
		{
			m_DataBase = x_DataBase;
		}

		/// <summary>
		/// Adds the plain conditions of the filter on the Stock table to x_Conditions and returns
		/// the rest (the OR parts), ready to be appended to those conditions joined with AND.
		/// </summary>
		public string CreateExtraCondition(List<Condition> x_Conditions, ExtraFilter x_Filter)
		{
			var extras = new List<string>();
			AddStateCondition(x_Conditions, extras, x_Filter.m_onOrder, "On Order", "PCBA prod.", x_Filter.m_onOrderCriteria);
			AddStateCondition(x_Conditions, extras, x_Filter.m_reserved, "Reserved", "Cabinet/Shelf", x_Filter.m_reservedCriteria);
			if (x_Filter.m_paterNoster == System.Windows.Forms.CheckState.Checked)
				x_Conditions.Add(new Condition { Table = "Stock", Restriction = "Cabinet/Shelf=PT" });
			else if (x_Filter.m_paterNoster == System.Windows.Forms.CheckState.Unchecked)
				x_Conditions.Add(new Condition { Table = "Stock", Restriction = "Cabinet/Shelf!=PT" });

			string strExtra = string.Join(" AND ", extras);
			return strExtra != "" && x_Conditions.Count > 0 ? " AND " + strExtra : strExtra;
		}

		private static void AddStateCondition(List<Condition> x_Conditions, List<string> x_Extras, System.Windows.Forms.CheckState x_State, string x_strFlag, string x_strCriteriaField, string x_strCriteria)
		{
			var criteria = new Condition { Table = "Stock", Restriction = x_strCriteriaField + "=%" + x_strCriteria + "%" };
			switch (x_State)
			{
				case System.Windows.Forms.CheckState.Checked:
					x_Conditions.Add(new Condition { Table = "Stock", Restriction = x_strFlag + "=1" });
					if (!string.IsNullOrEmpty(x_strCriteria))
						x_Conditions.Add(criteria);
					break;
				case System.Windows.Forms.CheckState.Unchecked:
					x_Conditions.Add(new Condition { Table = "Stock", Restriction = x_strFlag + "=0" });
					break;
				default:
					if (!string.IsNullOrEmpty(x_strCriteria))
						x_Extras.Add("(" + MySQLRequestCreator.CreateCondition(new Condition { Table = "Stock", Restriction = x_strFlag + "=0" })
							+ " OR " + MySQLRequestCreator.CreateCondition(criteria) + ")");
					break;
			}
		}

		/// <summary>"Part Number" and "Stock Qty" (sum of the stock rows that pass the filter) of each listed PN that has stock.</summary>
		public DataTable SumStockPN(string[] x_astrPartNumbers, ExtraFilter x_Filter)
		{
			var conditions = new List<Condition>();
			string strExtra = CreateExtraCondition(conditions, x_Filter);
			string strCondition = MySQLRequestCreator.CreateCondition(conditions.ToArray(), true) + strExtra;
			var parameters = new Dictionary<string, object>();
			string strIn = InList(x_astrPartNumbers, parameters);
			return m_DataBase.SendRequest("SELECT `Stock`.`Part Number` AS `Part Number`, SUM(IFNULL(`Stock`.`Qty`,0)) AS `Stock Qty` FROM `Stock` WHERE `Stock`.`Part Number` IN ("
				+ strIn + ")" + (strCondition == "" ? "" : " AND (" + strCondition + ")") + " GROUP BY `Stock`.`Part Number`", parameters);
		}

		/// <summary>
		/// The request (to be completed after its WHERE) of the delivered quantity of each listed PN
		/// in BOMorder: "Part Number", "In prep/Sent Qty".
		/// </summary>
		public string SumSentInPrepRqst(string[] x_astrPartNumbers)
		{
			string strIn = x_astrPartNumbers.Length == 0 ? "''" : string.Join(",", x_astrPartNumbers.Select(pn => "'" + pn.Replace("\\", "\\\\").Replace("'", "''") + "'"));
			return "SELECT `BOMorder`.`PN` AS `Part Number`, SUM(IFNULL(`BOMorder`.`Delivered Qty`,0)) AS `In prep/Sent Qty` FROM `BOMorder` WHERE `BOMorder`.`PN` IN ("
				+ strIn + ") GROUP BY `BOMorder`.`PN`";
		}

		private static string InList(string[] x_astrValues, Dictionary<string, object> x_Params)
		{
			if (x_astrValues.Length == 0)
				return "NULL";
			for (int i = 0; i < x_astrValues.Length; i++)
				x_Params.Add("@v" + i, x_astrValues[i]);
			return string.Join(",", x_Params.Keys);
		}

		/// <summary>
		/// Writes the table as x_strName.xlsx in x_strFolder ("\" or "/" separated; created when
		/// x_bCreateFolder): the title rows of the settings, then the table with its header, the
		/// column widths, and the page header and footer. x_bAutoFilter adds a filter on the header.
		/// </summary>
		public static bool ExportTable(DataTable x_DataTable, ExportExcel x_Export, string x_strFolder, bool x_bCreateFolder, string x_strName, bool x_bAutoFilter)
		{
			string strFolder = x_strFolder.Replace('\\', Path.DirectorySeparatorChar);
			if (x_bCreateFolder)
				Directory.CreateDirectory(strFolder);
			string strFile = Path.Combine(strFolder, x_strName.Replace('\\', Path.DirectorySeparatorChar)) + ".xlsx";

			using (var workbook = new XLWorkbook())
			{
				var sheet = workbook.Worksheets.Add("Export");
				int iRow = 1;
				var titles = x_Export.TitleText ?? new string[0, 0];
				for (int r = 0; r < titles.GetLength(0); r++, iRow++)
					for (int c = 0; c < titles.GetLength(1); c++)
					{
						var cell = sheet.Cell(iRow, c + 1);
						cell.Value = titles[r, c] ?? "";
						Style(cell.Style, x_Export.StyleHeader);
					}

				for (int c = 0; c < x_DataTable.Columns.Count; c++)
				{
					var cell = sheet.Cell(iRow, c + 1);
					cell.Value = x_DataTable.Columns[c].ColumnName;
					Style(cell.Style, x_Export.StyleHeaderTable);
				}
				int iHeader = iRow;
				foreach (DataRow row in x_DataTable.Rows)
				{
					iRow++;
					for (int c = 0; c < x_DataTable.Columns.Count; c++)
						sheet.Cell(iRow, c + 1).Value = row[c] is DBNull ? "" : row[c];
				}
				if (x_bAutoFilter && x_DataTable.Columns.Count > 0)
					sheet.Range(iHeader, 1, iRow, x_DataTable.Columns.Count).SetAutoFilter();

				var widths = x_Export.WidthColumn ?? new float[0];
				for (int c = 0; c < widths.Length; c++)
					sheet.Column(c + 1).Width = widths[c];

				sheet.PageSetup.Header.Left.AddText(x_Export.LeftHeaderPDF ?? "");
				sheet.PageSetup.Header.Right.AddText(x_Export.RightHeaderPDF ?? "");
				sheet.PageSetup.Footer.Left.AddText(x_Export.LeftFooterPDF ?? "");
				sheet.PageSetup.Footer.Right.AddText(x_Export.RightFooterPDF ?? "");
				workbook.SaveAs(strFile);
			}
			return true;
		}

		private static void Style(IXLStyle x_Style, ExcelStyle x_ExcelStyle)
		{
			if (x_ExcelStyle == null)
				return;
			x_Style.Font.Bold = x_ExcelStyle.Bold;
			if (!x_ExcelStyle.TextColor.IsEmpty)
				x_Style.Font.FontColor = XLColor.FromColor(x_ExcelStyle.TextColor);
			if (!x_ExcelStyle.UnderlineTextColor.IsEmpty && x_ExcelStyle.UnderlineTextColor.A != 0)
				x_Style.Fill.BackgroundColor = XLColor.FromColor(x_ExcelStyle.UnderlineTextColor);
		}
	}

	/// <summary>Small requests on PCBAs, delivery notes (table BL) and MFG orders.</summary>
	public class RequestSimplifier
	{
		private readonly ManageDataBase m_DataBase;

		public RequestSimplifier(ManageDataBase x_DataBase)
		{
			m_DataBase = x_DataBase;
		}

		/// <summary>
		/// The PNs of the PCBA's BOM that the PartNumber table lacks, each once when x_bDistinct,
		/// else once per BOM line.
		/// </summary>
		public string[] GetAllWrongSC_PN(string x_strPCBA, bool x_bDistinct)
		{
			var table = m_DataBase.SendRequest("SELECT " + (x_bDistinct ? "DISTINCT " : "") + "`BOM`.`Part Number` FROM `BOM` LEFT JOIN `PartNumber` ON `BOM`.`Part Number`=`PartNumber`.`Part Number` WHERE `BOM`.`PCB`=@pcb AND `PartNumber`.`Part Number` IS NULL ORDER BY `BOM`.`Part Number`",
				new Dictionary<string, object> { { "@pcb", x_strPCBA } });
			return ManageDataTable.DataColumn(table, "Part Number");
		}

		/// <summary>The PCBA's folder: DBProperties.PathPCBA, then the PCBA name and a "\".</summary>
		public string PathPCBA(string x_strPCBA)
		{
			var table = m_DataBase.SendRequest(MySQLRequestCreator.SelectInTable("DBProperties", "PathPCBA"));
			string strRoot = table.Rows.Count > 0 ? table.Rows[0][0].ToString() : "";
			if (strRoot != "" && !strRoot.EndsWith("\\"))
				strRoot += "\\";
			return strRoot + x_strPCBA + "\\";
		}

		/// <summary>A field of the PCBA, "" when there is none.</summary>
		public string DataPCBA(string x_strPCBA, string x_strField)
		{
			return Field("PCBAssembly", "PCB", x_strPCBA, x_strField);
		}

		/// <summary>A field of the delivery note, "" when there is none.</summary>
		public string GetDNData(string x_strDN, string x_strField)
		{
			return Field("BL", "DN N°", x_strDN, x_strField);
		}

		/// <summary>The delivery notes of the MFG order, with x_strCondition (SQL on BL) when not empty.</summary>
		public string[] GetDNFromMfgOrder(string x_strMfgOrder, string x_strCondition)
		{
			var table = m_DataBase.SendRequest("SELECT `BL`.`DN N°` FROM `BL` WHERE `BL`.`MFG Order`=@mfg"
				+ (string.IsNullOrEmpty(x_strCondition) ? "" : " AND " + x_strCondition) + " ORDER BY `BL`.`DN N°`",
				new Dictionary<string, object> { { "@mfg", x_strMfgOrder } });
			return ManageDataTable.DataColumn(table, "DN N°");
		}

		/// <summary>Delivered quantity of the PN in BOMorder, on the rows that x_strCondition (SQL) keeps.</summary>
		public int GetInPrepSentTot(string x_strPN, string x_strCondition)
		{
			var table = m_DataBase.SendRequest("SELECT IFNULL(SUM(`BOMorder`.`Delivered Qty`),0) FROM `BOMorder` WHERE `BOMorder`.`PN`=@pn"
				+ (string.IsNullOrEmpty(x_strCondition) ? "" : " AND " + x_strCondition),
				new Dictionary<string, object> { { "@pn", x_strPN } });
			return Convert.ToInt32(table.Rows[0][0]);
		}

		private string Field(string x_strTable, string x_strKey, string x_strValue, string x_strField)
		{
			var table = m_DataBase.SendRequest("SELECT " + MySQLRequestCreator.Quote(x_strField) + " FROM " + MySQLRequestCreator.Quote(x_strTable)
				+ " WHERE " + MySQLRequestCreator.Quote(x_strKey) + "=@key", new Dictionary<string, object> { { "@key", x_strValue ?? "" } });
			return table.Rows.Count > 0 ? table.Rows[0][0].ToString() : "";
		}
	}

	/// <summary>BOM requests of the program; it keeps the connection they use.</summary>
	public class ManageBOM
	{
		public ManageDataBase DataBase { get; }

		public ManageBOM(ManageDataBase x_DataBase)
		{
			DataBase = x_DataBase;
		}
	}
}
