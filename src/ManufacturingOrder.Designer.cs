namespace EPDB_GalbelorPartDataBase
{
    partial class ManufacturingOrder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Tools.ActionSQlList actionSQlList1 = new Tools.ActionSQlList();
            Tools.ActionSQlList actionSQlList3 = new Tools.ActionSQlList();
            this.m_lbTitleSqlListMfr = new System.Windows.Forms.Label();
            this.m_lbTitlePCBA = new System.Windows.Forms.Label();
            this.m_lbTitle = new System.Windows.Forms.Label();
            this.m_lbQtyFilter = new System.Windows.Forms.Label();
            this.m_CBQtyFilter = new System.Windows.Forms.ComboBox();
            this.m_lbFilter = new System.Windows.Forms.Label();
            this.m_lbCriteria = new System.Windows.Forms.Label();
            this.m_TBCriteria = new System.Windows.Forms.TextBox();
            this.m_CBFilter = new System.Windows.Forms.ComboBox();
            this.m_PanelBtnArea = new System.Windows.Forms.Panel();
            this.m_PanelBtnRight = new System.Windows.Forms.Panel();
            this.m_PanelBottom = new System.Windows.Forms.Panel();
            this.m_SqlListDelivery = new GUI.SmartSqlList();
            this.m_SqlListMfr = new GUI.SqlList();
            this.m_CheckBoxOnOrder = new System.Windows.Forms.CheckBox();
            this.m_CheckBoxReserved = new System.Windows.Forms.CheckBox();
            this.m_lbPCBAforPotReturn = new System.Windows.Forms.Label();
            this.m_txtPCBAforPotReturn = new System.Windows.Forms.TextBox();
            this.m_txtOnOrderCriteria = new System.Windows.Forms.TextBox();
            this.m_txtReservedCriteria = new System.Windows.Forms.TextBox();
            this.m_CheckBoxPaterNoster = new System.Windows.Forms.CheckBox();
            this.m_txtMultiBOMPCBA = new System.Windows.Forms.TextBox();
            this.m_lbMultiBOMPCBA = new System.Windows.Forms.Label();
            this.m_CBCriteria = new System.Windows.Forms.ComboBox();
            this.m_lbCriteriaFilter = new System.Windows.Forms.Label();
            this.m_lbStockLevel = new System.Windows.Forms.Label();
            this.m_txtStockLevel = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // m_lbTitleSqlListMfr
            // 
            this.m_lbTitleSqlListMfr.AutoSize = true;
            this.m_lbTitleSqlListMfr.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbTitleSqlListMfr.Location = new System.Drawing.Point(75, 67);
            this.m_lbTitleSqlListMfr.Name = "m_lbTitleSqlListMfr";
            this.m_lbTitleSqlListMfr.Size = new System.Drawing.Size(302, 17);
            this.m_lbTitleSqlListMfr.TabIndex = 4;
            this.m_lbTitleSqlListMfr.Text = "Manufacturing Orders && Delivery Notes :";
            // 
            // m_lbTitlePCBA
            // 
            this.m_lbTitlePCBA.AutoSize = true;
            this.m_lbTitlePCBA.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbTitlePCBA.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.m_lbTitlePCBA.Location = new System.Drawing.Point(786, 15);
            this.m_lbTitlePCBA.Name = "m_lbTitlePCBA";
            this.m_lbTitlePCBA.Size = new System.Drawing.Size(141, 25);
            this.m_lbTitlePCBA.TabIndex = 1;
            this.m_lbTitlePCBA.Text = "Not initialized";
            // 
            // m_lbTitle
            // 
            this.m_lbTitle.AutoSize = true;
            this.m_lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.3F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lbTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.m_lbTitle.Location = new System.Drawing.Point(195, 8);
            this.m_lbTitle.Name = "m_lbTitle";
            this.m_lbTitle.Size = new System.Drawing.Size(585, 32);
            this.m_lbTitle.TabIndex = 0;
            this.m_lbTitle.Text = "MANUFACTURING ORDER & DN(s) PCBA :";
            // 
            // m_lbQtyFilter
            // 
            this.m_lbQtyFilter.AutoSize = true;
            this.m_lbQtyFilter.Location = new System.Drawing.Point(468, 299);
            this.m_lbQtyFilter.Name = "m_lbQtyFilter";
            this.m_lbQtyFilter.Size = new System.Drawing.Size(54, 13);
            this.m_lbQtyFilter.TabIndex = 12;
            this.m_lbQtyFilter.Text = "Qty filter : ";
            // 
            // m_CBQtyFilter
            // 
            this.m_CBQtyFilter.FormattingEnabled = true;
            this.m_CBQtyFilter.Location = new System.Drawing.Point(522, 295);
            this.m_CBQtyFilter.Name = "m_CBQtyFilter";
            this.m_CBQtyFilter.Size = new System.Drawing.Size(135, 21);
            this.m_CBQtyFilter.TabIndex = 13;
            // 
            // m_lbFilter
            // 
            this.m_lbFilter.AutoSize = true;
            this.m_lbFilter.Location = new System.Drawing.Point(453, 321);
            this.m_lbFilter.Name = "m_lbFilter";
            this.m_lbFilter.Size = new System.Drawing.Size(66, 13);
            this.m_lbFilter.TabIndex = 10;
            this.m_lbFilter.Text = "Stock filter : ";
            // 
            // m_lbCriteria
            // 
            this.m_lbCriteria.AutoSize = true;
            this.m_lbCriteria.Location = new System.Drawing.Point(12, 297);
            this.m_lbCriteria.Name = "m_lbCriteria";
            this.m_lbCriteria.Size = new System.Drawing.Size(45, 13);
            this.m_lbCriteria.TabIndex = 8;
            this.m_lbCriteria.Text = "Criteria :";
            // 
            // m_TBCriteria
            // 
            this.m_TBCriteria.Location = new System.Drawing.Point(63, 296);
            this.m_TBCriteria.Name = "m_TBCriteria";
            this.m_TBCriteria.Size = new System.Drawing.Size(187, 20);
            this.m_TBCriteria.TabIndex = 9;
            // 
            // m_CBFilter
            // 
            this.m_CBFilter.FormattingEnabled = true;
            this.m_CBFilter.ItemHeight = 13;
            this.m_CBFilter.Location = new System.Drawing.Point(522, 319);
            this.m_CBFilter.Name = "m_CBFilter";
            this.m_CBFilter.Size = new System.Drawing.Size(135, 21);
            this.m_CBFilter.TabIndex = 11;
            // 
            // m_PanelBtnArea
            // 
            this.m_PanelBtnArea.Location = new System.Drawing.Point(51, 215);
            this.m_PanelBtnArea.Name = "m_PanelBtnArea";
            this.m_PanelBtnArea.Size = new System.Drawing.Size(267, 46);
            this.m_PanelBtnArea.TabIndex = 6;
            // 
            // m_PanelBtnRight
            // 
            this.m_PanelBtnRight.Location = new System.Drawing.Point(390, 215);
            this.m_PanelBtnRight.Name = "m_PanelBtnRight";
            this.m_PanelBtnRight.Size = new System.Drawing.Size(267, 46);
            this.m_PanelBtnRight.TabIndex = 7;
            // 
            // m_PanelBottom
            // 
            this.m_PanelBottom.Location = new System.Drawing.Point(69, 614);
            this.m_PanelBottom.Name = "m_PanelBottom";
            this.m_PanelBottom.Size = new System.Drawing.Size(603, 95);
            this.m_PanelBottom.TabIndex = 15;
            // 
            // m_SqlListDelivery
            // 
            this.m_SqlListDelivery.ActionOnList = actionSQlList1;
            this.m_SqlListDelivery.ConnectedDataBase = null;
            this.m_SqlListDelivery.Desc = "PNs && locations";
            this.m_SqlListDelivery.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SqlListDelivery.Location = new System.Drawing.Point(69, 368);
            this.m_SqlListDelivery.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_SqlListDelivery.Name = "m_SqlListDelivery";
            this.m_SqlListDelivery.Params = null;
            this.m_SqlListDelivery.RowSelection = true;
            this.m_SqlListDelivery.Size = new System.Drawing.Size(1059, 239);
            this.m_SqlListDelivery.TabIndex = 14;
            // 
            // m_SqlListMfr
            // 
            this.m_SqlListMfr.ActionOnList = actionSQlList3;
            this.m_SqlListMfr.ConnectedDataBase = null;
            this.m_SqlListMfr.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_SqlListMfr.Location = new System.Drawing.Point(78, 87);
            this.m_SqlListMfr.Margin = new System.Windows.Forms.Padding(2, 4, 2, 4);
            this.m_SqlListMfr.Name = "m_SqlListMfr";
            this.m_SqlListMfr.Params = null;
            this.m_SqlListMfr.RowSelection = true;
            this.m_SqlListMfr.Size = new System.Drawing.Size(1144, 102);
            this.m_SqlListMfr.TabIndex = 5;
            // 
            // m_CheckBoxOnOrder
            // 
            this.m_CheckBoxOnOrder.AutoSize = true;
            this.m_CheckBoxOnOrder.Location = new System.Drawing.Point(679, 298);
            this.m_CheckBoxOnOrder.Name = "m_CheckBoxOnOrder";
            this.m_CheckBoxOnOrder.Size = new System.Drawing.Size(69, 17);
            this.m_CheckBoxOnOrder.TabIndex = 17;
            this.m_CheckBoxOnOrder.Text = "On Order";
            this.m_CheckBoxOnOrder.ThreeState = true;
            this.m_CheckBoxOnOrder.UseVisualStyleBackColor = true;
            // 
            // m_CheckBoxReserved
            // 
            this.m_CheckBoxReserved.AutoSize = true;
            this.m_CheckBoxReserved.Location = new System.Drawing.Point(679, 321);
            this.m_CheckBoxReserved.Name = "m_CheckBoxReserved";
            this.m_CheckBoxReserved.Size = new System.Drawing.Size(72, 17);
            this.m_CheckBoxReserved.TabIndex = 20;
            this.m_CheckBoxReserved.Text = "Reserved";
            this.m_CheckBoxReserved.ThreeState = true;
            this.m_CheckBoxReserved.UseVisualStyleBackColor = true;
            // 
            // m_lbPCBAforPotReturn
            // 
            this.m_lbPCBAforPotReturn.AutoSize = true;
            this.m_lbPCBAforPotReturn.Location = new System.Drawing.Point(933, 299);
            this.m_lbPCBAforPotReturn.Name = "m_lbPCBAforPotReturn";
            this.m_lbPCBAforPotReturn.Size = new System.Drawing.Size(113, 13);
            this.m_lbPCBAforPotReturn.TabIndex = 18;
            this.m_lbPCBAforPotReturn.Text = "PCBA for Pot. Return :";
            this.m_lbPCBAforPotReturn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_txtPCBAforPotReturn
            // 
            this.m_txtPCBAforPotReturn.Location = new System.Drawing.Point(1052, 297);
            this.m_txtPCBAforPotReturn.Name = "m_txtPCBAforPotReturn";
            this.m_txtPCBAforPotReturn.Size = new System.Drawing.Size(76, 20);
            this.m_txtPCBAforPotReturn.TabIndex = 19;
            // 
            // m_txtOnOrderCriteria
            // 
            this.m_txtOnOrderCriteria.Location = new System.Drawing.Point(754, 294);
            this.m_txtOnOrderCriteria.Name = "m_txtOnOrderCriteria";
            this.m_txtOnOrderCriteria.Size = new System.Drawing.Size(99, 20);
            this.m_txtOnOrderCriteria.TabIndex = 19;
            // 
            // m_txtReservedCriteria
            // 
            this.m_txtReservedCriteria.Location = new System.Drawing.Point(754, 319);
            this.m_txtReservedCriteria.Name = "m_txtReservedCriteria";
            this.m_txtReservedCriteria.Size = new System.Drawing.Size(99, 20);
            this.m_txtReservedCriteria.TabIndex = 19;
            // 
            // m_CheckBoxPaterNoster
            // 
            this.m_CheckBoxPaterNoster.AutoSize = true;
            this.m_CheckBoxPaterNoster.Checked = true;
            this.m_CheckBoxPaterNoster.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.m_CheckBoxPaterNoster.Location = new System.Drawing.Point(679, 344);
            this.m_CheckBoxPaterNoster.Name = "m_CheckBoxPaterNoster";
            this.m_CheckBoxPaterNoster.Size = new System.Drawing.Size(85, 17);
            this.m_CheckBoxPaterNoster.TabIndex = 20;
            this.m_CheckBoxPaterNoster.Text = "Pater Noster";
            this.m_CheckBoxPaterNoster.ThreeState = true;
            this.m_CheckBoxPaterNoster.UseVisualStyleBackColor = true;
            // 
            // m_txtMultiBOMPCBA
            // 
            this.m_txtMultiBOMPCBA.Location = new System.Drawing.Point(1052, 318);
            this.m_txtMultiBOMPCBA.Name = "m_txtMultiBOMPCBA";
            this.m_txtMultiBOMPCBA.Size = new System.Drawing.Size(76, 20);
            this.m_txtMultiBOMPCBA.TabIndex = 21;
            // 
            // m_lbMultiBOMPCBA
            // 
            this.m_lbMultiBOMPCBA.AutoSize = true;
            this.m_lbMultiBOMPCBA.Location = new System.Drawing.Point(933, 321);
            this.m_lbMultiBOMPCBA.Name = "m_lbMultiBOMPCBA";
            this.m_lbMultiBOMPCBA.Size = new System.Drawing.Size(98, 13);
            this.m_lbMultiBOMPCBA.TabIndex = 18;
            this.m_lbMultiBOMPCBA.Text = "Multi-BOM PCBAs :";
            this.m_lbMultiBOMPCBA.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_CBCriteria
            // 
            this.m_CBCriteria.FormattingEnabled = true;
            this.m_CBCriteria.ItemHeight = 13;
            this.m_CBCriteria.Location = new System.Drawing.Point(305, 296);
            this.m_CBCriteria.Name = "m_CBCriteria";
            this.m_CBCriteria.Size = new System.Drawing.Size(135, 21);
            this.m_CBCriteria.TabIndex = 11;
            // 
            // m_lbCriteriaFilter
            // 
            this.m_lbCriteriaFilter.AutoSize = true;
            this.m_lbCriteriaFilter.Location = new System.Drawing.Point(261, 300);
            this.m_lbCriteriaFilter.Name = "m_lbCriteriaFilter";
            this.m_lbCriteriaFilter.Size = new System.Drawing.Size(38, 13);
            this.m_lbCriteriaFilter.TabIndex = 10;
            this.m_lbCriteriaFilter.Text = "Filter : ";
            // 
            // m_lbStockLevel
            // 
            this.m_lbStockLevel.AutoSize = true;
            this.m_lbStockLevel.Location = new System.Drawing.Point(453, 345);
            this.m_lbStockLevel.Name = "m_lbStockLevel";
            this.m_lbStockLevel.Size = new System.Drawing.Size(69, 13);
            this.m_lbStockLevel.TabIndex = 22;
            this.m_lbStockLevel.Text = "Stock level : ";
            // 
            // m_txtStockLevel
            // 
            this.m_txtStockLevel.Location = new System.Drawing.Point(522, 341);
            this.m_txtStockLevel.Name = "m_txtStockLevel";
            this.m_txtStockLevel.Size = new System.Drawing.Size(56, 20);
            this.m_txtStockLevel.TabIndex = 23;
            // 
            // ManufacturingOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1268, 742);
            this.Controls.Add(this.m_txtStockLevel);
            this.Controls.Add(this.m_lbStockLevel);
            this.Controls.Add(this.m_txtMultiBOMPCBA);
            this.Controls.Add(this.m_CheckBoxPaterNoster);
            this.Controls.Add(this.m_CheckBoxReserved);
            this.Controls.Add(this.m_txtReservedCriteria);
            this.Controls.Add(this.m_txtOnOrderCriteria);
            this.Controls.Add(this.m_txtPCBAforPotReturn);
            this.Controls.Add(this.m_lbMultiBOMPCBA);
            this.Controls.Add(this.m_lbPCBAforPotReturn);
            this.Controls.Add(this.m_CheckBoxOnOrder);
            this.Controls.Add(this.m_PanelBottom);
            this.Controls.Add(this.m_PanelBtnRight);
            this.Controls.Add(this.m_PanelBtnArea);
            this.Controls.Add(this.m_lbCriteriaFilter);
            this.Controls.Add(this.m_lbFilter);
            this.Controls.Add(this.m_lbCriteria);
            this.Controls.Add(this.m_TBCriteria);
            this.Controls.Add(this.m_CBCriteria);
            this.Controls.Add(this.m_CBFilter);
            this.Controls.Add(this.m_lbQtyFilter);
            this.Controls.Add(this.m_CBQtyFilter);
            this.Controls.Add(this.m_SqlListDelivery);
            this.Controls.Add(this.m_lbTitleSqlListMfr);
            this.Controls.Add(this.m_SqlListMfr);
            this.Controls.Add(this.m_lbTitlePCBA);
            this.Controls.Add(this.m_lbTitle);
            this.Name = "ManufacturingOrder";
            this.Text = "ManufacturingOrder";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label m_lbTitleSqlListMfr;
        private System.Windows.Forms.Label m_lbTitlePCBA;
        private System.Windows.Forms.Label m_lbTitle;
        private System.Windows.Forms.Label m_lbQtyFilter;
        public System.Windows.Forms.ComboBox m_CBQtyFilter;
        private System.Windows.Forms.Label m_lbFilter;
        private System.Windows.Forms.Label m_lbCriteria;
        private System.Windows.Forms.TextBox m_TBCriteria;
        private System.Windows.Forms.ComboBox m_CBFilter;
        private System.Windows.Forms.Panel m_PanelBtnArea;
        private System.Windows.Forms.Panel m_PanelBtnRight;
        private System.Windows.Forms.Panel m_PanelBottom;
        public GUI.SmartSqlList m_SqlListDelivery;
        private GUI.SqlList m_SqlListMfr;
        private System.Windows.Forms.CheckBox m_CheckBoxOnOrder;
        private System.Windows.Forms.CheckBox m_CheckBoxReserved;
        private System.Windows.Forms.Label m_lbPCBAforPotReturn;
        private System.Windows.Forms.TextBox m_txtPCBAforPotReturn;
        private System.Windows.Forms.TextBox m_txtOnOrderCriteria;
        private System.Windows.Forms.TextBox m_txtReservedCriteria;
        private System.Windows.Forms.CheckBox m_CheckBoxPaterNoster;
        private System.Windows.Forms.TextBox m_txtMultiBOMPCBA;
        private System.Windows.Forms.Label m_lbMultiBOMPCBA;
        private System.Windows.Forms.ComboBox m_CBCriteria;
        private System.Windows.Forms.Label m_lbCriteriaFilter;
        private System.Windows.Forms.Label m_lbStockLevel;
        private System.Windows.Forms.TextBox m_txtStockLevel;
    }
}
