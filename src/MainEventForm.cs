/*
 * Events of the main window: changing the logged-in user, showing the Admin tab to administrators
 * and keeping the list of the open child windows.
 */
namespace EPDB_GalbelorPartDataBase
{
	using System.Windows.Forms;
	using GUI;
	using Tools;

	public class MainEventForm
	{
		private readonly MainForm m_MainForm;

		public MainEventForm(MainForm x_MainForm)
		{
			m_MainForm = x_MainForm;
		}

		/// <summary>Logs in again; a new user gets the labels, the PCBA filter and the Admin tab of that user.</summary>
		public void ChangeUser()
		{
			LogIn.ConnectionStatus eStatus = LogIn.Show(m_MainForm.DVPELEC);
			while (eStatus == LogIn.ConnectionStatus.CanceledInput)
				eStatus = LogIn.Show(m_MainForm.DVPELEC, "Wrong user name or password");
			if (eStatus != LogIn.ConnectionStatus.Ok)
				return;

			m_MainForm.ChangeUserName(Global.UserAccess.Username);
			m_MainForm.MTabPCBA.SetFilterValue("PCBAssembly", "Designer", Global.UserAccess.Username);
			EnableGroupBox();
		}

		/// <summary>The Admin tab is shown to an administrator only.</summary>
		public void EnableGroupBox()
		{
			var pages = m_MainForm.m_tabControl.TabPages;
			if (Global.UserAccess.Admin && !pages.Contains(m_MainForm.m_TabPageAdmin))
				pages.Add(m_MainForm.m_TabPageAdmin);
			else if (!Global.UserAccess.Admin && pages.Contains(m_MainForm.m_TabPageAdmin))
				pages.Remove(m_MainForm.m_TabPageAdmin);
		}

		/// <summary>Keeps the window in MainForm.ListForms under its Text until it closes.</summary>
		public void InitEvent(Form x_Form)
		{
			if (x_Form == null)
				return;
			string strKey = x_Form.Text;
			m_MainForm.ListForms[strKey] = x_Form;
			x_Form.FormClosed += (sender, e) => { if (m_MainForm.ListForms.ContainsKey(strKey) && m_MainForm.ListForms[strKey] == x_Form) m_MainForm.ListForms.Remove(strKey); };
		}
	}
}
