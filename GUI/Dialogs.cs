/*
 * Windows of the GUI library: the log-in dialog, the record viewer (a filtered list with two
 * option boxes and a print button) and the table viewer.
 */
namespace GUI
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Security.Cryptography;
	using System.Text;
	using System.Windows.Forms;
	using Tools;

	/// <summary>The log-in dialog; the users table holds each user's crypted password.</summary>
	public static class LogIn
	{
		public enum ConnectionStatus { Ok, CanceledInput, Canceled }

		/// <summary>
		/// Asks for a user name and password. Ok: they fit a user, now Global.UserAccess;
		/// CanceledInput: they don't; Canceled: the dialog was cancelled or closed.
		/// </summary>
		public static ConnectionStatus Show(ManageDataBase x_DataBase, string x_strMessage = "")
		{
			using (var form = new Form { Text = "Log in", Name = "LogIn", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen, ClientSize = new Size(280, 150), MaximizeBox = false, MinimizeBox = false })
			{
				var message = new Label { Text = x_strMessage, ForeColor = Color.Red, Location = new Point(10, 8), Size = new Size(260, 16) };
				var user = new TextBox { Name = "m_TBUser", Location = new Point(90, 30), Width = 180 };
				var password = new TextBox { Name = "m_TBPassword", Location = new Point(90, 60), Width = 180, UseSystemPasswordChar = true };
				var ok = new Button { Text = "OK", Name = "m_BtnOk", DialogResult = DialogResult.OK, Location = new Point(110, 100) };
				var cancel = new Button { Text = "Cancel", Name = "m_BtnCancel", DialogResult = DialogResult.Cancel, Location = new Point(195, 100) };
				form.Controls.AddRange(new Control[] { message, new Label { Text = "User name :", Location = new Point(10, 33), AutoSize = true }, user,
					new Label { Text = "Password :", Location = new Point(10, 63), AutoSize = true }, password, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;

				if (form.ShowDialog() != DialogResult.OK)
					return ConnectionStatus.Canceled;
				return Check(x_DataBase, user.Text, password.Text) ? ConnectionStatus.Ok : ConnectionStatus.CanceledInput;
			}
		}

		/// <summary>True, and the user becomes Global.UserAccess, when the password is the user's.</summary>
		public static bool Check(ManageDataBase x_DataBase, string x_strUser, string x_strPassword)
		{
			var table = x_DataBase.SendRequest("SELECT `Username`, `Password`, `Admin` FROM `users` WHERE `Username`=@user",
				new Dictionary<string, object> { { "@user", x_strUser } });
			if (table.Rows.Count == 0 || table.Rows[0]["Password"].ToString() != CryptPassword(x_strUser, x_strPassword))
				return false;
			Global.UserAccess = new UserAccess { Username = table.Rows[0]["Username"].ToString(), Admin = Convert.ToBoolean(table.Rows[0]["Admin"]) };
			return true;
		}

		/// <summary>The stored form of a password: SHA-256 of "user:password", in hexadecimal.</summary>
		public static string CryptPassword(string x_strUser, string x_strPassword)
		{
			using (var sha = SHA256.Create())
				return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(x_strUser + ":" + x_strPassword)).Select(b => b.ToString("x2")));
		}
	}

	/// <summary>A window with a filtered list of one list definition, two option boxes (hidden until used) and Print.</summary>
	public class RecordViewer : FormTemplate
	{
		private readonly FilterArea m_Filter;
		private readonly SmartSqlList m_List;
		private readonly Label m_lbTitle = new Label { AutoSize = true, Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold), Location = new Point(5, 5) };
		private Action m_PrintAction;

		public RecordViewer(ManageDataBase x_DataBase, SqlListParameters x_Params, string x_strTitle, ParamsFilter x_Filter, ParamsTextBox[] x_TextBoxes)
		{
			ClientSize = new Size(1200, 700);
			Name = "RecordViewer";
			Controls.Add(m_lbTitle);
			SetTitle = x_strTitle;
			m_Filter = new FilterArea(x_Filter, x_TextBoxes) { Location = new Point(5, 40) };
			m_Filter.Apply = RefreshData;
			Controls.Add(m_Filter);
			GetCheckBox1 = new CheckBox { Visible = false, AutoSize = true, Location = new Point(m_Filter.Right + 10, 45) };
			GetCheckBox2 = new CheckBox { Visible = false, AutoSize = true, Location = new Point(m_Filter.Right + 10, 65) };
			Controls.Add(GetCheckBox1);
			Controls.Add(GetCheckBox2);
			m_List = new SmartSqlList
			{
				Location = new Point(0, m_Filter.Bottom + 10),
				Size = new Size(1200, 560),
				Params = x_Params.SqlList,
				m_ParamsSmartList = x_Params.SmartSqlList,
				ConnectedDataBase = x_DataBase,
				Desc = x_strTitle
			};
			Controls.Add(m_List);
			var print = new Button { Text = "Print", Name = "m_BtnPrint", Location = new Point(5, m_List.Bottom + 5) };
			print.Click += (sender, e) => m_PrintAction?.Invoke();
			Controls.Add(print);
			RefreshData();
		}

		public CheckBox GetCheckBox1 { get; }
		public CheckBox GetCheckBox2 { get; }

		/// <summary>The list definition in use; change it, then RefreshData.</summary>
		public ParamsSqlList SqlListParam
		{
			get { return m_List.Params; }
		}

		/// <summary>[before, after] text around the request, or null.</summary>
		public string[] SurroundingFilterCondition { get; set; }

		public string SetTitle
		{
			set { Text = value; m_lbTitle.Text = value; }
		}

		public Action SetPrintAction
		{
			set { m_PrintAction = value; }
		}

		/// <summary>A copy of the rows shown.</summary>
		public DataTable GetSqlDataTableCopy
		{
			get { return m_List.CurrentDataTable.Copy(); }
		}

		/// <summary>The filter condition ("1" when empty).</summary>
		public string GetFilter
		{
			get { return m_Filter.Condition; }
		}

		public void RefreshData()
		{
			m_List.RefreshAll(GetFilter, SurroundingFilterCondition);
		}

		public void SetFilterValue(string x_strTable, string x_strField, string x_strValue)
		{
			m_Filter.SetValue(x_strTable, x_strField, x_strValue);
			RefreshData();
		}
	}

	/// <summary>Shows every row of one table of the database.</summary>
	public class TableViewer : FormTemplate
	{
		public TableViewer(ManageDataBase x_DataBase, string x_strTable)
		{
			Text = "Table " + x_strTable;
			ClientSize = new Size(1000, 600);
			List = new SqlList { Dock = DockStyle.Fill, ConnectedDataBase = x_DataBase };
			Controls.Add(List);
			List.CurrentDataTable = x_DataBase.SendRequest("SELECT * FROM " + MySQLRequestCreator.Quote(x_strTable));
		}

		public SqlList List { get; }
	}
}
