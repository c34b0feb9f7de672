/*
 * The list tabs of the main window: CreateParamsTab gives what each tab is made of, ManageTab
 * builds the tab page (filter row, list, buttons, user and version labels) and runs it.
 */
namespace GUI
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Tools;

	/// <summary>What one tab is made of.</summary>
	public class ParamsTab
	{
		public string TabName;
		public string Text;
		/// <summary>Reloads the selected tab's list (Enter in the filter row, Refresh).</summary>
		public Action RefreshAction;
		/// <summary>Applies the list choice (PN tab only); null for the other tabs.</summary>
		public Action RefreshParamsAction;
		public List<STParamsButton> Buttons;
		public ParamsFilterTab Filter;
		public SqlListParameters SqlList;
		/// <summary>True when the window size changed since the tabs were last laid out.</summary>
		public Func<bool> SizeChanged;
		/// <summary>The list choices of the tab (PN tab only), in the order of their index.</summary>
		public string[] Choices = new string[0];
		public string Desc;
	}

	public static class CreateParamsTab
	{
		public static ParamsTab ParamsPN(Action x_Refresh, List<STParamsButton> x_Buttons, ParamsFilterTab x_Filter, SqlListParameters x_SqlList, Func<bool> x_SizeChanged, Action x_RefreshParams)
		{
			var tab = Create("m_tabPN", "PN", "Part Numbers", x_Refresh, x_Buttons, x_Filter, x_SqlList, x_SizeChanged);
			tab.RefreshParamsAction = x_RefreshParams;
			tab.Choices = new[] { "Design", "All", "Stock", "Quality" };
			return tab;
		}

		public static ParamsTab ParamsMPN(Action x_Refresh, List<STParamsButton> x_Buttons, ParamsFilterTab x_Filter, SqlListParameters x_SqlList, Func<bool> x_SizeChanged)
		{
			return Create("m_tabMPN", "MPN", "Manufacturer Part Numbers", x_Refresh, x_Buttons, x_Filter, x_SqlList, x_SizeChanged);
		}

		public static ParamsTab ParamsCase(Action x_Refresh, List<STParamsButton> x_Buttons, ParamsFilterTab x_Filter, SqlListParameters x_SqlList, Func<bool> x_SizeChanged)
		{
			return Create("m_tabCase", "Case", "Cases", x_Refresh, x_Buttons, x_Filter, x_SqlList, x_SizeChanged);
		}

		public static ParamsTab ParamsPCBA(Action x_Refresh, List<STParamsButton> x_Buttons, ParamsFilterTab x_Filter, SqlListParameters x_SqlList, Func<bool> x_SizeChanged)
		{
			return Create("m_tabPCBA", "PCBA", "PCB Assemblies", x_Refresh, x_Buttons, x_Filter, x_SqlList, x_SizeChanged);
		}

		private static ParamsTab Create(string x_strName, string x_strText, string x_strDesc, Action x_Refresh, List<STParamsButton> x_Buttons, ParamsFilterTab x_Filter, SqlListParameters x_SqlList, Func<bool> x_SizeChanged)
		{
			return new ParamsTab { TabName = x_strName, Text = x_strText, Desc = x_strDesc, RefreshAction = x_Refresh, Buttons = x_Buttons, Filter = x_Filter, SqlList = x_SqlList, SizeChanged = x_SizeChanged };
		}
	}

	/// <summary>One list tab of the main window.</summary>
	public class ManageTab
	{
		private readonly TabPage m_Page;
		private readonly SmartSqlList m_List;
		private readonly FilterArea m_Filter;
		private readonly Panel m_ButtonPanel = new Panel();
		private readonly CreateButtonArea m_ButtonArea;
		private readonly LinkLabel m_lbUser = new LinkLabel { AutoSize = true };
		private readonly Label m_lbVersion = new Label { AutoSize = true };
		private readonly RadioButton[] m_Choices;
		private readonly ParamsTab m_Params;

		/// <summary>
		/// Adds the tab page to x_TabControl; x_bLoad reads its list at once. Clicking the user
		/// label runs x_ChangeUser.
		/// </summary>
		public ManageTab(Form x_Form, TabControl x_TabControl, ManageDataBase x_DataBase, ParamsTab x_Params, ActionSQlList x_Action, Action x_ChangeUser, JSONParameters x_JSONParams, bool x_bLoad)
		{
			m_Params = x_Params;
			m_Page = new TabPage(x_Params.Text) { Name = x_Params.TabName };

			m_Filter = new FilterArea(x_Params.Filter.Filter, x_Params.Filter.TextBoxes) { Location = new Point(5, 5) };
			m_Filter.Apply = () => x_Params.RefreshAction?.Invoke();
			m_Page.Controls.Add(m_Filter);

			m_Choices = x_Params.Choices.Select((c, i) => new RadioButton { Text = c, Size = new Size(85, 20), Checked = c == "All", Location = new Point(m_Filter.Right + 10 + i * 90, m_Filter.Top) }).ToArray();
			foreach (var choice in m_Choices)
			{
				choice.CheckedChanged += (sender, e) => { if (((RadioButton)sender).Checked) x_Params.RefreshParamsAction?.Invoke(); };
				m_Page.Controls.Add(choice);
			}

			m_lbUser.Location = new Point(m_Filter.Right + 10, m_Filter.Bottom - 15);
			m_lbUser.LinkClicked += (sender, e) => x_ChangeUser?.Invoke();
			m_Page.Controls.Add(m_lbUser);
			m_lbVersion.Location = new Point(m_lbUser.Left + 250, m_lbUser.Top);
			m_Page.Controls.Add(m_lbVersion);
			UserName = "Log as : " + Global.UserAccess.Username;

			m_List = new SmartSqlList
			{
				Name = "m_List" + x_Params.Text,
				Location = new Point(0, m_Filter.Bottom + 5),
				Params = x_Params.SqlList.SqlList,
				m_ParamsSmartList = x_Params.SqlList.SmartSqlList,
				ConnectedDataBase = x_DataBase,
				ActionOnList = x_Action ?? new ActionSQlList(),
				Desc = x_Params.Desc
			};
			m_Page.Controls.Add(m_List);

			m_ButtonArea = new CreateButtonArea(m_ButtonPanel) { WidthButton = 130, NbBtnPerCol = 2 };
			m_ButtonArea.CreateButton(x_Params.Buttons.Count);
			m_ButtonArea.ChangeParameter(x_Params.Buttons);
			m_ButtonPanel.Size = m_ButtonArea.GetSize();
			m_Page.Controls.Add(m_ButtonPanel);

			m_Page.Resize += (sender, e) => Layout();
			x_Form.Resize += (sender, e) => { if (x_Params.SizeChanged == null || x_Params.SizeChanged()) Layout(); };
			x_TabControl.TabPages.Add(m_Page);
			Layout();

			if (x_bLoad)
				RefreshList();
		}

		private void Layout()
		{
			m_List.AdjustSize(new Size(Math.Max(m_Page.ClientSize.Width, 200), Math.Max(m_Page.ClientSize.Height - m_List.Top - m_ButtonPanel.Height - 5, 100)));
			m_ButtonPanel.Location = new Point(0, m_List.Bottom + 5);
		}

		public Button[] ButtonCreated
		{
			get { return m_ButtonArea.Buttons; }
		}

		/// <summary>The condition of the filter row ("1" when empty).</summary>
		public string FilterCondition
		{
			get { return m_Filter.Condition; }
		}

		/// <summary>While set, the main window leaves this tab's list as it is.</summary>
		public bool LockRefresh { get; set; }

		public string UserName
		{
			get { return m_lbUser.Text; }
			set { m_lbUser.Text = value; }
		}

		public string AppVersion
		{
			get { return m_lbVersion.Text.Replace("Version ", ""); }
			set { m_lbVersion.Text = "Version " + value; }
		}

		public SmartSqlList GetList()
		{
			return m_List;
		}

		public string GetSelectedValue(string x_strColumn)
		{
			return m_List.GetData(x_strColumn);
		}

		public void RefreshList()
		{
			m_List.RefreshAll(FilterCondition, null);
		}

		/// <summary>Writes the value in the filter box of Table.Field and reads the list again.</summary>
		public void SetFilterValue(string x_strTable, string x_strField, string x_strValue)
		{
			m_Filter.SetValue(x_strTable, x_strField, x_strValue);
			RefreshList();
		}

		/// <summary>The text of the checked list choice, "" when the tab has none.</summary>
		public string ParamsChecked()
		{
			return m_Choices.FirstOrDefault(c => c.Checked)?.Text ?? "";
		}

		/// <summary>Shows another list definition as choice x_iIndex and reads it.</summary>
		public void ChangeParams(SqlListParameters x_SqlList, int x_iIndex)
		{
			m_List.Params = x_SqlList.SqlList;
			m_List.m_ParamsSmartList = x_SqlList.SmartSqlList;
			if (x_iIndex < m_Choices.Length && !m_Choices[x_iIndex].Checked)
				m_Choices[x_iIndex].Checked = true;
			m_Filter.EnableFor(x_iIndex);
			RefreshList();
		}
	}
}
