/*
 * Shows, for one PCBA and a build quantity, the PCBA's own rows in an upper grid and the matching
 * stock rows in a lower grid, and lets the user narrow the lower grid. The constructor wires both
 * grids, the dropdowns and the buttons, loads data once through UpdateParams and only then hooks
 * the events. UpdateParams chooses a query set from the qty-filter dropdown, fills the SQL
 * placeholders through ManageSpecialChar, fetches and merges tables, and passes the result to
 * RefreshLists. RefreshLists filters that table in memory with DataTable.Select and reloads the
 * upper grid. The m_updateMask flag, the search-mode toggle and m_userFilter are shared across
 * these steps, and ExportCurrentTable writes whatever the lower grid holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GUI;
using Newtonsoft.Json;
using Tools;
namespace EPDB_GalbelorPartDataBase
{
    public class PCBAStockDetails : FormTemplate
    {
        /// <summary>
        /// The one database connection for this form; both helper objects and both grids are given
        /// it, and every request built here is sent through it.
        /// </summary>
        private ManageDataBase m_ConnectedDataBase;

        /// <summary>
        /// Two-state toggle behind the get-PN/clear-filter bottom button: FastSearchPN flips it,
        /// and RefreshLists puts it back to SearchPN once the criteria box is empty.
        /// </summary>
        private enum SearchMode
        {
            SearchPN,
            ClearFilter
        }

        /// <summary>
        /// Filled once in the constructor, after the first UpdateParams call, so it is still null
        /// during that call; that call runs with "Stock sum" selected, so no rows are added from it
        /// then.
        /// </summary>
        private string[] m_astrWrongSCPN;

        /// <summary>
        /// One list/smart-list parameter pair per qty-filter mode; UpdateParams copies the matching
        /// pair into m_SqlListPCBAStock whenever the mode is reloaded.
        /// </summary>
        private SqlListParameters m_pParamsSqlListStockDetailsAll;
        private SqlListParameters m_pParamsSqlListStockDetailsDetails;
        private SqlListParameters m_pParamsSqlListStockDetailsSum;
        private SqlListParameters m_pParamsSqlListStockDetailsInPrep;
        private SqlListParameters m_pParamsSqlListStockDetailsPotRet;
        /// <summary>
        /// Excel export settings, one per qty-filter mode, picked by ExportCurrentTable with the
        /// same dropdown text.
        /// </summary>
        private ExportExcel m_ParamExportSqlListStockDetails;
        private ExportExcel m_ParamExportSqlListStockSum;
        private ExportExcel m_ParamExportSqlListStockInPrep;
        private ExportExcel m_ParamExportSqlListStockPotRet;
        private ExportExcel m_ParamExportSqlListStockAll;

        /// <summary>
        /// Supplies the bottom button definitions and the index of the button whose caption
        /// FastSearchPN and RefreshLists rewrite.
        /// </summary>
        private MainActionPCBAStockDetails m_ActPCBAStockDetails;

        private RequestSimplifier m_RequestSimplifier;
        private ManageStock m_StockManagement;

        /// <summary>
        /// Builds the bottom buttons inside m_PanelBottomBtn; captions are later changed by button
        /// index.
        /// </summary>
        private CreateButtonArea m_ButtonCreator;

        private Label m_lbTitlePCBA;
        private Label m_lbTitle;

        private TextBox m_TBPCBAQty;
        private Label m_lbPCBAQty;

        /// <summary>
        /// Last quantity that parsed; SetQuantity puts it back when the text box holds something
        /// Convert.ToInt32 rejects.
        /// </summary>
        private int m_iOldQty;

        private Label m_lbTitleSqlListPCBA;
        private SqlList m_SqlListPCBA;
        /// <summary>
        /// Fixed height handed to AdjustSize for the upper grid on every layout pass.
        /// </summary>
        private int m_iHeightSqlListPCBA = 100;

        /// <summary>
        /// Main stock grid; its Params and m_ParamsSmartList are swapped on every UpdateParams, so
        /// its columns depend on the selected qty-filter mode.
        /// </summary>
        public SmartSqlList m_SqlListPCBAStock;
        private CheckBox m_CheckBoxColor;
        private Panel m_PanelBottomBtn;
        private ComboBox m_CBFilter;
        private TextBox m_TBCriteria;
        private ComboBox m_CBQtyFilter;
        private Label m_lbCriteria;
        private Label m_lbFilter;
        private Label m_lbQtyFilter;
        private CheckBox m_CheckBoxOnOrder;
        private CheckBox m_CheckBoxPaterNoster;
        private CheckBox m_CheckBoxReserved;

        private SearchMode m_TSearchMode = SearchMode.SearchPN;

        /// <summary>
        /// Reads the "Part Number" cell of the row currently selected in the stock grid.
        /// </summary>
        public string PartNumberSelected
        {
            get { return m_SqlListPCBAStock.GetData("Part Number"); }
        }

        /// <summary>
        /// The PCBA name lives only in the title label; ManageSpecialChar substitutes it for
        /// $CurrentPCB in queries, and export uses it for the folder path and file name.
        /// </summary>
        public string PCBASelected
        {
            get { return m_lbTitlePCBA.Text; }
            set { m_lbTitlePCBA.Text = value; }
        }

        /// <summary>
        /// The getter parses the text box on every read, so it throws if the text is not an
        /// integer; the setter writes the text and then reads it back, so m_iOldQty holds what the
        /// box now shows.
        /// </summary>
        public int PCBQty
        {
            get { return Convert.ToInt32(m_TBPCBAQty.Text); }
            set
            {
                m_TBPCBAQty.Text = value.ToString();
                m_iOldQty = PCBQty;
            }
        }

        /// <summary>
        /// Three-state value: Checked, Unchecked or Indeterminate, as set up in the designer with
        /// ThreeState.
        /// </summary>
        public CheckState OnOrderCheckedState
        {
            get { return m_CheckBoxOnOrder.CheckState; }
        }

        public CheckState ReservedCheckedState
        {
            get { return m_CheckBoxReserved.CheckState; }
        }

        /// <summary>
        /// Setup order matters: the PCBA name and quantity must be set before the first
        /// UpdateParams because ManageSpecialChar reads both, and InitEvents runs last so that
        /// setting defaults and loading the first data raise no handler-driven reloads.
        /// </summary>
        public PCBAStockDetails(ManageDataBase x_DataBase, string x_strPCBA, SqlListParameters x_ParamsSqlListPCBA, ActionSQlList x_ActSqlListPCBA
            , SqlListParameters x_ParamsSqlListOptAll
            , SqlListParameters x_ParamsSqlListOptDetails
            , SqlListParameters x_ParamsSqlListOptSum
            , SqlListParameters x_ParamsSqlListOptInPrep
            , SqlListParameters x_ParamsSqlListOptPotRet
            , MainActionPCBAStockDetails x_ActPCBAStockDetails
            , ExportExcel x_ExportSqlListStockDetails
            , ExportExcel x_ExportSqlListStockSum
            , ExportExcel x_ExportSqlListStockInPrep
            , ExportExcel x_ExportSqlListStockPotRet
            , ExportExcel x_ExportSqlListStockAll
            )
        {
            InitializeComponent();

            m_ConnectedDataBase = x_DataBase;
            m_RequestSimplifier = new RequestSimplifier(m_ConnectedDataBase);
            m_StockManagement = new ManageStock(m_ConnectedDataBase);

            PCBASelected = x_strPCBA;
            // Set before InitEvents, so no TextChanged handler runs for this initial value.
            PCBQty = 1;

            m_pParamsSqlListStockDetailsAll = x_ParamsSqlListOptAll;
            m_pParamsSqlListStockDetailsDetails = x_ParamsSqlListOptDetails;
            m_pParamsSqlListStockDetailsSum = x_ParamsSqlListOptSum;
            m_pParamsSqlListStockDetailsInPrep = x_ParamsSqlListOptInPrep;
            m_pParamsSqlListStockDetailsPotRet = x_ParamsSqlListOptPotRet;

            m_ParamExportSqlListStockInPrep = x_ExportSqlListStockInPrep;
            m_ParamExportSqlListStockDetails = x_ExportSqlListStockDetails;
            m_ParamExportSqlListStockSum = x_ExportSqlListStockSum;
            m_ParamExportSqlListStockPotRet = x_ExportSqlListStockPotRet;
            m_ParamExportSqlListStockAll = x_ExportSqlListStockAll;


            m_SqlListPCBA.Params = x_ParamsSqlListPCBA.SqlList;
            m_SqlListPCBA.ConnectedDataBase = m_ConnectedDataBase;
            m_SqlListPCBA.RowSelection = false;
            m_SqlListPCBA.ActionOnList = x_ActSqlListPCBA;

            // Starts on the sum parameter set to match the "Stock sum" default chosen for the
            // dropdown below.
            m_SqlListPCBAStock.Params = m_pParamsSqlListStockDetailsSum.SqlList;
            m_SqlListPCBAStock.m_ParamsSmartList = m_pParamsSqlListStockDetailsSum.SmartSqlList;
            m_SqlListPCBAStock.ConnectedDataBase = m_ConnectedDataBase;
            m_SqlListPCBAStock.ActionOnList = x_ActSqlListPCBA;
            m_SqlListPCBAStock.Desc = "PNs && locations";

            // DropDownList limits Text to these items; the exact strings are compared in
            // UpdateParams, RefreshLists and ExportCurrentTable, so renaming one means changing
            // every one of those switches.
            m_CBQtyFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            m_CBQtyFilter.Items.AddRange(new object[]
            {
                "All"
                ,"Stock details"
                ,"Stock sum"
                ,"In prep."
                ,"Potential Mfr return"
            });
            m_CBQtyFilter.Text = "Stock sum";


            // Each item here is a case in the switch of RefreshLists; an item with no case adds no
            // criteria filter.
            m_CBFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            m_CBFilter.Items.AddRange(new object[]
            {
                "Part Number"
                ,"Description"
                ,"Stock OK"
                ,"Stock KO"
                ,"Stock Level"
                ,"Stock Level %"
                ,"Location"
            });
            m_CBFilter.Text = "Part Number";

            m_ActPCBAStockDetails = x_ActPCBAStockDetails;

            // The number of definitions decides how many buttons are created; one button per
            // column, and the panel is then resized to fit them.
            List<STParamsButton> lParamsButton = x_ActPCBAStockDetails.InitListPCBAStockDetailsButtonBottom();
            m_ButtonCreator = new CreateButtonArea(m_PanelBottomBtn);
            m_ButtonCreator.PaddingHorizontal = 40;
            m_ButtonCreator.WidthButton = 140;
            m_ButtonCreator.NbBtnPerCol = 1;
            m_ButtonCreator.CreateButton(lParamsButton.Count);
            m_ButtonCreator.ChangeParameter(lParamsButton);
            m_PanelBottomBtn.Size = m_ButtonCreator.GetSize();

            // Tooltips spell out the three-state meaning of each stock check box as it is passed
            // on through GetExtraFilter.
            ToolTip toolTip1 = new ToolTip();
            toolTip1.SetToolTip(this.m_CheckBoxOnOrder, "Enable to filter with 'On Order' stock : Checked=>Only OnOrder&Filter, Unchecked=>Exclude all OnOrder, Undetermined=>Standard Stock + OnOrder&Filter.\nFilter is on the 'PCBA prod.' field");
            ToolTip toolTip2 = new ToolTip();
            toolTip2.SetToolTip(this.m_CheckBoxPaterNoster, "Enable to filter with Pater Noster (Cabinet/Shelf = 'PT') stock : Checked=>Only PT Stock, Unchecked=>Exclude all PT Stock, Undetermined=>PT+Standard Stock");
            ToolTip toolTip3 = new ToolTip();
            toolTip3.SetToolTip(this.m_CheckBoxReserved, "Enable to filter with or without or whatever the state of 'Reserved' stock : Checked=>Only Reserved&Filter, Unchecked=>Exclude all Reserved, Undetermined=>Standard Stock + Reserved&Filter.\nFilter is on the 'Cabinet/Shelf' field");


            // Loads data before the form is shown; RefreshLists already lays the form out, and the
            // second layout pass after Show uses the form's shown size.
            UpdateParams();
            Show();
            ResizeComponents();
            m_astrWrongSCPN = m_RequestSimplifier.GetAllWrongSC_PN(PCBASelected, true);
            if (m_astrWrongSCPN.Length != 0)
            {
                // Picks the verb from the count: one entry gives "There is 1 wrong SC_PN", three
                // give "There are 3 wrong SC_PN".
                Tools.CustomMessage.MessageDetails.Show("Error SC_PN", string.Format("There {0} {1} wrong SC_PN\nSelect stock details (in {2}) to view details (or all)", m_astrWrongSCPN.Length > 1 ? "are" : "is", m_astrWrongSCPN.Length, m_lbQtyFilter.Text), m_astrWrongSCPN, MessageBoxIcon.Error, false);
            }
            m_SqlListPCBA.Focus();

            InitEvents();

        }

        /// <summary>
        /// Lays controls out top to bottom from the form width: a centred title pair, a centred
        /// quantity row, the upper grid, a row of filters spaced 20 px apart, the stock grid and
        /// then the buttons. For example, with a width of 1220, a 355 px title and a 141 px PCBA
        /// label, the title starts at X = (1220 - 355 - 141) / 2 = 362.
        /// </summary>
        private void ResizeComponents()
        {
            const int iInterX = 20;
            const int iInterY = 5;
            m_lbTitle.Location = new Point((Size.Width - m_lbTitle.Size.Width - m_lbTitlePCBA.Size.Width) / 2, 0);
            m_lbTitlePCBA.Location = new Point(m_lbTitle.Location.X + m_lbTitle.Size.Width, m_lbTitle.Location.Y + (m_lbTitle.Size.Height - m_lbTitlePCBA.Size.Height) / 2);

            // The Y position sits under the PCBA label, with the difference between the taller of
            // the two quantity controls and the label added: with heights 13 and 20 that is 7 px.
            m_lbPCBAQty.Location = new Point((Size.Width - m_lbPCBAQty.Size.Width - m_TBPCBAQty.Size.Width) / 2, m_lbTitlePCBA.Location.Y + m_lbTitlePCBA.Size.Height + (new int[] { m_lbPCBAQty.Size.Height, m_TBPCBAQty.Size.Height }).Max() - m_lbPCBAQty.Size.Height);
            // Integer division truncates toward zero: (13 - 20) / 4 gives -1, so the box sits 1 px
            // above the label.
            m_TBPCBAQty.Location = new Point(m_lbPCBAQty.Location.X + m_lbPCBAQty.Size.Width, m_lbPCBAQty.Location.Y + (m_lbPCBAQty.Size.Height - m_TBPCBAQty.Size.Height) / 4);

            m_lbTitleSqlListPCBA.Location = new Point(0, m_TBPCBAQty.Size.Height + m_TBPCBAQty.Location.Y);
            m_SqlListPCBA.Location = new Point(0, m_lbTitleSqlListPCBA.Location.Y + m_lbTitleSqlListPCBA.Height);
            m_SqlListPCBA.AdjustSize(new Size(Size.Width, m_iHeightSqlListPCBA));

            // Centres the label on the criteria box: (20 - 13) / 2 = 3 px lower than the box's
            // top.
            m_lbCriteria.Location = new Point(0, iInterY + m_SqlListPCBA.Location.Y + m_SqlListPCBA.Size.Height + (m_TBCriteria.Size.Height - m_lbCriteria.Size.Height) / 2);
            m_TBCriteria.Location = new Point(iInterX + m_lbCriteria.Location.X + m_lbCriteria.Size.Width, iInterY + m_SqlListPCBA.Location.Y + m_SqlListPCBA.Size.Height);
            m_lbFilter.Location = new Point(iInterX + m_TBCriteria.Location.X + m_TBCriteria.Size.Width, m_lbCriteria.Location.Y);
            m_CBFilter.Location = new Point(iInterX + m_lbFilter.Location.X + m_lbFilter.Size.Width, m_TBCriteria.Location.Y);

            m_lbQtyFilter.Location = new Point(iInterX + m_CBFilter.Location.X + m_CBFilter.Size.Width, m_lbCriteria.Location.Y);
            m_CBQtyFilter.Location = new Point(iInterX + m_lbQtyFilter.Location.X + m_lbQtyFilter.Size.Width, m_TBCriteria.Location.Y);

            m_CheckBoxOnOrder.Location = new Point(iInterX + m_CBQtyFilter.Location.X + m_CBQtyFilter.Size.Width, m_lbCriteria.Location.Y);
            m_txtOnOrderCriteria.Location = new Point(iInterX + m_CheckBoxOnOrder.Location.X + m_CheckBoxOnOrder.Size.Width, m_CheckBoxOnOrder.Location.Y - 1);

            m_CheckBoxColor.Location = new Point(iInterX + m_txtOnOrderCriteria.Location.X + m_txtOnOrderCriteria.Size.Width, m_lbCriteria.Location.Y);
            // The second filter row: Reserved sits 20 px under On Order, with Pater Noster to its
            // left.
            m_txtReservedCriteria.Location = new Point(m_txtOnOrderCriteria.Location.X, m_CheckBoxOnOrder.Location.Y + 20);
            m_CheckBoxReserved.Location = new Point(m_CheckBoxOnOrder.Location.X, m_txtReservedCriteria.Location.Y + 2);
            m_CheckBoxPaterNoster.Location = new Point(m_CheckBoxReserved.Location.X - iInterX - m_CheckBoxPaterNoster.Size.Width, m_CheckBoxReserved.Location.Y);
            // The grid starts at the bottom edge of the criteria box.
            m_SqlListPCBAStock.Location = new Point(0, m_TBCriteria.Location.Y + m_TBCriteria.Height);
            m_SqlListPCBAStock.AdjustSize(new Size(Size.Width, 500));
            m_PanelBottomBtn.Location = new Point(0, m_SqlListPCBAStock.Location.Y + m_SqlListPCBAStock.Size.Height);
        }

        #region Events

        /// <summary>
        /// Wired only after the first load, so the constructor's own setup raises no reloads.
        /// </summary>
        private void InitEvents()
        {
            // Every keystroke normalises the quantity but does not query; reloading waits for
            // Validated, which Enter brings about by moving focus on.
            m_TBPCBAQty.TextChanged += delegate (object sender, EventArgs e)
            {
                SetQuantity(m_TBPCBAQty.Text);
            };

            m_TBPCBAQty.Validated += delegate (object sender, EventArgs e)
            {
                Utils.WaitCursor();
                UpdateParams();
                Utils.DefaultCursor();
            };

            m_TBPCBAQty.KeyDown += delegate (object sender, KeyEventArgs x_KeyPressed)
            {
                if (x_KeyPressed.KeyCode == Keys.Return)
                {
                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                }
            };

            // Colouring is reapplied after each data bind, so it follows every new data set in the
            // stock grid.
            m_SqlListPCBAStock.ActionOnList.m_ActDataBinded += delegate ()
            {
                SetColor();
            };

            m_CheckBoxColor.CheckedChanged += delegate (object sender, EventArgs e)
            {
                SetColor();
            };

            // A mode change reloads without keeping the selected row, since the columns and rows
            // differ between modes.
            m_CBQtyFilter.SelectedIndexChanged += delegate (object sender, EventArgs e) { UpdateParams(); };

            // Location forces Pater Noster to Indeterminate and locks it; m_updateMask keeps that
            // box's handler from reloading, so the single reload below does the work.
            m_CBFilter.SelectedIndexChanged += delegate (object sender, EventArgs e)
            {
                if (m_CBFilter.Text == "Location")
                {
                    m_updateMask = true;
                    m_CheckBoxPaterNoster.CheckState = CheckState.Indeterminate;
                    m_CheckBoxPaterNoster.Enabled = false;
                    m_updateMask = false;
                }
                else
                {
                    m_CheckBoxPaterNoster.Enabled = true;
                }
                UpdateParams();
            };

            // The criteria text applies only on Enter, not on each keystroke.
            m_TBCriteria.KeyDown += delegate (object sender, KeyEventArgs x_KeyPressed)
            {
                if (x_KeyPressed.KeyCode == Keys.Return)
                {
                    UpdateParams();
                }
            };

            // Reloads keep the user's place in the grid (x_keepRow).
            m_txtOnOrderCriteria.KeyDown += delegate (object sender, KeyEventArgs x_Keys)
            {
                if (x_Keys.KeyData == Keys.Return)
                {
                    UpdateParams(true);
                }
            };
            // Checking any of the three stock boxes sets the other two to Indeterminate;
            // m_updateMask stops those changes from reloading on their own, so one click gives one
            // reload. For example, checking On Order leaves Reserved and Pater Noster at
            // Indeterminate.
            m_CheckBoxOnOrder.CheckStateChanged += delegate (object sender, EventArgs e)
            {
                if (!m_updateMask)
                {
                    if (m_CheckBoxOnOrder.CheckState == CheckState.Checked)
                    {
                        m_updateMask = true;
                        m_CheckBoxPaterNoster.CheckState = CheckState.Indeterminate;
                        m_CheckBoxReserved.CheckState = CheckState.Indeterminate;
                        m_updateMask = false;
                    }
                    UpdateParams(true);
                }
            };

            m_txtReservedCriteria.KeyDown += delegate (object sender, KeyEventArgs x_Keys)
            {
                if (x_Keys.KeyData == Keys.Return)
                {
                    UpdateParams(true);
                }
            };
            m_CheckBoxReserved.CheckStateChanged += delegate (object sender, EventArgs e)
            {
                if (!m_updateMask)
                {
                    if (m_CheckBoxReserved.CheckState == CheckState.Checked)
                    {
                        m_updateMask = true;
                        m_CheckBoxPaterNoster.CheckState = CheckState.Indeterminate;
                        m_CheckBoxOnOrder.CheckState = CheckState.Indeterminate;
                        m_updateMask = false;
                    }
                    UpdateParams(true);
                }
            };
            m_CheckBoxPaterNoster.CheckStateChanged += delegate (object sender, EventArgs e)
            {
                if (!m_updateMask)
                {
                    if (m_CheckBoxPaterNoster.CheckState == CheckState.Checked)
                    {
                        m_updateMask = true;
                        m_CheckBoxOnOrder.CheckState = CheckState.Indeterminate;
                        m_CheckBoxReserved.CheckState = CheckState.Indeterminate;
                        m_updateMask = false;
                    }
                    UpdateParams(true);
                }
            };

        }

        #endregion

        /// <summary>
        /// Snapshot of the stock check boxes and both criteria texts, used for the SQL-style
        /// condition in RefreshLists and for the per-part sums in GetStockSum.
        /// </summary>
        private ManageStock.ExtraFilter GetExtraFilter()
        {
            return new ManageStock.ExtraFilter
            {
                m_onOrder = m_CheckBoxOnOrder.CheckState,
                m_onOrderCriteria = m_txtOnOrderCriteria.Text,
                m_reserved = m_CheckBoxReserved.CheckState,
                m_reservedCriteria = m_txtReservedCriteria.Text,
                m_paterNoster = m_CheckBoxPaterNoster.CheckState
            };
        }

        /// <summary>
        /// Turns the dropdown criteria and the stock check boxes into one DataTable.Select
        /// expression, applies it to the table built by UpdateParams, and records a text copy in
        /// m_userFilter for export. A bad expression leaves the grid as it was and shows a message.
        /// </summary>
        private void RefreshLists(DataTable x_DataTable)
        {
            string strSearch = "";
            m_userFilter = "";

            string strCriteria = m_CBFilter.Text;
            switch (strCriteria)
            {
                case "Part Number":
                    if (m_TBCriteria.Text != "")
                    {
                        // Every '.' is stripped from the built condition, including any typed in
                        // the criteria.
                        strSearch = MySQLRequestCreator.CreateCondition("", m_CBFilter.Text, m_TBCriteria.Text).Replace(".", "");
                    }
                    break;
                case "Description":
                    if (m_TBCriteria.Text != "")
                    {
                        strSearch = MySQLRequestCreator.CreateCondition("", m_CBFilter.Text, m_TBCriteria.Text).Replace(".", "");
                    }
                    break;
                case "Location":
                    // In "Stock sum" mode the Location filter adds nothing.
                    if (m_CBQtyFilter.Text != "Stock sum" && m_TBCriteria.Text != "")
                        strSearch = MySQLRequestCreator.CreateCondition("", m_CBFilter.Text, m_TBCriteria.Text).Replace(".", "");
                    break;
                case "Stock OK":
                    // The quantities are whole numbers, so > -1 keeps rows with zero or more
                    // remaining and < 0 keeps the shortages.
                    strSearch = "`Remaining Stock Qty` > -1";
                    break;
                case "Stock KO":
                    strSearch = "`Remaining Stock Qty` < 0";
                    break;
                case "Stock Level":
                    // The typed text is pasted in as it stands: 10 gives `Remaining Stock Qty` <
                    // 10. Non-numeric text makes Select throw, which the catch below reports.
                    if (m_TBCriteria.Text != "") strSearch = "`Remaining Stock Qty` < " + m_TBCriteria.Text;
                    break;
                case "Stock Level %":
                    // The typed value multiplies the stock quantity: 0.2 with a Stock Qty of 500
                    // keeps rows whose remaining quantity is below 100. "Stock sum" names that
                    // column "Stock Sum".
                    if (m_TBCriteria.Text != "")
                        strSearch = "`Remaining Stock Qty` < " + m_TBCriteria.Text + (m_CBQtyFilter.Text == "Stock sum" ? " * `Stock Sum`" : " * `Stock Qty`");
                    break;
            }

            List<Condition> lcons = new List<Condition>();
            // ManageStock fills lcons and returns an extra condition string; both are joined and
            // put in parentheses, so an AND with the user's criteria cannot split them.
            string strStockSearch = m_StockManagement.CreateExtraCondition(lcons, GetExtraFilter());
            string stockCondition = MySQLRequestCreator.CreateCondition(lcons.ToArray(), true) + strStockSearch;
            if (stockCondition != "") stockCondition = " (" + stockCondition + ") ";
            m_userFilter = strSearch;
            // Detail modes filter the rows locally by stock state as well. In "Stock sum" the sums
            // were already built with the same filter through GetStockSum, so the condition goes
            // only into m_userFilter. The other modes use the criteria alone.
            if (m_CBQtyFilter.Text == "All" || m_CBQtyFilter.Text == "Stock details")
            {
                if (strSearch != "" && stockCondition != "") strSearch += " AND ";
                strSearch += stockCondition;
                m_userFilter = strSearch;
            }
            else if (m_CBQtyFilter.Text == "Stock sum")
            {
                if (strSearch != "" && stockCondition != "") m_userFilter += " AND ";
                m_userFilter += stockCondition;
            }
            strSearch = strSearch.Replace("Stock`.`", "");
            strSearch = strSearch.Replace("`On Order`=\'0\'", " `On Order`=false");
            strSearch = strSearch.Replace("`On Order`=\'1\'", " `On Order`=true");
            strSearch = strSearch.Replace("`Reserved`=\'0\'", " `Reserved`=false");
            strSearch = strSearch.Replace("`Reserved`=\'1\'", " `Reserved`=true");
            strSearch = strSearch.Replace("`Cabinet/Shelf`!=\'PT\'", " `Location` NOT LIKE \'%PT%\'");
            strSearch = strSearch.Replace("`Cabinet/Shelf`=\'PT\'", " `Location` LIKE \'%PT%\'");
            strSearch = strSearch.Replace("`Cabinet/Shelf`", " `Location`");

            try
            {
                // With no match, Clone gives an empty table with the same columns, because
                // CopyToDataTable throws on an empty row set.
                if (strSearch == "") m_SqlListPCBAStock.CurrentDataTable = x_DataTable;
                else m_SqlListPCBAStock.CurrentDataTable =
                    x_DataTable.Select(strSearch).Any() ? x_DataTable.Select(strSearch).CopyToDataTable() : x_DataTable.Clone();
            }
            catch (Exception)
            {
                MessageBox.Show("Criteria error in SQL condition : '" + strSearch + "'", "SQL request error");
            }
            // Clearing the criteria box by hand after a part-number search resets the toggle
            // button to its get-PN state.
            if (m_TSearchMode == SearchMode.ClearFilter && m_TBCriteria.Text == "")
            {
                m_TSearchMode = SearchMode.SearchPN;
                m_ButtonCreator.ChangeText(m_ActPCBAStockDetails.IndexButtonGetPNClearFilter, "get PN(S+DClic)");
            }
            // The upper grid is re-queried each time, so its placeholders use the current
            // quantity.
            m_SqlListPCBA.CurrentDataTable = m_ConnectedDataBase.SendRequest(ManageSpecialChar(MySQLRequestCreator.SelectInMultitable(m_SqlListPCBA.Params)));
            ResizeComponents();
        }

        /// <summary>
        /// Text form of the active filter, read only by InitDictionnaryWildChar as $UserFilter.
        /// </summary>
        string m_userFilter = "";

        /// <summary>
        /// True while this code changes the check boxes itself; their CheckStateChanged handlers
        /// skip reloading during that time.
        /// </summary>
        private bool m_updateMask = false;
        /// <summary>
        /// Reloads the stock grid for the selected mode. With x_keepRow true, the selection is
        /// moved to keep its place after the rows change.
        /// </summary>
        public void UpdateParams(bool x_keepRow = false)
        {
            DataTable l_DataTable = null;
            DataTable l_DataTableInPrep = null;
            DataTable l_DataTablePotRet = null;
            string strSQLComm = m_CBQtyFilter.Text;
            switch (strSQLComm)
            {
                case "All":
                    m_SqlListPCBAStock.Params = m_pParamsSqlListStockDetailsAll.SqlList;
                    m_SqlListPCBAStock.m_ParamsSmartList = m_pParamsSqlListStockDetailsAll.SmartSqlList;
                    break;
                case "Stock details":
                    m_SqlListPCBAStock.Params = m_pParamsSqlListStockDetailsDetails.SqlList;
                    m_SqlListPCBAStock.m_ParamsSmartList = m_pParamsSqlListStockDetailsDetails.SmartSqlList;
                    break;
                case "Stock sum":
                    m_SqlListPCBAStock.Params = m_pParamsSqlListStockDetailsSum.SqlList;
                    m_SqlListPCBAStock.m_ParamsSmartList = m_pParamsSqlListStockDetailsSum.SmartSqlList;
                    break;
                case "In prep.":
                    m_SqlListPCBAStock.Params = m_pParamsSqlListStockDetailsInPrep.SqlList;
                    m_SqlListPCBAStock.m_ParamsSmartList = m_pParamsSqlListStockDetailsInPrep.SmartSqlList;
                    break;
                case "Potential Mfr return":
                    m_SqlListPCBAStock.Params = m_pParamsSqlListStockDetailsPotRet.SqlList;
                    m_SqlListPCBAStock.m_ParamsSmartList = m_pParamsSqlListStockDetailsPotRet.SmartSqlList;
                    break;
                default:
                    MessageBox.Show("Parameters Not initialized\nPCBAStockDetails.cs l65", "Error switch", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }


            // "All" queries with the details set and merges the in-prep and potential-return
            // tables in below, while the grid keeps the All parameters for display.
            if (m_CBQtyFilter.Text != "All") strSQLComm = MySQLRequestCreator.SelectInMultitable(m_SqlListPCBAStock.Params);
            else strSQLComm = MySQLRequestCreator.SelectInMultitable(m_pParamsSqlListStockDetailsDetails.SqlList);
            strSQLComm = ManageSpecialChar(strSQLComm);

            l_DataTable = m_ConnectedDataBase.SendRequest(strSQLComm);
            switch (m_CBQtyFilter.Text)
            {
                case "Stock sum":
                    // Merges per-part sums, keyed on Part Number, into the fetched rows, adding
                    // any missing columns. The rename must come before ComputeSubstract, which
                    // names "Stock Sum"; it fills "Remaining Stock Qty" from "Stock Sum" and
                    // "Required Qty", the column that SetColor and the Stock OK/KO filters read.
                    l_DataTable.Merge(GetStockSum(l_DataTable, GetExtraFilter()), false, MissingSchemaAction.Add);
                    l_DataTable = ManageDataTable.SetDefaultValue(l_DataTable);
                    l_DataTable.Columns["Stock Qty"].ColumnName = "Stock Sum";
                    l_DataTable = ManageDataTable.ComputeSubstract(l_DataTable, "Stock Sum", new string[]
                    {
                        "Required Qty"
                    }, "Remaining Stock Qty");
                    break;
                case "In prep.":
                    break;
                case "Potential Mfr return":
                    break;
                case "All":
                    l_DataTableInPrep =
                        m_ConnectedDataBase.SendRequest(
                            ManageSpecialChar(MySQLRequestCreator.SelectInMultitable(m_pParamsSqlListStockDetailsInPrep.SqlList)));
                    // Converted before merging, because DataTable.Merge fails when a column exists
                    // in both tables with different types.
                    l_DataTableInPrep = ManageDataTable.ConvertToInt64(l_DataTableInPrep);
                    l_DataTable.Merge(l_DataTableInPrep, false, MissingSchemaAction.Add);
                    l_DataTablePotRet =
                        m_ConnectedDataBase.SendRequest(
                            ManageSpecialChar(MySQLRequestCreator.SelectInMultitable(m_pParamsSqlListStockDetailsPotRet.SqlList)));
                    l_DataTablePotRet = ManageDataTable.ConvertToInt64(l_DataTablePotRet);
                    l_DataTable.Merge(l_DataTablePotRet, false, MissingSchemaAction.Add);
                    l_DataTable = ManageDataTable.SetDefaultValue(l_DataTable);
                    break;
            }
            // Each wrong SC_PN becomes a shortage row: with quantity 5 it shows Required 5, Stock
            // 0 and Remaining -5, so it turns red and matches Stock KO.
            if ((m_astrWrongSCPN != null && m_astrWrongSCPN.Length != 0 && m_CBQtyFilter.Text == "Stock details") || m_CBQtyFilter.Text == "All")
            {
                for (int i = 0; i < m_astrWrongSCPN.Length; i++)
                {
                    l_DataTable.Rows.Add();
                    ManageDataTable.SafeActionColumn(() =>
                    {
                        l_DataTable.Rows[l_DataTable.Rows.Count - 1]["Description"] = m_astrWrongSCPN[i];
                        l_DataTable.Rows[l_DataTable.Rows.Count - 1]["Required Qty"] = PCBQty;
                        l_DataTable.Rows[l_DataTable.Rows.Count - 1]["Stock Qty"] = 0;
                        l_DataTable.Rows[l_DataTable.Rows.Count - 1]["Remaining Stock Qty"] = -PCBQty;
                    });
                }
            }

            // Shifts the saved row by the change in row count: row 40 of 100 with 97 rows after
            // the refresh goes to row 37.
            int iCurrentRow = m_SqlListPCBAStock.CurrentRowSelect;
            int iTotalRow = m_SqlListPCBAStock.TotalRow;
            RefreshLists(l_DataTable);
            if (x_keepRow) m_SqlListPCBAStock.GoToRow(iCurrentRow + (m_SqlListPCBAStock.TotalRow - iTotalRow), true);
        }

        /// <summary>
        /// Sums stock per part number with the same extra filter. Setting the primary key throws if
        /// the sum table holds a part number twice.
        /// </summary>
        private DataTable GetStockSum(DataTable x_DataTable, ManageStock.ExtraFilter x_filter)
        {
            DataTable stockSum = m_StockManagement.SumStockPN(ManageDataTable.DataColumn(x_DataTable, "Part Number"), x_filter);
            stockSum.PrimaryKey = new[] { stockSum.Columns["Part Number"] };
            return stockSum;
        }

        /// <summary>
        /// Order matters. `$CurrentPCBQty` becomes the plain number and bare $CurrentPCBQty becomes
        /// a "4*" multiplier prefix (for quantity 4). $CurrentPCB is replaced last because it is a
        /// prefix of $CurrentPCBQty and would otherwise consume those placeholders.
        /// </summary>
        private string ManageSpecialChar(string x_strRequest)
        {
            string strReturn = x_strRequest;
            strReturn = strReturn.Replace("`$CurrentPCBQty`", PCBQty.ToString());
            strReturn = strReturn.Replace("$CurrentPCBQty", PCBQty + "*");
            strReturn = strReturn.Replace("$CurrentPCB", PCBASelected);
            return strReturn;
        }

        /// <summary>
        /// An empty box becomes 0 with its text selected, so the next keystroke replaces it. Text
        /// that is not a number or is out of Int32 range restores the last accepted quantity;
        /// negative values pass.
        /// </summary>
        private void SetQuantity(string x_strText)
        {
            try
            {
                if (x_strText == "")
                {
                    PCBQty = 0;
                    m_TBPCBAQty.SelectAll();
                }
                else
                {
                    PCBQty = Convert.ToInt32(x_strText);
                }
            }
            catch
            {
                PCBQty = m_iOldQty;
            }
        }

        /// <summary>
        /// Green for rows with zero or more remaining, red for shortages; unchecking clears the
        /// colouring.
        /// </summary>
        private void SetColor()
        {
            if (m_CheckBoxColor.Checked)
            {
                m_SqlListPCBAStock.ChangeColor(new Condition { Table = "Remaining Stock Qty", Restriction = ">-1" }, Color.ForestGreen);
                m_SqlListPCBAStock.ChangeColor(new Condition { Table = "Remaining Stock Qty", Restriction = "<0" }, Color.IndianRed);
            }
            else
            {
                m_SqlListPCBAStock.ResetColor();
            }
        }

        /// <summary>
        /// Toggles between filtering on the selected row's part number and clearing the criteria.
        /// If the filter dropdown was on another item, setting it also reloads through its own
        /// handler before the reload at the end.
        /// </summary>
        public void FastSearchPN()
        {
            switch (m_TSearchMode)
            {
                case SearchMode.SearchPN:
                    m_TBCriteria.Text = m_SqlListPCBAStock.GetData("Part Number");
                    m_CBFilter.Text = "Part Number";
                    m_ButtonCreator.ChangeText(m_ActPCBAStockDetails.IndexButtonGetPNClearFilter, "Clear filter (S+DClic)");
                    m_TSearchMode = SearchMode.ClearFilter;
                    break;
                case SearchMode.ClearFilter:
                    m_TBCriteria.Text = "";
                    m_ButtonCreator.ChangeText(m_ActPCBAStockDetails.IndexButtonGetPNClearFilter, "get PN (S+DClic)");
                    m_TSearchMode = SearchMode.SearchPN;
                    break;
            }
            UpdateParams();
        }

        /// <summary>
        /// Exports the stock grid's current table with the settings for the selected mode, adding
        /// mode-specific blank columns and an index column first. The file goes into the PCBA's
        /// Stock folder as &lt;PCBA&gt;_Stock.
        /// </summary>
        public void ExportCurrentTable()
        {
            ExportExcel l_Export = null;
            Dictionary<string, string> l_dictionnaryWildChar = InitDictionnaryWildChar();

            DataTable l_DataTable = m_SqlListPCBAStock.CurrentDataTable.Copy();

            switch (m_CBQtyFilter.Text)
            {
                case "All":
                    {
                        l_Export = Utils.ChangeExcelParam(m_ParamExportSqlListStockAll, l_dictionnaryWildChar);
                        ManageDataTable.AddColumnIndex(l_DataTable);
                        break;
                    }

                case "Stock details":
                    {
                        l_Export = Utils.ChangeExcelParam(m_ParamExportSqlListStockDetails, l_dictionnaryWildChar);
                        ManageDataTable.AddColumnIndex(l_DataTable);
                        break;
                    }

                case "Stock sum":
                    {
                        l_Export = Utils.ChangeExcelParam(m_ParamExportSqlListStockSum, l_dictionnaryWildChar);
                        // DataTable column names must be unique, so the three blank-looking
                        // headers use one, two and three spaces.
                        ManageDataTable.AddEmptyColumn(l_DataTable, " ", l_DataTable.Columns.Count);
                        ManageDataTable.AddEmptyColumn(l_DataTable, "  ", l_DataTable.Columns.Count);
                        ManageDataTable.AddEmptyColumn(l_DataTable, "   ", l_DataTable.Columns.Count);
                        ManageDataTable.AddEmptyColumn(l_DataTable, "Remark", l_DataTable.Columns.Count);
                        ManageDataTable.AddColumnIndex(l_DataTable);
                        break;
                    }

                case "In prep.":
                    {
                        l_Export = Utils.ChangeExcelParam(m_ParamExportSqlListStockInPrep, l_dictionnaryWildChar);
                        ManageDataTable.AddEmptyColumn(l_DataTable, "Conditioning", l_DataTable.Columns.Count);
                        ManageDataTable.AddEmptyColumn(l_DataTable, "Remark", l_DataTable.Columns.Count);
                        ManageDataTable.AddColumnIndex(l_DataTable);
                        break;
                    }

                case "Potential Mfr return":
                    {
                        l_Export = Utils.ChangeExcelParam(m_ParamExportSqlListStockPotRet, l_dictionnaryWildChar);
                        ManageDataTable.AddEmptyColumn(l_DataTable, "Conditioning", l_DataTable.Columns.Count);
                        ManageDataTable.AddEmptyColumn(l_DataTable, "Remark", l_DataTable.Columns.Count);
                        ManageDataTable.AddColumnIndex(l_DataTable);
                        break;
                    }

                default:
                    MessageBox.Show("Export parameters not found\nPCBAStockDetails.cs l425", "Error switch", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }

            if (l_Export != null)
            {
                ManageStock.ExportTable(l_DataTable, l_Export, m_RequestSimplifier.PathPCBA(PCBASelected) + @"Stock\", true, PCBASelected + "_Stock", true);
            }
        }

        /// <summary>
        /// Placeholder values for the export template; $UserFilter is whatever the last
        /// RefreshLists recorded.
        /// </summary>
        private Dictionary<string, string> InitDictionnaryWildChar()
        {
            Dictionary<string, string> dicWildChar = new Dictionary<string, string>();
            dicWildChar.Add("$PCBQuantity", PCBQty.ToString());
            dicWildChar.Add("$PCBDesc", m_RequestSimplifier.DataPCBA(PCBASelected, "Description"));
            dicWildChar.Add("$CurrentPCB", PCBASelected);
            dicWildChar.Add("$UserFilter", m_userFilter);
            dicWildChar.Add("$Date", Global.CurrentDate);
            return dicWildChar;
        }

        #region Windows Form Designer generated code

        private TextBox m_txtReservedCriteria;
        private TextBox m_txtOnOrderCriteria;
        /// <summary>
        /// Designer container; Dispose releases it with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Tools.ActionSQlList actionSQlList1 = new Tools.ActionSQlList();
            Tools.ActionSQlList actionSQlList2 = new Tools.ActionSQlList();
            this.m_lbTitlePCBA = new System.Windows.Forms.Label();
            this.m_lbTitle = new System.Windows.Forms.Label();
            this.m_TBPCBAQty = new System.Windows.Forms.TextBox();
            this.m_lbPCBAQty = new System.Windows.Forms.Label();
            this.m_lbTitleSqlListPCBA = new System.Windows.Forms.Label();
            this.m_CheckBoxColor = new System.Windows.Forms.CheckBox();
            this.m_PanelBottomBtn = new System.Windows.Forms.Panel();
            this.m_SqlListPCBAStock = new GUI.SmartSqlList();
            this.m_SqlListPCBA = new GUI.SqlList();
            this.m_CBFilter = new System.Windows.Forms.ComboBox();
            this.m_TBCriteria = new System.Windows.Forms.TextBox();
            this.m_CBQtyFilter = new System.Windows.Forms.ComboBox();
            this.m_lbCriteria = new System.Windows.Forms.Label();
            this.m_lbFilter = new System.Windows.Forms.Label();
            this.m_lbQtyFilter = new System.Windows.Forms.Label();
            this.m_CheckBoxOnOrder = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxPaterNoster = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxReserved = new System.Windows.Forms.CheckBox();
            this.m_txtReservedCriteria = new System.Windows.Forms.TextBox();
            this.m_txtOnOrderCriteria = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_lbTitlePCBA
            // 
            this.m_lbTitlePCBA.AutoSize = true;
            this.m_lbTitlePCBA.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbTitlePCBA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.m_lbTitlePCBA.Location = new System.Drawing.Point(713, 15);
            this.m_lbTitlePCBA.Name = "m_lbTitlePCBA";
            this.m_lbTitlePCBA.Size = new System.Drawing.Size(141, 25);
            this.m_lbTitlePCBA.TabIndex = 2;
            this.m_lbTitlePCBA.Text = "Not initialized";
            // 
            // m_lbTitle
            // 
            this.m_lbTitle.AutoSize = true;
            this.m_lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.3F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.m_lbTitle.Location = new System.Drawing.Point(352, 9);
            this.m_lbTitle.Name = "m_lbTitle";
            this.m_lbTitle.Size = new System.Drawing.Size(355, 32);
            this.m_lbTitle.TabIndex = 1;
            this.m_lbTitle.Text = "PCBA STOCK DETAILS :";
            // 
            // m_TBPCBAQty
            // 
            this.m_TBPCBAQty.Location = new System.Drawing.Point(562, 64);
            this.m_TBPCBAQty.Name = "m_TBPCBAQty";
            this.m_TBPCBAQty.Size = new System.Drawing.Size(82, 20);
            this.m_TBPCBAQty.TabIndex = 4;
            // 
            // m_lbPCBAQty
            // 
            this.m_lbPCBAQty.AutoSize = true;
            this.m_lbPCBAQty.Location = new System.Drawing.Point(473, 64);
            this.m_lbPCBAQty.Name = "m_lbPCBAQty";
            this.m_lbPCBAQty.Size = new System.Drawing.Size(83, 13);
            this.m_lbPCBAQty.TabIndex = 3;
            this.m_lbPCBAQty.Text = "PCBA Quantity :";
            // 
            // m_lbTitleSqlListPCBA
            // 
            this.m_lbTitleSqlListPCBA.AutoSize = true;
            this.m_lbTitleSqlListPCBA.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbTitleSqlListPCBA.Location = new System.Drawing.Point(2, 67);
            this.m_lbTitleSqlListPCBA.Name = "m_lbTitleSqlListPCBA";
            this.m_lbTitleSqlListPCBA.Size = new System.Drawing.Size(113, 17);
            this.m_lbTitleSqlListPCBA.TabIndex = 5;
            this.m_lbTitleSqlListPCBA.Text = "PCBA Details :";
            // 
            // m_CheckBoxColor
            // 
            this.m_CheckBoxColor.AutoSize = true;
            this.m_CheckBoxColor.Location = new System.Drawing.Point(879, 186);
            this.m_CheckBoxColor.Name = "m_CheckBoxColor";
            this.m_CheckBoxColor.Size = new System.Drawing.Size(79, 17);
            this.m_CheckBoxColor.TabIndex = 13;
            this.m_CheckBoxColor.Text = "Color mode";
            this.m_CheckBoxColor.UseVisualStyleBackColor = true;
            // 
            // m_PanelBottomBtn
            // 
            this.m_PanelBottomBtn.Location = new System.Drawing.Point(5, 574);
            this.m_PanelBottomBtn.Name = "m_PanelBottomBtn";
            this.m_PanelBottomBtn.Size = new System.Drawing.Size(602, 100);
            this.m_PanelBottomBtn.TabIndex = 15;
            // 
            // m_SqlListPCBAStock
            // 
            this.m_SqlListPCBAStock.ActionOnList = actionSQlList1;
            this.m_SqlListPCBAStock.ConnectedDataBase = null;
            this.m_SqlListPCBAStock.Desc = "Total";
            this.m_SqlListPCBAStock.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.m_SqlListPCBAStock.Location = new System.Drawing.Point(5, 277);
            this.m_SqlListPCBAStock.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_SqlListPCBAStock.Name = "m_SqlListPCBAStock";
            this.m_SqlListPCBAStock.Params = null;
            this.m_SqlListPCBAStock.RowSelection = true;
            this.m_SqlListPCBAStock.Size = new System.Drawing.Size(1059, 277);
            this.m_SqlListPCBAStock.TabIndex = 14;
            // 
            // m_SqlListPCBA
            // 
            this.m_SqlListPCBA.ActionOnList = actionSQlList2;
            this.m_SqlListPCBA.ConnectedDataBase = null;
            this.m_SqlListPCBA.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
            this.m_SqlListPCBA.Location = new System.Drawing.Point(5, 87);
            this.m_SqlListPCBA.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_SqlListPCBA.Name = "m_SqlListPCBA";
            this.m_SqlListPCBA.Params = null;
            this.m_SqlListPCBA.RowSelection = true;
            this.m_SqlListPCBA.Size = new System.Drawing.Size(1144, 87);
            this.m_SqlListPCBA.TabIndex = 6;
            // 
            // m_CBFilter
            // 
            this.m_CBFilter.FormattingEnabled = true;
            this.m_CBFilter.Location = new System.Drawing.Point(290, 182);
            this.m_CBFilter.Name = "m_CBFilter";
            this.m_CBFilter.Size = new System.Drawing.Size(156, 21);
            this.m_CBFilter.TabIndex = 10;
            // 
            // m_TBCriteria
            // 
            this.m_TBCriteria.Location = new System.Drawing.Point(53, 183);
            this.m_TBCriteria.Name = "m_TBCriteria";
            this.m_TBCriteria.Size = new System.Drawing.Size(187, 20);
            this.m_TBCriteria.TabIndex = 8;
            // 
            // m_CBQtyFilter
            // 
            this.m_CBQtyFilter.FormattingEnabled = true;
            this.m_CBQtyFilter.Location = new System.Drawing.Point(515, 181);
            this.m_CBQtyFilter.Name = "m_CBQtyFilter";
            this.m_CBQtyFilter.Size = new System.Drawing.Size(135, 21);
            this.m_CBQtyFilter.TabIndex = 12;
            // 
            // m_lbCriteria
            // 
            this.m_lbCriteria.AutoSize = true;
            this.m_lbCriteria.Location = new System.Drawing.Point(2, 184);
            this.m_lbCriteria.Name = "m_lbCriteria";
            this.m_lbCriteria.Size = new System.Drawing.Size(45, 13);
            this.m_lbCriteria.TabIndex = 7;
            this.m_lbCriteria.Text = "Criteria :";
            // 
            // m_lbFilter
            // 
            this.m_lbFilter.AutoSize = true;
            this.m_lbFilter.Location = new System.Drawing.Point(246, 185);
            this.m_lbFilter.Name = "m_lbFilter";
            this.m_lbFilter.Size = new System.Drawing.Size(38, 13);
            this.m_lbFilter.TabIndex = 9;
            this.m_lbFilter.Text = "Filter : ";
            // 
            // m_lbQtyFilter
            // 
            this.m_lbQtyFilter.AutoSize = true;
            this.m_lbQtyFilter.Location = new System.Drawing.Point(455, 186);
            this.m_lbQtyFilter.Name = "m_lbQtyFilter";
            this.m_lbQtyFilter.Size = new System.Drawing.Size(54, 13);
            this.m_lbQtyFilter.TabIndex = 11;
            this.m_lbQtyFilter.Text = "Qty filter : ";
            // 
            // m_CheckBoxOnOrder
            // 
            this.m_CheckBoxOnOrder.AutoSize = true;
            this.m_CheckBoxOnOrder.Location = new System.Drawing.Point(695, 185);
            this.m_CheckBoxOnOrder.Name = "m_CheckBoxOnOrder";
            this.m_CheckBoxOnOrder.Size = new System.Drawing.Size(69, 17);
            this.m_CheckBoxOnOrder.TabIndex = 16;
            this.m_CheckBoxOnOrder.Text = "On Order";
            this.m_CheckBoxOnOrder.ThreeState = true;
            this.m_CheckBoxOnOrder.UseVisualStyleBackColor = true;
            // 
            // m_CheckBoxPaterNoster
            // 
            this.m_CheckBoxPaterNoster.AutoSize = true;
            this.m_CheckBoxPaterNoster.Checked = true;
            this.m_CheckBoxPaterNoster.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.m_CheckBoxPaterNoster.Location = new System.Drawing.Point(601, 208);
            this.m_CheckBoxPaterNoster.Name = "m_CheckBoxPaterNoster";
            this.m_CheckBoxPaterNoster.Size = new System.Drawing.Size(85, 17);
            this.m_CheckBoxPaterNoster.TabIndex = 23;
            this.m_CheckBoxPaterNoster.Text = "Pater Noster";
            this.m_CheckBoxPaterNoster.ThreeState = true;
            this.m_CheckBoxPaterNoster.UseVisualStyleBackColor = true;
            // 
            // m_CheckBoxReserved
            // 
            this.m_CheckBoxReserved.AutoSize = true;
            this.m_CheckBoxReserved.Location = new System.Drawing.Point(695, 208);
            this.m_CheckBoxReserved.Name = "m_CheckBoxReserved";
            this.m_CheckBoxReserved.Size = new System.Drawing.Size(72, 17);
            this.m_CheckBoxReserved.TabIndex = 24;
            this.m_CheckBoxReserved.Text = "Reserved";
            this.m_CheckBoxReserved.ThreeState = true;
            this.m_CheckBoxReserved.UseVisualStyleBackColor = true;
            // 
            // m_txtReservedCriteria
            // 
            this.m_txtReservedCriteria.Location = new System.Drawing.Point(770, 206);
            this.m_txtReservedCriteria.Name = "m_txtReservedCriteria";
            this.m_txtReservedCriteria.Size = new System.Drawing.Size(99, 20);
            this.m_txtReservedCriteria.TabIndex = 21;
            // 
            // m_txtOnOrderCriteria
            // 
            this.m_txtOnOrderCriteria.Location = new System.Drawing.Point(770, 181);
            this.m_txtOnOrderCriteria.Name = "m_txtOnOrderCriteria";
            this.m_txtOnOrderCriteria.Size = new System.Drawing.Size(99, 20);
            this.m_txtOnOrderCriteria.TabIndex = 22;
            // 
            // PCBAStockDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1204, 764);
            this.Controls.Add(this.m_CheckBoxPaterNoster);
            this.Controls.Add(this.m_CheckBoxReserved);
            this.Controls.Add(this.m_txtReservedCriteria);
            this.Controls.Add(this.m_txtOnOrderCriteria);
            this.Controls.Add(this.m_CheckBoxOnOrder);
            this.Controls.Add(this.m_lbQtyFilter);
            this.Controls.Add(this.m_lbFilter);
            this.Controls.Add(this.m_lbCriteria);
            this.Controls.Add(this.m_CBQtyFilter);
            this.Controls.Add(this.m_TBCriteria);
            this.Controls.Add(this.m_CBFilter);
            this.Controls.Add(this.m_PanelBottomBtn);
            this.Controls.Add(this.m_CheckBoxColor);
            this.Controls.Add(this.m_SqlListPCBAStock);
            this.Controls.Add(this.m_lbTitleSqlListPCBA);
            this.Controls.Add(this.m_SqlListPCBA);
            this.Controls.Add(this.m_lbPCBAQty);
            this.Controls.Add(this.m_TBPCBAQty);
            this.Controls.Add(this.m_lbTitlePCBA);
            this.Controls.Add(this.m_lbTitle);
            this.Name = "PCBAStockDetails";
            this.Text = "PCBAStockDetails";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
