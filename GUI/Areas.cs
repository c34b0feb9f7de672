/*
 * Button and filter areas of the GUI library: CreateButtonArea lays buttons out in a panel,
 * FilterArea lays out the filter text boxes of a list and turns them into a SQL condition.
 */
namespace GUI
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Tools;

	/// <summary>Buttons in columns of NbBtnPerCol inside a panel; each is changed by its index.</summary>
	public class CreateButtonArea
	{
		private const int HeightButton = 25;
		private const int PaddingVertical = 5;
		private readonly Panel m_Panel;
		private Action[] m_Actions = new Action[0];

		public CreateButtonArea(Panel x_Panel)
		{
			m_Panel = x_Panel;
		}

		public int PaddingHorizontal { get; set; } = 10;
		public int WidthButton { get; set; } = 100;
		public int NbBtnPerCol { get; set; } = 1;
		public Button[] Buttons { get; private set; } = new Button[0];

		public void CreateButton(int x_iCount)
		{
			foreach (var button in Buttons)
				m_Panel.Controls.Remove(button);
			Buttons = new Button[x_iCount];
			m_Actions = new Action[x_iCount];
			for (int i = 0; i < x_iCount; i++)
			{
				int iIndex = i;
				Buttons[i] = new Button
				{
					Size = new Size(WidthButton, HeightButton),
					Location = new Point(PaddingHorizontal + i / NbBtnPerCol * (WidthButton + PaddingHorizontal), PaddingVertical + i % NbBtnPerCol * (HeightButton + PaddingVertical))
				};
				Buttons[i].Click += (sender, e) => m_Actions[iIndex]?.Invoke();
				m_Panel.Controls.Add(Buttons[i]);
			}
		}

		/// <summary>Text and action of each button; one with no action is disabled.</summary>
		public void ChangeParameter(List<STParamsButton> x_Params)
		{
			for (int i = 0; i < x_Params.Count && i < Buttons.Length; i++)
			{
				Buttons[i].Text = x_Params[i].Text;
				m_Actions[i] = x_Params[i].Action;
				Buttons[i].Enabled = x_Params[i].Action != null;
			}
		}

		public Size GetSize()
		{
			int iColumns = (Buttons.Length + NbBtnPerCol - 1) / NbBtnPerCol;
			int iRows = Math.Min(Buttons.Length, NbBtnPerCol);
			return new Size(PaddingHorizontal + iColumns * (WidthButton + PaddingHorizontal), PaddingVertical + iRows * (HeightButton + PaddingVertical));
		}

		public void ChangeText(int x_iIndex, string x_strText)
		{
			Buttons[x_iIndex].Text = x_strText;
		}

		public void EnableButton(int x_iIndex, bool x_bEnabled)
		{
			Buttons[x_iIndex].Enabled = x_bEnabled;
		}
	}

	/// <summary>The filter text boxes of a list, in NbColumn columns; Enter in a box runs Apply.</summary>
	public class FilterArea : Panel
	{
		private readonly ParamsTextBox[] m_TextBoxParams;
		private readonly TextBox[] m_TextBoxes;

		public FilterArea(ParamsFilter x_Filter, ParamsTextBox[] x_TextBoxes)
		{
			m_TextBoxParams = x_TextBoxes ?? new ParamsTextBox[0];
			m_TextBoxes = new TextBox[m_TextBoxParams.Length];
			int iColumns = Math.Max(1, x_Filter.NbColumn);
			int iX = x_Filter.HorizontalPaddingLeft, iY = 0;
			for (int i = 0; i < m_TextBoxParams.Length; i++)
			{
				int iColumn = i % iColumns;
				int iWidth = x_Filter.WidthColumn != null && iColumn < x_Filter.WidthColumn.Length ? x_Filter.WidthColumn[iColumn] : 150;
				if (iColumn == 0 && i > 0)
				{
					iX = x_Filter.HorizontalPaddingLeft;
					iY += 40 + x_Filter.VerticalSpace;
				}
				var param = m_TextBoxParams[i];
				Controls.Add(new Label { Text = string.IsNullOrEmpty(param.Description) ? param.Field : param.Description, Location = new Point(iX, iY), Size = new Size(iWidth, 16) });
				m_TextBoxes[i] = new TextBox { Location = new Point(iX, iY + 16), Width = iWidth, Name = param.TableName + "." + param.Field };
				m_TextBoxes[i].Enabled = param.Enabled == null || param.Enabled.Length == 0 || param.Enabled[0];
				m_TextBoxes[i].KeyDown += (sender, e) => { if (e.KeyCode == Keys.Return) Apply?.Invoke(); };
				Controls.Add(m_TextBoxes[i]);
				iX += iWidth + x_Filter.HorizontalSpace;
			}
			Size = new Size(Math.Max(iX, 10), iY + 42);
		}

		public Action Apply { get; set; }

		/// <summary>Each box with text keeps the rows whose field holds it; "1" when all are empty.</summary>
		public string Condition
		{
			get
			{
				var conditions = m_TextBoxParams.Zip(m_TextBoxes, (p, t) => new { p, t })
					.Where(x => x.t.Enabled && x.t.Text != "")
					.Select(x => new Condition { Table = x.p.TableName, Restriction = x.p.Field + "=%" + x.t.Text + "%" }).ToArray();
				return conditions.Length == 0 ? "1" : MySQLRequestCreator.CreateCondition(conditions, true);
			}
		}

		/// <summary>Writes the value in the box of Table.Field (no refresh).</summary>
		public void SetValue(string x_strTable, string x_strField, string x_strValue)
		{
			for (int i = 0; i < m_TextBoxParams.Length; i++)
				if (m_TextBoxParams[i].TableName == x_strTable && m_TextBoxParams[i].Field == x_strField)
					m_TextBoxes[i].Text = x_strValue ?? "";
		}

		/// <summary>Enables each box as its Enabled flag for the list choice x_iIndex says.</summary>
		public void EnableFor(int x_iIndex)
		{
			for (int i = 0; i < m_TextBoxParams.Length; i++)
			{
				var flags = m_TextBoxParams[i].Enabled;
				m_TextBoxes[i].Enabled = flags == null || flags.Length == 0 || flags[Math.Min(x_iIndex, flags.Length - 1)];
			}
		}
	}
}
