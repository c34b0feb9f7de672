/*
 * Main window of the parts database client, built in one long constructor. It loads INI and JSON
 * settings, checks that the database can be opened, runs the login dialog, creates four tabs (PN,
 * MPN, Case, PCBA) sharing one ManageDataBase and one JSONParameters, compares the client version
 * with the database, and wires resize, close and tab-change events. If any step fails, closing is
 * deferred to Load. Afterwards, RefreshParams and RefreshCurrentList reread the JSON file and
 * reload the selected tab's list. The Form* properties find open child forms, and their setters
 * pass new forms to MainEventForm for event wiring.
 */
namespace EPDB_GalbelorPartDataBase
{
	using Tools;
	using GUI;

	using System;
	using System.Linq;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Data;
	using System.Reflection;
	using System.Threading;

	public partial class MainForm : FormTemplate
	{
		#region Constructeur

		public MainForm()
		{
			m_ManageParams = new ManageParameters();

			// The INI values are read first because the Cadence install directory in IniParameters
			// must be on m_ManageParams before GetParams runs.
			bool bInitFailed = !IniFile.GetIniParams(ref IniParameters);

			bool bHaveCadenceInstallDir = IniParameters.Path.CadenceInstallDir != "";
			if (bHaveCadenceInstallDir)
				m_ManageParams.CadenceInstallDir = IniParameters.Path.CadenceInstallDir;

			// The non-short-circuit | makes GetParams run, and show its error box, even when the
			// INI read has already failed.
			bInitFailed = bInitFailed | !GetParams();

			// The designer controls are built only after parameters load, but before the database
			// and tab setup that use m_tabControl.
			InitializeComponent();

			if (!bInitFailed)
			{
				DVPELEC = new ManageDataBase(Params.LogInInformation);

				// Open followed at once by Close only tests that the database is reachable; later
				// calls go through DVPELEC on their own.
				bInitFailed = !DVPELEC.Open();
				DVPELEC.Close();

				if (!bInitFailed)
				{
					RequestSimplifier = new RequestSimplifier(DVPELEC);
					ToolsBOM = new ManageBOM(DVPELEC);
					StockManagement = new ManageStock(DVPELEC);

					// Init Action class before LogIn
					m_ActTabPN = new MainActionTabPN(this);
					m_ActTabMPN = new MainActionTabMPN(this);
					m_ActTabCase = new MainActionTabCase(this);
					m_ActTabPCBA = new MainActionTabPCBA(this);
					m_ActPNDetails = new MainActionPNDetails(this);
					m_ActStockView = new MainActionStockView(this);
					m_ActCaseView = new MainActionCaseView(this);
					m_ActSearchPNinPCBA = new MainActionSearchPNinPCBA(this);
					m_ActPCBADetails = new MainActionPCBADetails(this);
					m_ActPCBAStockDetails = new MainActionPCBAStockDetails(this);
					m_ActMfrOrder = new MainActionMfrOrder(this);
					m_ActPNCheckBox = new MainActionPNCheckBox(this);
					m_ActPNReturnBox = new MainActionPNReturnBox(this);
					m_ActBOMReference= new MainActionBOMReference(this);
					m_ActMPNDetails = new MainActionMPNDetails(this);
					m_ActMatesDetails = new MainActionMatesDetails(this);
					m_ActSearchCaseInPN = new MainActionSearchCaseInPN(this);
					m_ActAdminPanel = new MainActionAdminPanel(this);
					InitEvent = new MainEventForm(this);

					// The dialog is shown again with an error text for as long as it returns
					// CanceledInput, so the switch below sees Ok or Canceled.
					LogIn.ConnectionStatus eStatus = LogIn.Show(DVPELEC);
					while (eStatus == LogIn.ConnectionStatus.CanceledInput)
						eStatus = LogIn.Show(DVPELEC, "Wrong user name or password");

					switch (eStatus)
					{
						case LogIn.ConnectionStatus.Ok:
							break;
						case LogIn.ConnectionStatus.CanceledInput:
							// Impossible
							break;
						case LogIn.ConnectionStatus.Canceled:
							// Close the application
							bInitFailed = true;
							break;
					}

					Global.InitGlobalObject(DVPELEC, false);
					ManageLog.InitDataBase(DVPELEC);
					ManageWorkflow.Init(DVPELEC);

					var listManageTab = new List<ManageTab>();
					// The lambda captures the field, not a copy, so each call compares the current
					// Size with the size saved by the last ResizeTab.
					Func<bool> BSizeChanged = () => (m_LastSizeTab != Size);

					// The Admin page is taken out of the tab strip at startup; the page object
					// stays in m_TabPageAdmin.
					m_tabControl.TabPages.Remove(m_TabPageAdmin);

					// Only the PN tab receives the extra RefreshParams callback, which applies its
					// Design/All/Stock/Quality choice.
					MTabPN = new ManageTab(this, m_tabControl, DVPELEC, CreateParamsTab.ParamsPN(() => RefreshCurrentList(), this.m_ActTabPN.InitListPNTabButtonArea(), Params.FilterPN, Params.SqlListPNAll, BSizeChanged, () => RefreshParams()), m_ActTabPN.InitActionSqlListMainPN(), () => this.InitEvent.ChangeUser(), Params, true);
					listManageTab.Add(MTabPN);

					MTabMPN = new ManageTab(this, m_tabControl, DVPELEC, CreateParamsTab.ParamsMPN(() => RefreshCurrentList(), this.m_ActTabMPN.InitListMPNTabButtonArea(), Params.FilterMPN, Params.SqlListMPN, BSizeChanged), m_ActTabMPN.InitActionSqlListMainMPN(), () => this.InitEvent.ChangeUser(), Params, true);
					listManageTab.Add(MTabMPN);

					MTabCase = new ManageTab(this, m_tabControl, DVPELEC, CreateParamsTab.ParamsCase(() => RefreshCurrentList(), m_ActTabCase.InitListCaseTabButtonArea(), Params.FilterCase, Params.SqlListCase, BSizeChanged), m_ActTabCase.InitActionListTabCase(), () => this.InitEvent.ChangeUser(), Params, true);
					listManageTab.Add(MTabCase);

					MTabPCBA = new ManageTab(this, m_tabControl, DVPELEC, CreateParamsTab.ParamsPCBA(() => RefreshCurrentList(), m_ActTabPCBA.InitListPCBATabButtonArea(), Params.FilterPCBA, Params.SqlListPCBA, BSizeChanged), m_ActTabPCBA.InitActionListTabPCBA(), () => this.InitEvent.ChangeUser(), Params, false);
					listManageTab.Add(MTabPCBA);

					// The version string is computed once and copied to every tab; the list is
					// only needed for this loop.
					var appVersion = GetVersion();
					foreach (var tab in listManageTab)
						tab.AppVersion = appVersion;

					listManageTab = null;

					DataTable dataT = DVPELEC.SendRequest(MySQLRequestCreator.SelectInTable("DBProperties", "LatestVersion"));
					if (dataT.Rows.Count > 0)
					{
						var latestVersion = dataT.Rows[0]["LatestVersion"].ToString();
						if (latestVersion != appVersion)
						{
							if (MessageBox.Show("You are not using the latest version of the Electronic Parts Database, please install the latest one (" + latestVersion + ").\nDo you want to open the location of the latest version to download it manually?", @"Latest DB version Check",
							MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
								Utils.OpenFile(@"http://downloads.example/releases/");
						}
					}
					else
					{
						MessageBox.Show(@"Impossible to get the latest version of the Electronic Parts Database, please contact administrator (you can still use the DB)", @"Latest DB version Check",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					// With LockRefresh set, CurrentList returns null for the MPN tab, so tab
					// switches and refresh callbacks leave that list unchanged.
					MTabMPN.LockRefresh = true;

					InitEvent.EnableGroupBox();

					// ResizeTab acts only when Size differs from m_LastSizeTab, so these
					// overlapping events resize at most once per real change.
					ResizeEnd += (sender, e) => ResizeTab();
					Load += (sender, e) => ResizeTab();
					FormClosing += (sender, e) => { CloseMain(e); Utils.DefaultCursor(); };
					SizeChanged += (sender, e) => { if (WindowState == FormWindowState.Maximized) ResizeTab(); };
					m_tabControl.SelectedIndexChanged += (sender, e) => { ResizeTab(); RefreshCurrentList(); };

					// The PN tab gets its query selection here, after the tabs and event handlers
					// exist.
					RefreshParams();

					MTabPN.ButtonCreated[7].ForeColor = Color.SlateGray;
					MTabPCBA.RefreshList();

					// After its list loads, the PCBA tab is filtered to assemblies whose Designer
					// is the logged-in user.
					MTabPCBA.SetFilterValue("PCBAssembly", "Designer", Global.UserAccess.Username);
				}
			}

			if (bInitFailed)
			{
				// Closing is deferred to Load. CloseAlert is cleared so CloseMain closes without
				// asking for confirmation.
				Load += (sender, e) => { CloseAlert = false; Close(); };
			}
		}

		#endregion

		#region Methodes

		internal string GetVersion()
		{
			var app = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
			var toolsVersion = Thread.GetDomain().GetAssemblies().First(x => x.FullName.StartsWith("Tools")).GetName().Version;
			var guiVersion = Thread.GetDomain().GetAssemblies().First(x => x.FullName.StartsWith("GUI")).GetName().Version;
			var revision = new int[] { app.FilePrivatePart, toolsVersion.MinorRevision, guiVersion.MinorRevision }.Max();
			return string.Format("{0}.{1}.{2}.{3}", app.FileMajorPart, app.FileMinorPart, app.FileBuildPart, revision);
		}

		/// <summary>
		/// Runs from FormClosing. If CloseAlert is true, any answer other than OK cancels the
		/// close.
		/// </summary>
		private void CloseMain(FormClosingEventArgs x_FormClosing)
		{
			if (CloseAlert)
			{
				if (MessageBox.Show(@"Do you want to close the application ?", @"Main exit",
							MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
					x_FormClosing.Cancel = true;
			}
		}

		/// <summary>
		/// Updates PCBA buttons 12 and 13 from the selected row. Values are compared with
		/// true.ToString(), which is "True". Button 12 reads Unprotect when Protected is "True" and
		/// is enabled when Archived or Protected is "True". Button 13 toggles between Archive and
		/// Unarchive.
		/// </summary>
		public void ChangeButtonStatePCBA()
		{
			if (MTabPCBA != null)
			{
				MTabPCBA.ButtonCreated[12].Text = MTabPCBA.GetSelectedValue(@"Protected") == true.ToString() ?
					@"Unprotect Folder" : @"Protect Folder";
				MTabPCBA.ButtonCreated[12].Enabled = MTabPCBA.GetSelectedValue(@"Archived") == true.ToString() ||
				MTabPCBA.GetSelectedValue(@"Protected") == true.ToString();

				MTabPCBA.ButtonCreated[13].Text = MTabPCBA.GetSelectedValue(@"Archived") == true.ToString() ?
					@"Unarchive PCBA" : @"Archive PCBA";
			}
		}

		/// <summary>
		/// Rereads the JSON file on each call, so RefreshParams picks up edits without a restart.
		/// Returns false and shows an error box when loading gives null or CheckParams rejects the
		/// result.
		/// </summary>
		public bool GetParams()
		{
			bool bCorrectlyInitialized = true;
			this.Params = m_ManageParams.GetParams(m_strPathFileParameters);
			Global.ResetUserAccess(DVPELEC);
			if (Params != null)
			{
				if (!m_ManageParams.CheckParams(Params))
				{
					bCorrectlyInitialized = false;
					MessageBox.Show(@"Failed to load JSON parameters", @"Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				bCorrectlyInitialized = false;
				MessageBox.Show(@"Failed to load JSON parameters", @"Error",
							MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			return bCorrectlyInitialized;
		}

		/// <summary>
		/// x_bForRefresh bypasses the size check so the layout can be forced.
		/// </summary>
		private void ResizeTab(bool x_bForRefresh = false)
		{
			if (m_LastSizeTab != Size || x_bForRefresh)
			{
				// Setting a zero size first makes the next assignment a real size change, even if
				// the computed size equals the current one.
				m_tabControl.Size = new Size(0, 0);
				// Example: form Size 1220×900, selected tab Margin.Size 6×6 and Padding.Size 6×6,
				// tab control Padding 0,0, ItemSize height 18. This gives 1220−6−6−6−0 = 1202 wide
				// and 900−6−6−6−(0+18+10) = 854 high.
				m_tabControl.Size = Size - m_tabControl.SelectedTab.Margin.Size - m_tabControl.SelectedTab.Margin.Size - m_tabControl.SelectedTab.Padding.Size - new Size(m_tabControl.Padding.X, m_tabControl.Padding.Y + m_tabControl.ItemSize.Height + 10);
				m_LastSizeTab = Size;
			}
		}

		/// <summary>
		/// Reloads parameters; if the PN tab is selected, it applies the query for the checked
		/// option.
		/// </summary>
		public void RefreshParams()
		{
			if (GetParams())
			{
				if (m_tabControl.TabPages["m_tabPN"].Name == m_tabControl.SelectedTab.Name)
				{
					var status = MTabPN.ParamsChecked();
					// Each status maps to its SQL list and an index from 0 to 3. Any unrecognised
					// status falls back to Design, index 0.
					switch (status)
					{
						case "Design":
							MTabPN.ChangeParams(Params.SqlListPNDesign, 0);
							break;
						case "All":
							MTabPN.ChangeParams(Params.SqlListPNAll, 1);
							break;
						case "Stock":
							MTabPN.ChangeParams(Params.SqlListPNStock, 2);
							break;
						case "Quality":
							MTabPN.ChangeParams(Params.SqlListPNQuality, 3);
							break;
						default:
							MTabPN.ChangeParams(Params.SqlListPNDesign, 0);
							break;
					}
				}
			}
			else
			{
				MessageBox.Show(@"Failed to load JSON parameters", @"Sorry something wrong happened",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// Returns the list of the selected tab, or null when that tab is locked or no known tab is
		/// selected.
		/// </summary>
		private SmartSqlList CurrentList()
		{
			if (m_tabControl.TabPages["m_tabPN"].Name == m_tabControl.SelectedTab.Name)
				return MTabPN.LockRefresh ? null : MTabPN.GetList();
			else if (m_tabControl.TabPages["m_tabMPN"].Name == m_tabControl.SelectedTab.Name)
				return MTabMPN.LockRefresh ? null : MTabMPN.GetList();
			else if (m_tabControl.TabPages["m_tabCase"].Name == m_tabControl.SelectedTab.Name)
				return MTabCase.LockRefresh ? null : MTabCase.GetList();
			else if (m_tabControl.TabPages["m_tabPCBA"].Name == m_tabControl.SelectedTab.Name)
				return MTabPCBA.LockRefresh ? null : MTabPCBA.GetList();

			return null;
		}

		private string GetCurrentFilterCondition()
		{
			if (m_tabControl.TabPages["m_tabPN"].Name == m_tabControl.SelectedTab.Name)
				return MTabPN.FilterCondition;
			else if (m_tabControl.TabPages["m_tabMPN"].Name == m_tabControl.SelectedTab.Name)
				return MTabMPN.FilterCondition;
			else if (m_tabControl.TabPages["m_tabCase"].Name == m_tabControl.SelectedTab.Name)
				return MTabCase.FilterCondition;
			else if (m_tabControl.TabPages["m_tabPCBA"].Name == m_tabControl.SelectedTab.Name)
				return MTabPCBA.FilterCondition;

			// Fallback when none of the four tabs is selected. RefreshCurrentList calls this only
			// after CurrentList found a tab, so that caller never gets it.
			return "1";
		}

		/// <summary>
		/// Reloads the selected tab's list and tries to keep the cursor on a sensible row, keyed by
		/// the first-column value.
		/// </summary>
		private void RefreshCurrentList()
		{
			Utils.WaitCursor();
			var list = CurrentList();
			if (list != null)
			{
				// The selected value, the value one row above and the row count are saved before
				// RefreshAll replaces the data.
				string pn = list.GetData(0, list.CurrentRowSelect);
				int nbRowTotal = list.TotalRow;
				string pnPrevious = list.GetData(0, list.CurrentRowSelect - 1);

				string rowToGo = "";

				DataTable beforeRefresh = list.CurrentDataTable; // current data table is updated after the refresh

				list.RefreshAll(GetCurrentFilterCondition(), null);

				// One row fewer means the selected row was removed, so the row above is chosen;
				// for example, 50 rows drop to 49. One row more means a row was added, so the new
				// value from DifferentValue is chosen. Otherwise the same value is reselected.
				if (nbRowTotal - 1 == list.TotalRow)
					rowToGo = pnPrevious;
				else if (nbRowTotal + 1 == list.TotalRow)
					rowToGo = list.DifferentValue(beforeRefresh);
				else
					rowToGo = pn;

				list.GoToRowWithValue(list.GetColumnName(0), rowToGo);
			}
			Utils.DefaultCursor();
		}

		/// <summary>
		/// Selects a tab by its Name key in TabPages.
		/// </summary>
		public void SetTabFocus(string x_strTabName)
		{
			m_tabControl.SelectedTab = (m_tabControl.TabPages[x_strTabName]);
		}

		/// <summary>
		/// Null checks let this run before the constructor has created all four tabs.
		/// </summary>
		public void ChangeUserName(string x_strUserName)
		{
			string str = @"Log as : ";

			if (MTabPN != null)
				MTabPN.UserName = str + x_strUserName;
			if (MTabMPN != null)
				MTabMPN.UserName = str + x_strUserName;
			if (MTabCase != null)
				MTabCase.UserName = str + x_strUserName;
			if (MTabPCBA != null)
				MTabPCBA.UserName = str + x_strUserName;
		}
		#endregion

		#region Propriétés

		public JSONParameters Params { get; set; }

		public MainEventForm InitEvent { get; set; }

		/// <summary>
		/// Starts true so closing asks for confirmation; the failed-init path clears it.
		/// </summary>
		public bool CloseAlert { get; set; } = true;

		public ManageTab MTabPN { get; set; }
		public ManageTab MTabMPN { get; set; }
		public ManageTab MTabCase { get; set; }
		public ManageTab MTabPCBA { get; set; }

		public ManageDataBase DVPELEC { get; set; }
		public RequestSimplifier RequestSimplifier { get; set; }
		public ManageBOM ToolsBOM { get; set; }
		public ManageStock StockManagement { get; set; }

		/// <summary>
		/// Child forms keyed by their caption Text; the Form* getters below look up the active form
		/// here.
		/// </summary>
		public Dictionary<string, Object> ListForms { get; set; } = new Dictionary<string, object>();
		#region Access to current form
		/// <summary>
		/// If the active form is exactly this type, it is looked up in ListForms by caption, and a
		/// missing caption gives null. Otherwise the first open form of this type is returned, or
		/// null. The setter does not store the form; it passes it to MainEventForm.InitEvent.
		/// </summary>
		public AddInDataBase FormAdd
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(AddInDataBase) ?
					ListForms.ContainsKey(activeForm.Text) ? (AddInDataBase)ListForms[activeForm.Text] : null :
							Application.OpenForms.OfType<AddInDataBase>().FirstOrDefault() ;

			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		/// <summary>
		/// The getter and setter follow the same lookup and wiring as FormAdd.
		/// </summary>
		public PNDetails FormPNDetails
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(PNDetails) ?
					ListForms.ContainsKey(activeForm.Text) ? (PNDetails)ListForms[activeForm.Text] : null :
							Application.OpenForms.OfType<PNDetails>().FirstOrDefault();
			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		public MPNDetails FormMPNDetails
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(MPNDetails) ?
					ListForms.ContainsKey(activeForm.Text) ? (MPNDetails)ListForms[activeForm.Text] : null :
							Application.OpenForms.OfType<MPNDetails>().FirstOrDefault();
			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		public MatesDetails FormMatesDetails
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(MatesDetails) ?
					ListForms.ContainsKey(activeForm.Text) ? (MatesDetails)ListForms[activeForm.Text] : null :
							Application.OpenForms.OfType<MatesDetails>().FirstOrDefault();
			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		public WorkflowValidate FormWorkflowValidate
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(WorkflowValidate) ?
					ListForms.ContainsKey(activeForm.Text) ? (WorkflowValidate)ListForms[activeForm.Text] : null :
							Application.OpenForms.OfType<WorkflowValidate>().FirstOrDefault();
			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		public PNStockView FormViewStockPN
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(PNStockView) ?
					ListForms.ContainsKey(activeForm.Text) ? (PNStockView)ListForms[activeForm.Text] : null :
					Application.OpenForms.OfType<PNStockView>().FirstOrDefault();
			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		public SearchPNinPCBA FormSearchPNinPCBA
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(SearchPNinPCBA) ?
					ListForms.ContainsKey(activeForm.Text) ? (SearchPNinPCBA)ListForms[activeForm.Text] : null :
					Application.OpenForms.OfType<SearchPNinPCBA>().FirstOrDefault();
			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		public PCBADetails FormPCBADetails
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(PCBADetails) ?
					ListForms.ContainsKey(activeForm.Text) ? (PCBADetails)ListForms[activeForm.Text] : null :
					Application.OpenForms.OfType<PCBADetails>().FirstOrDefault();
			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		public PCBAStockDetails FormPCBAStockDetails
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(PCBAStockDetails) ?
					ListForms.ContainsKey(activeForm.Text) ? (PCBAStockDetails)ListForms[activeForm.Text] : null :
					Application.OpenForms.OfType<PCBAStockDetails>().FirstOrDefault();
			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		public ManufacturingOrder FormManufacturingOrder
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(ManufacturingOrder) ?
					ListForms.ContainsKey(activeForm.Text) ? (ManufacturingOrder)ListForms[activeForm.Text] : null :
					Application.OpenForms.OfType<ManufacturingOrder>().FirstOrDefault();
			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		public PNCheckBox FormPNCheckBox
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(PNCheckBox) ?
					ListForms.ContainsKey(activeForm.Text) ? (PNCheckBox)ListForms[activeForm.Text] : null :
					Application.OpenForms.OfType<PNCheckBox>().FirstOrDefault();
			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		public SearchCaseInPN FormSearchCaseInPN
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(SearchCaseInPN) ?
					ListForms.ContainsKey(activeForm.Text) ? (SearchCaseInPN)ListForms[activeForm.Text] : null :
					Application.OpenForms.OfType<SearchCaseInPN>().FirstOrDefault();
			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		public PNreturnBox FormPNReturnBox
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(PNreturnBox) ?
					ListForms.ContainsKey(activeForm.Text) ? (PNreturnBox)ListForms[activeForm.Text] : null :
					Application.OpenForms.OfType<PNreturnBox>().FirstOrDefault();
			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		/// <summary>
		/// The exact type check means a subclass of TableViewer that is active is not looked up in
		/// ListForms; the OpenForms search is used instead.
		/// </summary>
		public TableViewer FormTableViewer
		{
			get
			{
				var activeForm = System.Windows.Forms.Form.ActiveForm;
				return activeForm?.GetType() == typeof(TableViewer) ?
					ListForms.ContainsKey(activeForm.Text) ? (TableViewer)ListForms[activeForm.Text] : null :
					Application.OpenForms.OfType<TableViewer>().FirstOrDefault();
			}
			set
			{
				InitEvent.InitEvent(value);
			}
		}

		/// <summary>
		/// The constructor creates these action objects before the tabs because the tab setup calls
		/// their button-area and list initializers.
		/// </summary>
		public MainActionTabPN m_ActTabPN;
		public MainActionTabMPN m_ActTabMPN;
		public MainActionTabCase m_ActTabCase;
		public MainActionTabPCBA m_ActTabPCBA;
		public MainActionPNDetails m_ActPNDetails;
		public MainActionStockView m_ActStockView;
		public MainActionSearchPNinPCBA m_ActSearchPNinPCBA;
		public MainActionCaseView m_ActCaseView;
		public MainActionPCBADetails m_ActPCBADetails;
		public MainActionPCBAStockDetails m_ActPCBAStockDetails;
		public MainActionMfrOrder m_ActMfrOrder;
		public MainActionPNCheckBox m_ActPNCheckBox;
		public MainActionPNReturnBox m_ActPNReturnBox;
		public MainActionBOMReference m_ActBOMReference;
		public MainActionMPNDetails m_ActMPNDetails;
		public MainActionMatesDetails m_ActMatesDetails;
		public MainActionSearchCaseInPN m_ActSearchCaseInPN;
		public MainActionAdminPanel m_ActAdminPanel;
		#endregion

		#endregion

		#region Variables
		private ManageParameters m_ManageParams;
		/// <summary>
		/// Path passed to ManageParameters on every GetParams call.
		/// </summary>
		private string m_strPathFileParameters = @"Parameters.JSON";

		/// <summary>
		/// Starts at 0×0, so the first ResizeTab, and BSizeChanged before it, see a change.
		/// </summary>
		private Size m_LastSizeTab = new Size();

		#region Form
		/// <summary>
		/// Filled by ref from IniFile.GetIniParams at the start of the constructor.
		/// </summary>
		public IniFile.IniParameters IniParameters;
		#endregion
		#endregion

	}
}
