namespace CydaRio
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.DataGridView panelGrid;
        private System.Windows.Forms.Button btnDiscover;
        private System.Windows.Forms.NumericUpDown numMaxWait;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblRowCount;
        private System.Windows.Forms.ComboBox cbxDiscoveryType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn MacAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn IPAddres;
        private System.Windows.Forms.DataGridViewTextBoxColumn portNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn ProductType;
        private System.Windows.Forms.DataGridViewTextBoxColumn Serial;
        private System.Windows.Forms.DataGridViewTextBoxColumn PanelType;
        private System.Windows.Forms.DataGridViewTextBoxColumn firmwareVer;
        private System.Windows.Forms.DataGridViewTextBoxColumn Boot;
        private System.Windows.Forms.DataGridViewTextBoxColumn Loader;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn Dips;
        private System.Windows.Forms.DataGridViewTextBoxColumn Mode;
        private System.Windows.Forms.DataGridViewTextBoxColumn EncryptMode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Notes;
        private System.Windows.Forms.DataGridViewTextBoxColumn OEMCode;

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
            this.panelGrid = new System.Windows.Forms.DataGridView();
            this.MacAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IPAddres = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.portNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Serial = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PanelType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.firmwareVer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Boot = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Loader = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Dips = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Mode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EncryptMode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Notes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OEMCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDiscover = new System.Windows.Forms.Button();
            this.numMaxWait = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.lblRowCount = new System.Windows.Forms.Label();
            this.cbxDiscoveryType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxWait)).BeginInit();
            this.SuspendLayout();
            // 
            // panelGrid
            // 
            this.panelGrid.AllowUserToAddRows = false;
            this.panelGrid.AllowUserToDeleteRows = false;
            this.panelGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.panelGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.MacAddress,
            this.IPAddres,
            this.portNo,
            this.ProductType,
            this.Serial,
            this.PanelType,
            this.firmwareVer,
            this.Boot,
            this.Loader,
            this.Status,
            this.Dips,
            this.Mode,
            this.EncryptMode,
            this.Notes,
            this.OEMCode});
            this.panelGrid.Location = new System.Drawing.Point(18, 21);
            this.panelGrid.Name = "panelGrid";
            this.panelGrid.Size = new System.Drawing.Size(1152, 616);
            this.panelGrid.TabIndex = 0;
            this.panelGrid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.panelGrid_CellContentClick);
            this.panelGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.panelGrid_CellDoubleClick);
            this.panelGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.panelGrid_ColumnHeaderMouseClick);
            this.panelGrid.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.panelGrid_DataBindingComplete);
            this.panelGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.panelGrid_KeyDown);
            this.panelGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.panelGrid_KeyPress);
            // 
            // MacAddress
            // 
            this.MacAddress.DataPropertyName = "MacAddress";
            this.MacAddress.Frozen = true;
            this.MacAddress.HeaderText = "MAC Address";
            this.MacAddress.Name = "MacAddress";
            this.MacAddress.ReadOnly = true;
            // 
            // IPAddres
            // 
            this.IPAddres.DataPropertyName = "IPAddress";
            this.IPAddres.Frozen = true;
            this.IPAddres.HeaderText = "IP Address";
            this.IPAddres.Name = "IPAddres";
            this.IPAddres.ReadOnly = true;
            // 
            // portNo
            // 
            this.portNo.DataPropertyName = "PortNo";
            this.portNo.Frozen = true;
            this.portNo.HeaderText = "Port";
            this.portNo.Name = "portNo";
            this.portNo.ReadOnly = true;
            // 
            // ProductType
            // 
            this.ProductType.DataPropertyName = "ProductType";
            this.ProductType.Frozen = true;
            this.ProductType.HeaderText = "ProductType";
            this.ProductType.Name = "ProductType";
            this.ProductType.ReadOnly = true;
            // 
            // Serial
            // 
            this.Serial.DataPropertyName = "Serial";
            this.Serial.Frozen = true;
            this.Serial.HeaderText = "Serial";
            this.Serial.Name = "Serial";
            // 
            // PanelType
            // 
            this.PanelType.DataPropertyName = "PanelType";
            this.PanelType.HeaderText = "Panel";
            this.PanelType.Name = "PanelType";
            this.PanelType.ReadOnly = true;
            // 
            // firmwareVer
            // 
            this.firmwareVer.DataPropertyName = "VersionInfo";
            this.firmwareVer.HeaderText = "FirmwareVersion";
            this.firmwareVer.Name = "firmwareVer";
            this.firmwareVer.ReadOnly = true;
            // 
            // Boot
            // 
            this.Boot.DataPropertyName = "Boot";
            this.Boot.HeaderText = "Boot Ver";
            this.Boot.Name = "Boot";
            this.Boot.Visible = false;
            // 
            // Loader
            // 
            this.Loader.DataPropertyName = "Loader";
            this.Loader.HeaderText = "Loader Ver";
            this.Loader.Name = "Loader";
            this.Loader.Visible = false;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.ReadOnly = true;
            // 
            // Dips
            // 
            this.Dips.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Dips.DataPropertyName = "DipSwitches";
            this.Dips.HeaderText = "Dip Switches";
            this.Dips.Name = "Dips";
            this.Dips.ReadOnly = true;
            this.Dips.Width = 94;
            // 
            // Mode
            // 
            this.Mode.DataPropertyName = "Mode";
            this.Mode.HeaderText = "Mode";
            this.Mode.Name = "Mode";
            this.Mode.ReadOnly = true;
            // 
            // EncryptMode
            // 
            this.EncryptMode.DataPropertyName = "Encryption";
            this.EncryptMode.HeaderText = "EncryptMode";
            this.EncryptMode.Name = "EncryptMode";
            this.EncryptMode.ReadOnly = true;
            // 
            // Notes
            // 
            this.Notes.DataPropertyName = "Notes";
            this.Notes.HeaderText = "Notes";
            this.Notes.Name = "Notes";
            this.Notes.ReadOnly = true;
            // 
            // OEMCode
            // 
            this.OEMCode.DataPropertyName = "OEM";
            this.OEMCode.HeaderText = "OEM Code";
            this.OEMCode.Name = "OEMCode";
            this.OEMCode.ReadOnly = true;
            // 
            // btnDiscover
            // 
            this.btnDiscover.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDiscover.Location = new System.Drawing.Point(1099, 643);
            this.btnDiscover.Name = "btnDiscover";
            this.btnDiscover.Size = new System.Drawing.Size(75, 23);
            this.btnDiscover.TabIndex = 1;
            this.btnDiscover.Text = "Discover";
            this.btnDiscover.UseVisualStyleBackColor = true;
            this.btnDiscover.Click += new System.EventHandler(this.btnDiscover_Click);
            // 
            // numMaxWait
            // 
            this.numMaxWait.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numMaxWait.Location = new System.Drawing.Point(985, 646);
            this.numMaxWait.Name = "numMaxWait";
            this.numMaxWait.Size = new System.Drawing.Size(93, 20);
            this.numMaxWait.TabIndex = 2;
            this.numMaxWait.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(833, 649);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Maximum seconds to resolve:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblRowCount
            // 
            this.lblRowCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRowCount.AutoSize = true;
            this.lblRowCount.Location = new System.Drawing.Point(15, 649);
            this.lblRowCount.Name = "lblRowCount";
            this.lblRowCount.Size = new System.Drawing.Size(46, 13);
            this.lblRowCount.TabIndex = 4;
            this.lblRowCount.Text = "Rows: 0";
            // 
            // cbxDiscoveryType
            // 
            this.cbxDiscoveryType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbxDiscoveryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxDiscoveryType.FormattingEnabled = true;
            this.cbxDiscoveryType.Items.AddRange(new object[] {
            "Panels",
            "Subcontrollers"});
            this.cbxDiscoveryType.Location = new System.Drawing.Point(682, 646);
            this.cbxDiscoveryType.Name = "cbxDiscoveryType";
            this.cbxDiscoveryType.Size = new System.Drawing.Size(145, 21);
            this.cbxDiscoveryType.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(589, 650);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Discovery Type:";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1186, 679);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbxDiscoveryType);
            this.Controls.Add(this.lblRowCount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numMaxWait);
            this.Controls.Add(this.btnDiscover);
            this.Controls.Add(this.panelGrid);
            this.DoubleBuffered = true;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contoso Mercury ZeroConf Utility";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMaxWait)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
