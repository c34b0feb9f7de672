/*
 * Shows the manufacturing orders and delivery notes (DNs) of one PCBA in an upper list and, for
 * the selected order and DN, a lower list of part numbers whose content depends on the quantity
 * filter combo. User events and RefreshMfrList lead into UpdateFilter. UpdateFilter turns the
 * criteria box, the stock filter and the three stock check boxes into condition strings and passes
 * them to UpdateSqlList. UpdateSqlList picks a parameter set, rewrites the SQL through
 * ManageSpecialChar, merges stock and in-prep/sent totals where the mode needs them, and filters
 * the result in memory. UpdateEnableButton then runs the per-mode action from m_DictionnaryEnBtn
 * on the bottom buttons. The selected MFG row, the PCBA title label and m_userFilter are shared
 * state that the export and print methods read later.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Linq;
using Tools;
using GUI;
using System.Collections.Generic;

namespace EPDB_GalbelorPartDataBase
{
    public partial class ManufacturingOrder : Tools.FormTemplate
    {
        #region Variables

        // Application variable
        //....................................
        private Tools.ManageDataBase m_ConnectedDataBase;
        /// <summary>
        /// Both helpers are built on the same connection in the constructor. RequestSimplifier
        /// answers single lookups (DN data, wrong SC_PN, in-prep/sent totals, PCBA path).
        /// ManageStock sums stock and builds the conditions that come from the stock check boxes.
        /// </summary>
        private Tools.RequestSimplifier m_RequestSimplifier;
        private Tools.ManageStock m_StockManagement;
        /// <summary>
        /// Drives the toggle in FastSearchPN. SearchPN copies the selected part number into the
        /// criteria box, and ClearFilter empties it. UpdateFilter falls back to SearchPN when the
        /// user has emptied the box by hand.
        /// </summary>
        private enum SearchMode { SearchPN, ClearFilter };
        private SearchMode m_TSearchMode = SearchMode.SearchPN;
        /// <summary>
        /// One parameter set per quantity filter family. UpdateSqlList points m_SqlListDelivery at
        /// one of them on each load. Some modes share a set: both Sent modes use the sent set, both
        /// In prep modes use the in-prep set, and Synthesis, Remaining and To return all use the
        /// synthesis set.
        /// </summary>
        private Tools.SqlListParameters m_ParamsListStockOnly;
        private Tools.SqlListParameters m_ParamsListSentOnly;
        private Tools.SqlListParameters m_ParamsListInPrep;
        private Tools.SqlListParameters m_ParamsListSuppliedByMfr;
        private Tools.SqlListParameters m_ParamsListSynthesis;
        private Tools.SqlListParameters m_ParamsListAll;
        private Tools.SqlListParameters m_ParamsListReturned;
        /// <summary>
        /// Export templates passed with the placeholder dictionary to Tools.Utils.ChangeExcelParam.
        /// ExportCurrentTable picks one per quantity mode, and m_ExcelParamsDN is the template for
        /// the PT stock print.
        /// </summary>
        private Tools.ExportExcel m_ExcelParamsStockOnly, m_ExcelParamsSentOnly, m_ExcelParamsInPrep, m_ExcelParamsSuppliedByMfr, m_ExcelParamsSynthesis, m_ExcelParamsAll;
        private Tools.ExportExcel m_ExcelParamsReturned, m_ExcelParamsRemaining, m_ExcelParamsToReturn, m_ExcelParamsDN;
        /// <summary>
        /// The bottom area's buttons are addressed by the IndexButton values exposed by
        /// m_ActMfrOrder. Those indices are what the enable dictionary and the label changes in
        /// this class rely on.
        /// </summary>
        private CreateButtonArea m_BtnArea;             // Used Top
        private CreateButtonArea m_BtnAreaRight;        // Used Middle
        private CreateButtonArea m_BtnAreaBottom;       // Used Bottom
        /// <summary>
        /// Supplies the button parameter lists in the constructor and the button indices read
        /// later. It is kept for the whole life of the form.
        /// </summary>
        private MainActionMfrOrder m_ActMfrOrder;
        /// <summary>
        /// Maps each quantity filter text to the action that sets the enabled state of the bottom
        /// buttons. A key must equal the combo item text exactly, or UpdateEnableButton leaves the
        /// buttons as they are.
        /// </summary>
        private Dictionary<string, Action> m_DictionnaryEnBtn;
        /// <summary>
        /// Last MFG order seen by RefreshBOMOnMfrListIndexChanged. The quantity filter is reset to
        /// "Synthesis" only when the selection moves to a different, non-null order, so a refresh
        /// on the same order keeps the user's mode.
        /// </summary>
        private String m_OldSelectedMFGOrder = null;
        /// <summary>
        /// Filled once in the constructor for the current PCBA. When it is not empty, UpdateSqlList
        /// appends one row per entry to the "All" and "Stock only" lists, with the entry text in
        /// Description.
        /// </summary>
        private string[] m_astrWrongSC_PN;
        //....................................

        #endregion

        #region Properties

        public int PotentialReturned
        {
            get
            {
                // The comparison ignores case. The "Potential returned Qty" column exists only
                // after UpdateSqlList has renamed the remaining column in "To return" mode, so
                // every other mode returns 0 without reading the list.
                return m_CBQtyFilter.Text.ToUpper() == "To return".ToUpper() ? Utils.StringToInt(m_SqlListDelivery.GetData("Potential returned Qty")) : 0;
            }
        }

        /// <summary>
        /// Gets the Next PN
        /// </summary>
        public String NextPN
        {
            get
            {
                // Delegates to the delivery list, which resolves the row after its current
                // selection. The Part Number of that row is returned as text.
                return m_SqlListDelivery.GetNextData("Part Number");
            }
        }

        /// <summary>
        /// Gets the Previous PN
        /// </summary>
        public String PreviousPN
        {
            get
            {
                // Same as NextPN, but for the row before the current selection.
                return m_SqlListDelivery.GetPreviousData("Part Number");
            }
        }

        /// <summary>
        /// Gets the currently selected PN
        /// </summary>
        public String PartNumberSelected
        {
            get
            {
                // Reads the Part Number cell of the delivery list's selected row. RemainQuantity
                // and FastSearchPN rely on it.
                return m_SqlListDelivery.GetData("Part Number");
            }
        }

        /// <summary>
        /// Gets the remaining quantity
        /// </summary>
        public Int32 RemainQuantity
        {
            get
            {
                // Required Qty of the selected row minus the in-prep and sent total of that part
                // number over every DN of the selected MFG order. SetConditionAllDN first turns
                // ='$AllDN' in the condition text into an in(...) list. For example, required 120
                // with 45 in prep or sent gives 75. With no MFG order selected, the list holds
                // only the error placeholder.
                return Convert.ToInt32(m_SqlListDelivery.GetData("Required Qty")) - m_RequestSimplifier.GetInPrepSentTot(PartNumberSelected, SetConditionAllDN("`BOMorder`.`DN N°`='$AllDN'", ""));
            }
        }


        /// <summary>
        /// Gets/sets the currently selected assembly.
        /// </summary>
        public String PCBASelected
        {
            get
            {
                // The label text doubles as the PCBA key. ManageSpecialChar, RefreshMfrList, the
                // wrong SC_PN lookup, export file names and the stock path all read it, so setting
                // this property changes what is queried.
                return m_lbTitlePCBA.Text;
            }
            set
            {
                m_lbTitlePCBA.Text = value;
            }
        }

        /// <summary>
        /// Gets the currently selected MFG order.
        /// </summary>
        public String SelectedMFGOrder
        {
            get
            {
                // Read from the selected row of the upper list. ManageSpecialChar,
                // SetConditionAllDN and the export names all go through it or the same cell.
                return m_SqlListMfr.GetData("MFG Order");
            }
        }

        /// <summary>
        /// Gets the currently selected DN order.
        /// </summary>
        public String SelectedDN
        {
            get
            {
                // The DN number of the selected upper-list row. A row without a DN gives null or
                // empty text, which IsDNNotSentAndSelected and ManageSpecialChar both check for.
                return m_SqlListMfr.GetData("DN N°");
            }
        }

        /// <summary>
        /// Gets the currently selected DN order's remark.
        /// </summary>
        public String SelectedDNRemark
        {
            get
            {
                // Runs a database lookup on every read, so each call of InitDictionnaryWildChar
                // and each single-DN export costs one query.
                return m_RequestSimplifier.GetDNData(SelectedDN, "Remark");
            }
        }

        /// <summary>
        /// Gets <c>true</c> if DN is sent, 
        /// otherwise gets <c>false</c>.
        /// </summary>
        public Boolean IsDNSent
        {
            get
            {
                // bool.ToString() yields "True", so this is true only when the "DN Sent" cell
                // reads exactly "True". A null or any other text counts as not sent.
                return m_SqlListMfr.GetData("DN Sent") == true.ToString();
            }
        }

        private Boolean IsDNNotSentAndSelected
        {
            get
            {
                // The ?? maps a null DN to empty text, so no selection gives false. The delete,
                // check and MFR-supply buttons depend on this being true.
                return !IsDNSent && (SelectedDN ?? "") != "";
            }
        }

        private Boolean IsDNToPT
        {
            get
            {
                // One database lookup per read, and every enable action reads it up to twice. Only
                // the exact text "True" selects the PT check button instead of the normal check
                // button.
                return m_RequestSimplifier.GetDNData(SelectedDN, "ToPT") == "True";
            }
        }

        /// <summary>
        /// Gets the PCBA input text for pot. return
        /// </summary>
        public String PCBAforPotReturn
        {
            get
            {
                // Raw text of the pot. return box, read by callers. Nothing in this class parses
                // or validates it.
                return m_txtPCBAforPotReturn.Text;
            }
        }

        /// <summary>
        /// Gets the state of the OnOrder CheckBox.
        /// </summary>
        public CheckState OnOrderCheckedState
        {
            get
            {
                // Three-state value. GetExtraFilter reads the same check box directly when it
                // builds the stock filter.
                return m_CheckBoxOnOrder.CheckState;
            }
        }

        /// <summary>
        /// Gets the state of the Reserved CheckBox.
        /// </summary>
        public CheckState ReservedCheckedState
        {
            get
            {
                return m_CheckBoxReserved.CheckState;
            }
        }

        /// <summary>
        /// Gets the required quantity.
        /// </summary>
        public Int32 RequiredQty
        {
            get
            {
                // Convert.ToInt32 on a string returns 0 for null and throws FormatException for
                // non-numeric text.
                return Convert.ToInt32(m_SqlListDelivery.GetData("Required Qty"));
            }
        }

        /// <summary>
        /// Gets the BOMorder ID.
        /// </summary>
        public Int32 BOMorderID
        {
            get
            {
                // -1 is the "no BOMorder line" result.
                int l_BOMorderID = -1;
                // The N° cell is read only in these five modes. Every other mode returns -1
                // whatever row is selected. The comparisons ignore case.
                if((m_CBQtyFilter.Text.ToUpper() == "In prep. only".ToUpper()) || (m_CBQtyFilter.Text.ToUpper() == "In prep. only (ALL DNs)".ToUpper()) || (m_CBQtyFilter.Text.ToUpper() == "All".ToUpper()) || (m_CBQtyFilter.Text.ToUpper() == "Supplied by MFR".ToUpper()) || (m_CBQtyFilter.Text.ToUpper() == "To return".ToUpper()))
                {
                    l_BOMorderID = Convert.ToInt32(m_SqlListDelivery.GetData("N°"));
                }
                // A cell that converts to 0, including a null cell, is reported as -1. For
                // example, in "All" with N° "317" the result is 317, and in "Synthesis" it is -1.
                return l_BOMorderID == 0 ? -1 : l_BOMorderID;
            }
        }

        #endregion

        #region InitialisationsComponents

        /// <summary>
        /// Class constructor allowing to display the all part number and quantity delivery notes for the given assembly.
        /// </summary>
        public ManufacturingOrder(Tools.ManageDataBase x_DataBase, String x_strPCB,
                            Tools.SqlListParameters x_ParamsListMfr, Tools.ActionSQlList x_ActSqlListDelivery,
                            Tools.SqlListParameters x_ParamsListStockOnly, Tools.SqlListParameters x_ParamsListSentOnly, Tools.SqlListParameters x_ParamsListInPrep,
                            Tools.SqlListParameters x_ParamsListSuppliedByMfr, Tools.SqlListParameters x_ParamsListSynthesis, Tools.SqlListParameters x_ParamsListAll,
                            Tools.SqlListParameters x_ParamsListReturned, MainActionMfrOrder x_ActMfrOrder,
                            Tools.ExportExcel x_ExcelParamsStockOnly, Tools.ExportExcel x_ExcelParamsSentOnly, Tools.ExportExcel x_ExcelParamsInPrep, Tools.ExportExcel x_ExcelParamsSuppliedByMfr, Tools.ExportExcel x_ExcelParamsSynthesis, Tools.ExportExcel x_ExcelParamsAll, Tools.ExportExcel x_ExcelParamsReturned,
                            Tools.ExportExcel x_ExcelParamsRemaining, Tools.ExportExcel x_ExcelParamsToReturn, Tools.ExportExcel x_ExcelParamsDN)
        {
            // Must run first, since every later statement uses controls it creates.
            InitializeComponent();

            m_ConnectedDataBase = x_DataBase;
            // Sets the PCBA label, which later queries use as the current PCBA key.
            this.PCBASelected = x_strPCB;
            m_ParamsListStockOnly = x_ParamsListStockOnly;
            m_ParamsListSentOnly = x_ParamsListSentOnly;
            m_ParamsListInPrep = x_ParamsListInPrep;
            m_ParamsListSuppliedByMfr = x_ParamsListSuppliedByMfr;
            m_ParamsListSynthesis = x_ParamsListSynthesis;
            m_ParamsListAll = x_ParamsListAll;
            m_ParamsListReturned = x_ParamsListReturned;
            m_ExcelParamsStockOnly = x_ExcelParamsStockOnly;
            m_ExcelParamsSentOnly = x_ExcelParamsSentOnly;
            m_ExcelParamsInPrep = x_ExcelParamsInPrep;
            m_ExcelParamsSuppliedByMfr = x_ExcelParamsSuppliedByMfr;
            m_ExcelParamsSynthesis = x_ExcelParamsSynthesis;
            m_ExcelParamsAll = x_ExcelParamsAll;
            m_ExcelParamsReturned = x_ExcelParamsReturned;
            m_ExcelParamsRemaining = x_ExcelParamsRemaining;
            m_ExcelParamsToReturn = x_ExcelParamsToReturn;
            m_ExcelParamsDN = x_ExcelParamsDN;
            // Both helpers share m_ConnectedDataBase. They must exist before the wrong SC_PN
            // lookup below and before any refresh.
            m_RequestSimplifier = new Tools.RequestSimplifier(m_ConnectedDataBase);
            m_StockManagement = new Tools.ManageStock(m_ConnectedDataBase);

            // Init from
            m_SqlListMfr.Params = x_ParamsListMfr.SqlList;
            m_SqlListMfr.ConnectedDataBase = m_ConnectedDataBase;
            // The upper list calls this action whenever its selection changes, which is how
            // picking an order or DN reloads the lower list.
            m_SqlListMfr.ActionOnList.m_ActSelectedIndexChanged = () => { RefreshBOMOnMfrListIndexChanged(); };

            // The lower list starts on the "Stock only" set. UpdateSqlList overwrites Params and
            // m_ParamsSmartList on every load according to the quantity filter.
            m_SqlListDelivery.Params = m_ParamsListStockOnly.SqlList;
            m_SqlListDelivery.m_ParamsSmartList = m_ParamsListStockOnly.SmartSqlList;
            m_SqlListDelivery.ConnectedDataBase = m_ConnectedDataBase;
            // Replaces the action object assigned in InitializeComponent, so row actions on the
            // lower list are the caller's.
            m_SqlListDelivery.ActionOnList = x_ActSqlListDelivery;

            // DropDownList restricts the combos to their items. This matters because
            // UpdateSqlList, UpdateFilter, ExportCurrentTable and the enable dictionary all switch
            // on exact texts. Text is set here before InitEvent attaches the handlers, so no load
            // runs yet.
            m_CBQtyFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            m_CBQtyFilter.Items.AddRange(new object[] { "All", "Stock only", "Sent only (ALL DNs)", "Sent only", "In prep. only (ALL DNs)", "In prep. only", "Supplied by MFR", "Remaining", "Synthesis", "To return", "Returned" });
            m_CBQtyFilter.Text = "Synthesis";
            m_CBFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            // The empty item means no stock filter: UpdateFilter's default branch then builds no
            // condition.
            m_CBFilter.Items.AddRange(new object[] { "", "Qty OK", "Qty KO", "Stock Level KO (>crit)", "Stock Level KO % (>crit)" });
            m_CBFilter.Text = "";
            m_CBCriteria.DropDownStyle = ComboBoxStyle.DropDownList;
            // Picks where the criteria text is applied. Part Number and Description go into the
            // SQL, and Location is filtered in memory.
            m_CBCriteria.Items.AddRange(new object[] { "Part Number", "Description", "Location" });
            m_CBCriteria.Text = "Part Number";

            m_ActMfrOrder = x_ActMfrOrder;

            // Init BtnArea
            List<STParamsButton> l_ListMfrOrderBtnArea = x_ActMfrOrder.InitListMfrOrderBtnArea();
            // One parameter list per button area. Each list's Count decides how many buttons that
            // area creates.
            List<STParamsButton> l_ListMfrOrderBtnAreaRight = x_ActMfrOrder.InitListMfrOrderBtnAreaRight();
            List<STParamsButton> l_ListMfrOrderBtnAreaBottom = x_ActMfrOrder.InitListMfrOrderBtnAreaBottom();

            // For each area the order is: create the buttons, apply the parameters, then size the
            // panel to fit. ResizeComponents positions other controls from these panel sizes.
            m_BtnArea = new CreateButtonArea(m_PanelBtnArea);
            m_BtnArea.PaddingHorizontal = 10;
            m_BtnArea.WidthButton = 110;
            m_BtnArea.NbBtnPerCol = 1;
            m_BtnArea.CreateButton(l_ListMfrOrderBtnArea.Count);
            m_BtnArea.ChangeParameter(l_ListMfrOrderBtnArea);
            m_PanelBtnArea.Size = m_BtnArea.GetSize();

            m_BtnAreaRight = new CreateButtonArea(m_PanelBtnRight);
            m_BtnAreaRight.PaddingHorizontal = 10;
            m_BtnAreaRight.WidthButton = 90;
            m_BtnAreaRight.NbBtnPerCol = 1;
            m_BtnAreaRight.CreateButton(l_ListMfrOrderBtnAreaRight.Count);
            m_BtnAreaRight.ChangeParameter(l_ListMfrOrderBtnAreaRight);
            m_PanelBtnRight.Size = m_BtnAreaRight.GetSize();

            m_BtnAreaBottom = new CreateButtonArea(m_PanelBottom);
            m_BtnAreaBottom.PaddingHorizontal = 15;
            m_BtnAreaBottom.WidthButton = 150;
            // The bottom area stacks two buttons per column, while the top and right areas use
            // one.
            m_BtnAreaBottom.NbBtnPerCol = 2;
            m_BtnAreaBottom.CreateButton(l_ListMfrOrderBtnAreaBottom.Count);
            m_BtnAreaBottom.ChangeParameter(l_ListMfrOrderBtnAreaBottom);
            m_PanelBottom.Size = m_BtnAreaBottom.GetSize();

            // Loaded once for the current PCBA. If it finds 3 entries, the message reads "There
            // are 3 wrong SC_PN", and with one entry it reads "is". The text also names the Qty
            // filter label.
            m_astrWrongSC_PN = m_RequestSimplifier.GetAllWrongSC_PN(this.PCBASelected, true);
            if (m_astrWrongSC_PN.Length != 0)
            {
                Tools.CustomMessage.MessageDetails.Show("Error SC_PN", String.Format("There {0} {1} wrong SC_PN\nMore details in {2} Stock (or all)",
                        ((m_astrWrongSC_PN.Length > 1) ? "are" : "is"), m_astrWrongSC_PN.Length, m_lbQtyFilter.Text),
                        m_astrWrongSC_PN, MessageBoxIcon.Error, false);
            }

            // Must precede UpdateEnableButton, which indexes m_DictionnaryEnBtn.
            InitDictionnaryEnableButton();

            System.Windows.Forms.ToolTip CheckBoxOnOrderToolTip = new System.Windows.Forms.ToolTip();
            CheckBoxOnOrderToolTip.SetToolTip(this.m_CheckBoxOnOrder, "Enable to filter with 'On Order' stock : Checked=>Only OnOrder&Filter, Unchecked=>Exclude all OnOrder, Undetermined=>Standard Stock + OnOrder&Filter.\nFilter is on the 'PCBA prod.' field");
            System.Windows.Forms.ToolTip CheckBoxPaterNosterToolTip = new System.Windows.Forms.ToolTip();
            CheckBoxPaterNosterToolTip.SetToolTip(this.m_CheckBoxPaterNoster, "Enable to filter with Pater Noster (Cabinet/Shelf = 'PT') stock : Checked=>Only PT Stock, Unchecked=>Exclude all PT Stock, Undetermined=>PT+Standard Stock");
            System.Windows.Forms.ToolTip CheckBoxReservedToolTip = new System.Windows.Forms.ToolTip();
            CheckBoxReservedToolTip.SetToolTip(this.m_CheckBoxReserved, "Enable to filter with or without or whatever the state of 'Reserved' stock : Checked=>Only Reserved&Filter, Unchecked=>Exclude all Reserved, Undetermined=>Standard Stock + Reserved&Filter.\nFilter is on the 'Cabinet/Shelf' field");
            System.Windows.Forms.ToolTip txtPCBAforPotReturnToolTip = new System.Windows.Forms.ToolTip();
            txtPCBAforPotReturnToolTip.SetToolTip(this.m_txtPCBAforPotReturn, "Enter here the PCBA in order to search for the potential return PN re-affect");
            
            // Applies the "Synthesis" button states before the first data load.
            UpdateEnableButton();
            // The form is shown before InitEvent, so it is already visible while the first load
            // runs.
            this.Show();

            // InitEvent attaches the handlers and does the first load through RefreshMfrList,
            // which already calls ResizeComponents. The call after it lays the form out once more
            // with the loaded lists.
            InitEvent();
            ResizeComponents();
        }
        /// <summary>
        /// Refreshes assembly manufacturing orders.
        /// </summary>
        /// 
        private void RefreshBOMOnMfrListIndexChanged()
        {
            // GetData is read up to three times here. The filter is reset only for a real change
            // to a non-null order. Setting Text on the now-wired combo can trigger
            // RefreshForQtyFilter, and so one extra load, before UpdateFilter below.
            if (m_OldSelectedMFGOrder != m_SqlListMfr.GetData("MFG Order") && m_SqlListMfr.GetData("MFG Order") != null)
            {
                       m_OldSelectedMFGOrder = m_SqlListMfr.GetData("MFG Order");
                       m_CBQtyFilter.Text = "Synthesis";
            }

            // Button states depend on IsDNSent and IsDNToPT of the newly selected row, so they are
            // recomputed on every selection change.
            UpdateEnableButton();

            // The Send/UnSend label follows the selected DN. The ?. lets this run while the right
            // button area is still null.
            if (IsDNSent)
                m_BtnAreaRight?.ChangeText(m_ActMfrOrder.IndexButtonSendDN, "UnSend DN");
            else
                m_BtnAreaRight?.ChangeText(m_ActMfrOrder.IndexButtonSendDN, "Send DN");

            // RefreshMfrList sets m_clearCriteria to false for programmatic refreshes, so the
            // user's criteria text survives them. A user-driven selection change clears it.
            if (m_clearCriteria)
                m_TBCriteria.Text = "";

            UpdateFilter();
        }

        private void InitEvent()
        {
            // Changing the quantity mode reloads the list, updates the buttons and relabels the
            // MFR supply button.
            m_CBQtyFilter.SelectedIndexChanged += (object sender, EventArgs e) =>
            {
                RefreshForQtyFilter();
            };

            // Only Enter reloads, so typing in the criteria box does not run a query per
            // keystroke.
            m_TBCriteria.KeyDown += (object sender, KeyEventArgs x_Keys) =>
            {
                if (x_Keys.KeyData == Keys.Return)
                {
                     UpdateFilter();
                }
            };

            // Enter in the stock level box reloads. UpdateFilter reads the box only when a "Stock
            // Level" filter is selected.
            m_txtStockLevel.KeyDown += (object sender, KeyEventArgs x_Keys) =>
            {
                if (x_Keys.KeyData == Keys.Return)
                {
                    UpdateFilter();
                }
            };

            m_CBCriteria.SelectedIndexChanged += (object sender, EventArgs e) =>
            {
                // With the Location criteria the PaterNoster box is forced to Indeterminate and
                // disabled. The mask stops its CheckStateChanged handler from reloading, so only
                // the UpdateFilter at the end of this handler runs.
                if (m_CBCriteria.Text == "Location")
                {
                    m_updateMask = true;
                    m_CheckBoxPaterNoster.CheckState = CheckState.Indeterminate;
                    m_CheckBoxPaterNoster.Enabled = false;
                    m_updateMask = false;
                }
                else
                    m_CheckBoxPaterNoster.Enabled = true;
                UpdateFilter();
            };

            m_CBFilter.SelectedIndexChanged += (object sender, EventArgs e) =>
            {
                UpdateFilter();
            };

            m_CheckBoxOnOrder.CheckStateChanged += (object sender, EventArgs e) =>
            {
                // Checking one of OnOrder, Reserved or PaterNoster downgrades any other Checked
                // box to Indeterminate, so at most one stays Checked. The mask makes those
                // handlers skip, giving one UpdateFilter(true) that keeps the row offset. For
                // example, with Reserved Checked, checking OnOrder turns Reserved to Indeterminate
                // and reloads once.
                if(!m_updateMask)
                {
                    if (m_CheckBoxOnOrder.CheckState == CheckState.Checked) // OnOrder 
                    {
                        m_updateMask = true;
                        if (m_CheckBoxPaterNoster.CheckState == CheckState.Checked)
                            m_CheckBoxPaterNoster.CheckState = CheckState.Indeterminate;
                        if (m_CheckBoxReserved.CheckState == CheckState.Checked)
                            m_CheckBoxReserved.CheckState = CheckState.Indeterminate;
                        m_updateMask = false;

                    }

                    UpdateFilter(true);
                }
            };

            // Enter applies the On Order text, which GetExtraFilter passes into the stock
            // conditions, and keeps the row offset.
            m_txtOnOrderCriteria.KeyDown += (object sender, KeyEventArgs x_Keys) =>
            {
                if (x_Keys.KeyData == Keys.Return)
                {
                    UpdateFilter(true);
                }
            };

            m_CheckBoxPaterNoster.CheckStateChanged += (object sender, EventArgs e) =>
            {
                if (!m_updateMask)
                {
                    // Same exclusivity rule as the OnOrder handler, seen from the PaterNoster box.
                    if (m_CheckBoxPaterNoster.CheckState == CheckState.Checked) // PaterNoster 
                    {
                        m_updateMask = true;
                        if (m_CheckBoxOnOrder.CheckState == CheckState.Checked)
                            m_CheckBoxOnOrder.CheckState = CheckState.Indeterminate;
                        if (m_CheckBoxReserved.CheckState == CheckState.Checked)
                            m_CheckBoxReserved.CheckState = CheckState.Indeterminate;
                        m_updateMask = false;

                    }

                    UpdateFilter(true);
                }
            };

            // Enter applies the Reserved text to the stock conditions and keeps the row offset.
            m_txtReservedCriteria.KeyDown += (object sender, KeyEventArgs x_Keys) =>
            {
                if (x_Keys.KeyData == Keys.Return)
                {
                    UpdateFilter(true);
                }
            };

            m_CheckBoxReserved.CheckStateChanged += (object sender, EventArgs e) =>
            {
                if (!m_updateMask)
                {
                    // Same exclusivity rule as the OnOrder handler, seen from the Reserved box.
                    if (m_CheckBoxReserved.CheckState == CheckState.Checked) // Reserved 
                    {
                        m_updateMask = true;
                        if (m_CheckBoxPaterNoster.CheckState == CheckState.Checked)
                            m_CheckBoxPaterNoster.CheckState = CheckState.Indeterminate;
                        if (m_CheckBoxOnOrder.CheckState == CheckState.Checked)
                            m_CheckBoxOnOrder.CheckState = CheckState.Indeterminate;
                        m_updateMask = false;
                    }

                    UpdateFilter(true);
                }
            };

            // Loads the MFG order list, then the delivery list through RefreshForQtyFilter, now
            // that every handler is attached.
            RefreshMfrList(false);                      // Update new MFG order List after potential option update

            if (m_SqlListMfr.TotalRow <= 0)
            {
                UpdateFilter();                         // Update sql list because HilightErrorAsm of RefreshMfrList() doesnt UpdateSqlList()
            }
        }

        /// <summary>
        /// Resieze les composants responsif
        /// </summary>
        private void ResizeComponents()
        {
            // Controls are placed top to bottom, each from the position and size of the one above
            // it, so the statement order matters. l_X_Place is the gap between filter groups, and
            // l_Y_Place is the gap under the top button area.
            int l_X_Place = 20;
            int l_Y_Place = 20;

            // Centres title and PCBA label as one block. With form width 1268, title 585 and PCBA
            // label 141, X = (1268 - 585 - 141) / 2 = 271. The PCBA label then starts at 856,
            // centred vertically on the title.
            m_lbTitle.Location = new System.Drawing.Point((this.Size.Width - m_lbTitle.Size.Width - m_lbTitlePCBA.Size.Width) / 2, 0);
            m_lbTitlePCBA.Location = new System.Drawing.Point(m_lbTitle.Location.X + m_lbTitle.Size.Width, m_lbTitle.Location.Y + (m_lbTitle.Size.Height - m_lbTitlePCBA.Size.Height) / 2);
            m_lbTitleSqlListMfr.Location = new System.Drawing.Point(0, m_lbTitlePCBA.Location.Y + m_lbTitlePCBA.Size.Height + 10);

            m_SqlListMfr.Location = new System.Drawing.Point(0, m_lbTitleSqlListMfr.Location.Y + m_lbTitleSqlListMfr.Size.Height);
            // AdjustSize gets the full form width and a 180 height. The size it settles on is read
            // back through Size just after.
            m_SqlListMfr.AdjustSize(new Size(this.Size.Width, 180));

            m_PanelBtnArea.Location = new System.Drawing.Point(0, m_SqlListMfr.Size.Height + m_SqlListMfr.Location.Y);
            m_lbCriteriaFilter.Location = new System.Drawing.Point(10, l_Y_Place + m_PanelBtnArea.Location.Y + m_PanelBtnArea.Size.Height);

            // Uses m_lbCriteria's position as it stands before the next statement moves it. On the
            // first call that is the designer value, afterwards the value from the previous call.
            m_CBCriteria.Location = new System.Drawing.Point(3 + m_lbCriteria.Location.X + m_lbCriteria.Size.Width, m_lbCriteriaFilter.Location.Y - 5);
            // Filter rows are stacked 22 pixels apart: criteria filter, criteria text, then stock
            // level for the middle group.
            m_lbCriteria.Location = new System.Drawing.Point(m_lbCriteriaFilter.Location.X, m_lbCriteriaFilter.Location.Y + 22);
            m_TBCriteria.Location = new System.Drawing.Point(m_CBCriteria.Location.X, m_CBCriteria.Location.Y + 22);

            m_lbQtyFilter.Location = new System.Drawing.Point(l_X_Place + m_TBCriteria.Location.X + m_TBCriteria.Size.Width, m_lbCriteriaFilter.Location.Y);
            // The combo's X is offset from the Qty filter label by m_lbFilter's width plus 3, so
            // both combos line up under each other.
            m_CBQtyFilter.Location = new System.Drawing.Point(3 + m_lbQtyFilter.Location.X + m_lbFilter.Size.Width, m_CBCriteria.Location.Y);
            m_lbFilter.Location = new System.Drawing.Point(m_lbQtyFilter.Location.X, m_lbCriteria.Location.Y);
            m_CBFilter.Location = new System.Drawing.Point(m_CBQtyFilter.Location.X, m_TBCriteria.Location.Y);
            m_lbStockLevel.Location = new System.Drawing.Point(m_lbQtyFilter.Location.X, m_lbFilter.Location.Y + 22);
            m_txtStockLevel.Location = new System.Drawing.Point(m_CBQtyFilter.Location.X, m_CBFilter.Location.Y + 22);

            // The check-box column sits l_X_Place to the right of the quantity combo. Its criteria
            // boxes sit another l_X_Place to the right of the On Order box.
            m_CheckBoxOnOrder.Location = new System.Drawing.Point(l_X_Place + m_CBQtyFilter.Location.X + m_CBQtyFilter.Size.Width, m_lbCriteriaFilter.Location.Y - 2);
            m_txtOnOrderCriteria.Location = new System.Drawing.Point(l_X_Place + m_CheckBoxOnOrder.Location.X + m_CheckBoxOnOrder.Size.Width, m_CBQtyFilter.Location.Y);
            m_CheckBoxReserved.Location = new System.Drawing.Point(m_CheckBoxOnOrder.Location.X, m_lbCriteria.Location.Y - 2);
            m_txtReservedCriteria.Location = new System.Drawing.Point(m_txtOnOrderCriteria.Location.X, m_TBCriteria.Location.Y);
            m_CheckBoxPaterNoster.Location = new System.Drawing.Point(m_CheckBoxReserved.Location.X, m_lbStockLevel.Location.Y - 2); 

            // The pot. return and multi-BOM boxes are right-aligned to m_PanelBottom's right edge,
            // using its position before it is moved below.
            m_txtPCBAforPotReturn.Location = new System.Drawing.Point(m_PanelBottom.Location.X + m_PanelBottom.Size.Width - m_txtPCBAforPotReturn.Size.Width, m_CBCriteria.Location.Y);
            m_lbPCBAforPotReturn.Location = new System.Drawing.Point(m_txtPCBAforPotReturn.Location.X - m_lbPCBAforPotReturn.Size.Width, m_lbCriteriaFilter.Location.Y);
            m_txtMultiBOMPCBA.Location = new System.Drawing.Point(m_txtPCBAforPotReturn.Location.X, m_TBCriteria.Location.Y);
            m_lbMultiBOMPCBA.Location = new System.Drawing.Point(m_txtMultiBOMPCBA.Location.X - m_lbMultiBOMPCBA.Size.Width, m_lbCriteria.Location.Y);

            // The lower list starts under the stock level row, using the combo height as the row
            // height.
            m_SqlListDelivery.Location = new System.Drawing.Point(0, m_txtStockLevel.Location.Y + m_CBFilter.Size.Height);
            m_SqlListDelivery.AdjustSize(new Size(this.Size.Width, 500));

            m_PanelBottom.Location = new System.Drawing.Point(0, m_SqlListDelivery.Location.Y + m_SqlListDelivery.Size.Height);
            // The right button area is right-aligned with the bottom panel and shares the top
            // button area's row.
            m_PanelBtnRight.Location = new System.Drawing.Point(m_PanelBottom.Location.X + m_PanelBottom.Size.Width - m_PanelBtnRight.Size.Width, m_PanelBtnArea.Location.Y);

            // The form height grows to the bottom panel's lower edge plus 50.
            this.Size = new System.Drawing.Size(this.Size.Width, m_PanelBottom.Location.Y + m_PanelBottom.Height + 50);
        }


        #endregion

        #region Refresh
        /// <summary>
        /// Refreshes the manufacturing order list.
        /// </summary>
        /// <param name="x_BOMorderOnly">Refresh BOMorder lists only.</param>
        /// <param name="x_sameMfrOrderListIndex">stay on the current assembly index.</param>
        public void RefreshMfrList(Boolean x_BOMorderOnly, Boolean x_sameMfrOrderListIndex = false)
        {
            // The selection is shifted by the change in row count. For example, row 5 of 20
            // becomes row 8 when 23 rows come back, and row 3 when 18 come back.
            int l_SelectedListRow = m_SqlListDelivery.CurrentRowSelect;
            int l_TotalRow = m_SqlListDelivery.TotalRow;

            if (!x_BOMorderOnly)
            {
                int l_CurrentMfgOrder = m_SqlListMfr.CurrentRowSelect;
                // Keeping the index also keeps the criteria text. A full reload lets the selection
                // handler clear it.
                m_clearCriteria = !x_sameMfrOrderListIndex;
                String l_Request = Tools.MySQLRequestCreator.SelectInMultitable(m_SqlListMfr.Params);
                // The upper-list request only needs $CurrentPCB, so it skips ManageSpecialChar,
                // which would also toggle the lower list.
                l_Request = l_Request.Replace("$CurrentPCB", this.PCBASelected);
                m_SqlListMfr.CurrentDataTable = m_ConnectedDataBase.SendRequest(l_Request);
                // Restores the order row saved before the reload. The true argument is passed
                // through as given.
                if (x_sameMfrOrderListIndex)
                    m_SqlListMfr.GoToRow(l_CurrentMfgOrder, true);
            }
            else
                m_clearCriteria = false;
            // Reloads the lower list with the current quantity mode and refreshes the buttons.
            RefreshForQtyFilter();
            // Update ListDelivery selected row (keep same selection on list when refreshing)
            m_SqlListDelivery.GoToRow(l_SelectedListRow + m_SqlListDelivery.TotalRow - l_TotalRow); // Add number of new row to the row selected (Better than keep same row selected)
            // Restored so that later user selection changes clear the criteria again.
            m_clearCriteria = true;
            // The lower list's size may have changed with the new data, so the layout below it is
            // recomputed.
            ResizeComponents();     // Change size of listDelivery
        }


        /// <summary>
        /// Loads first, then sets button states for the loaded row.
        /// </summary>
        private void RefreshForQtyFilter()
        {
            UpdateFilter();
            UpdateEnableButton();
            // The shared MFR button reads "Set" in Remaining and Synthesis, the only modes where
            // it is enabled while the DN is not sent. Elsewhere it reads "Reset", and it is
            // enabled only in "Supplied by MFR".
            if (m_CBQtyFilter.Text.ToUpper() == "Remaining".ToUpper() || m_CBQtyFilter.Text.ToUpper() == "Synthesis".ToUpper())
                m_BtnAreaBottom.ChangeText(m_ActMfrOrder.IndexButtonSetResetMFRSupply, "Set MFR supply");
            else
                m_BtnAreaBottom.ChangeText(m_ActMfrOrder.IndexButtonSetResetMFRSupply, "Reset MFR supply");
        }

        /// <summary>
        /// Refreshes the given list.
        /// </summary>
        /// <param name="x_DataTableToDisplay">The selected or filtered data table</param>
        private void RefreshList(System.Data.DataTable x_DataTableToDisplay)
        {
            m_SqlListDelivery.CurrentDataTable = x_DataTableToDisplay;
            // The height is fixed at 500 here, and ResizeComponents places the rest from the
            // resulting size.
            m_SqlListDelivery.AdjustSize(new Size(this.Size.Width, 500));   // Pas responsify ici 
        }

        /// <summary>
        /// Update sql list.
        /// </summary>
        /// <param name="x_strCondition"></param>
        private void UpdateSqlList(string x_strCondition = "", string x_strConditionCriteria = "", bool x_bCondOnDataTableCriteria = false, [System.Runtime.CompilerServices.CallerLineNumber] int x_lineNumber = 0)
        {
            // Builds the lower table in stages. It picks the parameters by mode, builds and
            // rewrites the SQL, assembles merged tables for the Synthesis family and All, filters
            // in memory, and finally keeps rows with Required Qty > 0. CallerLineNumber fills
            // x_lineNumber at each call site so the error boxes point to the caller.
            Tools.Utils.WaitCursor();

            System.Data.DataTable l_DataTable = null;
            System.Data.DataTable l_DataTableStock = null;
            String l_Request, l_InPrepRqst;
            // Positive remaining means parts still to prepare (used by "Remaining"). Negative
            // means more in prep or sent than required (used by "To return").
            string l_ss_Cond = "`Remaining Qty to prepare` > 0";
            string l_ss_Cond_Neg = "`Remaining Qty to prepare` < 0";

            // The default branch shows an error, and the request is then built from whatever
            // Params the list already held.
            switch (m_CBQtyFilter.Text)
            {
                case "Stock only":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListStockOnly.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListStockOnly.SqlList;
                    break;
                case "Sent only (ALL DNs)":
                case "Sent only":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListSentOnly.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListSentOnly.SqlList;
                    break;
                case "In prep. only":
                case "In prep. only (ALL DNs)":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListInPrep.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListInPrep.SqlList;
                    break;
                case "Supplied by MFR":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListSuppliedByMfr.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListSuppliedByMfr.SqlList;
                    break;
                case "Synthesis":
                case "Remaining":
                case "To return":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListSynthesis.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListSynthesis.SqlList;
                    break;
                case "All":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListAll.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListAll.SqlList;
                    break;
                case "Returned":
                    m_SqlListDelivery.m_ParamsSmartList = m_ParamsListReturned.SmartSqlList;
                    m_SqlListDelivery.Params = m_ParamsListReturned.SqlList;
                    break;
                default:
                    MessageBox.Show(string.Format("Error switch for Qty list (ManufacturingOrder.cs at line {0})", x_lineNumber),
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }

            // Builds the SELECT from the chosen parameters before any placeholder or condition is
            // added.
            l_Request = Tools.MySQLRequestCreator.SelectInMultitable(m_SqlListDelivery.Params);

            // Part Number and Description criteria go into the SQL. The condition is put after
            // every "WHERE" in the request and joined with AND to what followed. TrimEnd then
            // strips any trailing D, N and A characters from the request.
            if (x_strConditionCriteria != "" && !x_bCondOnDataTableCriteria)
            {
                l_Request = l_Request.Replace("WHERE", "WHERE " + x_strConditionCriteria + " AND ").TrimEnd(new char[] { 'D', 'N', 'A' });
            }

            // Must run before the Synthesis path sends the request, since the parameter sets carry
            // placeholders such as $CurrentPCB and $AllDN.
            l_Request = ManageSpecialChar(l_Request);

            // The single-DN modes restrict the request to the selected DN. Without a DN, the
            // condition compares with an error literal instead.
            if (m_CBQtyFilter.Text == "Sent only" || m_CBQtyFilter.Text == "In prep. only")
            {
                l_Request = l_Request.Replace("WHERE", "WHERE " +
                    Tools.MySQLRequestCreator.CreateCondition("BL", "DN N°", m_SqlListMfr.GetData("DN N°") == null ? "[Error no DN selected]" : m_SqlListMfr.GetData("DN N°")) + " AND ").TrimEnd(new char[] { 'D', 'N', 'A' });
            }

            if (m_CBQtyFilter.Text == "Synthesis" || m_CBQtyFilter.Text == "Remaining" || m_CBQtyFilter.Text == "To return")
            {
                // The required list is keyed on Part Number so the later Merge calls update
                // existing rows per part number. ConvertToInt64 aligns numeric column types, since
                // DataTable.Merge needs matching types.
                l_DataTable = m_ConnectedDataBase.SendRequest(l_Request);
                l_DataTable.PrimaryKey = new DataColumn[] { l_DataTable.Columns["Part Number"] };
                l_DataTable = Tools.ManageDataTable.ConvertToInt64(l_DataTable);

                // Stock totals are summed for exactly the listed part numbers. GetExtraFilter
                // applies the check boxes here, which is why UpdateFilter does not add them as a
                // condition in these modes.
                l_DataTableStock = m_StockManagement.SumStockPN(Tools.ManageDataTable.DataColumn(l_DataTable, "Part Number"), GetExtraFilter());
                l_DataTableStock.PrimaryKey = new DataColumn[] { l_DataTableStock.Columns["Part Number"] };
                l_DataTableStock = Tools.ManageDataTable.ConvertToInt64(l_DataTableStock);

                l_DataTable.Merge(l_DataTableStock, false, MissingSchemaAction.Add);

                l_InPrepRqst = m_StockManagement.SumSentInPrepRqst(Tools.ManageDataTable.DataColumn(l_DataTable, "Part Number"));

                // "To return" counts only sent DNs of the MFG order through $AllDNSent. Synthesis
                // and Remaining count every DN through $AllDN.
                l_InPrepRqst = (m_CBQtyFilter.Text == "To return") ? l_InPrepRqst.Replace("WHERE", "WHERE `BOMorder`.`DN N°`='$AllDNSent' AND ").TrimEnd(new char[] { 'D', 'N', 'A' })
                                                                   : l_InPrepRqst.Replace("WHERE", "WHERE `BOMorder`.`DN N°`='$AllDN' AND ").TrimEnd(new char[] { 'D', 'N', 'A' });
                // Resolves $AllDNSent before $AllDN. See ManageSpecialChar for why that order
                // matters.
                l_InPrepRqst = ManageSpecialChar(l_InPrepRqst);
                if(m_CBQtyFilter.Text == "Remaining" || m_CBQtyFilter.Text == "To return")
                { 
                    // In Remaining and To return, totals count only non-returned lines. Any part
                    // number that has a returned line on those DNs is removed from the table
                    // first.
                    l_InPrepRqst = l_InPrepRqst.Replace("WHERE", "WHERE `BOMorder`.`Returned`='0' AND ").TrimEnd(new char[] { 'D', 'N', 'A' });
                    l_DataTable = Tools.ManageDataTable.RemoveRows(l_DataTable, "Part Number", Tools.ManageDataTable.DataColumn(m_ConnectedDataBase.SendRequest(l_InPrepRqst.Replace("`Returned`='0'", "`Returned`='1'")), "Part Number"));
                }

                l_DataTableStock = m_ConnectedDataBase.SendRequest(l_InPrepRqst);
                l_DataTableStock.PrimaryKey = new DataColumn[] { l_DataTableStock.Columns["Part Number"] };
                l_DataTableStock = Tools.ManageDataTable.ConvertToInt64(l_DataTableStock);

                l_DataTable.Merge(l_DataTableStock, false, MissingSchemaAction.Add);
                // Remaining Qty to prepare = Required Qty - In prep/Sent Qty. For example, 100
                // required with 30 in prep or sent gives 70.
                l_DataTable = Tools.ManageDataTable.ComputeSubstract(l_DataTable, "Required Qty", new string[] { "In prep/Sent Qty" }, "Remaining Qty to prepare");
                l_DataTable = Tools.ManageDataTable.SetDefaultValue(l_DataTable);
            }

            if (m_CBQtyFilter.Text == "Remaining")
            {
                // CopyToDataTable throws on an empty row set, so Any() is checked first. Clone
                // gives a table with the same columns and no rows.
                l_DataTable = l_DataTable.Select(l_ss_Cond).Any() ? l_DataTable.Select(l_ss_Cond).CopyToDataTable()
                                                                  : l_DataTable.Clone();
            }

            if (m_CBQtyFilter.Text == "To return")
            {
                // An unsent DN has nothing to return, so the table is emptied but keeps its
                // columns.
                if (!IsDNSent)
                {
                    l_DataTable = l_DataTable.Clone();
                }
                else
                {
                    // Keeps only over-supplied parts. For example, 100 required and 110 sent gives
                    // -10 and is kept, then ComputeSubstract is applied to that column with 0.
                    l_DataTable = l_DataTable.Select(l_ss_Cond_Neg).Any() ? l_DataTable.Select(l_ss_Cond_Neg).CopyToDataTable()
                                                                          : l_DataTable.Clone();
                    l_DataTable = Tools.ManageDataTable.ComputeSubstract(l_DataTable, "Remaining Qty to prepare", 0);
                }
            }


            // "All" sends the base request, then adds the sent, in-prep and MFR-supplied tables
            // built with the same criteria. The criteria are left out for Location, which is
            // filtered in memory below.
            if (m_CBQtyFilter.Text == "All")
            {
                string l_strCriteriaCondition = x_bCondOnDataTableCriteria ? "" : x_strConditionCriteria;
                l_DataTable = m_ConnectedDataBase.SendRequest(l_Request);
                l_DataTable = Tools.ManageDataTable.ConvertToInt64(l_DataTable);
                l_DataTable.Merge(DataTableSent(l_strCriteriaCondition), false, MissingSchemaAction.Add);
                l_DataTable.Merge(DataTableInPrep(l_strCriteriaCondition), false, MissingSchemaAction.Add);
                l_DataTable.Merge(DataTableSupplied(l_strCriteriaCondition), false, MissingSchemaAction.Add);
                l_DataTable = Tools.ManageDataTable.SetDefaultValue(l_DataTable);
            }

            // Modes without a merge path send the rewritten request as is.
            if (l_DataTable == null)
            {
                l_DataTable = m_ConnectedDataBase.SendRequest(l_Request);
            }

            String l_strConditions;
            if (x_strCondition != "")
            {
                // Rewrites the SQL-style condition into DataTable.Select syntax. For example,
                // "`Stock`.`Reserved`='1'" loses "Stock`.`" and becomes " `Reserved`=true".
                // Cabinet/Shelf tests against 'PT' become LIKE '%PT%' tests on Location.
                l_strConditions = x_strCondition.Replace("Stock`.`", "");
                l_strConditions = l_strConditions.Replace("`On Order`='0'", " `On Order`=false");
                l_strConditions = l_strConditions.Replace("`On Order`='1'", " `On Order`=true");
                l_strConditions = l_strConditions.Replace("`Reserved`='0'", " `Reserved`=false");
                l_strConditions = l_strConditions.Replace("`Reserved`='1'", " `Reserved`=true");
                l_strConditions = l_strConditions.Replace("`Cabinet/Shelf`!='PT'", " `Location` NOT LIKE '%PT%'");
                l_strConditions = l_strConditions.Replace("`Cabinet/Shelf`='PT'", " `Location` LIKE '%PT%'");
                l_strConditions = l_strConditions.Replace("`Cabinet/Shelf`", " `Location`");
                // On a malformed condition the error is shown and the table stays unfiltered.
                try
                {
                    l_DataTable = l_DataTable.Select(l_strConditions).Any() ? l_DataTable.Select(l_strConditions).CopyToDataTable()
                                                                            : l_DataTable.Clone();
                }
                catch (Exception e)
                {
                    MessageBox.Show(string.Format("Stock list error (ManufacturingOrder.cs at line {0}) in SQL condition : {1}", x_lineNumber, e.Message),
                                    "SQL request error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if ((x_strConditionCriteria != "") && x_bCondOnDataTableCriteria)
            {
                // Location criteria run only in memory, after the table prefix is dropped and
                // Cabinet/Shelf is mapped to Location.
                l_strConditions = x_strConditionCriteria.Replace("Stock`.`", "");
                l_strConditions = l_strConditions.Replace("`Cabinet/Shelf`", " `Location`");
                try
                {
                    l_DataTable = l_DataTable.Select(l_strConditions).Any() ? l_DataTable.Select(l_strConditions).CopyToDataTable()
                                                                            : l_DataTable.Clone();
                }
                catch (Exception e)
                {
                    MessageBox.Show(string.Format("Criteria list error (ManufacturingOrder.cs at line {0}) in SQL condition : {1}", x_lineNumber, e.Message),
                                    "SQL request error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            //--------------Mistakes in dataBase detected to add it---------------------------------
            if (m_astrWrongSC_PN.Length != 0 && (m_CBQtyFilter.Text.ToUpper() == "All".ToUpper() || m_CBQtyFilter.Text.ToUpper() == "Stock only".ToUpper()))
            {
                // The key is removed and Part Number allowed to be null, so rows with no part
                // number can be added for each wrong SC_PN. SafeActionColumn wraps the Description
                // write.
                l_DataTable.PrimaryKey = null;
                l_DataTable.Columns["Part Number"].AllowDBNull = true;
                for (int x = 0; x < m_astrWrongSC_PN.Length; x++)
                {
                    l_DataTable.Rows.Add();
                    Tools.ManageDataTable.SafeActionColumn(() => { l_DataTable.Rows[l_DataTable.Rows.Count - 1]["Description"] = m_astrWrongSC_PN[x]; });
                }
            }
            //---------------------------------------------------------------------------------------
            switch (m_CBQtyFilter.Text)
            {
                case "To return":
                    // This renamed column is what PotentialReturned reads.
                    l_DataTable.Columns["Remaining Qty to prepare"].ColumnName = "Potential returned Qty";
                    break;
            }
            // Whatever the mode, only rows with Required Qty above 0 reach the list.
            l_DataTable = (l_DataTable.Select("`Required Qty` > 0").Any()) ? l_DataTable.Select("`Required Qty` > 0").CopyToDataTable()
                                                                           : l_DataTable.Clone();

            RefreshList(l_DataTable);
            Tools.Utils.DefaultCursor();
        }

        internal Tools.ManageStock.ExtraFilter GetExtraFilter()
        {
            // Snapshot of the three check boxes and their criteria texts, shared by SumStockPN and
            // CreateExtraCondition.
            return new Tools.ManageStock.ExtraFilter
            {
                m_onOrder = m_CheckBoxOnOrder.CheckState,
                m_onOrderCriteria = m_txtOnOrderCriteria.Text,
                m_reserved = m_CheckBoxReserved.CheckState,
                m_reservedCriteria = m_txtReservedCriteria.Text,
                m_paterNoster = m_CheckBoxPaterNoster.CheckState
            };
        }

        /// <summary>
        /// Readable summary of the active filters, rebuilt on each UpdateFilter and inserted into
        /// exports as $UserFilter.
        /// </summary>
        private string m_userFilter = "";
        /// <summary>
        /// When false, a selection change in the upper list keeps the criteria text. Only
        /// RefreshMfrList lowers it.
        /// </summary>
        private bool m_clearCriteria = true;
        /// <summary>
        /// Set around programmatic check-box changes so their CheckStateChanged handlers skip
        /// reloading.
        /// </summary>
        private bool m_updateMask = false;
        private void UpdateFilter(bool x_keepRow=false, [System.Runtime.CompilerServices.CallerLineNumber] int x_lineNumber = 0)
        {
            // With x_keepRow, the selection is shifted afterwards by the change in row count, like
            // in RefreshMfrList.
            int l_SelectedListRow = m_SqlListDelivery.CurrentRowSelect;
            int l_TotalRow = m_SqlListDelivery.TotalRow;

            // Get Stock Level parameter
            float l_StockLevel = 0;
            // The level is read only for a "Stock Level" filter. Unparsable text resets the box to
            // "0" and the level stays 0. Convert.ToSingle uses the current culture.
            if (m_CBFilter.Text.Contains("Stock Level"))
            {
                try
                {
                    l_StockLevel = Convert.ToSingle(m_txtStockLevel.Text);
                }
                catch
                {
                    m_txtStockLevel.Text = "0";
                }
            }

            string l_ss_CondCriteria = "";
            bool l_condOnDataTableCriteria = true;
            // An empty criteria box gives no criteria condition. m_userFilter restarts from the
            // criteria on every call.
            switch (m_CBCriteria.Text)
            {
                case "Part Number":
                    if (m_TBCriteria.Text != "")
                        l_ss_CondCriteria = Tools.MySQLRequestCreator.CreateCondition(new Tools.Condition() { Table = "PartNumber", Restriction = "Part Number=" + m_TBCriteria.Text });
                    l_condOnDataTableCriteria = false;
                    m_userFilter = l_ss_CondCriteria;
                    break;
                case "Description":
                    if (m_TBCriteria.Text != "")
                        l_ss_CondCriteria = Tools.MySQLRequestCreator.CreateCondition(new Tools.Condition() { Table = "PartNumber", Restriction = "Short Description=" + m_TBCriteria.Text });
                    l_condOnDataTableCriteria = false;
                    m_userFilter = l_ss_CondCriteria;
                    break;
                case "Location":
                    if (m_TBCriteria.Text != "")
                        l_ss_CondCriteria = Tools.MySQLRequestCreator.CreateCondition(new Tools.Condition() { Table = "", Restriction = "Location=" + m_TBCriteria.Text });
                    l_condOnDataTableCriteria = true;
                    m_userFilter = l_ss_CondCriteria;
                    break;
                default:
                    MessageBox.Show(string.Format("Error Criteria List (ManufacturingOrder.cs at line {0}).\nCan't export the list", x_lineNumber),
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }

            string l_ss_Cond = "";
            string l_strFilter = "";
            switch (m_CBFilter.Text)
            {
                // Condition for Stock filter
                case "Qty KO":
                    // Qty KO means the still-needed quantity exceeds stock. For example, 100
                    // required, 20 in prep and 70 in stock gives 80 > 70. Qty OK is the exact
                    // complement.
                    l_ss_Cond = "(`Required Qty`-`In prep/Sent Qty`)>`Stock Qty`";
                    l_strFilter = "Qty KO";
                    break;
                case "Qty OK":
                    l_ss_Cond = "(`Required Qty`-`In prep/Sent Qty`)<=`Stock Qty`";
                    l_strFilter = "Qty OK";
                    break;
                default:
                    if (m_CBFilter.Text.Contains("Stock Level KO %"))
                    {
                        // InvariantCulture keeps a decimal point in the factor. For a level of 20
                        // the factor is 0.8: 100 required, 20 in prep and 90 in stock gives 80 >
                        // 72, so the row is KO.
                        l_ss_Cond = String.Format(System.Globalization.CultureInfo.InvariantCulture, "(`Required Qty`-`In prep/Sent Qty`)>{0}*`Stock Qty`", (100 - l_StockLevel) / 100);
                        l_strFilter = "Stock Level KO > " + m_txtStockLevel.Text + "%";
                    }
                    else if (m_CBFilter.Text.Contains("Stock Level KO"))
                    {
                        // For a level of 20 the test is (Required - Stock - InPrep) > '-20'. For
                        // example, 100 - 90 - 0 = 10, so the row is shown.
                        l_ss_Cond = String.Format("(`Required Qty`-`Stock Qty`-`In prep/Sent Qty`)>'-{0}'", l_StockLevel);
                        l_strFilter = "Stock Level KO > " + m_txtStockLevel.Text;
                    }
                    break;
            }

            // Joins the criteria and stock filter texts with AND.
            if (m_userFilter != "") m_userFilter = m_userFilter + " AND " + l_strFilter;
            else m_userFilter = l_strFilter;

            List<Tools.Condition> l_extraConditionList = new List<Tools.Condition>();
            string l_extraConditionLeftPartStr = m_StockManagement.CreateExtraCondition(l_extraConditionList, GetExtraFilter());
            // CreateExtraCondition fills the list and returns an extra part, and both are joined.
            // A non-empty result is wrapped in parentheses so it combines with AND as one term.
            string l_extraConditionStr = Tools.MySQLRequestCreator.CreateCondition(l_extraConditionList.ToArray(), true)
                                         + l_extraConditionLeftPartStr;
            if (l_extraConditionStr != "")
                l_extraConditionStr = " (" + l_extraConditionStr + ") ";

            // Stock only and All apply the check-box condition in memory. Remaining and Synthesis
            // only record it in m_userFilter, because the stock sums already used GetExtraFilter.
            // Other modes ignore the check boxes.
            if (m_CBQtyFilter.Text == "Stock only" || m_CBQtyFilter.Text == "All")
            {
                if (l_ss_Cond != "" && l_extraConditionStr != "") { l_ss_Cond += " AND "; m_userFilter += " AND "; };
                l_ss_Cond += l_extraConditionStr;
                m_userFilter += l_extraConditionStr;
            }
            else if (m_CBQtyFilter.Text == "Remaining" || m_CBQtyFilter.Text == "Synthesis")
            {
                if (l_ss_Cond != "" && l_extraConditionStr != "") m_userFilter += " AND ";
                m_userFilter += l_extraConditionStr;
            }

            // Emptying the box by hand ends the clear-filter state, and the button goes back to
            // fetching a part number.
            if (m_TSearchMode == SearchMode.ClearFilter && m_TBCriteria.Text == "")
            {
                m_TSearchMode = SearchMode.SearchPN;
                m_BtnAreaBottom.ChangeText(m_ActMfrOrder.IndexButtonGetPNClearFilter, "get PN(S+DClic)");
            }
            // Make condition with or without criteria
            if (l_ss_Cond != "" || l_ss_CondCriteria != "")
                UpdateSqlList(l_ss_Cond, l_ss_CondCriteria, l_condOnDataTableCriteria);
            else
                UpdateSqlList();
            
            // Update ListDelivery selected row (keep same selection on list when refreshing)
            if (x_keepRow)
                m_SqlListDelivery.GoToRow(l_SelectedListRow + m_SqlListDelivery.TotalRow - l_TotalRow); // Add number of new row to the row selected (Better than keep same row selected)
        }
        #endregion

        private String ManageSpecialChar(String x_strRequest)
        {
            // Rewrites placeholders in the given request. It also enables the lower list only when
            // a DN is selected and the row's Type is not "PCB".
            String l_strReturnValue = x_strRequest;
            int l_CurrentPCBQty = 0;
            // With no DN or a PCB row, the quantity stays 0, so quantity products in the request
            // evaluate with 0.
            if (String.IsNullOrEmpty(m_SqlListMfr.GetData("DN N°")) || m_SqlListMfr.GetData("Type") == "PCB")
                m_SqlListDelivery.Enabled = false;
            else
            {
                l_CurrentPCBQty = Convert.ToInt32(m_SqlListMfr.GetData("Boards Qty"));
                m_SqlListDelivery.Enabled = true;
            }
            // For Boards Qty 50, both "`$CurrentPCBQty" and "$CurrentPCBQty" become "50*". The
            // backtick form is replaced first so its backtick is consumed.
            l_strReturnValue = l_strReturnValue.Replace("`$CurrentPCBQty", l_CurrentPCBQty.ToString() + "*");
            l_strReturnValue = l_strReturnValue.Replace("$CurrentPCBQty", l_CurrentPCBQty.ToString() + "*");
            l_strReturnValue = l_strReturnValue.Replace("$CurrentPCB", this.PCBASelected);
            l_strReturnValue = l_strReturnValue.Replace("$SelectedMFGOrder", m_SqlListMfr.GetData("MFG Order"));
            l_strReturnValue = l_strReturnValue.Contains("$AllMFGOrder") ? SetConditionAllMFGorder(l_strReturnValue) : l_strReturnValue;
            // "$AllDN" is a prefix of "$AllDNSent", and SetConditionAllDN replaces both forms.
            // Handling the sent form first ensures it gets the list filtered on Sent=1.
            l_strReturnValue = l_strReturnValue.Contains("$AllDNSent") ? SetConditionAllDN(l_strReturnValue, Tools.MySQLRequestCreator.CreateCondition("BL", "Sent", "1")) : l_strReturnValue;
            l_strReturnValue = l_strReturnValue.Contains("$AllDN") ? SetConditionAllDN(l_strReturnValue) : l_strReturnValue;

            return l_strReturnValue;
        }

        private String SetConditionAllMFGorder(String x_strRequest)
        {
            // For MFG orders M1 and M2 the result is in('M1','M2'). A null column gives in('[Error
            // no MFG Order Selected]').
            String l_strParenthesingValuesMFGorder = "in(";
            String[] l_astrMFGorders = m_SqlListMfr.GetColumn("MFG Order");
            l_strParenthesingValuesMFGorder += (l_astrMFGorders == null) ? "'[Error no MFG Order Selected]'" : "";
            for (int i = 0; l_astrMFGorders != null && i < l_astrMFGorders.Length; i++)
            {
                l_strParenthesingValuesMFGorder += "'" + l_astrMFGorders[i] + "'";
                if (i != l_astrMFGorders.Length - 1)
                {
                    l_strParenthesingValuesMFGorder += ",";
                }
            }
            // Only the exact text ='$AllMFGOrder' is replaced.
            return x_strRequest.Replace("='$AllMFGOrder'", l_strParenthesingValuesMFGorder + ")");
        }

        private String SetConditionAllDN(String x_strRequest, String x_strCondition = "")
        {

            String l_strParenthesingValuesDN = "in(";
            // With no MFG order selected, the list is empty. x_strCondition is passed to
            // GetDNFromMfgOrder, which ManageSpecialChar uses to keep sent DNs only.
            String[] l_astrDNs = (SelectedMFGOrder == null) ? new string[0] : m_RequestSimplifier.GetDNFromMfgOrder(this.SelectedMFGOrder, x_strCondition);
            // For DNs 12 and 15 the list becomes in('12','15'). An empty list gives in('[Error no
            // DN Selected]').
            l_strParenthesingValuesDN += (l_astrDNs.Length == 0) ? "'[Error no DN Selected]'" : "";
            for (int i = 0; i < l_astrDNs.Length; i++)
            {
                l_strParenthesingValuesDN += "'" + l_astrDNs[i] + "'";
                if (i != l_astrDNs.Length - 1)
                {
                    l_strParenthesingValuesDN += ",";
                }
            }
            // Both placeholder forms get the same list, so the caller chooses the DN set through
            // x_strCondition.
            x_strRequest = x_strRequest.Replace("='$AllDNSent'", l_strParenthesingValuesDN + ")");
            x_strRequest = x_strRequest.Replace("='$AllDN'", l_strParenthesingValuesDN + ")");

            return x_strRequest;
        }

        private DataTable DataTableSent(String x_condition = "")
        {
            DataTable l_DataTable;
            // Same pattern as the in-prep and supplied helpers: optional criteria after WHERE,
            // placeholder rewriting, then Int64 conversion so the result can merge into the "All"
            // table.
            string l_strReq = Tools.MySQLRequestCreator.SelectInMultitable(m_ParamsListSentOnly.SqlList);
            if (x_condition != "") l_strReq = l_strReq.Replace("WHERE", "WHERE " + x_condition + " AND ").TrimEnd(new char[] { 'D', 'N', 'A' });
            l_strReq = ManageSpecialChar(l_strReq);

            l_DataTable = m_ConnectedDataBase.SendRequest(l_strReq);

            return Tools.ManageDataTable.ConvertToInt64(l_DataTable);
        }

        private DataTable DataTableInPrep(String x_condition)
        {
            DataTable l_DataTable;
            String l_strReq = Tools.MySQLRequestCreator.SelectInMultitable(m_ParamsListInPrep.SqlList);
            if (x_condition != "") l_strReq = l_strReq.Replace("WHERE", "WHERE " + x_condition + " AND ").TrimEnd(new char[] { 'D', 'N', 'A' });
            l_strReq = ManageSpecialChar(l_strReq);

            l_DataTable = m_ConnectedDataBase.SendRequest(l_strReq);

            return Tools.ManageDataTable.ConvertToInt64(l_DataTable);
        }

        private DataTable DataTableSupplied(String x_condition)
        {
            DataTable l_DataTable;
            String l_strReq = Tools.MySQLRequestCreator.SelectInMultitable(m_ParamsListSuppliedByMfr.SqlList);
            if (x_condition != "") l_strReq = l_strReq.Replace("WHERE", "WHERE " + x_condition + " AND ").TrimEnd(new char[] { 'D', 'N', 'A' });
            l_strReq = ManageSpecialChar(l_strReq);

            l_DataTable = m_ConnectedDataBase.SendRequest(l_strReq);

            return Tools.ManageDataTable.ConvertToInt64(l_DataTable);
        }

        public void ExportCurrentTable([System.Runtime.CompilerServices.CallerLineNumber] int x_lineNumber = 0)
        {
            Tools.ExportExcel l_ExportParams = null;
            // Works on a copy, so renamed or removed columns don't alter the displayed table.
            System.Data.DataTable l_DataTableToExport = m_SqlListDelivery.CurrentDataTable.Copy();
            // Builds the placeholder values from the current selection. ChangeExcelParam fills the
            // chosen template with them.
            Dictionary<String, String> l_Dictionnary = InitDictionnaryWildChar();
            String l_strFileName = "Error";

            switch (m_CBQtyFilter.Text)
            {
                case "Stock only":
                    // Adds an index column and an empty "Left Qty" column at position 7. The
                    // display-only remaining-stock column is then dropped.
                    Tools.ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    Tools.ManageDataTable.AddEmptyColumn(l_DataTableToExport, "Left Qty", 7);
                    l_ExportParams = Tools.Utils.ChangeExcelParam(m_ExcelParamsStockOnly, l_Dictionnary);
                    l_strFileName = PCBASelected + "_Stock_ODR" + SelectedMFGOrder;
                    
                    Tools.ManageDataTable.SafeActionColumn(l_DataTableToExport, "Remaining Stock Qty", () => { l_DataTableToExport.Columns.Remove("Remaining Stock Qty"); });

                    break;
                case "Sent only (ALL DNs)":
                    Tools.ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    // The shared "In prep/Sent Qty" column is renamed to match what the mode
                    // shows.
                    l_DataTableToExport.Columns["In prep/Sent Qty"].ColumnName = "Sent Qty";
                    l_ExportParams = Tools.Utils.ChangeExcelParam(m_ExcelParamsSentOnly, l_Dictionnary);
                    l_strFileName = PCBASelected + "_Stock_Sent_ODR" + SelectedMFGOrder;
                    break;
                case "Sent only":
                    Tools.ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    l_DataTableToExport.Columns["In prep/Sent Qty"].ColumnName = "Sent Qty";
                    l_ExportParams = Tools.Utils.ChangeExcelParam(m_ExcelParamsSentOnly, l_Dictionnary);

                    // Single-DN exports overwrite cell [5,2] of the title, so the template's
                    // TitleText needs at least six rows and three columns.
                    l_ExportParams.TitleText[5, 2] = "Prepared PN for the DN N°" + SelectedDN + " only (" + SelectedDNRemark + ")";
                    l_strFileName = PCBASelected + "_Stock_Sent_DN" + SelectedDN;
                    
                    break;
                case "In prep. only (ALL DNs)":
                    Tools.ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    l_DataTableToExport.Columns["In prep/Sent Qty"].ColumnName = "In prep. Qty";
                    l_ExportParams = Tools.Utils.ChangeExcelParam(m_ExcelParamsInPrep, l_Dictionnary);
                    l_strFileName = PCBASelected + "_Stock_Prep_ODR" + SelectedMFGOrder;
                    
                    break;
                case "In prep. only":
                    Tools.ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    l_DataTableToExport.Columns["In prep/Sent Qty"].ColumnName = "In prep. Qty";
                    l_ExportParams = Tools.Utils.ChangeExcelParam(m_ExcelParamsInPrep, l_Dictionnary);

                    l_ExportParams.TitleText[5, 2] = "Prepared PN for the DN N°" + SelectedDN + " only (" + SelectedDNRemark + ")";
                    l_strFileName = PCBASelected + "_Stock_Prep_DN" + SelectedDN;
                    break;
                case "Supplied by MFR":
                    Tools.ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    l_DataTableToExport.Columns["In prep/Sent Qty"].ColumnName = "MFR supplied Qty";
                    l_ExportParams = Tools.Utils.ChangeExcelParam(m_ExcelParamsSuppliedByMfr, l_Dictionnary);
                    l_strFileName = PCBASelected + "_Stock_Supplied_MFR_ODR" + SelectedMFGOrder;

                    break;
                case "Synthesis":
                    l_ExportParams = Tools.Utils.ChangeExcelParam(m_ExcelParamsSynthesis, l_Dictionnary);
                    l_strFileName = PCBASelected + "_Stock_Synth_ODR" + SelectedMFGOrder;

                    // The internal N° column is removed from the synthesis-family exports.
                    Tools.ManageDataTable.SafeActionColumn(l_DataTableToExport, "N°", () => { l_DataTableToExport.Columns.Remove("N°"); });

                    break;
                case "Remaining":
                    l_ExportParams = Tools.Utils.ChangeExcelParam(m_ExcelParamsRemaining, l_Dictionnary);
                    l_strFileName = PCBASelected + "_Stock_Remain_ODR" + SelectedMFGOrder;

                    Tools.ManageDataTable.SafeActionColumn(l_DataTableToExport, "N°", () => { l_DataTableToExport.Columns.Remove("N°"); });
                    
                    break;
                case "To return":
                    l_DataTableToExport.Columns["In prep/Sent Qty"].ColumnName = "In Sent Qty";
                    l_ExportParams = Tools.Utils.ChangeExcelParam(m_ExcelParamsToReturn, l_Dictionnary);
                    l_strFileName = PCBASelected + "_Stock_Return_ODR" + SelectedMFGOrder;
                    Tools.ManageDataTable.SafeActionColumn(l_DataTableToExport, "N°", () => { l_DataTableToExport.Columns.Remove("N°"); });
                    break;
                case "All":
                    Tools.ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    // "All" places its empty "Left Qty" column at position 8 instead of 7.
                    Tools.ManageDataTable.AddEmptyColumn(l_DataTableToExport, "Left Qty", 8);
                    l_ExportParams = Tools.Utils.ChangeExcelParam(m_ExcelParamsAll, l_Dictionnary);
                    l_strFileName = PCBASelected + "_Stock_All_ODR" + SelectedMFGOrder;
                    break;
                case "Returned":
                    Tools.ManageDataTable.AddColumnIndex(l_DataTableToExport);
                    l_ExportParams = Tools.Utils.ChangeExcelParam(m_ExcelParamsReturned, l_Dictionnary);
                    l_strFileName = PCBASelected + "_Stock_Returned_ODR" + SelectedMFGOrder;
                    break;
                default:
                    MessageBox.Show(string.Format("Error Qty List (ManufacturingOrder.cs at line {0}).\nCan't export the list", x_lineNumber),
                                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }

            // Stays null only after the default error branch, so nothing is exported then.
            if(l_ExportParams != null)
            {
                // Checks the displayed table's row count, which matches the copy. The export is
                // sorted by Part Number and written under the PCBA path plus "\Stock\", after
                // trailing backslashes are trimmed.
                if (m_SqlListDelivery.CurrentDataTable.Rows.Count > 0)
                {
                    Tools.ManageStock.ExportTable(
                    l_DataTableToExport.Select(null, "Part Number").Any() ? l_DataTableToExport.Select(null, "Part Number").CopyToDataTable()
                                                                           : l_DataTableToExport.Clone(),
                    l_ExportParams, m_RequestSimplifier.PathPCBA(PCBASelected).TrimEnd(new char[] { '\\' }) + "\\Stock\\", true, l_strFileName, true);
                }
                else
                {
                    MessageBox.Show("Nothing to export...", "Export list empty", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void InitDictionnaryEnableButton()
        {
            // The Check Prepared and Check PT buttons are mutually exclusive through IsDNToPT.
            // Delete Prepared is possible only in All and the In prep modes while the DN is
            // unsent. Return is possible only for a sent DN in the Sent and To return modes. MFR
            // supply can be set in Remaining or Synthesis, or reset in "Supplied by MFR".
            m_DictionnaryEnBtn = new Dictionary<string, Action>();

            m_DictionnaryEnBtn.Add("All", new Action(() =>
            {
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, IsDNNotSentAndSelected);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, IsDNNotSentAndSelected && !IsDNToPT);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPTPN, IsDNNotSentAndSelected && IsDNToPT);

                // In "All" the MFR supply and return buttons stay disabled whatever the DN state.
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false);

            }));
            m_DictionnaryEnBtn.Add("Stock only", new Action(() =>
            {
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, IsDNNotSentAndSelected && !IsDNToPT);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPTPN, IsDNNotSentAndSelected && IsDNToPT);

                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false);
            }));
            m_DictionnaryEnBtn.Add("Sent only (ALL DNs)", new Action(() =>
            {
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPTPN, false);

                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, IsDNSent);
            }));
            m_DictionnaryEnBtn.Add("Sent only", new Action(() =>
            {
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPTPN, false);

                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, IsDNSent);
            }));
            m_DictionnaryEnBtn.Add("In prep. only", new Action(() =>
            {
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, IsDNNotSentAndSelected);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, IsDNNotSentAndSelected && !IsDNToPT);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPTPN, IsDNNotSentAndSelected && IsDNToPT);

                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false);
            }));
            m_DictionnaryEnBtn.Add("In prep. only (ALL DNs)", new Action(() =>
            {
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, IsDNNotSentAndSelected);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, IsDNNotSentAndSelected && !IsDNToPT);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPTPN, IsDNNotSentAndSelected && IsDNToPT);

                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false);
            }));
            m_DictionnaryEnBtn.Add("Supplied by MFR", new Action(() =>
            {
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPTPN, false);

                // Reset is allowed without a DN-state check.
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, true);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false);
            }));
            m_DictionnaryEnBtn.Add("Remaining", new Action(() =>
            {
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, IsDNNotSentAndSelected && !IsDNToPT);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPTPN, IsDNNotSentAndSelected && IsDNToPT);

                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, IsDNNotSentAndSelected);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false);
            }));
            m_DictionnaryEnBtn.Add("Synthesis", new Action(() =>
            {
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, IsDNNotSentAndSelected && !IsDNToPT);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPTPN, IsDNNotSentAndSelected && IsDNToPT);

                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, IsDNNotSentAndSelected);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false);
            }));
            m_DictionnaryEnBtn.Add("To return", new Action(() =>
            {
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPTPN, false);

                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, IsDNSent);
            }));
            m_DictionnaryEnBtn.Add("Returned", new Action(() =>
            {
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonDeletePreparedPN, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPreparedPN, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonCheckPTPN, false);

                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonSetResetMFRSupply, false);
                m_BtnAreaBottom.EnableButton(m_ActMfrOrder.IndexButtonReturnPN, false);
            }));
        }

        private void UpdateEnableButton()
        {
            // An unknown mode text changes no button.
            if (m_DictionnaryEnBtn.ContainsKey(m_CBQtyFilter.Text))
                m_DictionnaryEnBtn[m_CBQtyFilter.Text].Invoke();
        }

        private Dictionary<String, String> InitDictionnaryWildChar()
        {
            Dictionary<String, String> l_DictionnaryWildChar = new Dictionary<string, string>();
            // Dictionary.Add throws on a duplicate key, and every key here is distinct. $PCBDesc
            // and $Remark each cost one database lookup.
            l_DictionnaryWildChar.Add("$MFGName", m_SqlListMfr.GetData("MFG Name"));
            l_DictionnaryWildChar.Add("$AssemblyType", m_SqlListMfr.GetData("Type"));
            l_DictionnaryWildChar.Add("$PCBQuantity", m_SqlListMfr.GetData("Boards Qty"));
            l_DictionnaryWildChar.Add("$MFGOrder", this.SelectedMFGOrder);
            l_DictionnaryWildChar.Add("$PCBDesc", m_RequestSimplifier.DataPCBA(this.PCBASelected, "Description"));
            l_DictionnaryWildChar.Add("$CurrentPCB", this.PCBASelected);
            l_DictionnaryWildChar.Add("$DNN°", this.SelectedDN);
            l_DictionnaryWildChar.Add("$Remark", this.SelectedDNRemark);
            // The filter summary built by UpdateFilter, so exports state which filters produced
            // them.
            l_DictionnaryWildChar.Add("$UserFilter", this.m_userFilter);
            l_DictionnaryWildChar.Add("$Date", Tools.Global.CurrentDate);


            return l_DictionnaryWildChar;
        }

        public void FastSearchPN()
        {
            // Toggles between taking the selected part number as Part Number criteria and clearing
            // the criteria, then relabels the bottom button. UpdateFilter then reloads the list.
            switch (m_TSearchMode)
            {
                case SearchMode.SearchPN:
                    m_TBCriteria.Text = m_SqlListDelivery.GetData("Part Number");
                    m_CBCriteria.Text = "Part Number";
                    m_BtnAreaBottom.ChangeText(m_ActMfrOrder.IndexButtonGetPNClearFilter, "Clear filter (S+DClic)");
                    m_TSearchMode = SearchMode.ClearFilter;
                    break;
                case SearchMode.ClearFilter:
                    m_TBCriteria.Text = "";
                    m_BtnAreaBottom.ChangeText(m_ActMfrOrder.IndexButtonGetPNClearFilter, "get PN (S+DClic)");
                    m_TSearchMode = SearchMode.SearchPN;
                    break;
            }

            UpdateFilter();
        }

        #region Printing

        public void ViewInPrepPotReturnSynthesis()
        {
            // Opens a record viewer over all PCBAs with two check boxes: In Prep. switches between
            // potential return and in-preparation lines, and Condensed View switches between
            // per-line and per-PCBA counts. The handlers mutate these shared arrays in place, so
            // each one resets Tables, GroupBys and the delivered column before choosing its view.
            string l_strTitle;
            Tools.SqlListParameters l_SqlParams = new Tools.SqlListParameters();
            // Column 1 of the BOMorder table toggles between the summed form, with a default of 0,
            // and the plain delivered quantity.
            string l_potReturnDeliveredQty = "(SUM)Delivered Qty(DEFAULT)0";
            string l_inPrepDeliveredQty = "Delivered Qty";
            l_SqlParams.SqlList = new Tools.ParamsSqlList();

            // Pot. Return Qty = Delivered Qty - Unitary Qty x Boards Qty. For example, unitary 2
            // on 50 boards requests 100, and 110 delivered gives 10.
            Tools.Table[] l_potReturnNormalViewtables = new Tools.Table[]
            {
                new Tools.Table { TableName = "BOMorder", Columns = new Tools.Column[] { new Tools.Column { Field = "PN", Index = 0, Width = 100 },
                    new Tools.Column { Field = l_potReturnDeliveredQty, Index = 1, Width = 80, Alias = "Delivered Qty" },
                    new Tools.Column { Field = "Unitary Qty", Index = 2, Width = 80 },
                    new Tools.Column { Field = "BOMorder.Unitary Qty(multiply)MFGorder.Boards Qty", Alias = "Requested Qty", Index = 3, Width = 80 },
                    new Tools.Column { Field = "Delivered Qty(minus)BOMorder.Unitary Qty(multiply)MFGorder.Boards Qty", Alias = "Pot. Return Qty", Index = 4, Width = 80 },
                    new Tools.Column { Field = "DN N°", Index = 5, Width = 60 } } },
                new Tools.Table { TableName = "BL", Columns = new Tools.Column[] { new Tools.Column { Field = "MFG Order", Index = 6, Width = 60 },
                    new Tools.Column { Field = "Sent", Index = 7, Width = 40 } } },
                new Tools.Table { TableName = "MFGorder", Columns = new Tools.Column[] { new Tools.Column { Field = "Boards Qty", Index = 8, Width = 60 },
                    new Tools.Column { Field = "PCBA", Index = 9, Width = 100 } } },
                new Tools.Table { TableName = "PCBAssembly", Columns = new Tools.Column[] { new Tools.Column { Field = "Designer", Index = 10, Width = 100 },
                    new Tools.Column { Field = "Description", Index = 11, Width = 180 } } }
            };

            // Condensed view: the count of BOMorder lines per group instead of per-line columns.
            Tools.Table[] l_condensedViewtables = new Tools.Table[]
            {
                new Tools.Table { TableName = "BOMorder", Columns = new Tools.Column[] { new Tools.Column { Field = "(COUNT)N°", Index = 6, Width = 50, Alias = "PN(s) NB" } } },
                new Tools.Table { TableName = "BL", Columns = new Tools.Column[] { new Tools.Column { Field = "MFG Order", Index = 0, Width = 80 },
                    new Tools.Column { Field = "Sent", Index = 1, Width = 50 } } },
                new Tools.Table { TableName = "MFGorder", Columns = new Tools.Column[] { new Tools.Column { Field = "Boards Qty", Index = 2, Width = 80 },
                    new Tools.Column { Field = "PCBA", Index = 3, Width = 100 } } },
                new Tools.Table { TableName = "PCBAssembly", Columns = new Tools.Column[] { new Tools.Column { Field = "Designer", Index = 4, Width = 100 },
                    new Tools.Column { Field = "Description", Index = 5, Width = 180 } } }
            };

            // Chain of joins: BOMorder lines to DN, DN to MFG order, MFG order to PCBA record.
            l_SqlParams.SqlList.Associations = new Tools.Association[]
            {
                new Tools.Association { TableName1 = "BOMorder", Field1 = "DN N°", TableName2 = "BL", Field2 = "DN N°" },
                new Tools.Association { TableName1 = "BL", Field1 = "MFG Order", TableName2 = "MFGorder", Field2 = "MFG Order" },
                new Tools.Association { TableName1 = "MFGorder", Field1 = "PCBA", TableName2 = "PCBAssembly", Field2 = "PCB" }
            };

            // Condensed in-prep view groups per PCBA and MFG order.
            Tools.TableField[] l_inPrepCondensedGroupBy = new Tools.TableField[]
            {
                new Tools.TableField { TableName = "MFGorder", Field = "PCBA" },
                new Tools.TableField { TableName = "BL", Field = "MFG Order" }
            };

            // Potential-return lines are summed per DN and part number before the HAVING test.
            Tools.TableField[] l_potReturnGroupBy = new Tools.TableField[]
            {
                new Tools.TableField { TableName = "BOMorder", Field = "DN N°" },
                new Tools.TableField { TableName = "BOMorder", Field = "PN" },
            };

            l_SqlParams.SqlList.OrderBys = new Tools.OrderBy[]
            {
                new Tools.OrderBy { TableName = "PCBAssembly", Field = "Designer", Desc = false },
                new Tools.OrderBy { TableName = "MFGorder", Field = "PCBA", Desc = false }
            };

            // Potential return: sent DNs only, excluding MFR-supplied and returned lines.
            Tools.Condition[] l_potRetConditions = new Tools.Condition[]
            {
                new Tools.Condition { Table = "BOMorder", Restriction = "SuppliedMFR=0" },
                new Tools.Condition { Table = "BOMorder", Restriction = "Returned=0"},
                new Tools.Condition { Table = "BL", Restriction = "Sent=1" }
            };

            // In preparation: the same exclusions, but unsent DNs.
            Tools.Condition[] l_inPrepConditions = new Tools.Condition[]
            {
                 new Tools.Condition { Table = "BOMorder", Restriction = "SuppliedMFR=0" },
                 new Tools.Condition { Table = "BOMorder", Restriction = "Returned=0"},
                 new Tools.Condition { Table = "BL", Restriction = "Sent=0" }
            };

            // Applied after grouping, on the summed delivered quantity minus the required
            // quantity. It is removed for the in-prep view.
            Tools.Condition[] l_potReturnHavings = new Tools.Condition[]
            {
                new Tools.Condition { Table = "", Restriction = "SUM(IFNULL(`BOMorder`.`Delivered Qty`,0))-`BOMorder`.`Unitary Qty`(multiply)`MFGorder`.`Boards Qty`=>0" }
            };

            // Condensed potential return wraps the grouped query and counts its rows per PCBA. The
            // two strings surround that inner query.
            string[] l_potReturnCondensedSurroundingFilterCondition = {
                "SELECT COUNT(*) AS `PN(s) NB`, AA.`MFG Order`, AA.`Sent`, AA.`Boards Qty`, AA.`PCBA`, AA.`Designer`, AA.`Description` FROM(",
                ") AA GROUP BY AA.`PCBA` ORDER BY AA.`Designer` ASC , AA.`PCBA` ASC"
            };

            // The viewer opens on the per-line potential return view.
            l_SqlParams.SqlList.Tables = l_potReturnNormalViewtables;
            l_SqlParams.SqlList.Conditions = l_potRetConditions;
            l_SqlParams.SqlList.Havings = l_potReturnHavings;
            l_SqlParams.SqlList.GroupBys = l_potReturnGroupBy;

            l_strTitle = "Potential Return";

            l_SqlParams.SmartSqlList = new Tools.ParamsSmartSqlList();
            l_SqlParams.SmartSqlList.HeaderHeight = 20;
            l_SqlParams.SmartSqlList.SpaceBetweenLabel = 0;
            l_SqlParams.SmartSqlList.TextToDisplay = "Record(s)";


            List<Tools.ParamsTextBox> l_ListTxtBx = new List<Tools.ParamsTextBox>();
            l_ListTxtBx.Add(new Tools.ParamsTextBox() { TableName = "BOMorder", Field = "PN", Description = "", Type = Tools.ParamsTextBox.InputType.Text, Enabled = new bool[] { true } });
            l_ListTxtBx.Add(new Tools.ParamsTextBox() { TableName = "BOMorder", Field = "DN N°", Description = "", Type = Tools.ParamsTextBox.InputType.Text, Enabled = new bool[] { true } });
            l_ListTxtBx.Add(new Tools.ParamsTextBox() { TableName = "BL", Field = "MFG Order", Description = "", Type = Tools.ParamsTextBox.InputType.Text, Enabled = new bool[] { true } });
            l_ListTxtBx.Add(new Tools.ParamsTextBox() { TableName = "MFGorder", Field = "PCBA", Description = "", Type = Tools.ParamsTextBox.InputType.Text, Enabled = new bool[] { true } });
            l_ListTxtBx.Add(new Tools.ParamsTextBox() { TableName = "PCBAssembly", Field = "Designer", Description = "", Type = Tools.ParamsTextBox.InputType.Text, Enabled = new bool[] { true } });
            Tools.ParamsFilter l_pFilter = new Tools.ParamsFilter()
            {
                NbTextBox = l_ListTxtBx.Count,
                NbColumn = 5,
                HorizontalPaddingLeft = 0,
                HorizontalSpace = 5,
                VerticalSpace = 0,
                WidthColumn = new int[] { 290, 290, 290, 290, 290 }
            };

            GUI.RecordViewer l_rv = new GUI.RecordViewer(m_ConnectedDataBase, l_SqlParams, l_strTitle, l_pFilter, l_ListTxtBx.ToArray());
            // Pre-fills the Designer filter with the logged-in user's name.
            l_rv.SetFilterValue("PCBAssembly", "Designer", Tools.Global.UserAccess.Username);
            CheckBox l_chk1 = l_rv.GetCheckBox1;
            CheckBox l_chk2 = l_rv.GetCheckBox2;

            l_chk1.Visible = true;
            l_chk1.Text = "Condensed View";
            l_chk1.CheckedChanged += (object _, EventArgs __) =>
            {
                // Starts from the normal tables without grouping or wrapper, then applies the view
                // matching both boxes.
                Tools.ParamsSqlList l_ParamsSqlList = l_rv.SqlListParam;
                l_ParamsSqlList.GroupBys = null;
                l_ParamsSqlList.Tables = null;
                l_rv.SurroundingFilterCondition = null;
                l_ParamsSqlList.Tables = l_potReturnNormalViewtables;

                if (l_chk1.Checked)
                {
                    // l_chk1               condensed View
                    // l_chk2 = false       in preparation
                    // l_chk2 = true        pot. return
                    if (l_chk2.Checked)
                    {
                        l_ParamsSqlList.Tables = l_condensedViewtables;
                        l_ParamsSqlList.GroupBys = l_inPrepCondensedGroupBy;
                    }
                    else
                    {
                        // Condensed potential return restores the summed column, grouping and
                        // outer wrapper. The part-number and DN filters are cleared because the
                        // condensed view has no such columns.
                        l_ParamsSqlList.Tables[0].Columns[1].Field = l_potReturnDeliveredQty;
                        l_ParamsSqlList.GroupBys = l_potReturnGroupBy;
                        l_rv.SurroundingFilterCondition = l_potReturnCondensedSurroundingFilterCondition;
                    }
                    l_rv.SetFilterValue("BOMorder", "PN", "");
                    l_rv.SetFilterValue("BOMorder", "DN N°", "");
                }
                else
                {
                    if (!l_chk2.Checked)
                    {
                        // Back to per-line views: the summed column and grouping for potential
                        // return, or the plain column for in-prep.
                        l_ParamsSqlList.Tables[0].Columns[1].Field = l_potReturnDeliveredQty;
                        l_ParamsSqlList.GroupBys = l_potReturnGroupBy;
                    }
                    else
                        l_ParamsSqlList.Tables[0].Columns[1].Field = l_inPrepDeliveredQty;
                }

                l_rv.RefreshData();
            };

            l_chk2.Visible = true;
            l_chk2.Text = "In Prep.";
            l_chk2.CheckedChanged += (object _, EventArgs __) =>
            {
                Tools.ParamsSqlList l_ParamsSqlList = l_rv.SqlListParam;
                l_rv.SurroundingFilterCondition = null;
                // Conditions, HAVING and title switch with this box, and the grouping follows
                // Condensed View.
                l_ParamsSqlList.Tables = l_potReturnNormalViewtables;

                if (l_chk2.Checked)
                {
                    // l_chk2               in preparation
                    // l_chk1 = false       normal View
                    // l_chk1 = true        condensed View
                    l_ParamsSqlList.GroupBys = null;
                    if (l_chk1.Checked)
                    {
                        l_ParamsSqlList.Tables = l_condensedViewtables;
                        l_ParamsSqlList.GroupBys = l_inPrepCondensedGroupBy;
                    }
                    else
                        l_ParamsSqlList.Tables[0].Columns[1].Field = l_inPrepDeliveredQty;

                    l_ParamsSqlList.Conditions = l_inPrepConditions;
                    l_ParamsSqlList.Havings = null;
                    l_rv.SetTitle = "In Preparation";
                }
                else
                {
                    // l_chk2               pot. return
                    // l_chk1 = false       normal View
                    // l_chk1 = true        condensed View
                    l_ParamsSqlList.Tables[0].Columns[1].Field = l_potReturnDeliveredQty;
                    // Restores the potential-return conditions, grouping and HAVING, and adds the
                    // wrapper when the condensed view is on.
                    l_ParamsSqlList.Conditions = l_potRetConditions;
                    l_ParamsSqlList.GroupBys = l_potReturnGroupBy;
                    l_ParamsSqlList.Havings = l_potReturnHavings;

                    if (l_chk1.Checked) l_rv.SurroundingFilterCondition = l_potReturnCondensedSurroundingFilterCondition;

                    l_rv.SetTitle = "Potential Return";
                }
                l_rv.RefreshData();
            };
            // Reads both check boxes when printing, so the report matches the view on screen.
            l_rv.SetPrintAction = () => PrintInPrepPotReturnStock(l_rv.GetSqlDataTableCopy, l_rv.GetFilter, l_rv.GetCheckBox2.Checked, l_rv.GetCheckBox1.Checked);
            l_rv.Show();
        }

        private void PrintInPrepPotReturnStock(System.Data.DataTable x_DataTableToExport, string x_userFilter, bool x_inPrep, bool x_condensedView)
        {
            // Builds export settings from scratch instead of from a template: PDF header by view,
            // user filter in the title, and widths for the condensed or normal layout.
            Tools.ExportExcel l_ExportParams = new ExportExcel();

            l_ExportParams.LeftHeaderPDF = x_inPrep ? "All parts In Preparation Report" : "All Potential Return parts Report";
            l_ExportParams.RightHeaderPDF = "";
            l_ExportParams.LeftFooterPDF = "Example Laboratory - 1, Example Street - 0000 Example City";
            l_ExportParams.RightFooterPDF = "&P&N";

            l_ExportParams.StyleHeader = new ExcelStyle() { Bold = true, TextColor = Color.White, UnderlineTextColor = Color.DarkGreen };

            l_ExportParams.StyleHeaderTable = new Tools.ExcelStyle() { Bold = false, UnderlineTextColor = Color.Transparent };
            l_ExportParams.TitleText = new string[,] { { "User filter :", x_userFilter }, { "", "" } };
            if (x_condensedView)
            {
                l_ExportParams.WidthColumn = new float[] { 10, 10, 5, 10, 18, 12, 60 };

            }
            else
                l_ExportParams.WidthColumn = new float[] { 25, 10, 10, 10, 10, 5, 10, 18, 12, 60 };

            // The file name is "AllInPrep" or "AllPotentialReturn" plus the current date.
            string l_strFileName = x_inPrep ? "AllInPrep" : "AllPotentialReturn";
            l_strFileName += "_" + Tools.Global.CurrentDate;

            // Written to a Reports folder under the working directory, which is created if it is
            // missing.
            string l_strPath = System.IO.Directory.GetCurrentDirectory() + "\\Reports";
            if (!System.IO.Directory.Exists(l_strPath))
                System.IO.Directory.CreateDirectory(l_strPath);
            l_strFileName = l_strPath + "\\" + l_strFileName;

            if (l_ExportParams != null)
            {
                if (x_DataTableToExport.Rows.Count > 0)
                {
                    // The confirmation appears only when ExportTable returns true.
                    if (Tools.ManageStock.ExportTable(x_DataTableToExport.Select(null, null).Any() ? x_DataTableToExport.Select(null, null).CopyToDataTable()
                                                                                                    : x_DataTableToExport.Clone(),
                                                                l_ExportParams, l_strPath,
                                                                true, l_strFileName, true))
                        System.Windows.Forms.MessageBox.Show("Report exported to '" + l_strPath + "'", "Report Export");
                }
                else
                {
                    MessageBox.Show("Nothing to export...", "Export list empty", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        public void PreparePTStock()
        {
            // Lists the BOMorderPT lines of the selected DN with their source stock place and the
            // PT place they go to.
            string l_strTitle;
            Tools.SqlListParameters l_SqlParams = new Tools.SqlListParameters();
            l_SqlParams.SqlList = new Tools.ParamsSqlList();

            // Remain. Qty after prod. = Delivered Qty - Boards Qty x Unitary Qty. For example, 30
            // delivered for 10 boards at 2 each leaves 10.
            l_SqlParams.SqlList.Tables = new Tools.Table[]
            {
                new Tools.Table { TableName = "BOMorderPT", Columns = new Tools.Column[] { new Tools.Column { Field = "PN", Index = 0, Width = 100 },
                    new Tools.Column { Field = "Delivered Qty", Index = 2, Width = 80 },
                    new Tools.Column { Field = "MFGorder.Boards Qty(multiply)BOMorderPT.Unitary Qty", Alias = "Required Qty", Index = 3, Width = 80 },
                    new Tools.Column { Field = "BOMorderPT.Delivered Qty(minus)MFGorder.Boards Qty(multiply)BOMorderPT.Unitary Qty", Alias = "Remain. Qty after prod.", Index = 4, Width = 100 }
                    } },
                 new Tools.Table { TableName = "BL", Columns = new Tools.Column[] { new Tools.Column { Field = "DN N°", Index = 7, Width = -1} } },
                 new Tools.Table { TableName = "MFGorder", Columns = new Tools.Column[] { new Tools.Column { Field = "Boards Qty", Index = 8, Width = -1 } } },
                 new Tools.Table { TableName = "PartNumber", Columns = new Tools.Column[] { new Tools.Column { Field = "Short Description", Index = 1, Width = 300 } } },
                 new Tools.Table { TableName = "STD", Columns = new Tools.Column[] {  new Tools.Column { Field = "(CONCAT)STD.Cabinet/Shelf(DEFAULT)'', \\ ,STD.Drawer(DEFAULT)'', \\ ,STD.Box(DEFAULT)'', \\ ,BOMorderPT.Remark(DEFAULT)''", Index = 5, Width = 210, Alias = "From Stock" } } },
                 new Tools.Table { TableName = "PT", Columns = new Tools.Column[] {  new Tools.Column { Field = "(CONCAT)PT.Cabinet/Shelf(DEFAULT)'', \\ ,PT.Drawer(DEFAULT)'', \\ ,PT.Box(DEFAULT)''", Index = 6, Width = 150, Alias = "To PT Stock" } } },

            };

            // Both stock joins carry the "Stock" alias. STD is reached through Stock ID and PT
            // through MovedToPTStockID.
            l_SqlParams.SqlList.Associations = new Tools.Association[]
            {
                new Tools.Association { TableName1 = "BOMorderPT", Field1 = "DN N°", TableName2 = "BL", Field2 = "DN N°" },
                new Tools.Association { TableName1 = "BL", Field1 = "MFG Order", TableName2 = "MFGorder", Field2 = "MFG Order" },
                new Tools.Association { TableName1 = "BOMorderPT", Field1 = "PN", TableName2 = "PartNumber", Field2 = "Part Number" },
                new Tools.Association { TableName1 = "BOMorderPT", Field1 = "Stock ID", TableName2 = "STD", Field2 = "ID", Alias = "Stock" },
                new Tools.Association { TableName1 = "BOMorderPT", Field1 = "MovedToPTStockID", TableName2 = "PT", Field2 = "ID", Alias = "Stock" }
            };

            l_SqlParams.SqlList.OrderBys = new Tools.OrderBy[]
            {
                new Tools.OrderBy { TableName = "BOMorderPT", Field = "PN", Desc = false }
            };

            // Restricted to the selected DN, which is also shown in the title.
            l_SqlParams.SqlList.Conditions = new Tools.Condition[]
            {
                new Tools.Condition { Table = "BOMorderPT", Restriction = "DN N°=" + SelectedDN }
            };

            l_strTitle = "PT Stock to prepare for DN = " + SelectedDN;

            l_SqlParams.SmartSqlList = new Tools.ParamsSmartSqlList();
            l_SqlParams.SmartSqlList.HeaderHeight = 20;
            l_SqlParams.SmartSqlList.SpaceBetweenLabel = 0;
            l_SqlParams.SmartSqlList.TextToDisplay = "Parts(s)";


            List<Tools.ParamsTextBox> l_ListTxtBx = new List<Tools.ParamsTextBox>();
            l_ListTxtBx.Add(new Tools.ParamsTextBox() { TableName = "BOMorderPT", Field = "PN", Description = "", Type = Tools.ParamsTextBox.InputType.Text, Enabled = new bool[] { true } });
            l_ListTxtBx.Add(new Tools.ParamsTextBox() { TableName = "PartNumber", Field = "Short Description", Description = "", Type = Tools.ParamsTextBox.InputType.Text, Enabled = new bool[] { true } });
            Tools.ParamsFilter l_pFilter = new Tools.ParamsFilter()
            {
                NbTextBox = l_ListTxtBx.Count,
                NbColumn = 2,
                HorizontalPaddingLeft = 0,
                HorizontalSpace = 5,
                VerticalSpace = 0,
                WidthColumn = new int[] { 290, 290 }
            };

            GUI.RecordViewer l_rv = new GUI.RecordViewer(m_ConnectedDataBase, l_SqlParams, l_strTitle, l_pFilter, l_ListTxtBx.ToArray());
            // Passes the viewer's data and filter text at print time.
            l_rv.SetPrintAction = () => PrintPreparePTStock(l_rv.GetSqlDataTableCopy, l_rv.GetFilter);
            l_rv.Show();
        }

        private void PrintPreparePTStock(System.Data.DataTable x_DataTableToExport,string x_userFilter)
        {
            Dictionary<String, String> l_Dictionnary = InitDictionnaryWildChar();
            // Uses the DN template filled with the current selection's placeholder values, then
            // overrides the PDF header and column widths.
            Tools.ExportExcel l_ExportParams = Tools.Utils.ChangeExcelParam(m_ExcelParamsDN, l_Dictionnary);
            l_ExportParams.LeftHeaderPDF = "PT Stock Prepared for DN N°" + SelectedDN + " / ORDER N°" + SelectedMFGOrder;
            l_ExportParams.WidthColumn = new float[] { 25, 60, 10, 10, 11, 35, 20, 00, 00 };

            // Add Filter for PDF and Excel export
            string[,] l_astrTitleText = new string[l_ExportParams.TitleText.GetLength(0) + 2, l_ExportParams.TitleText.GetLength(1)];
            // Copies the template title into an array two rows larger. The extra rows hold the
            // user filter and a blank line.
            for (int l_x = 0; l_x < l_ExportParams.TitleText.GetLength(0); l_x++)
            {
                for (int l_y = 0; l_y < l_ExportParams.TitleText.GetLength(1); l_y++)
                    l_astrTitleText[l_x, l_y] = l_ExportParams.TitleText[l_x, l_y];
            }
            l_astrTitleText[l_ExportParams.TitleText.GetLength(0), 0] = "User filter :";
            // A filter text of exactly "1" is printed as empty.
            l_astrTitleText[l_ExportParams.TitleText.GetLength(0), 1] = x_userFilter == "1" ? "" : x_userFilter;
            l_astrTitleText[l_ExportParams.TitleText.GetLength(0) + 1, 0] = "";
            l_astrTitleText[l_ExportParams.TitleText.GetLength(0) + 1, 1] = "";
            l_ExportParams.TitleText = l_astrTitleText;
            // -------------------------------------------------------
            string l_strFileName = PCBASelected + "_PT_Stock_Prepared_ODR" + SelectedMFGOrder + "_DN" + SelectedDN;

            if (l_ExportParams != null)
            {
                if (x_DataTableToExport.Rows.Count > 0)
                {
                    Tools.ManageStock.ExportTable(x_DataTableToExport.Select(null, "PN").Any() ? x_DataTableToExport.Select(null, "PN").CopyToDataTable()
                                                                                                    : x_DataTableToExport.Clone(),
                                                                l_ExportParams, m_RequestSimplifier.PathPCBA(this.PCBASelected).TrimEnd(new char[] { '\\' }) + "\\Stock\\",
                                                                true, l_strFileName, true);
                }
                else
                {
                    MessageBox.Show("Nothing to export...", "Export list empty", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        #endregion  // Printing 
    }
}
