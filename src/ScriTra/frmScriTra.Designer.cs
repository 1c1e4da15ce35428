namespace ScriTra
{
    partial class frmScriTra
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timerAutoSave;
        private System.Windows.Forms.OpenFileDialog dlgFileOpen;
        private System.Windows.Forms.SaveFileDialog dlgFileSave;
        private System.Windows.Forms.SplitContainer splitBottom;
        private System.Windows.Forms.SplitContainer splitFiles;
        private System.Windows.Forms.GroupBox grpSrcSetting;
        private System.Windows.Forms.Button btnSrcHide;
        private System.Windows.Forms.CheckBox chkSrcWrap;
        private System.Windows.Forms.Button btnSrcOpen;
        private System.Windows.Forms.TextBox txtSrcFileName;
        private System.Windows.Forms.GroupBox grpTraSetting;
        private System.Windows.Forms.NumericUpDown numInterval;
        private System.Windows.Forms.Button btnDesLoad;
        private System.Windows.Forms.Button btnDesHide;
        private System.Windows.Forms.CheckBox chkDesWrap;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkAutoSave;
        private System.Windows.Forms.Button btnDesSave;
        private System.Windows.Forms.TextBox txtDesFile;
        private System.Windows.Forms.SplitContainer splitInput;
        private System.Windows.Forms.Button btnInputSend;
        private System.Windows.Forms.Button btnNextS;
        private System.Windows.Forms.RichTextBox txtSrcText;
        private System.Windows.Forms.RichTextBox txtTraText;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnClearHistory;
        private System.Windows.Forms.StatusStrip statusFrm;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem menuDisplay;
        private System.Windows.Forms.ToolStripMenuItem frmSpliter;
        private System.Windows.Forms.ToolStripMenuItem frmUD;
        private System.Windows.Forms.ToolStripMenuItem frmLR;
        private System.Windows.Forms.ToolStripMenuItem fileSpliter;
        private System.Windows.Forms.ToolStripMenuItem fileLR;
        private System.Windows.Forms.ToolStripMenuItem fileUD;
        private System.Windows.Forms.ToolStripMenuItem transSpliter;
        private System.Windows.Forms.ToolStripMenuItem transLR;
        private System.Windows.Forms.ToolStripMenuItem transUD;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuOpen;
        private System.Windows.Forms.ToolStripMenuItem menuLoad;
        private System.Windows.Forms.ToolStripMenuItem menuSave;
        private System.Windows.Forms.ToolStripSplitButton cpRead;
        private System.Windows.Forms.ToolStripMenuItem readgb2312;
        private System.Windows.Forms.ToolStripMenuItem readgb18030;
        private System.Windows.Forms.ToolStripMenuItem readjis;
        private System.Windows.Forms.ToolStripMenuItem readbig5;
        private System.Windows.Forms.ToolStripSplitButton cpWrite;
        private System.Windows.Forms.ToolStripMenuItem writegb2312;
        private System.Windows.Forms.ToolStripMenuItem writegb18030;
        private System.Windows.Forms.ToolStripMenuItem writejis;
        private System.Windows.Forms.ToolStripMenuItem writebig5;
        private System.Windows.Forms.CheckBox chkLink;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.ToolStripSplitButton sbMode;
        private System.Windows.Forms.ToolStripMenuItem directEdit;
        private System.Windows.Forms.ToolStripMenuItem extractWord;
        private System.Windows.Forms.ToolStripMenuItem extractLine;
        private System.Windows.Forms.ToolStripMenuItem menuFilters;
        private System.Windows.Forms.ToolStripMenuItem menuLineFilter;
        private System.Windows.Forms.ToolStripMenuItem menuPuncFilter;
        public System.Windows.Forms.ToolStripTextBox txtmenuPuncFilter;
        private System.Windows.Forms.ToolStripMenuItem menuPuncFilterSetting;
        private System.Windows.Forms.ToolStripMenuItem menuNameFilter;
        public System.Windows.Forms.ToolStripTextBox txtmenuNameFilter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuNameFilterSetting;
        private System.Windows.Forms.ToolStripMenuItem menuInnerFilter;
        private System.Windows.Forms.ToolStripMenuItem menuControl;
        private System.Windows.Forms.ToolStripMenuItem menuExtract;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menuPrevious;
        private System.Windows.Forms.ToolStripMenuItem menuNext;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem menuClearHistory;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelInner;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Label labelPunc;
        private System.Windows.Forms.TextBox txtLineFilter;
        private System.Windows.Forms.Button btnExtract;
        private System.Windows.Forms.TextBox txtNameFilter;
        private System.Windows.Forms.TextBox txtPuncFilter;
        public System.Windows.Forms.ToolStripTextBox txtmenuLineFilter;
        private System.Windows.Forms.Label labelLine;
        private System.Windows.Forms.ToolStripMenuItem menuHelp;
        private System.Windows.Forms.ToolStripMenuItem menuFilterSetup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuLineFilterSetting;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ContextMenuStrip popupMenu;
        private System.Windows.Forms.ToolStripMenuItem popPunc;
        private System.Windows.Forms.ToolStripMenuItem popName;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem popFilters;
        private System.Windows.Forms.ToolStripMenuItem popLine;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private testApp.RichTextBoxEx rtbSrcFile;
        private testApp.RichTextBoxEx rtbDesFile;
        private System.Windows.Forms.TextBox txtCommentLine;
        public System.Windows.Forms.ToolStripTextBox txtmenuCommentLine;
        private System.Windows.Forms.ToolStripMenuItem popComment;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmScriTra));
            this.timerAutoSave = new System.Windows.Forms.Timer(this.components);
            this.dlgFileOpen = new System.Windows.Forms.OpenFileDialog();
            this.dlgFileSave = new System.Windows.Forms.SaveFileDialog();
            this.splitBottom = new System.Windows.Forms.SplitContainer();
            this.splitFiles = new System.Windows.Forms.SplitContainer();
            this.rtbSrcFile = new testApp.RichTextBoxEx();
            this.grpSrcSetting = new System.Windows.Forms.GroupBox();
            this.chkLink = new System.Windows.Forms.CheckBox();
            this.btnSrcHide = new System.Windows.Forms.Button();
            this.chkSrcWrap = new System.Windows.Forms.CheckBox();
            this.btnSrcOpen = new System.Windows.Forms.Button();
            this.txtSrcFileName = new System.Windows.Forms.TextBox();
            this.rtbDesFile = new testApp.RichTextBoxEx();
            this.grpTraSetting = new System.Windows.Forms.GroupBox();
            this.numInterval = new System.Windows.Forms.NumericUpDown();
            this.btnDesLoad = new System.Windows.Forms.Button();
            this.btnDesHide = new System.Windows.Forms.Button();
            this.chkDesWrap = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkAutoSave = new System.Windows.Forms.CheckBox();
            this.btnDesSave = new System.Windows.Forms.Button();
            this.txtDesFile = new System.Windows.Forms.TextBox();
            this.splitInput = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCommentLine = new System.Windows.Forms.TextBox();
            this.labelLine = new System.Windows.Forms.Label();
            this.labelInner = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.labelPunc = new System.Windows.Forms.Label();
            this.txtLineFilter = new System.Windows.Forms.TextBox();
            this.btnExtract = new System.Windows.Forms.Button();
            this.txtNameFilter = new System.Windows.Forms.TextBox();
            this.txtPuncFilter = new System.Windows.Forms.TextBox();
            this.txtSrcText = new System.Windows.Forms.RichTextBox();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNextS = new System.Windows.Forms.Button();
            this.btnClearHistory = new System.Windows.Forms.Button();
            this.txtTraText = new System.Windows.Forms.RichTextBox();
            this.btnInputSend = new System.Windows.Forms.Button();
            this.statusFrm = new System.Windows.Forms.StatusStrip();
            this.cpRead = new System.Windows.Forms.ToolStripSplitButton();
            this.readgb2312 = new System.Windows.Forms.ToolStripMenuItem();
            this.readgb18030 = new System.Windows.Forms.ToolStripMenuItem();
            this.readjis = new System.Windows.Forms.ToolStripMenuItem();
            this.readbig5 = new System.Windows.Forms.ToolStripMenuItem();
            this.cpWrite = new System.Windows.Forms.ToolStripSplitButton();
            this.writegb2312 = new System.Windows.Forms.ToolStripMenuItem();
            this.writegb18030 = new System.Windows.Forms.ToolStripMenuItem();
            this.writejis = new System.Windows.Forms.ToolStripMenuItem();
            this.writebig5 = new System.Windows.Forms.ToolStripMenuItem();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.sbMode = new System.Windows.Forms.ToolStripSplitButton();
            this.directEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.extractWord = new System.Windows.Forms.ToolStripMenuItem();
            this.extractLine = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilterSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuLineFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.txtmenuCommentLine = new System.Windows.Forms.ToolStripTextBox();
            this.txtmenuLineFilter = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuLineFilterSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPuncFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.txtmenuPuncFilter = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPuncFilterSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNameFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.txtmenuNameFilter = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuNameFilterSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInnerFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuControl = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExtract = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPrevious = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNext = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuClearHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.frmSpliter = new System.Windows.Forms.ToolStripMenuItem();
            this.frmUD = new System.Windows.Forms.ToolStripMenuItem();
            this.frmLR = new System.Windows.Forms.ToolStripMenuItem();
            this.fileSpliter = new System.Windows.Forms.ToolStripMenuItem();
            this.fileLR = new System.Windows.Forms.ToolStripMenuItem();
            this.fileUD = new System.Windows.Forms.ToolStripMenuItem();
            this.transSpliter = new System.Windows.Forms.ToolStripMenuItem();
            this.transLR = new System.Windows.Forms.ToolStripMenuItem();
            this.transUD = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.popupMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popLine = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.popPunc = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.popName = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.popFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.popComment = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.splitBottom.Panel1.SuspendLayout();
            this.splitBottom.Panel2.SuspendLayout();
            this.splitBottom.SuspendLayout();
            this.splitFiles.Panel1.SuspendLayout();
            this.splitFiles.Panel2.SuspendLayout();
            this.splitFiles.SuspendLayout();
            this.grpSrcSetting.SuspendLayout();
            this.grpTraSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).BeginInit();
            this.splitInput.Panel1.SuspendLayout();
            this.splitInput.Panel2.SuspendLayout();
            this.splitInput.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusFrm.SuspendLayout();
            this.menuMain.SuspendLayout();
            this.popupMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // timerAutoSave
            // 
            this.timerAutoSave.Tick += new System.EventHandler(this.timerAutoSave_Tick);
            // 
            // dlgFileOpen
            // 
            this.dlgFileOpen.FileName = "openFileDialog1";
            // 
            // splitBottom
            // 
            resources.ApplyResources(this.splitBottom, "splitBottom");
            this.splitBottom.Name = "splitBottom";
            // 
            // splitBottom.Panel1
            // 
            this.splitBottom.Panel1.Controls.Add(this.splitFiles);
            // 
            // splitBottom.Panel2
            // 
            this.splitBottom.Panel2.Controls.Add(this.splitInput);
            // 
            // splitFiles
            // 
            this.splitFiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitFiles, "splitFiles");
            this.splitFiles.Name = "splitFiles";
            // 
            // splitFiles.Panel1
            // 
            this.splitFiles.Panel1.Controls.Add(this.rtbSrcFile);
            this.splitFiles.Panel1.Controls.Add(this.grpSrcSetting);
            // 
            // splitFiles.Panel2
            // 
            this.splitFiles.Panel2.Controls.Add(this.rtbDesFile);
            this.splitFiles.Panel2.Controls.Add(this.grpTraSetting);
            // 
            // rtbSrcFile
            // 
            resources.ApplyResources(this.rtbSrcFile, "rtbSrcFile");
            this.rtbSrcFile.BackColor = System.Drawing.Color.Gainsboro;
            this.rtbSrcFile.BackColorOfHighlightLineNumber = System.Drawing.Color.ForestGreen;
            this.rtbSrcFile.BackColorOfLineNumber = System.Drawing.Color.Empty;
            this.rtbSrcFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.rtbSrcFile.Child = null;
            this.rtbSrcFile.FontLineNumber = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbSrcFile.ForeColorOfHighlightLineNumber = System.Drawing.Color.White;
            this.rtbSrcFile.ForeColorOfLineNumber = System.Drawing.SystemColors.ControlText;
            this.rtbSrcFile.Name = "rtbSrcFile";
            this.rtbSrcFile.ScrollLock = false;
            this.rtbSrcFile.ShowLineNumber = true;
            this.rtbSrcFile.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtbSrcFile_KeyUp);
            this.rtbSrcFile.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rtbSrcFile_MouseUp);
            // 
            // grpSrcSetting
            // 
            resources.ApplyResources(this.grpSrcSetting, "grpSrcSetting");
            this.grpSrcSetting.Controls.Add(this.chkLink);
            this.grpSrcSetting.Controls.Add(this.btnSrcHide);
            this.grpSrcSetting.Controls.Add(this.chkSrcWrap);
            this.grpSrcSetting.Controls.Add(this.btnSrcOpen);
            this.grpSrcSetting.Controls.Add(this.txtSrcFileName);
            this.grpSrcSetting.Name = "grpSrcSetting";
            this.grpSrcSetting.TabStop = false;
            // 
            // chkLink
            // 
            resources.ApplyResources(this.chkLink, "chkLink");
            this.chkLink.Name = "chkLink";
            this.chkLink.UseVisualStyleBackColor = true;
            this.chkLink.CheckedChanged += new System.EventHandler(this.chkLink_CheckedChanged);
            // 
            // btnSrcHide
            // 
            resources.ApplyResources(this.btnSrcHide, "btnSrcHide");
            this.btnSrcHide.Name = "btnSrcHide";
            this.btnSrcHide.Tag = "";
            this.btnSrcHide.UseVisualStyleBackColor = true;
            this.btnSrcHide.Click += new System.EventHandler(this.btnSrcHide_Click);
            // 
            // chkSrcWrap
            // 
            resources.ApplyResources(this.chkSrcWrap, "chkSrcWrap");
            this.chkSrcWrap.Name = "chkSrcWrap";
            this.chkSrcWrap.UseVisualStyleBackColor = true;
            this.chkSrcWrap.CheckedChanged += new System.EventHandler(this.chkSrcWrap_CheckedChanged);
            // 
            // btnSrcOpen
            // 
            resources.ApplyResources(this.btnSrcOpen, "btnSrcOpen");
            this.btnSrcOpen.BackColor = System.Drawing.SystemColors.Window;
            this.btnSrcOpen.Name = "btnSrcOpen";
            this.btnSrcOpen.UseVisualStyleBackColor = false;
            this.btnSrcOpen.Click += new System.EventHandler(this.btnSrcOpen_Click);
            // 
            // txtSrcFileName
            // 
            resources.ApplyResources(this.txtSrcFileName, "txtSrcFileName");
            this.txtSrcFileName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSrcFileName.Name = "txtSrcFileName";
            // 
            // rtbDesFile
            // 
            resources.ApplyResources(this.rtbDesFile, "rtbDesFile");
            this.rtbDesFile.BackColor = System.Drawing.Color.Gainsboro;
            this.rtbDesFile.BackColorOfHighlightLineNumber = System.Drawing.Color.ForestGreen;
            this.rtbDesFile.BackColorOfLineNumber = System.Drawing.Color.Empty;
            this.rtbDesFile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.rtbDesFile.Child = null;
            this.rtbDesFile.FontLineNumber = new System.Drawing.Font("Segoe UI Symbol", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbDesFile.ForeColorOfHighlightLineNumber = System.Drawing.Color.White;
            this.rtbDesFile.ForeColorOfLineNumber = System.Drawing.SystemColors.ControlText;
            this.rtbDesFile.Name = "rtbDesFile";
            this.rtbDesFile.ScrollLock = false;
            this.rtbDesFile.ShowLineNumber = true;
            this.rtbDesFile.TextAeraTextChanged += new testApp.RichTextBoxEx.TextChangedEventHandler(this.rtbDesFile_TextChanged);
            this.rtbDesFile.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rtbDesFile_KeyUp);
            this.rtbDesFile.MouseUp += new System.Windows.Forms.MouseEventHandler(this.rtbDesFile_MouseUp);
            // 
            // grpTraSetting
            // 
            resources.ApplyResources(this.grpTraSetting, "grpTraSetting");
            this.grpTraSetting.Controls.Add(this.numInterval);
            this.grpTraSetting.Controls.Add(this.btnDesLoad);
            this.grpTraSetting.Controls.Add(this.btnDesHide);
            this.grpTraSetting.Controls.Add(this.chkDesWrap);
            this.grpTraSetting.Controls.Add(this.label4);
            this.grpTraSetting.Controls.Add(this.chkAutoSave);
            this.grpTraSetting.Controls.Add(this.btnDesSave);
            this.grpTraSetting.Controls.Add(this.txtDesFile);
            this.grpTraSetting.Name = "grpTraSetting";
            this.grpTraSetting.TabStop = false;
            // 
            // numInterval
            // 
            resources.ApplyResources(this.numInterval, "numInterval");
            this.numInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numInterval.Name = "numInterval";
            this.numInterval.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numInterval.ValueChanged += new System.EventHandler(this.numInterval_ValueChanged);
            // 
            // btnDesLoad
            // 
            resources.ApplyResources(this.btnDesLoad, "btnDesLoad");
            this.btnDesLoad.Name = "btnDesLoad";
            this.btnDesLoad.UseVisualStyleBackColor = true;
            this.btnDesLoad.Click += new System.EventHandler(this.btnDesLoad_Click);
            // 
            // btnDesHide
            // 
            resources.ApplyResources(this.btnDesHide, "btnDesHide");
            this.btnDesHide.Name = "btnDesHide";
            this.btnDesHide.Tag = "";
            this.btnDesHide.UseVisualStyleBackColor = true;
            this.btnDesHide.Click += new System.EventHandler(this.btnDesHide_Click);
            // 
            // chkDesWrap
            // 
            resources.ApplyResources(this.chkDesWrap, "chkDesWrap");
            this.chkDesWrap.Name = "chkDesWrap";
            this.chkDesWrap.UseVisualStyleBackColor = true;
            this.chkDesWrap.CheckedChanged += new System.EventHandler(this.chkDesWrap_CheckedChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.label4.Name = "label4";
            // 
            // chkAutoSave
            // 
            resources.ApplyResources(this.chkAutoSave, "chkAutoSave");
            this.chkAutoSave.Name = "chkAutoSave";
            this.chkAutoSave.UseVisualStyleBackColor = true;
            this.chkAutoSave.CheckedChanged += new System.EventHandler(this.chkAutoSave_CheckedChanged);
            // 
            // btnDesSave
            // 
            resources.ApplyResources(this.btnDesSave, "btnDesSave");
            this.btnDesSave.Name = "btnDesSave";
            this.btnDesSave.UseVisualStyleBackColor = true;
            this.btnDesSave.Click += new System.EventHandler(this.btnDes_Click);
            // 
            // txtDesFile
            // 
            resources.ApplyResources(this.txtDesFile, "txtDesFile");
            this.txtDesFile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDesFile.Name = "txtDesFile";
            // 
            // splitInput
            // 
            this.splitInput.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitInput, "splitInput");
            this.splitInput.Name = "splitInput";
            // 
            // splitInput.Panel1
            // 
            this.splitInput.Panel1.Controls.Add(this.groupBox1);
            this.splitInput.Panel1.Controls.Add(this.txtSrcText);
            this.splitInput.Panel1.Controls.Add(this.btnPrevious);
            this.splitInput.Panel1.Controls.Add(this.btnNextS);
            // 
            // splitInput.Panel2
            // 
            this.splitInput.Panel2.Controls.Add(this.btnClearHistory);
            this.splitInput.Panel2.Controls.Add(this.txtTraText);
            this.splitInput.Panel2.Controls.Add(this.btnInputSend);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox1.Controls.Add(this.txtCommentLine);
            this.groupBox1.Controls.Add(this.labelLine);
            this.groupBox1.Controls.Add(this.labelInner);
            this.groupBox1.Controls.Add(this.labelName);
            this.groupBox1.Controls.Add(this.labelPunc);
            this.groupBox1.Controls.Add(this.txtLineFilter);
            this.groupBox1.Controls.Add(this.btnExtract);
            this.groupBox1.Controls.Add(this.txtNameFilter);
            this.groupBox1.Controls.Add(this.txtPuncFilter);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // txtCommentLine
            // 
            this.txtCommentLine.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtCommentLine, "txtCommentLine");
            this.txtCommentLine.Name = "txtCommentLine";
            this.txtCommentLine.TextChanged += new System.EventHandler(this.txtCommentLine_TextChanged);
            // 
            // labelLine
            // 
            resources.ApplyResources(this.labelLine, "labelLine");
            this.labelLine.Name = "labelLine";
            this.labelLine.Click += new System.EventHandler(this.labelLine_Click);
            // 
            // labelInner
            // 
            resources.ApplyResources(this.labelInner, "labelInner");
            this.labelInner.ForeColor = System.Drawing.Color.Gray;
            this.labelInner.Name = "labelInner";
            this.labelInner.Click += new System.EventHandler(this.labelInner_Click);
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.ForeColor = System.Drawing.Color.Gray;
            this.labelName.Name = "labelName";
            this.labelName.Click += new System.EventHandler(this.labelName_Click);
            // 
            // labelPunc
            // 
            resources.ApplyResources(this.labelPunc, "labelPunc");
            this.labelPunc.ForeColor = System.Drawing.Color.Red;
            this.labelPunc.Name = "labelPunc";
            this.labelPunc.Click += new System.EventHandler(this.labelPunc_Click);
            // 
            // txtLineFilter
            // 
            this.txtLineFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txtLineFilter, "txtLineFilter");
            this.txtLineFilter.Name = "txtLineFilter";
            this.txtLineFilter.TextChanged += new System.EventHandler(this.txtLineFilter_TextChanged);
            // 
            // btnExtract
            // 
            resources.ApplyResources(this.btnExtract, "btnExtract");
            this.btnExtract.Name = "btnExtract";
            this.btnExtract.UseVisualStyleBackColor = true;
            this.btnExtract.Click += new System.EventHandler(this.menuExtract_Click);
            // 
            // txtNameFilter
            // 
            resources.ApplyResources(this.txtNameFilter, "txtNameFilter");
            this.txtNameFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNameFilter.Name = "txtNameFilter";
            this.txtNameFilter.TextChanged += new System.EventHandler(this.txtNameFilter_TextChanged);
            // 
            // txtPuncFilter
            // 
            resources.ApplyResources(this.txtPuncFilter, "txtPuncFilter");
            this.txtPuncFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPuncFilter.Name = "txtPuncFilter";
            this.txtPuncFilter.TextChanged += new System.EventHandler(this.txtPuncFilter_TextChanged);
            // 
            // txtSrcText
            // 
            resources.ApplyResources(this.txtSrcText, "txtSrcText");
            this.txtSrcText.BackColor = System.Drawing.Color.LemonChiffon;
            this.txtSrcText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSrcText.ForeColor = System.Drawing.Color.DarkRed;
            this.txtSrcText.Name = "txtSrcText";
            this.txtSrcText.ReadOnly = true;
            this.txtSrcText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSrcText_KeyUp);
            this.txtSrcText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtSrcText_MouseClick);
            // 
            // btnPrevious
            // 
            resources.ApplyResources(this.btnPrevious, "btnPrevious");
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.UseVisualStyleBackColor = true;
            this.btnPrevious.Click += new System.EventHandler(this.menuPrevious_Click);
            // 
            // btnNextS
            // 
            resources.ApplyResources(this.btnNextS, "btnNextS");
            this.btnNextS.Name = "btnNextS";
            this.btnNextS.UseVisualStyleBackColor = true;
            this.btnNextS.Click += new System.EventHandler(this.menuNext_Click);
            // 
            // btnClearHistory
            // 
            resources.ApplyResources(this.btnClearHistory, "btnClearHistory");
            this.btnClearHistory.Name = "btnClearHistory";
            this.btnClearHistory.UseVisualStyleBackColor = true;
            this.btnClearHistory.Click += new System.EventHandler(this.menuClearHistory_Click);
            // 
            // txtTraText
            // 
            resources.ApplyResources(this.txtTraText, "txtTraText");
            this.txtTraText.BackColor = System.Drawing.SystemColors.Window;
            this.txtTraText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTraText.Name = "txtTraText";
            this.txtTraText.TextChanged += new System.EventHandler(this.txtTraText_TextChanged);
            this.txtTraText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtTraText_KeyUp);
            this.txtTraText.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtTraText_MouseUp);
            // 
            // btnInputSend
            // 
            resources.ApplyResources(this.btnInputSend, "btnInputSend");
            this.btnInputSend.Name = "btnInputSend";
            this.btnInputSend.UseVisualStyleBackColor = true;
            this.btnInputSend.Click += new System.EventHandler(this.btnInputSend_Click);
            // 
            // statusFrm
            // 
            this.statusFrm.BackColor = System.Drawing.SystemColors.Control;
            this.statusFrm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cpRead,
            this.cpWrite,
            this.statusLabel,
            this.sbMode});
            resources.ApplyResources(this.statusFrm, "statusFrm");
            this.statusFrm.Name = "statusFrm";
            this.statusFrm.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // cpRead
            // 
            this.cpRead.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readgb2312,
            this.readgb18030,
            this.readjis,
            this.readbig5});
            resources.ApplyResources(this.cpRead, "cpRead");
            this.cpRead.Name = "cpRead";
            // 
            // readgb2312
            // 
            this.readgb2312.Checked = true;
            this.readgb2312.CheckOnClick = true;
            this.readgb2312.CheckState = System.Windows.Forms.CheckState.Checked;
            this.readgb2312.Name = "readgb2312";
            resources.ApplyResources(this.readgb2312, "readgb2312");
            this.readgb2312.Click += new System.EventHandler(this.readgb2312_Click);
            // 
            // readgb18030
            // 
            this.readgb18030.CheckOnClick = true;
            this.readgb18030.Name = "readgb18030";
            resources.ApplyResources(this.readgb18030, "readgb18030");
            this.readgb18030.Click += new System.EventHandler(this.readgb18030_Click);
            // 
            // readjis
            // 
            this.readjis.CheckOnClick = true;
            this.readjis.Name = "readjis";
            resources.ApplyResources(this.readjis, "readjis");
            this.readjis.Click += new System.EventHandler(this.readjis_Click);
            // 
            // readbig5
            // 
            this.readbig5.CheckOnClick = true;
            this.readbig5.Name = "readbig5";
            resources.ApplyResources(this.readbig5, "readbig5");
            this.readbig5.Click += new System.EventHandler(this.readbig5_Click);
            // 
            // cpWrite
            // 
            this.cpWrite.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.writegb2312,
            this.writegb18030,
            this.writejis,
            this.writebig5});
            resources.ApplyResources(this.cpWrite, "cpWrite");
            this.cpWrite.Name = "cpWrite";
            // 
            // writegb2312
            // 
            this.writegb2312.Checked = true;
            this.writegb2312.CheckOnClick = true;
            this.writegb2312.CheckState = System.Windows.Forms.CheckState.Checked;
            this.writegb2312.Name = "writegb2312";
            resources.ApplyResources(this.writegb2312, "writegb2312");
            this.writegb2312.Click += new System.EventHandler(this.writegb2312_Click);
            // 
            // writegb18030
            // 
            this.writegb18030.CheckOnClick = true;
            this.writegb18030.Name = "writegb18030";
            resources.ApplyResources(this.writegb18030, "writegb18030");
            this.writegb18030.Click += new System.EventHandler(this.writegb18030_Click);
            // 
            // writejis
            // 
            this.writejis.CheckOnClick = true;
            this.writejis.Name = "writejis";
            resources.ApplyResources(this.writejis, "writejis");
            this.writejis.Click += new System.EventHandler(this.writejis_Click);
            // 
            // writebig5
            // 
            this.writebig5.CheckOnClick = true;
            this.writebig5.Name = "writebig5";
            resources.ApplyResources(this.writebig5, "writebig5");
            this.writebig5.Click += new System.EventHandler(this.writebig5_Click);
            // 
            // statusLabel
            // 
            this.statusLabel.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.ForeColor = System.Drawing.Color.ForestGreen;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Spring = true;
            // 
            // sbMode
            // 
            this.sbMode.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.sbMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.sbMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.directEdit,
            this.extractWord,
            this.extractLine});
            resources.ApplyResources(this.sbMode, "sbMode");
            this.sbMode.Name = "sbMode";
            // 
            // directEdit
            // 
            this.directEdit.CheckOnClick = true;
            this.directEdit.Name = "directEdit";
            resources.ApplyResources(this.directEdit, "directEdit");
            this.directEdit.Click += new System.EventHandler(this.directEdit_Click);
            // 
            // extractWord
            // 
            this.extractWord.Checked = true;
            this.extractWord.CheckOnClick = true;
            this.extractWord.CheckState = System.Windows.Forms.CheckState.Checked;
            this.extractWord.Name = "extractWord";
            resources.ApplyResources(this.extractWord, "extractWord");
            this.extractWord.Click += new System.EventHandler(this.extractWord_Click);
            // 
            // extractLine
            // 
            this.extractLine.CheckOnClick = true;
            this.extractLine.Name = "extractLine";
            resources.ApplyResources(this.extractLine, "extractLine");
            this.extractLine.Click += new System.EventHandler(this.extractLine_Click);
            // 
            // menuMain
            // 
            resources.ApplyResources(this.menuMain, "menuMain");
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuFilters,
            this.menuControl,
            this.menuDisplay,
            this.menuHelp});
            this.menuMain.Name = "menuMain";
            this.menuMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpen,
            this.menuLoad,
            this.menuSave});
            this.menuFile.Name = "menuFile";
            resources.ApplyResources(this.menuFile, "menuFile");
            // 
            // menuOpen
            // 
            this.menuOpen.Name = "menuOpen";
            resources.ApplyResources(this.menuOpen, "menuOpen");
            this.menuOpen.Click += new System.EventHandler(this.btnSrcOpen_Click);
            // 
            // menuLoad
            // 
            this.menuLoad.Name = "menuLoad";
            resources.ApplyResources(this.menuLoad, "menuLoad");
            this.menuLoad.Click += new System.EventHandler(this.btnDesLoad_Click);
            // 
            // menuSave
            // 
            this.menuSave.Name = "menuSave";
            resources.ApplyResources(this.menuSave, "menuSave");
            this.menuSave.Click += new System.EventHandler(this.btnDes_Click);
            // 
            // menuFilters
            // 
            this.menuFilters.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFilterSetup,
            this.toolStripSeparator6,
            this.menuLineFilter,
            this.menuPuncFilter,
            this.menuNameFilter,
            this.menuInnerFilter});
            this.menuFilters.Name = "menuFilters";
            resources.ApplyResources(this.menuFilters, "menuFilters");
            // 
            // menuFilterSetup
            // 
            this.menuFilterSetup.Name = "menuFilterSetup";
            resources.ApplyResources(this.menuFilterSetup, "menuFilterSetup");
            this.menuFilterSetup.Click += new System.EventHandler(this.menuFilterSetup_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // menuLineFilter
            // 
            this.menuLineFilter.Checked = true;
            this.menuLineFilter.CheckOnClick = true;
            this.menuLineFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuLineFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtmenuCommentLine,
            this.txtmenuLineFilter,
            this.toolStripSeparator1,
            this.menuLineFilterSetting});
            this.menuLineFilter.Name = "menuLineFilter";
            resources.ApplyResources(this.menuLineFilter, "menuLineFilter");
            this.menuLineFilter.CheckedChanged += new System.EventHandler(this.menuLineFilter_CheckedChanged);
            // 
            // txtmenuCommentLine
            // 
            this.txtmenuCommentLine.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmenuCommentLine.Name = "txtmenuCommentLine";
            resources.ApplyResources(this.txtmenuCommentLine, "txtmenuCommentLine");
            this.txtmenuCommentLine.TextChanged += new System.EventHandler(this.txtmenuCommentLine_TextChanged);
            // 
            // txtmenuLineFilter
            // 
            this.txtmenuLineFilter.BackColor = System.Drawing.SystemColors.Window;
            this.txtmenuLineFilter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmenuLineFilter.Name = "txtmenuLineFilter";
            resources.ApplyResources(this.txtmenuLineFilter, "txtmenuLineFilter");
            this.txtmenuLineFilter.TextChanged += new System.EventHandler(this.txtmenuLineFilter_TextChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuLineFilterSetting
            // 
            this.menuLineFilterSetting.Name = "menuLineFilterSetting";
            resources.ApplyResources(this.menuLineFilterSetting, "menuLineFilterSetting");
            this.menuLineFilterSetting.Click += new System.EventHandler(this.menuFilterSetup_Click);
            // 
            // menuPuncFilter
            // 
            this.menuPuncFilter.Checked = true;
            this.menuPuncFilter.CheckOnClick = true;
            this.menuPuncFilter.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuPuncFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtmenuPuncFilter,
            this.toolStripSeparator2,
            this.menuPuncFilterSetting});
            this.menuPuncFilter.Name = "menuPuncFilter";
            resources.ApplyResources(this.menuPuncFilter, "menuPuncFilter");
            this.menuPuncFilter.CheckedChanged += new System.EventHandler(this.menuPuncFilter_CheckedChanged);
            // 
            // txtmenuPuncFilter
            // 
            this.txtmenuPuncFilter.BackColor = System.Drawing.SystemColors.Window;
            this.txtmenuPuncFilter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtmenuPuncFilter.Name = "txtmenuPuncFilter";
            resources.ApplyResources(this.txtmenuPuncFilter, "txtmenuPuncFilter");
            this.txtmenuPuncFilter.TextChanged += new System.EventHandler(this.txtmenuPuncFilter_TextChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // menuPuncFilterSetting
            // 
            this.menuPuncFilterSetting.Name = "menuPuncFilterSetting";
            resources.ApplyResources(this.menuPuncFilterSetting, "menuPuncFilterSetting");
            this.menuPuncFilterSetting.Click += new System.EventHandler(this.menuFilterSetup_Click);
            // 
            // menuNameFilter
            // 
            this.menuNameFilter.CheckOnClick = true;
            this.menuNameFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtmenuNameFilter,
            this.toolStripSeparator3,
            this.menuNameFilterSetting});
            this.menuNameFilter.Name = "menuNameFilter";
            resources.ApplyResources(this.menuNameFilter, "menuNameFilter");
            this.menuNameFilter.CheckedChanged += new System.EventHandler(this.menuNameFilter_CheckedChanged);
            // 
            // txtmenuNameFilter
            // 
            this.txtmenuNameFilter.BackColor = System.Drawing.SystemColors.Window;
            this.txtmenuNameFilter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtmenuNameFilter, "txtmenuNameFilter");
            this.txtmenuNameFilter.Name = "txtmenuNameFilter";
            this.txtmenuNameFilter.TextChanged += new System.EventHandler(this.txtmenuNameFilter_TextChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // menuNameFilterSetting
            // 
            this.menuNameFilterSetting.Name = "menuNameFilterSetting";
            resources.ApplyResources(this.menuNameFilterSetting, "menuNameFilterSetting");
            this.menuNameFilterSetting.Click += new System.EventHandler(this.menuFilterSetup_Click);
            // 
            // menuInnerFilter
            // 
            this.menuInnerFilter.CheckOnClick = true;
            this.menuInnerFilter.Name = "menuInnerFilter";
            resources.ApplyResources(this.menuInnerFilter, "menuInnerFilter");
            this.menuInnerFilter.CheckedChanged += new System.EventHandler(this.menuInnerFilter_CheckedChanged);
            // 
            // menuControl
            // 
            this.menuControl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuExtract,
            this.toolStripSeparator4,
            this.menuPrevious,
            this.menuNext,
            this.toolStripSeparator5,
            this.menuClearHistory});
            resources.ApplyResources(this.menuControl, "menuControl");
            this.menuControl.Name = "menuControl";
            // 
            // menuExtract
            // 
            this.menuExtract.Name = "menuExtract";
            resources.ApplyResources(this.menuExtract, "menuExtract");
            this.menuExtract.Click += new System.EventHandler(this.menuExtract_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // menuPrevious
            // 
            this.menuPrevious.Name = "menuPrevious";
            resources.ApplyResources(this.menuPrevious, "menuPrevious");
            this.menuPrevious.Click += new System.EventHandler(this.menuPrevious_Click);
            // 
            // menuNext
            // 
            this.menuNext.Name = "menuNext";
            resources.ApplyResources(this.menuNext, "menuNext");
            this.menuNext.Click += new System.EventHandler(this.menuNext_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // menuClearHistory
            // 
            this.menuClearHistory.Name = "menuClearHistory";
            resources.ApplyResources(this.menuClearHistory, "menuClearHistory");
            this.menuClearHistory.Click += new System.EventHandler(this.menuClearHistory_Click);
            // 
            // menuDisplay
            // 
            this.menuDisplay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuDisplay.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frmSpliter,
            this.fileSpliter,
            this.transSpliter});
            resources.ApplyResources(this.menuDisplay, "menuDisplay");
            this.menuDisplay.Name = "menuDisplay";
            // 
            // frmSpliter
            // 
            this.frmSpliter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.frmUD,
            this.frmLR});
            this.frmSpliter.Name = "frmSpliter";
            resources.ApplyResources(this.frmSpliter, "frmSpliter");
            // 
            // frmUD
            // 
            this.frmUD.Checked = true;
            this.frmUD.CheckOnClick = true;
            this.frmUD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.frmUD.Name = "frmUD";
            resources.ApplyResources(this.frmUD, "frmUD");
            this.frmUD.Click += new System.EventHandler(this.frmUD_Click);
            // 
            // frmLR
            // 
            this.frmLR.CheckOnClick = true;
            this.frmLR.Name = "frmLR";
            resources.ApplyResources(this.frmLR, "frmLR");
            this.frmLR.Click += new System.EventHandler(this.frmLR_Click);
            // 
            // fileSpliter
            // 
            this.fileSpliter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileLR,
            this.fileUD});
            this.fileSpliter.Name = "fileSpliter";
            resources.ApplyResources(this.fileSpliter, "fileSpliter");
            // 
            // fileLR
            // 
            this.fileLR.Checked = true;
            this.fileLR.CheckOnClick = true;
            this.fileLR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.fileLR.Name = "fileLR";
            resources.ApplyResources(this.fileLR, "fileLR");
            this.fileLR.Click += new System.EventHandler(this.fileLR_Click);
            // 
            // fileUD
            // 
            this.fileUD.CheckOnClick = true;
            this.fileUD.Name = "fileUD";
            resources.ApplyResources(this.fileUD, "fileUD");
            this.fileUD.Click += new System.EventHandler(this.fileUD_Click);
            // 
            // transSpliter
            // 
            this.transSpliter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.transLR,
            this.transUD});
            this.transSpliter.Name = "transSpliter";
            resources.ApplyResources(this.transSpliter, "transSpliter");
            // 
            // transLR
            // 
            this.transLR.Checked = true;
            this.transLR.CheckOnClick = true;
            this.transLR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.transLR.Name = "transLR";
            resources.ApplyResources(this.transLR, "transLR");
            this.transLR.Click += new System.EventHandler(this.transLR_Click);
            // 
            // transUD
            // 
            this.transUD.CheckOnClick = true;
            this.transUD.Name = "transUD";
            resources.ApplyResources(this.transUD, "transUD");
            this.transUD.Click += new System.EventHandler(this.transUD_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.menuHelp.Name = "menuHelp";
            resources.ApplyResources(this.menuHelp, "menuHelp");
            this.menuHelp.Click += new System.EventHandler(this.menuHelp_Click);
            // 
            // popupMenu
            // 
            this.popupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.popComment,
            this.toolStripSeparator9,
            this.popLine,
            this.toolStripSeparator7,
            this.popPunc,
            this.toolStripSeparator8,
            this.popName,
            this.toolStripSeparator10,
            this.popFilters});
            this.popupMenu.Name = "popupMenu";
            resources.ApplyResources(this.popupMenu, "popupMenu");
            // 
            // popLine
            // 
            this.popLine.Name = "popLine";
            resources.ApplyResources(this.popLine, "popLine");
            this.popLine.Click += new System.EventHandler(this.popLine_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // popPunc
            // 
            resources.ApplyResources(this.popPunc, "popPunc");
            this.popPunc.Name = "popPunc";
            this.popPunc.Click += new System.EventHandler(this.popPunc_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // popName
            // 
            resources.ApplyResources(this.popName, "popName");
            this.popName.Name = "popName";
            this.popName.Click += new System.EventHandler(this.popName_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
            // 
            // popFilters
            // 
            resources.ApplyResources(this.popFilters, "popFilters");
            this.popFilters.Name = "popFilters";
            this.popFilters.Click += new System.EventHandler(this.menuFilterSetup_Click);
            // 
            // popComment
            // 
            this.popComment.Name = "popComment";
            resources.ApplyResources(this.popComment, "popComment");
            this.popComment.Click += new System.EventHandler(this.popComment_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // frmScriTra
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusFrm);
            this.Controls.Add(this.menuMain);
            this.Controls.Add(this.splitBottom);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuMain;
            this.Name = "frmScriTra";
            this.Activated += new System.EventHandler(this.frmTraEdit_Activated);
            this.Deactivate += new System.EventHandler(this.frmTraEdit_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTraEdit_FormClosing);
            this.Load += new System.EventHandler(this.frmTraEdit_Load);
            this.splitBottom.Panel1.ResumeLayout(false);
            this.splitBottom.Panel2.ResumeLayout(false);
            this.splitBottom.ResumeLayout(false);
            this.splitFiles.Panel1.ResumeLayout(false);
            this.splitFiles.Panel2.ResumeLayout(false);
            this.splitFiles.ResumeLayout(false);
            this.grpSrcSetting.ResumeLayout(false);
            this.grpSrcSetting.PerformLayout();
            this.grpTraSetting.ResumeLayout(false);
            this.grpTraSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInterval)).EndInit();
            this.splitInput.Panel1.ResumeLayout(false);
            this.splitInput.Panel2.ResumeLayout(false);
            this.splitInput.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusFrm.ResumeLayout(false);
            this.statusFrm.PerformLayout();
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.popupMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
