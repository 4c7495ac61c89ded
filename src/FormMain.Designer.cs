namespace BmCom
{
    partial class FormMain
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
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mixerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bm330ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bm330_1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bm550ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configurationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.receiveConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sendCommandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.dataCollectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upgradeFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareServerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.firmwareServerForcedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.stopFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.realTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.preferencesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusStripPorts = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMode = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelUdp = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelFileSync = new System.Windows.Forms.ToolStripStatusLabel();
            this.tbText = new System.Windows.Forms.TextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lvRecords = new System.Windows.Forms.ListView();
            this.columnTime = new System.Windows.Forms.ColumnHeader();
            this.columnSender = new System.Windows.Forms.ColumnHeader();
            this.columnData = new System.Windows.Forms.ColumnHeader();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.mixerToolStripMenuItem,
            this.configurationToolStripMenuItem,
            this.firmwareToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(784, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.recentToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Text = "Open...";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Text = "Save as...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // recentToolStripMenuItem
            // 
            this.recentToolStripMenuItem.Name = "recentToolStripMenuItem";
            this.recentToolStripMenuItem.Text = "Recent files";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // mixerToolStripMenuItem
            // 
            this.mixerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bm330ToolStripMenuItem,
            this.bm330_1ToolStripMenuItem,
            this.bm550ToolStripMenuItem});
            this.mixerToolStripMenuItem.Name = "mixerToolStripMenuItem";
            this.mixerToolStripMenuItem.Text = "BioMixer";
            // 
            // bm330ToolStripMenuItem
            // 
            this.bm330ToolStripMenuItem.Name = "bm330ToolStripMenuItem";
            this.bm330ToolStripMenuItem.Text = "BM330";
            this.bm330ToolStripMenuItem.Click += new System.EventHandler(this.mixerMenuItem_Click);
            // 
            // bm330_1ToolStripMenuItem
            // 
            this.bm330_1ToolStripMenuItem.Name = "bm330_1ToolStripMenuItem";
            this.bm330_1ToolStripMenuItem.Text = "BM330 1.0";
            this.bm330_1ToolStripMenuItem.Click += new System.EventHandler(this.mixerMenuItem_Click);
            // 
            // bm550ToolStripMenuItem
            // 
            this.bm550ToolStripMenuItem.Name = "bm550ToolStripMenuItem";
            this.bm550ToolStripMenuItem.Text = "BM550";
            this.bm550ToolStripMenuItem.Click += new System.EventHandler(this.mixerMenuItem_Click);
            // 
            // configurationToolStripMenuItem
            // 
            this.configurationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.receiveConfigToolStripMenuItem,
            this.editConfigToolStripMenuItem,
            this.sendConfigToolStripMenuItem,
            this.sendCommandToolStripMenuItem,
            this.toolStripSeparator2,
            this.dataCollectionToolStripMenuItem});
            this.configurationToolStripMenuItem.Name = "configurationToolStripMenuItem";
            this.configurationToolStripMenuItem.Text = "Configuration";
            // 
            // receiveConfigToolStripMenuItem
            // 
            this.receiveConfigToolStripMenuItem.Name = "receiveConfigToolStripMenuItem";
            this.receiveConfigToolStripMenuItem.Text = "Receive from mixer";
            this.receiveConfigToolStripMenuItem.Click += new System.EventHandler(this.receiveConfigToolStripMenuItem_Click);
            // 
            // editConfigToolStripMenuItem
            // 
            this.editConfigToolStripMenuItem.Name = "editConfigToolStripMenuItem";
            this.editConfigToolStripMenuItem.Text = "Edit...";
            this.editConfigToolStripMenuItem.Click += new System.EventHandler(this.editConfigToolStripMenuItem_Click);
            // 
            // sendConfigToolStripMenuItem
            // 
            this.sendConfigToolStripMenuItem.Name = "sendConfigToolStripMenuItem";
            this.sendConfigToolStripMenuItem.Text = "Send to mixer";
            this.sendConfigToolStripMenuItem.Click += new System.EventHandler(this.sendConfigToolStripMenuItem_Click);
            // 
            // sendCommandToolStripMenuItem
            // 
            this.sendCommandToolStripMenuItem.Name = "sendCommandToolStripMenuItem";
            this.sendCommandToolStripMenuItem.Text = "Send command...";
            this.sendCommandToolStripMenuItem.Click += new System.EventHandler(this.sendCommandToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // dataCollectionToolStripMenuItem
            // 
            this.dataCollectionToolStripMenuItem.Name = "dataCollectionToolStripMenuItem";
            this.dataCollectionToolStripMenuItem.Text = "Back to data collection";
            this.dataCollectionToolStripMenuItem.Click += new System.EventHandler(this.dataCollectionToolStripMenuItem_Click);
            // 
            // firmwareToolStripMenuItem
            // 
            this.firmwareToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.upgradeFirmwareToolStripMenuItem,
            this.firmwareServerToolStripMenuItem,
            this.firmwareServerForcedToolStripMenuItem,
            this.toolStripSeparator3,
            this.stopFirmwareToolStripMenuItem});
            this.firmwareToolStripMenuItem.Name = "firmwareToolStripMenuItem";
            this.firmwareToolStripMenuItem.Text = "Firmware";
            this.firmwareToolStripMenuItem.Visible = false;
            // 
            // upgradeFirmwareToolStripMenuItem
            // 
            this.upgradeFirmwareToolStripMenuItem.Name = "upgradeFirmwareToolStripMenuItem";
            this.upgradeFirmwareToolStripMenuItem.Text = "Upgrade BM330...";
            this.upgradeFirmwareToolStripMenuItem.Click += new System.EventHandler(this.upgradeFirmwareToolStripMenuItem_Click);
            // 
            // firmwareServerToolStripMenuItem
            // 
            this.firmwareServerToolStripMenuItem.Name = "firmwareServerToolStripMenuItem";
            this.firmwareServerToolStripMenuItem.Text = "BM550 firmware server...";
            this.firmwareServerToolStripMenuItem.Click += new System.EventHandler(this.firmwareServerToolStripMenuItem_Click);
            // 
            // firmwareServerForcedToolStripMenuItem
            // 
            this.firmwareServerForcedToolStripMenuItem.Name = "firmwareServerForcedToolStripMenuItem";
            this.firmwareServerForcedToolStripMenuItem.Text = "BM550 firmware server, forced update...";
            this.firmwareServerForcedToolStripMenuItem.Click += new System.EventHandler(this.firmwareServerToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // stopFirmwareToolStripMenuItem
            // 
            this.stopFirmwareToolStripMenuItem.Name = "stopFirmwareToolStripMenuItem";
            this.stopFirmwareToolStripMenuItem.Text = "Stop firmware server";
            this.stopFirmwareToolStripMenuItem.Click += new System.EventHandler(this.stopFirmwareToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.realTimeToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "View";
            // 
            // realTimeToolStripMenuItem
            // 
            this.realTimeToolStripMenuItem.Name = "realTimeToolStripMenuItem";
            this.realTimeToolStripMenuItem.Text = "Real-time monitor";
            this.realTimeToolStripMenuItem.Click += new System.EventHandler(this.realTimeToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.preferencesToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // preferencesToolStripMenuItem
            // 
            this.preferencesToolStripMenuItem.Name = "preferencesToolStripMenuItem";
            this.preferencesToolStripMenuItem.Text = "Preferences...";
            this.preferencesToolStripMenuItem.Click += new System.EventHandler(this.preferencesToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMode,
            this.toolStripStatusLabelUdp,
            this.toolStripStatusLabelFileSync});
            this.statusStrip1.Location = new System.Drawing.Point(0, 539);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(784, 22);
            this.statusStrip1.TabIndex = 4;
            // 
            // statusStripPorts
            // 
            this.statusStripPorts.Location = new System.Drawing.Point(0, 517);
            this.statusStripPorts.Name = "statusStripPorts";
            this.statusStripPorts.Size = new System.Drawing.Size(784, 22);
            this.statusStripPorts.SizingGrip = false;
            this.statusStripPorts.TabIndex = 5;
            // 
            // toolStripStatusLabelMode
            // 
            this.toolStripStatusLabelMode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabelMode.Name = "toolStripStatusLabelMode";
            // 
            // toolStripStatusLabelUdp
            // 
            this.toolStripStatusLabelUdp.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabelUdp.Name = "toolStripStatusLabelUdp";
            // 
            // toolStripStatusLabelFileSync
            // 
            this.toolStripStatusLabelFileSync.Name = "toolStripStatusLabelFileSync";
            this.toolStripStatusLabelFileSync.Spring = true;
            this.toolStripStatusLabelFileSync.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbText
            // 
            this.tbText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbText.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbText.Location = new System.Drawing.Point(0, 24);
            this.tbText.MaxLength = 0;
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbText.Size = new System.Drawing.Size(784, 312);
            this.tbText.TabIndex = 1;
            this.tbText.WordWrap = false;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 336);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(784, 3);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // lvRecords
            // 
            this.lvRecords.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnTime,
            this.columnSender,
            this.columnData});
            this.lvRecords.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lvRecords.FullRowSelect = true;
            this.lvRecords.Location = new System.Drawing.Point(0, 339);
            this.lvRecords.Name = "lvRecords";
            this.lvRecords.Size = new System.Drawing.Size(784, 200);
            this.lvRecords.TabIndex = 3;
            this.lvRecords.UseCompatibleStateImageBehavior = false;
            this.lvRecords.View = System.Windows.Forms.View.Details;
            // 
            // columnTime
            // 
            this.columnTime.Text = "Time";
            this.columnTime.Width = 140;
            // 
            // columnSender
            // 
            this.columnSender.Text = "Sender";
            this.columnSender.Width = 100;
            // 
            // columnData
            // 
            this.columnData.Text = "Data";
            this.columnData.Width = 520;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 561);
            this.Controls.Add(this.tbText);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.lvRecords);
            this.Controls.Add(this.statusStripPorts);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMain";
            this.Text = "BmCom";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mixerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bm330ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bm330_1ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bm550ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configurationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem receiveConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sendCommandToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem dataCollectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upgradeFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareServerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem firmwareServerForcedToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem stopFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem realTimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem preferencesToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.StatusStrip statusStripPorts;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMode;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelUdp;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelFileSync;
        private System.Windows.Forms.TextBox tbText;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ListView lvRecords;
        private System.Windows.Forms.ColumnHeader columnTime;
        private System.Windows.Forms.ColumnHeader columnSender;
        private System.Windows.Forms.ColumnHeader columnData;
    }
}
