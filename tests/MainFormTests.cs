/*
 * Runs the main window against the sample database with real log-ins. A Windows Forms timer
 * answers each log-in dialog, so a test can switch users while it runs. AppStart holds the shared
 * steps: Start and Stop bracket each test, ReloadSampleData restores the tables, and the small
 * finders reach controls and list columns. MainFormTests checks the tab lists, the list switches
 * and filters, archiving a PCBA, changing user and the Admin tab buttons. It never reloads the
 * data, so each change it makes to the database is clicked a second time to undo it.
 */
namespace EPDB_GalbelorPartDataBase.Tests
{
	using System.Linq;
	using System.Windows.Forms;
	using NUnit.Framework;
	using Tools;

	/// <summary>Opens MainForm as the program does; a timer answers its log-in dialogs and closes message boxes.</summary>
	public class AppStart
	{
		/// <summary>
		/// Read on every tick, so a test can set it before a new log-in and have that dialog
		/// answered as another user.
		/// </summary>
		protected string m_strUser;
		/// <summary>
		/// A Windows Forms timer: its Tick runs on the UI thread from whichever message loop is
		/// pumping, including the loop of a modal log-in dialog, which is how the blocking log-in
		/// gets answered.
		/// </summary>
		private Timer m_Timer;

		protected MainForm Start(string x_strUser)
		{
			m_strUser = x_strUser;
			m_Timer = new Timer { Interval = 200 };
			m_Timer.Tick += (s, e) =>
			{
				// ToList copies the open windows first, since closing one inside the loop would
				// change Application.OpenForms while it is being enumerated.
				foreach (var form in Application.OpenForms.Cast<Form>().ToList())
				{
					if (form.Name == "LogIn")
					{
						// The user name is typed as the password too, so these log-ins succeed
						// only for accounts whose password equals their name.
						form.Controls["m_TBUser"].Text = m_strUser;
						form.Controls["m_TBPassword"].Text = m_strUser;
						((Button)form.Controls["m_BtnOk"]).PerformClick();
					}
					else if (form.Modal)
						form.Close();
				}
			};
			m_Timer.Start();
			// The timer is already running before MainForm is created and shown, so any log-in
			// dialog those steps raise is answered.
			var main = new MainForm();
			main.Show();
			return main;
		}

		protected void Stop(MainForm x_Main)
		{
			x_Main.CloseAlert = false;
			foreach (var form in Application.OpenForms.Cast<Form>().ToList())
				form.Close();
			// Stopped only after every window is closed, so a dialog raised while closing is still
			// handled.
			m_Timer.Stop();
		}

		/// <summary>Empties every table and loads db/sample.sql again, for the tests that change data.</summary>
		protected static void ReloadSampleData(ManageDataBase x_DataBase)
		{
			// SHOW TABLES gives one row per table with its name in column 0; each table is emptied
			// before the script runs.
			foreach (System.Data.DataRow row in x_DataBase.SendRequest("SHOW TABLES").Rows)
				x_DataBase.SendRequest("TRUNCATE TABLE `" + row[0] + "`");
			// The whole script is sent as one request, read from db/sample.sql four folders above
			// the test output directory.
			x_DataBase.SendRequest(System.IO.File.ReadAllText(System.IO.Path.Combine(TestContext.CurrentContext.TestDirectory, "..", "..", "..", "..", "db", "sample.sql")));
		}

		/// <summary>The values of one column of the list.</summary>
		protected static string[] Column(GUI.SqlList x_List, string x_strColumn)
		{
			return ManageDataTable.DataColumn(x_List.CurrentDataTable, x_strColumn);
		}

		/// <summary>The button of the panel that bears this text.</summary>
		protected static Button ButtonOf(Control x_Panel, string x_strText)
		{
			// Looks only at direct children of the panel; First throws if no button bears the
			// text, so a renamed button fails the test here.
			return x_Panel.Controls.OfType<Button>().First(b => b.Text == x_strText);
		}

		/// <summary>A control of the form, by its name.</summary>
		protected static T Find<T>(Form x_Form, string x_strName) where T : Control
		{
			// Searches nested controls too; indexing [0] throws when no control has the name, and
			// the cast throws when the control is of another type.
			return (T)x_Form.Controls.Find(x_strName, true)[0];
		}

		/// <summary>Logs in as admin and opens the PCBA tab on PCBA-100.</summary>
		protected MainForm StartOnPCBA100()
		{
			var main = Start("admin");
			main.m_tabControl.SelectedTab = main.m_tabControl.TabPages["m_tabPCBA"];
			// Fails early if the admin's PCBA list doesn't open on PCBA-100, which the
			// manufacturing order tests depend on.
			Assert.That(main.MTabPCBA.GetSelectedValue("PCB"), Is.EqualTo("PCBA-100"));
			return main;
		}
	}

