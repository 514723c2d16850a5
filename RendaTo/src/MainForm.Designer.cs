namespace RendaTo
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.OverViewTab = new System.Windows.Forms.TabPage();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBoxSystemInformation = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelSystemType = new System.Windows.Forms.Label();
            this.labelBitVersion = new System.Windows.Forms.Label();
            this.groupBoxSapInfo = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox32Bit = new System.Windows.Forms.CheckBox();
            this.checkBox64Bit = new System.Windows.Forms.CheckBox();
            this.labelSap32Bit = new System.Windows.Forms.Label();
            this.labelSap64Bit = new System.Windows.Forms.Label();
            this.groupAddonInfo = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.labelAddonInfoVersion = new System.Windows.Forms.Label();
            this.groupTroubleShooting = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.labelResetXml = new System.Windows.Forms.Label();
            this.comboBoxResetXml = new System.Windows.Forms.ComboBox();
            this.linkLabelLicense = new System.Windows.Forms.LinkLabel();
            this.buttonInstallerLog = new System.Windows.Forms.Button();
            this.buttonAddonUserFolder = new System.Windows.Forms.Button();
            this.linkLabelELearning = new System.Windows.Forms.LinkLabel();
            this.linkLabelForum = new System.Windows.Forms.LinkLabel();
            this.buttonAddonFolder = new System.Windows.Forms.Button();
            this.buttonResetXml = new System.Windows.Forms.Button();
            this.linkLabelHelpCenter = new System.Windows.Forms.LinkLabel();
            this.groupBoxFileOptions = new System.Windows.Forms.GroupBox();
            this.labelAddonSpecificFileOptions = new System.Windows.Forms.Label();
            this.buttonExtendedBusinesslogicLogging = new System.Windows.Forms.Button();
            this.buttonExtendedStartupLogging = new System.Windows.Forms.Button();
            this.buttonUseAdoNet = new System.Windows.Forms.Button();
            this.comboBoxDiApiConnectMethod = new System.Windows.Forms.ComboBox();
            this.labelDiApiConnectMethod = new System.Windows.Forms.Label();
            this.buttonOverrideProcessMonitor = new System.Windows.Forms.Button();
            this.labelOverrideProcessMonitor = new System.Windows.Forms.Label();
            this.labelExtendedBusinesslogicLogging = new System.Windows.Forms.Label();
            this.labelExtendedStartupLogging = new System.Windows.Forms.Label();
            this.labelUseAdoNet = new System.Windows.Forms.Label();
            this.labelUserSpecificFileOptions = new System.Windows.Forms.Label();
            this.panelUseAdoNet = new System.Windows.Forms.Panel();
            this.panelExtendedStartupLogging = new System.Windows.Forms.Panel();
            this.panelExtendedBusinesslogicLogging = new System.Windows.Forms.Panel();
            this.panelOverrideProcessMonitor = new System.Windows.Forms.Panel();
            this.panelConnectionMethod = new System.Windows.Forms.Panel();
            this.labelRestartAddon = new System.Windows.Forms.Label();
            this.labelAddonInstallationNotFound = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.comboBoxAddons = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonDisableLazyDiApiConnect = new System.Windows.Forms.Button();
            this.panelDisableLazyDiApiConnect = new System.Windows.Forms.Panel();
            this.labelDisableLazyDiApiConnect = new System.Windows.Forms.Label();
            this.latestWarningsAndErrorsViewModelBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.eventLogBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.OverViewTab.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBoxSystemInformation.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBoxSapInfo.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupAddonInfo.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.groupTroubleShooting.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.groupBoxFileOptions.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.latestWarningsAndErrorsViewModelBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventLogBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // OverViewTab
            // 
            this.OverViewTab.Controls.Add(this.flowLayoutPanel1);
            this.OverViewTab.Controls.Add(this.groupBoxFileOptions);
            this.OverViewTab.Location = new System.Drawing.Point(4, 22);
            this.OverViewTab.Name = "OverViewTab";
            this.OverViewTab.Padding = new System.Windows.Forms.Padding(3);
            this.OverViewTab.Size = new System.Drawing.Size(735, 380);
            this.OverViewTab.TabIndex = 1;
            this.OverViewTab.Text = "Overview";
            this.OverViewTab.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.groupBoxSystemInformation);
            this.flowLayoutPanel1.Controls.Add(this.groupBoxSapInfo);
            this.flowLayoutPanel1.Controls.Add(this.groupAddonInfo);
            this.flowLayoutPanel1.Controls.Add(this.groupTroubleShooting);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(315, 374);
            this.flowLayoutPanel1.TabIndex = 7;
            // 
            // groupBoxSystemInformation
            // 
            this.groupBoxSystemInformation.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxSystemInformation.Location = new System.Drawing.Point(3, 3);
            this.groupBoxSystemInformation.Name = "groupBoxSystemInformation";
            this.groupBoxSystemInformation.Size = new System.Drawing.Size(309, 44);
            this.groupBoxSystemInformation.TabIndex = 1;
            this.groupBoxSystemInformation.TabStop = false;
            this.groupBoxSystemInformation.Text = "System Information";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 15;
            for (int column = 0; column < 14; column++)
            {
                this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            }
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel3.Controls.Add(this.labelSystemType, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelBitVersion, 4, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(303, 25);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // labelSystemType
            // 
            this.labelSystemType.AutoSize = true;
            this.tableLayoutPanel3.SetColumnSpan(this.labelSystemType, 4);
            this.labelSystemType.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelSystemType.Location = new System.Drawing.Point(3, 0);
            this.labelSystemType.Name = "labelSystemType";
            this.labelSystemType.Size = new System.Drawing.Size(67, 25);
            this.labelSystemType.TabIndex = 0;
            this.labelSystemType.Text = "System type:";
            this.labelSystemType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelBitVersion
            // 
            this.labelBitVersion.AutoSize = true;
            this.tableLayoutPanel3.SetColumnSpan(this.labelBitVersion, 10);
            this.labelBitVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelBitVersion.Location = new System.Drawing.Point(83, 0);
            this.labelBitVersion.Name = "labelBitVersion";
            this.labelBitVersion.Size = new System.Drawing.Size(194, 25);
            this.labelBitVersion.TabIndex = 1;
            this.labelBitVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBoxSapInfo
            // 
            this.groupBoxSapInfo.Controls.Add(this.tableLayoutPanel4);
            this.groupBoxSapInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxSapInfo.Location = new System.Drawing.Point(3, 53);
            this.groupBoxSapInfo.Name = "groupBoxSapInfo";
            this.groupBoxSapInfo.Size = new System.Drawing.Size(312, 76);
            this.groupBoxSapInfo.TabIndex = 2;
            this.groupBoxSapInfo.TabStop = false;
            this.groupBoxSapInfo.Text = "SAP Info";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.checkBox32Bit, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.checkBox64Bit, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelSap32Bit, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.labelSap64Bit, 1, 1);
            this.tableLayoutPanel4.Enabled = false;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(306, 57);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // checkBox32Bit
            // 
            this.checkBox32Bit.AutoSize = true;
            this.checkBox32Bit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox32Bit.Location = new System.Drawing.Point(3, 3);
            this.checkBox32Bit.Name = "checkBox32Bit";
            this.checkBox32Bit.Size = new System.Drawing.Size(99, 24);
            this.checkBox32Bit.TabIndex = 0;
            this.checkBox32Bit.Text = "32 Bit Version:";
            this.checkBox32Bit.UseVisualStyleBackColor = true;
            // 
            // checkBox64Bit
            // 
            this.checkBox64Bit.AutoSize = true;
            this.checkBox64Bit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkBox64Bit.Location = new System.Drawing.Point(3, 33);
            this.checkBox64Bit.Name = "checkBox64Bit";
            this.checkBox64Bit.Size = new System.Drawing.Size(99, 24);
            this.checkBox64Bit.TabIndex = 1;
            this.checkBox64Bit.Text = "64 Bit Version:";
            this.checkBox64Bit.UseVisualStyleBackColor = true;
            // 
            // labelSap32Bit
            // 
            this.labelSap32Bit.AutoSize = true;
            this.labelSap32Bit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSap32Bit.Location = new System.Drawing.Point(108, 0);
            this.labelSap32Bit.Name = "labelSap32Bit";
            this.labelSap32Bit.Size = new System.Drawing.Size(195, 30);
            this.labelSap32Bit.TabIndex = 2;
            this.labelSap32Bit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSap64Bit
            // 
            this.labelSap64Bit.AutoSize = true;
            this.labelSap64Bit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSap64Bit.Location = new System.Drawing.Point(108, 30);
            this.labelSap64Bit.Name = "labelSap64Bit";
            this.labelSap64Bit.Size = new System.Drawing.Size(195, 30);
            this.labelSap64Bit.TabIndex = 3;
            this.labelSap64Bit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupAddonInfo
            // 
            this.groupAddonInfo.Controls.Add(this.tableLayoutPanel5);
            this.groupAddonInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupAddonInfo.Location = new System.Drawing.Point(3, 135);
            this.groupAddonInfo.Name = "groupAddonInfo";
            this.groupAddonInfo.Size = new System.Drawing.Size(312, 40);
            this.groupAddonInfo.TabIndex = 3;
            this.groupAddonInfo.TabStop = false;
            this.groupAddonInfo.Text = "Addon Info";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Controls.Add(this.labelAddonInfoVersion, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(306, 21);
            this.tableLayoutPanel5.TabIndex = 0;
            // 
            // labelAddonInfoVersion
            // 
            this.labelAddonInfoVersion.AutoSize = true;
            this.tableLayoutPanel5.SetColumnSpan(this.labelAddonInfoVersion, 2);
            this.labelAddonInfoVersion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAddonInfoVersion.Location = new System.Drawing.Point(3, 0);
            this.labelAddonInfoVersion.Name = "labelAddonInfoVersion";
            this.labelAddonInfoVersion.Size = new System.Drawing.Size(300, 20);
            this.labelAddonInfoVersion.TabIndex = 0;
            this.labelAddonInfoVersion.Text = "Version:";
            this.labelAddonInfoVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupTroubleShooting
            // 
            this.groupTroubleShooting.Controls.Add(this.tableLayoutPanel7);
            this.groupTroubleShooting.Location = new System.Drawing.Point(3, 181);
            this.groupTroubleShooting.Name = "groupTroubleShooting";
            this.groupTroubleShooting.Size = new System.Drawing.Size(312, 163);
            this.groupTroubleShooting.TabIndex = 5;
            this.groupTroubleShooting.TabStop = false;
            this.groupTroubleShooting.Text = "Troubleshooting";
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.ColumnCount = 30;
            for (int column = 0; column < 29; column++)
            {
                this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            }
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel7.Controls.Add(this.labelResetXml, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.comboBoxResetXml, 10, 0);
            this.tableLayoutPanel7.Controls.Add(this.linkLabelLicense, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.buttonInstallerLog, 0, 4);
            this.tableLayoutPanel7.Controls.Add(this.buttonAddonUserFolder, 0, 3);
            this.tableLayoutPanel7.Controls.Add(this.linkLabelELearning, 10, 1);
            this.tableLayoutPanel7.Controls.Add(this.linkLabelForum, 20, 1);
            this.tableLayoutPanel7.Controls.Add(this.buttonAddonFolder, 15, 3);
            this.tableLayoutPanel7.Controls.Add(this.buttonResetXml, 20, 0);
            this.tableLayoutPanel7.Controls.Add(this.linkLabelHelpCenter, 0, 1);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 8;
            for (int row = 0; row < 8; row++)
            {
                this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            }
            this.tableLayoutPanel7.Size = new System.Drawing.Size(306, 144);
            this.tableLayoutPanel7.TabIndex = 6;
            // 
            // labelResetXml
            // 
            this.labelResetXml.AutoSize = true;
            this.tableLayoutPanel7.SetColumnSpan(this.labelResetXml, 10);
            this.labelResetXml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelResetXml.Location = new System.Drawing.Point(3, 0);
            this.labelResetXml.Name = "labelResetXml";
            this.labelResetXml.Size = new System.Drawing.Size(94, 28);
            this.labelResetXml.TabIndex = 7;
            this.labelResetXml.Text = "Reset Xml:";
            this.labelResetXml.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxResetXml
            // 
            this.tableLayoutPanel7.SetColumnSpan(this.comboBoxResetXml, 10);
            this.comboBoxResetXml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.comboBoxResetXml.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxResetXml.FormattingEnabled = true;
            this.comboBoxResetXml.Location = new System.Drawing.Point(103, 3);
            this.comboBoxResetXml.Name = "comboBoxResetXml";
            this.comboBoxResetXml.Size = new System.Drawing.Size(94, 21);
            this.comboBoxResetXml.TabIndex = 6;
            // 
            // linkLabelLicense
            // 
            this.linkLabelLicense.AutoSize = true;
            this.tableLayoutPanel7.SetColumnSpan(this.linkLabelLicense, 10);
            this.linkLabelLicense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabelLicense.Location = new System.Drawing.Point(3, 56);
            this.linkLabelLicense.Name = "linkLabelLicense";
            this.linkLabelLicense.Size = new System.Drawing.Size(94, 28);
            this.linkLabelLicense.TabIndex = 11;
            this.linkLabelLicense.TabStop = true;
            this.linkLabelLicense.Text = "Portal";
            this.linkLabelLicense.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelLicense.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLicense_LinkClicked);
            // 
            // buttonInstallerLog
            // 
            this.tableLayoutPanel7.SetColumnSpan(this.buttonInstallerLog, 15);
            this.buttonInstallerLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonInstallerLog.Location = new System.Drawing.Point(3, 115);
            this.buttonInstallerLog.Name = "buttonInstallerLog";
            this.buttonInstallerLog.Size = new System.Drawing.Size(144, 22);
            this.buttonInstallerLog.TabIndex = 14;
            this.buttonInstallerLog.Text = "Elderix Installer Log";
            this.buttonInstallerLog.UseVisualStyleBackColor = true;
            this.buttonInstallerLog.Click += new System.EventHandler(this.buttonInstallerLog_Click);
            // 
            // buttonAddonUserFolder
            // 
            this.tableLayoutPanel7.SetColumnSpan(this.buttonAddonUserFolder, 15);
            this.buttonAddonUserFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAddonUserFolder.Location = new System.Drawing.Point(3, 87);
            this.buttonAddonUserFolder.Name = "buttonAddonUserFolder";
            this.buttonAddonUserFolder.Size = new System.Drawing.Size(144, 22);
            this.buttonAddonUserFolder.TabIndex = 13;
            this.buttonAddonUserFolder.Text = "Addon User Folder";
            this.buttonAddonUserFolder.UseVisualStyleBackColor = true;
            this.buttonAddonUserFolder.Click += new System.EventHandler(this.buttonAddonUserFolder_Click);
            // 
            // linkLabelELearning
            // 
            this.linkLabelELearning.AutoSize = true;
            this.tableLayoutPanel7.SetColumnSpan(this.linkLabelELearning, 10);
            this.linkLabelELearning.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabelELearning.Location = new System.Drawing.Point(103, 28);
            this.linkLabelELearning.Name = "linkLabelELearning";
            this.linkLabelELearning.Size = new System.Drawing.Size(94, 28);
            this.linkLabelELearning.TabIndex = 9;
            this.linkLabelELearning.TabStop = true;
            this.linkLabelELearning.Text = "E-learning";
            this.linkLabelELearning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelELearning.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelELearning_LinkClicked);
            // 
            // linkLabelForum
            // 
            this.linkLabelForum.AutoSize = true;
            this.tableLayoutPanel7.SetColumnSpan(this.linkLabelForum, 10);
            this.linkLabelForum.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabelForum.Location = new System.Drawing.Point(203, 28);
            this.linkLabelForum.Name = "linkLabelForum";
            this.linkLabelForum.Size = new System.Drawing.Size(100, 28);
            this.linkLabelForum.TabIndex = 10;
            this.linkLabelForum.TabStop = true;
            this.linkLabelForum.Text = "Community";
            this.linkLabelForum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelForum.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelForum_LinkClicked);
            // 
            // buttonAddonFolder
            // 
            this.tableLayoutPanel7.SetColumnSpan(this.buttonAddonFolder, 15);
            this.buttonAddonFolder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAddonFolder.Location = new System.Drawing.Point(153, 87);
            this.buttonAddonFolder.Name = "buttonAddonFolder";
            this.buttonAddonFolder.Size = new System.Drawing.Size(150, 22);
            this.buttonAddonFolder.TabIndex = 12;
            this.buttonAddonFolder.Text = "Addon installation Folder";
            this.buttonAddonFolder.UseVisualStyleBackColor = true;
            this.buttonAddonFolder.Click += new System.EventHandler(this.buttonAddonFolder_Click);
            // 
            // buttonResetXml
            // 
            this.tableLayoutPanel7.SetColumnSpan(this.buttonResetXml, 10);
            this.buttonResetXml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonResetXml.Location = new System.Drawing.Point(203, 3);
            this.buttonResetXml.Name = "buttonResetXml";
            this.buttonResetXml.Size = new System.Drawing.Size(100, 22);
            this.buttonResetXml.TabIndex = 5;
            this.buttonResetXml.Text = "Reset Xml";
            this.buttonResetXml.UseVisualStyleBackColor = true;
            this.buttonResetXml.Click += new System.EventHandler(this.buttonResetXml_Click);
            // 
            // linkLabelHelpCenter
            // 
            this.linkLabelHelpCenter.AutoSize = true;
            this.tableLayoutPanel7.SetColumnSpan(this.linkLabelHelpCenter, 10);
            this.linkLabelHelpCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkLabelHelpCenter.Location = new System.Drawing.Point(3, 28);
            this.linkLabelHelpCenter.Name = "linkLabelHelpCenter";
            this.linkLabelHelpCenter.Size = new System.Drawing.Size(94, 28);
            this.linkLabelHelpCenter.TabIndex = 8;
            this.linkLabelHelpCenter.TabStop = true;
            this.linkLabelHelpCenter.Text = "HelpCenter";
            this.linkLabelHelpCenter.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelHelpCenter.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelHelpCenter_LinkClicked);
            // 
            // groupBoxFileOptions
            // 
            this.groupBoxFileOptions.Controls.Add(this.labelRestartAddon);
            this.groupBoxFileOptions.Controls.Add(this.comboBoxDiApiConnectMethod);
            this.groupBoxFileOptions.Controls.Add(this.panelConnectionMethod);
            this.groupBoxFileOptions.Controls.Add(this.labelDiApiConnectMethod);
            this.groupBoxFileOptions.Controls.Add(this.buttonUseAdoNet);
            this.groupBoxFileOptions.Controls.Add(this.buttonDisableLazyDiApiConnect);
            this.groupBoxFileOptions.Controls.Add(this.buttonOverrideProcessMonitor);
            this.groupBoxFileOptions.Controls.Add(this.labelAddonSpecificFileOptions);
            this.groupBoxFileOptions.Controls.Add(this.panelDisableLazyDiApiConnect);
            this.groupBoxFileOptions.Controls.Add(this.panelOverrideProcessMonitor);
            this.groupBoxFileOptions.Controls.Add(this.labelDisableLazyDiApiConnect);
            this.groupBoxFileOptions.Controls.Add(this.labelOverrideProcessMonitor);
            this.groupBoxFileOptions.Controls.Add(this.buttonExtendedBusinesslogicLogging);
            this.groupBoxFileOptions.Controls.Add(this.labelUserSpecificFileOptions);
            this.groupBoxFileOptions.Controls.Add(this.buttonExtendedStartupLogging);
            this.groupBoxFileOptions.Controls.Add(this.panelUseAdoNet);
            this.groupBoxFileOptions.Controls.Add(this.labelUseAdoNet);
            this.groupBoxFileOptions.Controls.Add(this.labelExtendedStartupLogging);
            this.groupBoxFileOptions.Controls.Add(this.panelExtendedStartupLogging);
            this.groupBoxFileOptions.Controls.Add(this.labelExtendedBusinesslogicLogging);
            this.groupBoxFileOptions.Controls.Add(this.panelExtendedBusinesslogicLogging);
            this.groupBoxFileOptions.Controls.Add(this.labelAddonInstallationNotFound);
            this.groupBoxFileOptions.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBoxFileOptions.Location = new System.Drawing.Point(324, 3);
            this.groupBoxFileOptions.Name = "groupBoxFileOptions";
            this.groupBoxFileOptions.Size = new System.Drawing.Size(408, 374);
            this.groupBoxFileOptions.TabIndex = 1;
            this.groupBoxFileOptions.TabStop = false;
            this.groupBoxFileOptions.Text = "File Options";
            // 
            // labelAddonSpecificFileOptions
            // 
            this.labelAddonSpecificFileOptions.AutoSize = true;
            this.labelAddonSpecificFileOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAddonSpecificFileOptions.Location = new System.Drawing.Point(6, 116);
            this.labelAddonSpecificFileOptions.Name = "labelAddonSpecificFileOptions";
            this.labelAddonSpecificFileOptions.Size = new System.Drawing.Size(159, 13);
            this.labelAddonSpecificFileOptions.TabIndex = 10;
            this.labelAddonSpecificFileOptions.Text = "Addon Specific file options";
            this.labelAddonSpecificFileOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonExtendedBusinesslogicLogging
            // 
            this.buttonExtendedBusinesslogicLogging.Location = new System.Drawing.Point(200, 63);
            this.buttonExtendedBusinesslogicLogging.Name = "buttonExtendedBusinesslogicLogging";
            this.buttonExtendedBusinesslogicLogging.Size = new System.Drawing.Size(202, 24);
            this.buttonExtendedBusinesslogicLogging.TabIndex = 1;
            this.buttonExtendedBusinesslogicLogging.UseVisualStyleBackColor = true;
            this.buttonExtendedBusinesslogicLogging.Click += new System.EventHandler(this.buttonExtendedBusinesslogicLogging_Click);
            // 
            // buttonExtendedStartupLogging
            // 
            this.buttonExtendedStartupLogging.Location = new System.Drawing.Point(200, 33);
            this.buttonExtendedStartupLogging.Name = "buttonExtendedStartupLogging";
            this.buttonExtendedStartupLogging.Size = new System.Drawing.Size(202, 24);
            this.buttonExtendedStartupLogging.TabIndex = 2;
            this.buttonExtendedStartupLogging.UseVisualStyleBackColor = true;
            this.buttonExtendedStartupLogging.Click += new System.EventHandler(this.buttonExtendedStartupLogging_Click);
            // 
            // buttonUseAdoNet
            // 
            this.buttonUseAdoNet.Location = new System.Drawing.Point(200, 135);
            this.buttonUseAdoNet.Name = "buttonUseAdoNet";
            this.buttonUseAdoNet.Size = new System.Drawing.Size(202, 24);
            this.buttonUseAdoNet.TabIndex = 0;
            this.buttonUseAdoNet.UseVisualStyleBackColor = true;
            this.buttonUseAdoNet.Click += new System.EventHandler(this.buttonUseAdoNet_Click);
            // 
            // comboBoxDiApiConnectMethod
            // 
            this.comboBoxDiApiConnectMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDiApiConnectMethod.FormattingEnabled = true;
            this.comboBoxDiApiConnectMethod.Location = new System.Drawing.Point(200, 225);
            this.comboBoxDiApiConnectMethod.Name = "comboBoxDiApiConnectMethod";
            this.comboBoxDiApiConnectMethod.Size = new System.Drawing.Size(202, 21);
            this.comboBoxDiApiConnectMethod.TabIndex = 4;
            this.comboBoxDiApiConnectMethod.SelectedValueChanged += new System.EventHandler(this.comboBoxDiApiConnectMethod_SelectedValueChanged);
            // 
            // labelDiApiConnectMethod
            // 
            this.labelDiApiConnectMethod.AutoSize = true;
            this.labelDiApiConnectMethod.Location = new System.Drawing.Point(10, 228);
            this.labelDiApiConnectMethod.Name = "labelDiApiConnectMethod";
            this.labelDiApiConnectMethod.Size = new System.Drawing.Size(100, 13);
            this.labelDiApiConnectMethod.TabIndex = 5;
            this.labelDiApiConnectMethod.Text = "Connection Method";
            this.labelDiApiConnectMethod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonOverrideProcessMonitor
            // 
            this.buttonOverrideProcessMonitor.Location = new System.Drawing.Point(200, 165);
            this.buttonOverrideProcessMonitor.Name = "buttonOverrideProcessMonitor";
            this.buttonOverrideProcessMonitor.Size = new System.Drawing.Size(202, 24);
            this.buttonOverrideProcessMonitor.TabIndex = 3;
            this.buttonOverrideProcessMonitor.UseVisualStyleBackColor = true;
            this.buttonOverrideProcessMonitor.Click += new System.EventHandler(this.buttonOverrideProcessMonitor_Click);
            // 
            // labelOverrideProcessMonitor
            // 
            this.labelOverrideProcessMonitor.AutoSize = true;
            this.labelOverrideProcessMonitor.BackColor = System.Drawing.Color.Transparent;
            this.labelOverrideProcessMonitor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOverrideProcessMonitor.Location = new System.Drawing.Point(10, 171);
            this.labelOverrideProcessMonitor.Name = "labelOverrideProcessMonitor";
            this.labelOverrideProcessMonitor.Size = new System.Drawing.Size(126, 13);
            this.labelOverrideProcessMonitor.TabIndex = 8;
            this.labelOverrideProcessMonitor.Text = "Override Process Monitor";
            this.labelOverrideProcessMonitor.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelExtendedBusinesslogicLogging
            // 
            this.labelExtendedBusinesslogicLogging.AutoSize = true;
            this.labelExtendedBusinesslogicLogging.Location = new System.Drawing.Point(10, 69);
            this.labelExtendedBusinesslogicLogging.Name = "labelExtendedBusinesslogicLogging";
            this.labelExtendedBusinesslogicLogging.Size = new System.Drawing.Size(160, 13);
            this.labelExtendedBusinesslogicLogging.TabIndex = 7;
            this.labelExtendedBusinesslogicLogging.Text = "Extended Businesslogic Logging";
            this.labelExtendedBusinesslogicLogging.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelExtendedStartupLogging
            // 
            this.labelExtendedStartupLogging.AutoSize = true;
            this.labelExtendedStartupLogging.Location = new System.Drawing.Point(10, 39);
            this.labelExtendedStartupLogging.Name = "labelExtendedStartupLogging";
            this.labelExtendedStartupLogging.Size = new System.Drawing.Size(130, 13);
            this.labelExtendedStartupLogging.TabIndex = 6;
            this.labelExtendedStartupLogging.Text = "Extended Startup Logging";
            this.labelExtendedStartupLogging.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelUseAdoNet
            // 
            this.labelUseAdoNet.AutoSize = true;
            this.labelUseAdoNet.Location = new System.Drawing.Point(10, 141);
            this.labelUseAdoNet.Name = "labelUseAdoNet";
            this.labelUseAdoNet.Size = new System.Drawing.Size(68, 13);
            this.labelUseAdoNet.TabIndex = 0;
            this.labelUseAdoNet.Text = "Use Ado Net";
            this.labelUseAdoNet.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelUserSpecificFileOptions
            // 
            this.labelUserSpecificFileOptions.AutoSize = true;
            this.labelUserSpecificFileOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelUserSpecificFileOptions.Location = new System.Drawing.Point(6, 16);
            this.labelUserSpecificFileOptions.Name = "labelUserSpecificFileOptions";
            this.labelUserSpecificFileOptions.Size = new System.Drawing.Size(149, 13);
            this.labelUserSpecificFileOptions.TabIndex = 9;
            this.labelUserSpecificFileOptions.Text = "User Specific file options";
            this.labelUserSpecificFileOptions.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelUseAdoNet
            // 
            this.panelUseAdoNet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelUseAdoNet.Location = new System.Drawing.Point(176, 135);
            this.panelUseAdoNet.Name = "panelUseAdoNet";
            this.panelUseAdoNet.Size = new System.Drawing.Size(18, 24);
            this.panelUseAdoNet.TabIndex = 11;
            // 
            // panelExtendedStartupLogging
            // 
            this.panelExtendedStartupLogging.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelExtendedStartupLogging.Location = new System.Drawing.Point(176, 33);
            this.panelExtendedStartupLogging.Name = "panelExtendedStartupLogging";
            this.panelExtendedStartupLogging.Size = new System.Drawing.Size(18, 24);
            this.panelExtendedStartupLogging.TabIndex = 12;
            // 
            // panelExtendedBusinesslogicLogging
            // 
            this.panelExtendedBusinesslogicLogging.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelExtendedBusinesslogicLogging.Location = new System.Drawing.Point(176, 63);
            this.panelExtendedBusinesslogicLogging.Name = "panelExtendedBusinesslogicLogging";
            this.panelExtendedBusinesslogicLogging.Size = new System.Drawing.Size(18, 24);
            this.panelExtendedBusinesslogicLogging.TabIndex = 13;
            // 
            // panelOverrideProcessMonitor
            // 
            this.panelOverrideProcessMonitor.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelOverrideProcessMonitor.Location = new System.Drawing.Point(176, 165);
            this.panelOverrideProcessMonitor.Name = "panelOverrideProcessMonitor";
            this.panelOverrideProcessMonitor.Size = new System.Drawing.Size(18, 24);
            this.panelOverrideProcessMonitor.TabIndex = 14;
            // 
            // panelConnectionMethod
            // 
            this.panelConnectionMethod.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelConnectionMethod.Location = new System.Drawing.Point(176, 225);
            this.panelConnectionMethod.Name = "panelConnectionMethod";
            this.panelConnectionMethod.Size = new System.Drawing.Size(18, 24);
            this.panelConnectionMethod.TabIndex = 15;
            // 
            // labelRestartAddon
            // 
            this.labelRestartAddon.AutoSize = true;
            this.labelRestartAddon.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRestartAddon.ForeColor = System.Drawing.Color.Maroon;
            this.labelRestartAddon.Location = new System.Drawing.Point(10, 348);
            this.labelRestartAddon.Name = "labelRestartAddon";
            this.labelRestartAddon.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.labelRestartAddon.Size = new System.Drawing.Size(0, 18);
            this.labelRestartAddon.TabIndex = 16;
            this.labelRestartAddon.Text = "Restart SAP Business One before the change takes effect";
            this.labelRestartAddon.Visible = false;
            // 
            // labelAddonInstallationNotFound
            // 
            this.labelAddonInstallationNotFound.AutoSize = true;
            this.labelAddonInstallationNotFound.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAddonInstallationNotFound.Location = new System.Drawing.Point(73, 90);
            this.labelAddonInstallationNotFound.Name = "labelAddonInstallationNotFound";
            this.labelAddonInstallationNotFound.Size = new System.Drawing.Size(232, 17);
            this.labelAddonInstallationNotFound.TabIndex = 17;
            this.labelAddonInstallationNotFound.Text = "Unable to Locate Addon installation";
            this.labelAddonInstallationNotFound.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelAddonInstallationNotFound.Visible = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.OverViewTab);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(3, 30);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(743, 406);
            this.tabControl.TabIndex = 1;
            // 
            // comboBoxAddons
            // 
            this.comboBoxAddons.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxAddons.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAddons.FormattingEnabled = true;
            this.comboBoxAddons.Location = new System.Drawing.Point(3, 3);
            this.comboBoxAddons.Name = "comboBoxAddons";
            this.comboBoxAddons.Size = new System.Drawing.Size(743, 21);
            this.comboBoxAddons.TabIndex = 0;
            this.comboBoxAddons.SelectedValueChanged += new System.EventHandler(this.comboBoxAddons_SelectedValueChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tabControl, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.comboBoxAddons, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(749, 439);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // buttonDisableLazyDiApiConnect
            // 
            this.buttonDisableLazyDiApiConnect.Location = new System.Drawing.Point(200, 195);
            this.buttonDisableLazyDiApiConnect.Name = "buttonDisableLazyDiApiConnect";
            this.buttonDisableLazyDiApiConnect.Size = new System.Drawing.Size(202, 24);
            this.buttonDisableLazyDiApiConnect.TabIndex = 3;
            this.buttonDisableLazyDiApiConnect.UseVisualStyleBackColor = true;
            this.buttonDisableLazyDiApiConnect.Click += new System.EventHandler(this.buttonDisableLazyDiApiConnect_Click);
            // 
            // panelDisableLazyDiApiConnect
            // 
            this.panelDisableLazyDiApiConnect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelDisableLazyDiApiConnect.Location = new System.Drawing.Point(176, 195);
            this.panelDisableLazyDiApiConnect.Name = "panelDisableLazyDiApiConnect";
            this.panelDisableLazyDiApiConnect.Size = new System.Drawing.Size(18, 24);
            this.panelDisableLazyDiApiConnect.TabIndex = 14;
            // 
            // labelDisableLazyDiApiConnect
            // 
            this.labelDisableLazyDiApiConnect.AutoSize = true;
            this.labelDisableLazyDiApiConnect.BackColor = System.Drawing.Color.Transparent;
            this.labelDisableLazyDiApiConnect.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDisableLazyDiApiConnect.Location = new System.Drawing.Point(9, 201);
            this.labelDisableLazyDiApiConnect.Name = "labelDisableLazyDiApiConnect";
            this.labelDisableLazyDiApiConnect.Size = new System.Drawing.Size(158, 13);
            this.labelDisableLazyDiApiConnect.TabIndex = 8;
            this.labelDisableLazyDiApiConnect.Text = "Disable Lazy DI-API Connection";
            this.labelDisableLazyDiApiConnect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // latestWarningsAndErrorsViewModelBindingSource
            // 
            this.latestWarningsAndErrorsViewModelBindingSource.DataSource = typeof(RendaTo.Model.LatestWarningsAndErrorsViewModel);
            // 
            // eventLogBindingSource
            // 
            this.eventLogBindingSource.DataSource = typeof(RendaTo.Model.Event);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(749, 439);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::RendaTo.Properties.Resources.Elderix_icon;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RendaTo";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.OverViewTab.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBoxSystemInformation.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBoxSapInfo.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupAddonInfo.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.groupTroubleShooting.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.groupBoxFileOptions.ResumeLayout(false);
            this.groupBoxFileOptions.PerformLayout();
            this.tabControl.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.latestWarningsAndErrorsViewModelBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventLogBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabPage OverViewTab;
        private System.Windows.Forms.BindingSource eventLogBindingSource;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.ComboBox comboBoxAddons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.BindingSource latestWarningsAndErrorsViewModelBindingSource;
        private System.Windows.Forms.GroupBox groupBoxFileOptions;
        private System.Windows.Forms.Button buttonUseAdoNet;
        private System.Windows.Forms.Button buttonOverrideProcessMonitor;
        private System.Windows.Forms.Button buttonExtendedStartupLogging;
        private System.Windows.Forms.Button buttonExtendedBusinesslogicLogging;
        private System.Windows.Forms.Label labelDiApiConnectMethod;
        private System.Windows.Forms.ComboBox comboBoxDiApiConnectMethod;
        private System.Windows.Forms.Label labelUseAdoNet;
        private System.Windows.Forms.Label labelExtendedBusinesslogicLogging;
        private System.Windows.Forms.Label labelOverrideProcessMonitor;
        private System.Windows.Forms.Label labelExtendedStartupLogging;
        private System.Windows.Forms.Label labelAddonSpecificFileOptions;
        private System.Windows.Forms.Label labelUserSpecificFileOptions;
        private System.Windows.Forms.Panel panelUseAdoNet;
        private System.Windows.Forms.Panel panelExtendedStartupLogging;
        private System.Windows.Forms.Panel panelExtendedBusinesslogicLogging;
        private System.Windows.Forms.Panel panelOverrideProcessMonitor;
        private System.Windows.Forms.Panel panelConnectionMethod;
        private System.Windows.Forms.Label labelRestartAddon;
        private System.Windows.Forms.Label labelAddonInstallationNotFound;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBoxSapInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.CheckBox checkBox32Bit;
        private System.Windows.Forms.CheckBox checkBox64Bit;
        private System.Windows.Forms.Label labelSap32Bit;
        private System.Windows.Forms.Label labelSap64Bit;
        private System.Windows.Forms.GroupBox groupAddonInfo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label labelAddonInfoVersion;
        private System.Windows.Forms.GroupBox groupTroubleShooting;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.Label labelResetXml;
        private System.Windows.Forms.ComboBox comboBoxResetXml;
        private System.Windows.Forms.Button buttonResetXml;
        private System.Windows.Forms.LinkLabel linkLabelHelpCenter;
        private System.Windows.Forms.LinkLabel linkLabelELearning;
        private System.Windows.Forms.LinkLabel linkLabelForum;
        private System.Windows.Forms.LinkLabel linkLabelLicense;
        private System.Windows.Forms.Button buttonAddonFolder;
        private System.Windows.Forms.Button buttonAddonUserFolder;
        private System.Windows.Forms.Button buttonInstallerLog;
        private System.Windows.Forms.GroupBox groupBoxSystemInformation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label labelSystemType;
        private System.Windows.Forms.Label labelBitVersion;
        private System.Windows.Forms.Button buttonDisableLazyDiApiConnect;
        private System.Windows.Forms.Panel panelDisableLazyDiApiConnect;
        private System.Windows.Forms.Label labelDisableLazyDiApiConnect;
    }
}
