/*
 * Lists of the GUI library: SqlList shows the rows of a list definition in a grid, SmartSqlList
 * adds a header line with the row count.
 */
namespace GUI
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Tools;

	/// <summary>A grid of the rows of one SELECT; the list actions run on its events.</summary>
	public class SqlList : UserControl
	{
		protected readonly DataGridView m_Grid;
		private DataTable m_DataTable;

		public SqlList()
		{
			m_Grid = new DataGridView
			{
				ReadOnly = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				RowHeadersVisible = false,
				MultiSelect = false,
				Dock = DockStyle.Fill,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect,
				AutoGenerateColumns = true
			};
			Controls.Add(m_Grid);
			m_Grid.SelectionChanged += (sender, e) => ActionOnList?.m_ActSelectedIndexChanged?.Invoke();
			m_Grid.CellDoubleClick += (sender, e) => ActionOnList?.m_ActDoubleClick?.Invoke();
		}

		public ParamsSqlList Params { get; set; }
		public ManageDataBase ConnectedDataBase { get; set; }
		public ActionSQlList ActionOnList { get; set; } = new ActionSQlList();

		/// <summary>Selects whole rows (true) or single cells (false).</summary>
		public bool RowSelection
		{
			get { return m_Grid.SelectionMode == DataGridViewSelectionMode.FullRowSelect; }
			set { m_Grid.SelectionMode = value ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect; }
		}

		/// <summary>The rows shown; setting it shows them with the widths of Params (a width below 0 hides the column).</summary>
		public DataTable CurrentDataTable
		{
			get { return m_DataTable; }
			set
			{
				m_DataTable = value;
				m_Grid.DataSource = value;
				foreach (var column in (Params?.Tables ?? new Table[0]).SelectMany(t => t.Columns ?? new Column[0]))
				{
					string strName = column.Alias ?? column.Field;
					if (m_Grid.Columns.Contains(strName))
					{
						m_Grid.Columns[strName].Visible = column.Width >= 0;
						if (column.Width > 0)
							m_Grid.Columns[strName].Width = column.Width;
					}
				}
				OnDataChanged();
				ActionOnList?.m_ActDataBinded?.Invoke();
			}
		}

		protected virtual void OnDataChanged()
		{
		}

		public int TotalRow
		{
			get { return m_DataTable == null ? 0 : m_DataTable.Rows.Count; }
		}

		/// <summary>Index of the selected row, -1 when none.</summary>
		public int CurrentRowSelect
		{
			get { return m_Grid.CurrentRow == null ? -1 : m_Grid.CurrentRow.Index; }
		}

		/// <summary>The value in the column of the selected row, null when there is none.</summary>
		public string GetData(string x_strColumn)
		{
			return GetData(x_strColumn, CurrentRowSelect);
		}

		/// <summary>The value of column x_iColumn in row x_iRow, null when out of the table.</summary>
		public string GetData(int x_iColumn, int x_iRow)
		{
			if (m_DataTable == null || x_iColumn < 0 || x_iColumn >= m_DataTable.Columns.Count)
				return null;
			return GetData(m_DataTable.Columns[x_iColumn].ColumnName, x_iRow);
		}

		private string GetData(string x_strColumn, int x_iRow)
		{
			if (m_DataTable == null || !m_DataTable.Columns.Contains(x_strColumn) || x_iRow < 0 || x_iRow >= m_Grid.Rows.Count)
				return null;
			var row = (m_Grid.Rows[x_iRow].DataBoundItem as DataRowView)?.Row;
			return row?[x_strColumn].ToString();
		}

		public string GetNextData(string x_strColumn)
		{
			return GetData(x_strColumn, CurrentRowSelect + 1);
		}

		public string GetPreviousData(string x_strColumn)
		{
			return GetData(x_strColumn, CurrentRowSelect - 1);
		}

		/// <summary>All the values of the column, null when the list has no such column.</summary>
		public string[] GetColumn(string x_strColumn)
		{
			if (m_DataTable == null || !m_DataTable.Columns.Contains(x_strColumn))
				return null;
			return ManageDataTable.DataColumn(m_DataTable, x_strColumn);
		}

		public string GetColumnName(int x_iColumn)
		{
			return m_DataTable != null && x_iColumn < m_DataTable.Columns.Count ? m_DataTable.Columns[x_iColumn].ColumnName : null;
		}

		/// <summary>Selects the row, kept within the list; x_bScroll also brings it into view.</summary>
		public void GoToRow(int x_iRow, bool x_bScroll = false)
		{
			if (m_Grid.Rows.Count == 0)
				return;
			int iRow = Math.Max(0, Math.Min(x_iRow, m_Grid.Rows.Count - 1));
			var cell = m_Grid.Rows[iRow].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
			if (cell != null)
				m_Grid.CurrentCell = cell;
			if (x_bScroll)
				m_Grid.FirstDisplayedScrollingRowIndex = iRow;
		}

		/// <summary>Selects the first row whose column holds the value.</summary>
		public void GoToRowWithValue(string x_strColumn, string x_strValue)
		{
			for (int i = 0; i < TotalRow; i++)
				if (GetData(x_strColumn, i) == x_strValue)
				{
					GoToRow(i, true);
					return;
				}
		}

		/// <summary>A first-column value of the list that x_Before lacks (null when none).</summary>
		public string DifferentValue(DataTable x_Before)
		{
			if (m_DataTable == null || m_DataTable.Columns.Count == 0)
				return null;
			var before = x_Before == null ? new string[0] : ManageDataTable.DataColumn(x_Before, m_DataTable.Columns[0].ColumnName);
			return ManageDataTable.DataColumn(m_DataTable, m_DataTable.Columns[0].ColumnName).FirstOrDefault(v => !before.Contains(v));
		}

		/// <summary>Reads the list again with the filter condition (SQL, "1" for none), wrapped in x_astrSurrounding [before, after] when given.</summary>
		public void RefreshAll(string x_strFilterCondition, string[] x_astrSurrounding)
		{
			string strRequest = MySQLRequestCreator.SelectInMultitable(Params);
			if (!string.IsNullOrEmpty(x_strFilterCondition))
			{
				int iWhere = strRequest.IndexOf(" WHERE ");
				strRequest = strRequest.Substring(0, iWhere + 7) + "(" + x_strFilterCondition + ") AND " + strRequest.Substring(iWhere + 7);
			}
			if (x_astrSurrounding != null)
				strRequest = x_astrSurrounding[0] + strRequest + x_astrSurrounding[1];
			CurrentDataTable = ConnectedDataBase.SendRequest(strRequest);
		}

		public void AdjustSize(Size x_Size)
		{
			Size = x_Size;
		}

		/// <summary>Colours the rows whose column Condition.Table passes Condition.Restriction (as "&gt;-1").</summary>
		public void ChangeColor(Condition x_Condition, Color x_Color)
		{
			if (m_DataTable == null || !m_DataTable.Columns.Contains(x_Condition.Table))
				return;
			var rows = m_DataTable.Select(MySQLRequestCreator.Quote(x_Condition.Table) + x_Condition.Restriction);
			foreach (DataGridViewRow row in m_Grid.Rows)
				if (rows.Contains((row.DataBoundItem as DataRowView)?.Row))
					row.DefaultCellStyle.BackColor = x_Color;
		}

		public void ResetColor()
		{
			foreach (DataGridViewRow row in m_Grid.Rows)
				row.DefaultCellStyle.BackColor = Color.Empty;
		}
	}

	/// <summary>A SqlList with a header line: Desc, the row count and TextToDisplay.</summary>
	public class SmartSqlList : SqlList
	{
		private readonly Label m_Header = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft };
		private string m_strDesc = "";

		public SmartSqlList()
		{
			Controls.Add(m_Header);
		}

		public ParamsSmartSqlList m_ParamsSmartList;

		public string Desc
		{
			get { return m_strDesc; }
			set { m_strDesc = value; OnDataChanged(); }
		}

		protected override void OnDataChanged()
		{
			if (m_ParamsSmartList != null && m_ParamsSmartList.HeaderHeight > 0)
				m_Header.Height = m_ParamsSmartList.HeaderHeight;
			m_Header.Text = m_strDesc.Replace("&&", "&") + " : " + TotalRow + " " + (m_ParamsSmartList?.TextToDisplay ?? "");
		}
	}
}