	public class MainFormTests : AppStart
	{
		private static string Archived(MainForm x_Main)
		{
			// Reads through a separate connection built from the log-in information; the value is
			// compared as its text, True or False.
			return new ManageDataBase(x_Main.Params.LogInInformation).SendRequest("SELECT `Archived` FROM `PCBAssembly` WHERE `PCB`='PCBA-200'").Rows[0][0].ToString();
		}

		[Test]
		public void TabsListSwitchFilterAndToggleArchive()
		{
			var main = Start("designer");
			// Row counts come from the sample data: 4 MPNs and 3 cases.
			Assert.That(main.MTabMPN.GetList().TotalRow, Is.EqualTo(4));
			Assert.That(main.MTabCase.GetList().TotalRow, Is.EqualTo(3));

			var choices = main.m_tabControl.TabPages["m_tabPN"].Controls.OfType<RadioButton>().ToArray();
			var user = main.m_tabControl.TabPages["m_tabPN"].Controls.OfType<LinkLabel>().Single();
			// Layout check: no radio button may overlap the user link label or another radio
			// button; Single also requires exactly one link label.
			Assert.That(choices.Where(c => c.Bounds.IntersectsWith(user.Bounds) || choices.Any(o => o != c && o.Bounds.IntersectsWith(c.Bounds))), Is.Empty);
			var stock = choices.First(r => r.Text == "Stock");
			stock.Checked = true;
			// Choosing Stock switches the PN list to one that has a Stock Qty column.
			Assert.That(main.MTabPN.GetList().CurrentDataTable.Columns.Contains("Stock Qty"), Is.True);
			main.MTabPN.SetFilterValue("PartNumber", "Short Description", "Resistor");
			Assert.That(main.MTabPN.GetList().TotalRow, Is.EqualTo(1));

			main.m_tabControl.SelectedTab = main.m_tabControl.TabPages["m_tabPCBA"];
			Assert.That(main.MTabPCBA.GetList().TotalRow, Is.EqualTo(1));
			// The designer sees a single PCBA, PCBA-200, selected on opening.
			Assert.That(main.MTabPCBA.GetSelectedValue("PCB"), Is.EqualTo("PCBA-200"));
			// PCBA-200 starts archived, so button 13 reads Unarchive; each click applies NOT to
			// Archived: True to False, then back to True.
			Assert.That(main.MTabPCBA.ButtonCreated[13].Text, Is.EqualTo("Unarchive PCBA"));
			main.MTabPCBA.ButtonCreated[13].PerformClick();
			Assert.That(main.MTabPCBA.ButtonCreated[13].Text, Is.EqualTo("Archive PCBA"));
			Assert.That(Archived(main), Is.EqualTo("False"));
			// The second click restores the sample state, because this class never reloads the
			// data.
			main.MTabPCBA.ButtonCreated[13].PerformClick();
			Assert.That(Archived(main), Is.EqualTo("True"));
			Stop(main);
		}

		[Test]
		public void ChangeUserShowsAdminTabAndCryptsPassword()
		{
			var main = Start("designer");
			Assert.That(main.m_tabControl.TabPages.Contains(main.m_TabPageAdmin), Is.False);
			// The timer reads m_strUser on each tick, so the log-in dialog opened by ChangeUser is
			// answered as admin.
			m_strUser = "admin";
			main.InitEvent.ChangeUser();
			Assert.That(main.MTabPN.UserName, Is.EqualTo("Log as : admin"));
			// The PCBA filter now uses admin as designer, which selects PCBA-100.
			Assert.That(main.MTabPCBA.GetSelectedValue("PCB"), Is.EqualTo("PCBA-100"));
			Assert.That(main.m_tabControl.TabPages.Contains(main.m_TabPageAdmin), Is.True);

			main.m_TBUsernameGBCrypt.Text = "admin";
			main.m_TBPasswordGBCrypt.Text = "admin";
			main.m_tabControl.SelectedTab = main.m_TabPageAdmin;
			ButtonOf(main.m_PanelBtnAdmin, "Crypt password").PerformClick();
			var db = new ManageDataBase(main.Params.LogInInformation);
			Assert.That(main.m_TBPasswordCryptedGBCrypt.Text, Is.EqualTo(db.SendRequest("SELECT `Password` FROM `users` WHERE `Username`='admin'").Rows[0][0]));
			main.m_TBUsernameGBUser.Text = "designer";
			ButtonOf(main.m_PanelBtnAdmin, "Set/Unset admin").PerformClick();
			// Set/Unset admin flips the flag with NOT; the second click makes the designer a
			// non-admin again.
			Assert.That(db.SendRequest("SELECT `Admin` FROM `users` WHERE `Username`='designer'").Rows[0][0], Is.EqualTo(true));
			ButtonOf(main.m_PanelBtnAdmin, "Set/Unset admin").PerformClick();
			main.m_TBTableGBTable.Text = "users";
			ButtonOf(main.m_PanelBtnAdmin, "Open table").PerformClick();
			// The users table of the sample data holds 2 rows.
			Assert.That(main.FormTableViewer.List.TotalRow, Is.EqualTo(2));
			Stop(main);
		}
	}
}
