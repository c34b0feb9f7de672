/*
 * Plain data types of the Tools library: the list, filter, button and export definitions that
 * Parameters.JSON holds and that the forms hand to the GUI controls.
 */
namespace Tools
{
	using System;
	using System.Drawing;

	/// <summary>A list definition: the SELECT and how the smart list shows it.</summary>
	public class SqlListParameters
	{
		public ParamsSqlList SqlList;
		public ParamsSmartSqlList SmartSqlList;
	}

	/// <summary>Parts of one SELECT, turned into SQL by MySQLRequestCreator.SelectInMultitable.</summary>
	public class ParamsSqlList
	{
		public Table[] Tables;
		public Association[] Associations;
		public Condition[] Conditions;
		public Condition[] Havings;
		public TableField[] GroupBys;
		public OrderBy[] OrderBys;
	}

	public class Table
	{
		public string TableName;
		public Column[] Columns;
	}

	/// <summary>A selected column; a Width below 0 hides it in the lists.</summary>
	public class Column
	{
		public string Field;
		public string Alias;
		public int Index;
		public int Width;
	}

	/// <summary>LEFT JOIN of TableName2 (named Alias in the database when set) on TableName1.</summary>
	public class Association
	{
		public string TableName1;
		public string Field1;
		public string TableName2;
		public string Field2;
		public string Alias;
	}

	public class OrderBy
	{
		public string TableName;
		public string Field;
		public bool Desc;
	}

	/// <summary>Restriction is "Field=value" (or !=, &lt;, &gt;, &lt;=, &gt;=) on Table.</summary>
	public class Condition
	{
		public string Table;
		public string Restriction;
	}

	public class TableField
	{
		public string TableName;
		public string Field;
	}

	public class ParamsSmartSqlList
	{
		public int HeaderHeight;
		public int SpaceBetweenLabel;
		public string TextToDisplay;
	}

	/// <summary>One filter text box on Table.Field.</summary>
	public class ParamsTextBox
	{
		public enum InputType { Text }
		public string TableName;
		public string Field;
		public string Description;
		public InputType Type;
		public bool[] Enabled;
	}

	public class ParamsFilter
	{
		public int NbTextBox;
		public int NbColumn;
		public int HorizontalPaddingLeft;
		public int HorizontalSpace;
		public int VerticalSpace;
		public int[] WidthColumn;
	}

	public class ExcelStyle
	{
		public bool Bold;
		public Color TextColor;
		public Color UnderlineTextColor;
	}

	/// <summary>Settings of one workbook export; TitleText rows are written above the table.</summary>
	public class ExportExcel
	{
		public string LeftHeaderPDF;
		public string RightHeaderPDF;
		public string LeftFooterPDF;
		public string RightFooterPDF;
		public ExcelStyle StyleHeader;
		public ExcelStyle StyleHeaderTable;
		public string[,] TitleText;
		public float[] WidthColumn;
	}

	/// <summary>Delegates a list calls on its events; any may be null.</summary>
	public class ActionSQlList
	{
		public Action m_ActSelectedIndexChanged;
		public Action m_ActDataBinded;
		public Action m_ActDoubleClick;
	}

	/// <summary>Text and action of one button of a button area.</summary>
	public struct STParamsButton
	{
		public string Text;
		public Action Action;
	}
}
