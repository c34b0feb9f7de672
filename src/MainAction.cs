/*
 * Actions of the main window and of the windows it opens: the buttons and list actions of each
 * tab, of the Admin tab, of the PCBA stock details and of the manufacturing order window.
 */
namespace EPDB_GalbelorPartDataBase
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Windows.Forms;
	using GUI;
	using Tools;

	/// <summary>What every action class holds: the main window.</summary>
	public abstract class MainAction
	{
		protected readonly MainForm m_MainForm;

		protected MainAction(MainForm x_MainForm)
		{
			m_MainForm = x_MainForm;
		}

		/// <summary>n buttons that have no text or action yet: empty and disabled.</summary>
		protected static List<STParamsButton> Unnamed(int x_iCount)
		{
			return Enumerable.Range(0, x_iCount).Select(i => new STParamsButton { Text = "" }).ToList();
		}

		/// <summary>Runs a request with parameters on the program's connection.</summary>
		protected DataTable Request(string x_strRequest, params object[] x_Values)
		{
			var parameters = new Dictionary<string, object>();
			for (int i = 0; i < x_Values.Length; i++)
				parameters.Add("@p" + i, x_Values[i]);
			return m_MainForm.DVPELEC.SendRequest(x_strRequest, parameters);
		}
	}

	/// <summary>PN tab: 8 buttons (button 7 is greyed by MainForm).</summary>
	public class MainActionTabPN : MainAction
	{
		public MainActionTabPN(MainForm x_MainForm) : base(x_MainForm) { }

		public List<STParamsButton> InitListPNTabButtonArea()
		{
			return Unnamed(8);
		}

		public ActionSQlList InitActionSqlListMainPN()
		{
			return new ActionSQlList();
		}
	}

	public class MainActionTabMPN : MainAction
	{
		public MainActionTabMPN(MainForm x_MainForm) : base(x_MainForm) { }

		public List<STParamsButton> InitListMPNTabButtonArea()
		{
			return new List<STParamsButton>();
		}

		public ActionSQlList InitActionSqlListMainMPN()
		{
			return new ActionSQlList();
		}
	}

	public class MainActionTabCase : MainAction
	{
		public MainActionTabCase(MainForm x_MainForm) : base(x_MainForm) { }

		public List<STParamsButton> InitListCaseTabButtonArea()
		{
			return new List<STParamsButton>();
		}

		public ActionSQlList InitActionListTabCase()
		{
			return new ActionSQlList();
		}
	}

	/// <summary>
	/// PCBA tab: button 0 opens the PCBA stock details, 1 the manufacturing orders of the selected
	/// PCBA, 12 protects or unprotects it, 13 archives or unarchives it.
	/// </summary>
	public class MainActionTabPCBA : MainAction
	{
		public MainActionTabPCBA(MainForm x_MainForm) : base(x_MainForm) { }

		public List<STParamsButton> InitListPCBATabButtonArea()
		{
			var buttons = Unnamed(14);
			buttons[0] = new STParamsButton { Text = "PCBA stock details", Action = OpenStockDetails };
			buttons[1] = new STParamsButton { Text = "Manufacturing order", Action = OpenManufacturingOrder };
			buttons[12] = new STParamsButton { Text = "Protect Folder", Action = () => ToggleFlag("Protected") };
			buttons[13] = new STParamsButton { Text = "Archive PCBA", Action = () => ToggleFlag("Archived") };
			return buttons;
		}

		public ActionSQlList InitActionListTabPCBA()
		{
			return new ActionSQlList { m_ActSelectedIndexChanged = () => m_MainForm.ChangeButtonStatePCBA() };
		}

		private string SelectedPCBA
		{
			get { return m_MainForm.MTabPCBA.GetSelectedValue("PCB"); }
		}

		public void OpenStockDetails()
		{
			if (SelectedPCBA == null)
				return;
			var p = m_MainForm.Params;
			var action = new ActionSQlList { m_ActDoubleClick = () => { if (Control.ModifierKeys == Keys.Shift) m_MainForm.FormPCBAStockDetails?.FastSearchPN(); } };
			m_MainForm.FormPCBAStockDetails = new PCBAStockDetails(m_MainForm.DVPELEC, SelectedPCBA, p.SqlListPCBAStockPCBA, action,
				p.SqlListPCBAStockAll, p.SqlListPCBAStockDetails, p.SqlListPCBAStockSum, p.SqlListPCBAStockInPrep, p.SqlListPCBAStockPotRet,
				m_MainForm.m_ActPCBAStockDetails,
				p.ExportPCBAStockDetails, p.ExportPCBAStockSum, p.ExportPCBAStockInPrep, p.ExportPCBAStockPotRet, p.ExportPCBAStockAll);
		}

		public void OpenManufacturingOrder()
		{
			if (SelectedPCBA == null)
				return;
			var p = m_MainForm.Params;
			var action = new ActionSQlList { m_ActDoubleClick = () => { if (Control.ModifierKeys == Keys.Shift) m_MainForm.FormManufacturingOrder?.FastSearchPN(); } };
			m_MainForm.FormManufacturingOrder = new ManufacturingOrder(m_MainForm.DVPELEC, SelectedPCBA, p.SqlListMfrOrder, action,
				p.SqlListMfrStockOnly, p.SqlListMfrSentOnly, p.SqlListMfrInPrep, p.SqlListMfrSuppliedByMfr, p.SqlListMfrSynthesis, p.SqlListMfrAll,
				p.SqlListMfrReturned, m_MainForm.m_ActMfrOrder,
				p.ExportMfrStockOnly, p.ExportMfrSentOnly, p.ExportMfrInPrep, p.ExportMfrSuppliedByMfr, p.ExportMfrSynthesis, p.ExportMfrAll,
				p.ExportMfrReturned, p.ExportMfrRemaining, p.ExportMfrToReturn, p.ExportMfrDN);
		}

		/// <summary>Switches the flag of the selected PCBA and shows the list again on it.</summary>
		public void ToggleFlag(string x_strFlag)
		{
			string strPCBA = SelectedPCBA;
			if (strPCBA == null)
				return;
			Request("UPDATE `PCBAssembly` SET " + MySQLRequestCreator.Quote(x_strFlag) + "=NOT " + MySQLRequestCreator.Quote(x_strFlag) + " WHERE `PCB`=@p0", strPCBA);
			m_MainForm.MTabPCBA.RefreshList();
			m_MainForm.MTabPCBA.GetList().GoToRowWithValue("PCB", strPCBA);
			m_MainForm.ChangeButtonStatePCBA();
		}
	}

	/// <summary>Admin tab: crypt a password, user management on "Username", the table viewer.</summary>
	public class MainActionAdminPanel : MainAction
	{
		public MainActionAdminPanel(MainForm x_MainForm) : base(x_MainForm)
		{
			var area = new CreateButtonArea(x_MainForm.m_PanelBtnAdmin) { WidthButton = 150, NbBtnPerCol = 2 };
			var buttons = new List<STParamsButton>
			{
				new STParamsButton { Text = "Crypt password", Action = CryptPassword },
				new STParamsButton { Text = "Set/Unset admin", Action = ToggleAdmin },
				new STParamsButton { Text = "Delete user", Action = DeleteUser },
				new STParamsButton { Text = "Open table", Action = OpenTable }
			};
			area.CreateButton(buttons.Count);
			area.ChangeParameter(buttons);
			x_MainForm.m_TBPasswordGBCrypt.UseSystemPasswordChar = x_MainForm.m_CBHidePwd.Checked;
			x_MainForm.m_CBHidePwd.CheckedChanged += (sender, e) => x_MainForm.m_TBPasswordGBCrypt.UseSystemPasswordChar = x_MainForm.m_CBHidePwd.Checked;
		}

		public void CryptPassword()
		{
			m_MainForm.m_TBPasswordCryptedGBCrypt.Text = LogIn.CryptPassword(m_MainForm.m_TBUsernameGBCrypt.Text, m_MainForm.m_TBPasswordGBCrypt.Text);
		}

		public void ToggleAdmin()
		{
			Request("UPDATE `users` SET `Admin`=NOT `Admin` WHERE `Username`=@p0", m_MainForm.m_TBUsernameGBUser.Text);
		}

		public void DeleteUser()
		{
			string strUser = m_MainForm.m_TBUsernameGBUser.Text;
			if (strUser == Global.UserAccess.Username)
				MessageBox.Show("You can't delete the user you are logged in as", "Delete user");
			else if (MessageBox.Show("Delete the user '" + strUser + "' ?", "Delete user", MessageBoxButtons.OKCancel) == DialogResult.OK)
				Request("DELETE FROM `users` WHERE `Username`=@p0", strUser);
		}

		public void OpenTable()
		{
			var viewer = new TableViewer(m_MainForm.DVPELEC, m_MainForm.m_TBTableGBTable.Text);
			m_MainForm.FormTableViewer = viewer;
			viewer.Show();
		}
	}

	/// <summary>PCBA stock details: get PN / clear filter and export.</summary>
	public class MainActionPCBAStockDetails : MainAction
	{
		public MainActionPCBAStockDetails(MainForm x_MainForm) : base(x_MainForm) { }

		public int IndexButtonGetPNClearFilter { get { return 0; } }

		public List<STParamsButton> InitListPCBAStockDetailsButtonBottom()
		{
			return new List<STParamsButton>
			{
				new STParamsButton { Text = "get PN (S+DClic)", Action = () => m_MainForm.FormPCBAStockDetails?.FastSearchPN() },
				new STParamsButton { Text = "Export", Action = () => m_MainForm.FormPCBAStockDetails?.ExportCurrentTable() }
			};
		}
	}

	/// <summary>
	/// Manufacturing order buttons. Prepared PNs are taken out of the stock when they are put in a
	/// delivery note (BOMorder.Stock ID), put back when deleted or returned; a PN supplied by the
	/// manufacturer takes no stock; a PN for a PT delivery note moves from its stock to a new PT
	/// stock row (BOMorderPT).
	/// </summary>
	public class MainActionMfrOrder : MainAction
	{
		public MainActionMfrOrder(MainForm x_MainForm) : base(x_MainForm) { }

		public int IndexButtonSendDN { get { return 0; } }
		public int IndexButtonGetPNClearFilter { get { return 0; } }
		public int IndexButtonSetResetMFRSupply { get { return 2; } }
		public int IndexButtonDeletePreparedPN { get { return 3; } }
		public int IndexButtonCheckPreparedPN { get { return 4; } }
		public int IndexButtonCheckPTPN { get { return 5; } }
		public int IndexButtonReturnPN { get { return 6; } }

		private ManufacturingOrder Form
		{
			get { return m_MainForm.FormManufacturingOrder; }
		}

		public List<STParamsButton> InitListMfrOrderBtnArea()
		{
			return new List<STParamsButton>
			{
				new STParamsButton { Text = "Refresh", Action = () => Form?.RefreshMfrList(false, true) },
				new STParamsButton { Text = "In prep./Pot. return", Action = () => Form?.ViewInPrepPotReturnSynthesis() },
				new STParamsButton { Text = "Prepare PT stock", Action = () => Form?.PreparePTStock() }
			};
		}

		public List<STParamsButton> InitListMfrOrderBtnAreaRight()
		{
			return new List<STParamsButton> { new STParamsButton { Text = "Send DN", Action = SendDN } };
		}

		public List<STParamsButton> InitListMfrOrderBtnAreaBottom()
		{
			return new List<STParamsButton>
			{
				new STParamsButton { Text = "get PN (S+DClic)", Action = () => Form?.FastSearchPN() },
				new STParamsButton { Text = "Export", Action = () => Form?.ExportCurrentTable() },
				new STParamsButton { Text = "Set MFR supply", Action = SetResetMFRSupply },
				new STParamsButton { Text = "Delete prepared PN", Action = DeletePreparedPN },
				new STParamsButton { Text = "Check prepared PN", Action = () => CheckPreparedPN(false) },
				new STParamsButton { Text = "Check PT PN", Action = () => CheckPreparedPN(true) },
				new STParamsButton { Text = "Return PN", Action = ReturnPN }
			};
		}

		/// <summary>Sends the selected delivery note, or takes a sent one back.</summary>
		public void SendDN()
		{
			if (string.IsNullOrEmpty(Form?.SelectedDN))
				return;
			Request("UPDATE `BL` SET `Sent`=NOT `Sent` WHERE `DN N°`=@p0", Form.SelectedDN);
			Form.RefreshMfrList(false, true);
		}

		/// <summary>
		/// On a BOMorder line (Supplied by MFR) removes it; else records the remaining quantity of
		/// the PN as supplied by the manufacturer in the selected delivery note.
		/// </summary>
		public void SetResetMFRSupply()
		{
			if (Form == null)
				return;
			if (Form.BOMorderID > 0)
				Request("DELETE FROM `BOMorder` WHERE `N°`=@p0 AND `SuppliedMFR`=1", Form.BOMorderID);
			else if (Form.RemainQuantity > 0)
				Request("INSERT INTO `BOMorder` (`DN N°`, `PN`, `Unitary Qty`, `Delivered Qty`, `SuppliedMFR`) VALUES (@p0, @p1, @p2, @p3, 1)",
					Form.SelectedDN, Form.PartNumberSelected, UnitaryQty(), Form.RemainQuantity);
			Form.RefreshMfrList(true);
		}

		/// <summary>Removes the selected prepared line and puts its quantity back in its stock row.</summary>
		public void DeletePreparedPN()
		{
			if (Form == null || Form.BOMorderID <= 0)
				return;
			var line = Request("SELECT `Stock ID`, `Delivered Qty`, `SuppliedMFR` FROM `BOMorder` WHERE `N°`=@p0", Form.BOMorderID);
			if (line.Rows.Count == 0)
				return;
			if (!(line.Rows[0]["Stock ID"] is DBNull) && !Convert.ToBoolean(line.Rows[0]["SuppliedMFR"]))
				Request("UPDATE `Stock` SET `Qty`=`Qty`+@p0 WHERE `ID`=@p1", line.Rows[0]["Delivered Qty"], line.Rows[0]["Stock ID"]);
			Request("DELETE FROM `BOMorder` WHERE `N°`=@p0", Form.BOMorderID);
			Form.RefreshMfrList(true);
		}

		/// <summary>
		/// Prepares the remaining quantity of the selected PN for the selected delivery note from
		/// the selected stock row, else from its standard stock rows (not PT, on order or reserved),
		/// oldest row first. x_bToPT moves it into a new PT stock row instead (BOMorderPT).
		/// </summary>
		public void CheckPreparedPN(bool x_bToPT)
		{
			if (Form == null || string.IsNullOrEmpty(Form.SelectedDN) || Form.PartNumberSelected == null)
				return;
			string strPN = Form.PartNumberSelected;
			int iNeed = Form.RemainQuantity;
			int iUnitary = UnitaryQty();
			int iStockID = Utils.StringToInt(Form.m_SqlListDelivery.GetData("Stock ID"));
			var stock = iStockID > 0 ? Request("SELECT `ID`, `Qty` FROM `Stock` WHERE `ID`=@p0 AND `Qty`>0", iStockID)
				: Request("SELECT `ID`, `Qty` FROM `Stock` WHERE `Part Number`=@p0 AND `Qty`>0 AND `On Order`=0 AND `Reserved`=0 AND `Cabinet/Shelf`<>'PT' ORDER BY `ID`", strPN);
			if (iNeed <= 0 || stock.Rows.Count == 0)
			{
				MessageBox.Show(iNeed <= 0 ? "Nothing left to prepare for " + strPN : "No stock for " + strPN, "Check prepared PN");
				return;
			}
			foreach (DataRow row in stock.Rows)
			{
				int iTake = Math.Min(iNeed, Convert.ToInt32(row["Qty"]));
				if (iTake <= 0)
					break;
				Request("UPDATE `Stock` SET `Qty`=`Qty`-@p0 WHERE `ID`=@p1", iTake, row["ID"]);
				if (x_bToPT)
				{
					var pt = Request("INSERT INTO `Stock` (`Part Number`, `Qty`, `Cabinet/Shelf`, `Drawer`, `Box`) VALUES (@p0, @p1, 'PT', '', @p2); SELECT LAST_INSERT_ID()", strPN, iTake, Form.SelectedDN);
					Request("INSERT INTO `BOMorderPT` (`DN N°`, `PN`, `Unitary Qty`, `Delivered Qty`, `Stock ID`, `MovedToPTStockID`) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
						Form.SelectedDN, strPN, iUnitary, iTake, row["ID"], pt.Rows[0][0]);
				}
				else
					Request("INSERT INTO `BOMorder` (`DN N°`, `PN`, `Unitary Qty`, `Delivered Qty`, `Stock ID`) VALUES (@p0, @p1, @p2, @p3, @p4)",
						Form.SelectedDN, strPN, iUnitary, iTake, row["ID"]);
				iNeed -= iTake;
			}
			Form.RefreshMfrList(true);
		}

		/// <summary>
		/// Returns the selected PN of the sent delivery notes (in the sent lists, of the line's one):
		/// its lines are marked Returned and the quantity (the potential return, else the sent
		/// quantity) goes back to the stock row it came from.
		/// </summary>
		public void ReturnPN()
		{
			if (Form == null || Form.PartNumberSelected == null)
				return;
			string strPN = Form.PartNumberSelected;
			int iQty = Form.PotentialReturned > 0 ? Form.PotentialReturned : Utils.StringToInt(Form.m_SqlListDelivery.GetData("In prep/Sent Qty"));
			string strDNs = "SELECT `DN N°` FROM `BL` WHERE `Sent`=1 AND " + (Form.PotentialReturned > 0 ? "`MFG Order`=@p1" : "`DN N°`=@p2");
			var lines = Request("SELECT `N°`, `Stock ID` FROM `BOMorder` WHERE `PN`=@p0 AND `Returned`=0 AND `SuppliedMFR`=0 AND `DN N°` IN (" + strDNs + ") ORDER BY `N°`",
				strPN, Form.SelectedMFGOrder, Form.m_SqlListDelivery.GetData("DN N°") ?? Form.SelectedDN);
			if (lines.Rows.Count == 0 || iQty <= 0)
				return;
			foreach (DataRow line in lines.Rows)
				Request("UPDATE `BOMorder` SET `Returned`=1 WHERE `N°`=@p0", line["N°"]);
			var stockId = lines.Rows.Cast<DataRow>().Select(r => r["Stock ID"]).FirstOrDefault(id => !(id is DBNull));
			if (stockId != null)
				Request("UPDATE `Stock` SET `Qty`=`Qty`+@p0 WHERE `ID`=@p1", iQty, stockId);
			else
				Request("INSERT INTO `Stock` (`Part Number`, `Qty`, `Cabinet/Shelf`, `Drawer`, `Box`) VALUES (@p0, @p1, 'Return', '', '')", strPN, iQty);
			Form.RefreshMfrList(true);
		}

		private int UnitaryQty()
		{
			var table = Request("SELECT `Unitary Qty` FROM `BOM` WHERE `PCB`=@p0 AND `Part Number`=@p1", Form.PCBASelected, Form.PartNumberSelected);
			return table.Rows.Count > 0 ? Convert.ToInt32(table.Rows[0][0]) : 0;
		}
	}

	public class MainActionPNDetails : MainAction { public MainActionPNDetails(MainForm x_MainForm) : base(x_MainForm) { } }
	public class MainActionStockView : MainAction { public MainActionStockView(MainForm x_MainForm) : base(x_MainForm) { } }
	public class MainActionCaseView : MainAction { public MainActionCaseView(MainForm x_MainForm) : base(x_MainForm) { } }
	public class MainActionSearchPNinPCBA : MainAction { public MainActionSearchPNinPCBA(MainForm x_MainForm) : base(x_MainForm) { } }
	public class MainActionPCBADetails : MainAction { public MainActionPCBADetails(MainForm x_MainForm) : base(x_MainForm) { } }
	public class MainActionPNCheckBox : MainAction { public MainActionPNCheckBox(MainForm x_MainForm) : base(x_MainForm) { } }
	public class MainActionPNReturnBox : MainAction { public MainActionPNReturnBox(MainForm x_MainForm) : base(x_MainForm) { } }
	public class MainActionBOMReference : MainAction { public MainActionBOMReference(MainForm x_MainForm) : base(x_MainForm) { } }
	public class MainActionMPNDetails : MainAction { public MainActionMPNDetails(MainForm x_MainForm) : base(x_MainForm) { } }
	public class MainActionMatesDetails : MainAction { public MainActionMatesDetails(MainForm x_MainForm) : base(x_MainForm) { } }
	public class MainActionSearchCaseInPN : MainAction { public MainActionSearchCaseInPN(MainForm x_MainForm) : base(x_MainForm) { } }
}
