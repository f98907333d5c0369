namespace belmedex
{
    partial class MainForm
    {
        /// <summary>
        /// Releases the components of the form (timers, image list, context menu).
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the menu, the status strip, the timers and the five wizard pages: 1 master
        /// picture, 2 folders with cell pictures, 3 creation of the mosaic, 4 correction of the
        /// mosaic, 5 saving. Most texts are set afterwards from the language pack.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.menuItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.addFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemExit = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageЯзыкToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_options = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.viewTheTutorialVideoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.evlalinHomePagewwwevlalincomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuItemAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_NumberOfImages = new System.Windows.Forms.ToolStripStatusLabel();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.timer3_progressbar = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            // page 1
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label12 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.drawingBoard1 = new MyDrawingBoard();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.button14 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            // page 2
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.checkedListBox1 = new System.Windows.Forms.CheckedListBox();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.label_numberOfOriginals = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.linkLabel3 = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label_FileName = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tableLayoutPanel26 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.button16 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            // page 3
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.label15 = new System.Windows.Forms.Label();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.checkBox5 = new System.Windows.Forms.CheckBox();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.label7 = new System.Windows.Forms.Label();
            this.label_sizeOfBaseCellImages = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.labelNumberOfSourceImages = new System.Windows.Forms.Label();
            this.button8 = new System.Windows.Forms.Button();
            this.label_creationOfMosaicStatus = new System.Windows.Forms.Label();
            this.progressBar_CreationOfMosaic = new System.Windows.Forms.ProgressBar();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.button19 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            // page 4
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel17 = new System.Windows.Forms.TableLayoutPanel();
            this.label19 = new System.Windows.Forms.Label();
            this.OutputViewZoomMin = new System.Windows.Forms.Button();
            this.OutputViewZoomOut = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.OutputViewZoomIn = new System.Windows.Forms.Button();
            this.OutputViewZoomMax = new System.Windows.Forms.Button();
            this.label_createCashesStatus = new System.Windows.Forms.Label();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1_main = new System.Windows.Forms.Panel();
            this.panel3_goodImages = new System.Windows.Forms.Panel();
            this.tableLayoutPanel21 = new System.Windows.Forms.TableLayoutPanel();
            this.lZoomInfo = new System.Windows.Forms.Label();
            this.panel_preview = new System.Windows.Forms.Panel();
            this.tableLayoutPanel22 = new System.Windows.Forms.TableLayoutPanel();
            this.SrcViewZoomOut = new System.Windows.Forms.Button();
            this.SrcViewZoomIn = new System.Windows.Forms.Button();
            this.bmaxZoom = new System.Windows.Forms.Button();
            this.InterpolationEnabled = new System.Windows.Forms.CheckBox();
            this.checkBoxShowBoxes = new System.Windows.Forms.CheckBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            this.button20 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            // page 5
            this.tableLayoutPanel24 = new System.Windows.Forms.TableLayoutPanel();
            this.label11 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.tableLayoutPanel29 = new System.Windows.Forms.TableLayoutPanel();
            this.label21 = new System.Windows.Forms.Label();
            this.colorSlider_quality = new MB.Controls.ColorSlider();
            this.label20 = new System.Windows.Forms.Label();
            this.labelSizeInPixels = new System.Windows.Forms.Label();
            this.bSave = new System.Windows.Forms.Button();
            this.progressBar_SavingProcess = new System.Windows.Forms.ProgressBar();
            this.label17 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel23 = new System.Windows.Forms.TableLayoutPanel();
            this.button21 = new System.Windows.Forms.Button();

            this.menuStripMain.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel26.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            this.tableLayoutPanel16.SuspendLayout();
            this.tableLayoutPanel17.SuspendLayout();
            this.tableLayoutPanel19.SuspendLayout();
            this.tableLayoutPanel21.SuspendLayout();
            this.tableLayoutPanel22.SuspendLayout();
            this.tableLayoutPanel20.SuspendLayout();
            this.tableLayoutPanel24.SuspendLayout();
            this.tableLayoutPanel29.SuspendLayout();
            this.tableLayoutPanel23.SuspendLayout();
            this.SuspendLayout();
            //
            // menuStripMain
            //
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemClose,
            this.viewToolStripMenuItem,
            this.toolStripMenuItem_options,
            this.helpToolStripMenuItem});
            this.menuStripMain.Location = new System.Drawing.Point(0, 0);
            this.menuStripMain.Name = "menuStripMain";
            this.menuStripMain.Size = new System.Drawing.Size(1000, 24);
            this.menuStripMain.TabIndex = 0;
            //
            // menuItemClose (File)
            //
            this.menuItemClose.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem11,
            this.addFolderToolStripMenuItem,
            this.toolStripSeparator4,
            this.menuItemExit});
            this.menuItemClose.Name = "menuItemClose";
            this.menuItemClose.Text = "File";
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Text = "Load master image";
            this.toolStripMenuItem11.Click += new System.EventHandler(this.button1_Click);
            this.addFolderToolStripMenuItem.Name = "addFolderToolStripMenuItem";
            this.addFolderToolStripMenuItem.Text = "Add folder with cell images";
            this.addFolderToolStripMenuItem.Click += new System.EventHandler(this.button3_Click);
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.menuItemExit.Name = "menuItemExit";
            this.menuItemExit.Text = "Exit";
            this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
            //
            // viewToolStripMenuItem
            //
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languageЯзыкToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "View";
            this.languageЯзыкToolStripMenuItem.Name = "languageЯзыкToolStripMenuItem";
            this.languageЯзыкToolStripMenuItem.Text = "Language";
            //
            // toolStripMenuItem_options
            //
            this.toolStripMenuItem_options.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1});
            this.toolStripMenuItem_options.Name = "toolStripMenuItem_options";
            this.toolStripMenuItem_options.Text = "Options";
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Text = "Options";
            //
            // helpToolStripMenuItem
            //
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItemHelp,
            this.viewTheTutorialVideoToolStripMenuItem,
            this.toolStripSeparator9,
            this.toolStripMenuItem5,
            this.toolStripMenuItem10,
            this.toolStripSeparator1,
            this.toolStripMenuItem2,
            this.evlalinHomePagewwwevlalincomToolStripMenuItem,
            this.toolStripSeparator13,
            this.MenuItemAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "Help";
            this.MenuItemHelp.Name = "MenuItemHelp";
            this.MenuItemHelp.Text = "Contents and Index";
            this.viewTheTutorialVideoToolStripMenuItem.Name = "viewTheTutorialVideoToolStripMenuItem";
            this.viewTheTutorialVideoToolStripMenuItem.Text = "View the tutorial video";
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Text = "Order license";
            this.toolStripMenuItem5.Click += new System.EventHandler(this.Purchase_Click);
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Text = "Enter registration key...";
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Text = "Download photo bases";
            this.evlalinHomePagewwwevlalincomToolStripMenuItem.Name = "evlalinHomePagewwwevlalincomToolStripMenuItem";
            this.evlalinHomePagewwwevlalincomToolStripMenuItem.Text = "Evlalin home page";
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.MenuItemAbout.Name = "MenuItemAbout";
            this.MenuItemAbout.Text = "About";
            //
            // statusStrip
            //
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel_NumberOfImages});
            this.statusStrip.Location = new System.Drawing.Point(0, 698);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip.TabIndex = 2;
            this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
            this.toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.toolStripStatusLabel_NumberOfImages.Name = "toolStripStatusLabel_NumberOfImages";
            this.toolStripStatusLabel_NumberOfImages.Spring = true;
            this.toolStripStatusLabel_NumberOfImages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // contextMenuStrip1 (mosaic view: reject / include the picture of the selected tile)
            //
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem6,
            this.toolStripMenuItem7});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(200, 48);
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Text = "Reject from database";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Text = "Include to database";
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            //
            // imageList1 (icons of the wizard pages)
            //
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(22, 22);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            //
            // timer1: redraws the master preview after a change
            //
            this.timer1.Interval = 100;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // timer2: hands waiting files of the added folders to the workers
            //
            this.timer2.Interval = 100;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            //
            // timer3
            //
            this.timer3.Interval = 1000;
            //
            // timer3_progressbar: shows the progress of import, creation, preview and saving
            //
            this.timer3_progressbar.Interval = 250;
            this.timer3_progressbar.Tick += new System.EventHandler(this.timer3_progressbar_Tick);
            //
            // tabControl1
            //
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 24);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(1000, 674);
            this.tabControl1.TabIndex = 1;
            //
            // tabPage1: master picture
            //
            this.tabPage1.Controls.Add(this.tableLayoutPanel2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Location = new System.Drawing.Point(4, 27);
            this.tabPage1.Size = new System.Drawing.Size(992, 643);
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "1";
            this.tabPage1.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel2
            //
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label12, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel14, 0, 4);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.TabIndex = 0;
            //
            // label12 (note of page 1)
            //
            this.label12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label12.Name = "label12";
            this.label12.TabIndex = 0;
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label3
            //
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label3.Name = "label3";
            this.label3.TabIndex = 1;
            //
            // tableLayoutPanel1: path of the master picture and Browse
            //
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.button1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel1.TabIndex = 2;
            //
            // label1 (path of the master picture)
            //
            this.label1.AutoEllipsis = true;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(600, 30);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // button1 (Browse)
            //
            this.button1.AutoSize = true;
            this.button1.MinimumSize = new System.Drawing.Size(110, 30);
            this.button1.Name = "button1";
            this.button1.TabIndex = 1;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            //
            // groupBox1 (master picture preview)
            //
            this.groupBox1.Controls.Add(this.drawingBoard1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(6);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            //
            // drawingBoard1
            //
            this.drawingBoard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.drawingBoard1.Name = "drawingBoard1";
            this.drawingBoard1.TabIndex = 0;
            //
            // tableLayoutPanel14: PREV / NEXT of page 1
            //
            this.tableLayoutPanel14.AutoSize = true;
            this.tableLayoutPanel14.ColumnCount = 3;
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel14.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel14.Controls.Add(this.button14, 0, 0);
            this.tableLayoutPanel14.Controls.Add(this.button13, 2, 0);
            this.tableLayoutPanel14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel14.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            this.tableLayoutPanel14.RowCount = 1;
            this.tableLayoutPanel14.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel14.TabIndex = 4;
            //
            // button14 (PREV, page 1)
            //
            this.button14.AutoSize = true;
            this.button14.MinimumSize = new System.Drawing.Size(110, 32);
            this.button14.Name = "button14";
            this.button14.TabIndex = 0;
            this.button14.Tag = "PREV1";
            this.button14.UseVisualStyleBackColor = true;
            this.button14.Click += new System.EventHandler(this.buttonPrevNext_Click);
            //
            // button13 (NEXT, page 1)
            //
            this.button13.AutoSize = true;
            this.button13.MinimumSize = new System.Drawing.Size(110, 32);
            this.button13.Name = "button13";
            this.button13.TabIndex = 1;
            this.button13.Tag = "NEXT1";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.buttonPrevNext_Click);
            //
            // tabPage2: folders with cell pictures
            //
            this.tabPage2.Controls.Add(this.tableLayoutPanel4);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Location = new System.Drawing.Point(4, 27);
            this.tabPage2.Size = new System.Drawing.Size(992, 643);
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "2";
            this.tabPage2.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel4
            //
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.label14, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.groupBox2, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.label_numberOfOriginals, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.label18, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.linkLabel3, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel8, 0, 5);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel15, 0, 6);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 7;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.TabIndex = 0;
            //
            // label14 (note of page 2)
            //
            this.label14.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label14.Name = "label14";
            this.label14.TabIndex = 0;
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // groupBox2 (folders with cell pictures)
            //
            this.groupBox2.Controls.Add(this.tableLayoutPanel7);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            //
            // tableLayoutPanel7: folder list and its buttons
            //
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.Controls.Add(this.checkedListBox1, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.button3, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.button2, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.button12, 1, 2);
            this.tableLayoutPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 4;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.TabIndex = 0;
            //
            // checkedListBox1 (folders; checked = used for the mosaic)
            //
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.checkedListBox1.HorizontalScrollbar = true;
            this.checkedListBox1.IntegralHeight = false;
            this.checkedListBox1.Name = "checkedListBox1";
            this.tableLayoutPanel7.SetRowSpan(this.checkedListBox1, 4);
            this.checkedListBox1.TabIndex = 0;
            this.checkedListBox1.Click += new System.EventHandler(this.checkedListBox1_Click);
            this.checkedListBox1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBox1_ItemCheck_1);
            this.checkedListBox1.SelectedIndexChanged += new System.EventHandler(this.checkedListBox1_SelectedIndexChanged);
            //
            // button3 (Add)
            //
            this.button3.AutoSize = true;
            this.button3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3.MinimumSize = new System.Drawing.Size(120, 30);
            this.button3.Name = "button3";
            this.button3.TabIndex = 1;
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            //
            // button2 (Remove)
            //
            this.button2.AutoSize = true;
            this.button2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button2.MinimumSize = new System.Drawing.Size(120, 30);
            this.button2.Name = "button2";
            this.button2.TabIndex = 2;
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            //
            // button12 (Refresh list)
            //
            this.button12.AutoSize = true;
            this.button12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button12.MinimumSize = new System.Drawing.Size(120, 30);
            this.button12.Name = "button12";
            this.button12.TabIndex = 3;
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            //
            // label_numberOfOriginals
            //
            this.label_numberOfOriginals.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_numberOfOriginals.AutoSize = true;
            this.label_numberOfOriginals.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label_numberOfOriginals.Name = "label_numberOfOriginals";
            this.label_numberOfOriginals.TabIndex = 2;
            //
            // label18 (recommended size of the base)
            //
            this.label18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label18.ForeColor = System.Drawing.Color.DarkRed;
            this.label18.Name = "label18";
            this.label18.TabIndex = 3;
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // linkLabel3 (note about photo archives)
            //
            this.linkLabel3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Name = "linkLabel3";
            this.linkLabel3.TabIndex = 4;
            //
            // tableLayoutPanel8: reading of the added files
            //
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel8.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.label4, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.label_FileName, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.progressBar1, 1, 2);
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel26, 1, 3);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.tableLayoutPanel8.RowCount = 5;
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel8.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel8.TabIndex = 5;
            //
            // pictureBox1 (the picture being read)
            //
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Name = "pictureBox1";
            this.tableLayoutPanel8.SetRowSpan(this.pictureBox1, 5);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            //
            // label4 (reading file N of M)
            //
            this.label4.AutoEllipsis = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Name = "label4";
            this.label4.TabIndex = 1;
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label_FileName
            //
            this.label_FileName.AutoEllipsis = true;
            this.label_FileName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_FileName.Name = "label_FileName";
            this.label_FileName.TabIndex = 2;
            this.label_FileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // progressBar1
            //
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.TabIndex = 3;
            //
            // tableLayoutPanel26: show previews, pause, gallery link
            //
            this.tableLayoutPanel26.ColumnCount = 3;
            this.tableLayoutPanel26.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel26.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel26.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel26.Controls.Add(this.checkBox1, 0, 0);
            this.tableLayoutPanel26.Controls.Add(this.checkBox2, 1, 0);
            this.tableLayoutPanel26.Controls.Add(this.linkLabel2, 2, 0);
            this.tableLayoutPanel26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel26.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel26.Name = "tableLayoutPanel26";
            this.tableLayoutPanel26.RowCount = 1;
            this.tableLayoutPanel26.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel26.TabIndex = 4;
            //
            // checkBox1 (show previews)
            //
            this.checkBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.TabIndex = 0;
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            //
            // checkBox2 (pause the reading)
            //
            this.checkBox2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox2.AutoSize = true;
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.TabIndex = 1;
            this.checkBox2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkBox2.UseVisualStyleBackColor = true;
            //
            // linkLabel2 (gallery)
            //
            this.linkLabel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.TabIndex = 2;
            //
            // tableLayoutPanel15: PREV / NEXT of page 2
            //
            this.tableLayoutPanel15.AutoSize = true;
            this.tableLayoutPanel15.ColumnCount = 3;
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel15.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel15.Controls.Add(this.button16, 0, 0);
            this.tableLayoutPanel15.Controls.Add(this.button15, 2, 0);
            this.tableLayoutPanel15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel15.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            this.tableLayoutPanel15.RowCount = 1;
            this.tableLayoutPanel15.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel15.TabIndex = 6;
            //
            // button16 (PREV, page 2)
            //
            this.button16.AutoSize = true;
            this.button16.MinimumSize = new System.Drawing.Size(110, 32);
            this.button16.Name = "button16";
            this.button16.TabIndex = 0;
            this.button16.Tag = "PREV2";
            this.button16.UseVisualStyleBackColor = true;
            this.button16.Click += new System.EventHandler(this.buttonPrevNext_Click);
            //
            // button15 (NEXT, page 2)
            //
            this.button15.AutoSize = true;
            this.button15.MinimumSize = new System.Drawing.Size(110, 32);
            this.button15.Name = "button15";
            this.button15.TabIndex = 1;
            this.button15.Tag = "NEXT2";
            this.button15.UseVisualStyleBackColor = true;
            this.button15.Click += new System.EventHandler(this.buttonPrevNext_Click);
            //
            // tabPage3: creation of the mosaic
            //
            this.tabPage3.Controls.Add(this.tableLayoutPanel9);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Location = new System.Drawing.Point(4, 27);
            this.tabPage3.Size = new System.Drawing.Size(992, 643);
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "3";
            this.tabPage3.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel9
            //
            this.tableLayoutPanel9.ColumnCount = 1;
            this.tableLayoutPanel9.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.Controls.Add(this.label15, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel10, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.groupBox4, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.checkBox8, 0, 3);
            this.tableLayoutPanel9.Controls.Add(this.labelNumberOfSourceImages, 0, 4);
            this.tableLayoutPanel9.Controls.Add(this.button8, 0, 5);
            this.tableLayoutPanel9.Controls.Add(this.label_creationOfMosaicStatus, 0, 6);
            this.tableLayoutPanel9.Controls.Add(this.progressBar_CreationOfMosaic, 0, 7);
            this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel18, 0, 9);
            this.tableLayoutPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tableLayoutPanel9.RowCount = 10;
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel9.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel9.TabIndex = 0;
            this.tableLayoutPanel9.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel9_Paint);
            //
            // label15 (note of page 3)
            //
            this.label15.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label15.Name = "label15";
            this.label15.TabIndex = 0;
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tableLayoutPanel10: size of the mosaic in cells
            //
            this.tableLayoutPanel10.AutoSize = true;
            this.tableLayoutPanel10.ColumnCount = 5;
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel10.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.numericUpDown1, 1, 0);
            this.tableLayoutPanel10.Controls.Add(this.label10, 2, 0);
            this.tableLayoutPanel10.Controls.Add(this.label8, 3, 0);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.tableLayoutPanel10.RowCount = 1;
            this.tableLayoutPanel10.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel10.TabIndex = 1;
            //
            // label9 (full size in cells)
            //
            this.label9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label9.AutoSize = true;
            this.label9.Name = "label9";
            this.label9.TabIndex = 0;
            //
            // numericUpDown1 (size of the mosaic in cells)
            //
            this.numericUpDown1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.numericUpDown1.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.numericUpDown1.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(90, 20);
            this.numericUpDown1.TabIndex = 1;
            this.numericUpDown1.Value = new decimal(new int[] { 1500, 0, 0, 0 });
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            //
            // label10 (cell images)
            //
            this.label10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label10.AutoSize = true;
            this.label10.Name = "label10";
            this.label10.TabIndex = 2;
            //
            // label8 (size of the master picture in units)
            //
            this.label8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label8.AutoSize = true;
            this.label8.Margin = new System.Windows.Forms.Padding(20, 0, 3, 0);
            this.label8.Name = "label8";
            this.label8.TabIndex = 3;
            //
            // groupBox4 (variants of the cell pictures)
            //
            this.groupBox4.Controls.Add(this.tableLayoutPanel11);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            //
            // tableLayoutPanel11
            //
            this.tableLayoutPanel11.ColumnCount = 6;
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel11.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel11.Controls.Add(this.checkBox3, 0, 0);
            this.tableLayoutPanel11.Controls.Add(this.checkBox4, 1, 0);
            this.tableLayoutPanel11.Controls.Add(this.checkBox5, 2, 0);
            this.tableLayoutPanel11.Controls.Add(this.checkBox6, 3, 0);
            this.tableLayoutPanel11.Controls.Add(this.checkBox7, 4, 0);
            this.tableLayoutPanel11.Controls.Add(this.tableLayoutPanel13, 0, 1);
            this.tableLayoutPanel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            this.tableLayoutPanel11.RowCount = 2;
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel11.TabIndex = 0;
            //
            // checkBox3 .. checkBox7 (original, mirror, left 90, right 90, 180);
            // checked from the start like the bool_CIvariants_* fields they mirror
            //
            this.checkBox3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox3.AutoSize = true;
            this.checkBox3.Checked = true;
            this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox3.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.TabIndex = 0;
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            this.checkBox4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox4.AutoSize = true;
            this.checkBox4.Checked = true;
            this.checkBox4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox4.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.TabIndex = 1;
            this.checkBox4.UseVisualStyleBackColor = true;
            this.checkBox4.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            this.checkBox5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox5.AutoSize = true;
            this.checkBox5.Checked = true;
            this.checkBox5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox5.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.TabIndex = 2;
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            this.checkBox6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox6.AutoSize = true;
            this.checkBox6.Checked = true;
            this.checkBox6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox6.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.TabIndex = 3;
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            this.checkBox7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox7.AutoSize = true;
            this.checkBox7.Checked = true;
            this.checkBox7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox7.Margin = new System.Windows.Forms.Padding(3, 3, 20, 3);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.TabIndex = 4;
            this.checkBox7.UseVisualStyleBackColor = true;
            this.checkBox7.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            //
            // tableLayoutPanel13: size of the base with the variants
            //
            this.tableLayoutPanel13.AutoSize = true;
            this.tableLayoutPanel13.ColumnCount = 4;
            this.tableLayoutPanel11.SetColumnSpan(this.tableLayoutPanel13, 6);
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel13.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.Controls.Add(this.label7, 0, 0);
            this.tableLayoutPanel13.Controls.Add(this.label_sizeOfBaseCellImages, 1, 0);
            this.tableLayoutPanel13.Controls.Add(this.label5, 2, 0);
            this.tableLayoutPanel13.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel13.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            this.tableLayoutPanel13.RowCount = 1;
            this.tableLayoutPanel13.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel13.TabIndex = 5;
            //
            // label7 (base size with the variants)
            //
            this.label7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label7.AutoSize = true;
            this.label7.Name = "label7";
            this.label7.TabIndex = 0;
            //
            // label_sizeOfBaseCellImages
            //
            this.label_sizeOfBaseCellImages.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label_sizeOfBaseCellImages.AutoSize = true;
            this.label_sizeOfBaseCellImages.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label_sizeOfBaseCellImages.Name = "label_sizeOfBaseCellImages";
            this.label_sizeOfBaseCellImages.TabIndex = 1;
            //
            // label5 (cell images)
            //
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Name = "label5";
            this.label5.TabIndex = 2;
            //
            // checkBox8 (include rejected images)
            //
            this.checkBox8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBox8.AutoSize = true;
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.TabIndex = 3;
            this.checkBox8.UseVisualStyleBackColor = true;
            this.checkBox8.CheckedChanged += new System.EventHandler(this.checkBox8_CheckedChanged);
            //
            // labelNumberOfSourceImages
            //
            this.labelNumberOfSourceImages.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelNumberOfSourceImages.AutoSize = true;
            this.labelNumberOfSourceImages.Name = "labelNumberOfSourceImages";
            this.labelNumberOfSourceImages.TabIndex = 4;
            //
            // button8 (create the photo mosaic)
            //
            this.button8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button8.AutoSize = true;
            this.button8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.button8.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.button8.MinimumSize = new System.Drawing.Size(240, 40);
            this.button8.Name = "button8";
            this.button8.TabIndex = 5;
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            //
            // label_creationOfMosaicStatus
            //
            this.label_creationOfMosaicStatus.AutoEllipsis = true;
            this.label_creationOfMosaicStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_creationOfMosaicStatus.Name = "label_creationOfMosaicStatus";
            this.label_creationOfMosaicStatus.TabIndex = 6;
            this.label_creationOfMosaicStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_creationOfMosaicStatus.Visible = false;
            //
            // progressBar_CreationOfMosaic
            //
            this.progressBar_CreationOfMosaic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar_CreationOfMosaic.Name = "progressBar_CreationOfMosaic";
            this.progressBar_CreationOfMosaic.TabIndex = 7;
            this.progressBar_CreationOfMosaic.Visible = false;
            //
            // tableLayoutPanel18: PREV / NEXT of page 3
            //
            this.tableLayoutPanel18.AutoSize = true;
            this.tableLayoutPanel18.ColumnCount = 3;
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel18.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel18.Controls.Add(this.button19, 0, 0);
            this.tableLayoutPanel18.Controls.Add(this.button18, 2, 0);
            this.tableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel18.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            this.tableLayoutPanel18.RowCount = 1;
            this.tableLayoutPanel18.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel18.TabIndex = 8;
            //
            // button19 (PREV, page 3)
            //
            this.button19.AutoSize = true;
            this.button19.MinimumSize = new System.Drawing.Size(110, 32);
            this.button19.Name = "button19";
            this.button19.TabIndex = 0;
            this.button19.Tag = "PREV3";
            this.button19.UseVisualStyleBackColor = true;
            this.button19.Click += new System.EventHandler(this.buttonPrevNext_Click);
            //
            // button18 (NEXT, page 3)
            //
            this.button18.AutoSize = true;
            this.button18.MinimumSize = new System.Drawing.Size(110, 32);
            this.button18.Name = "button18";
            this.button18.TabIndex = 1;
            this.button18.Tag = "NEXT3";
            this.button18.UseVisualStyleBackColor = true;
            this.button18.Click += new System.EventHandler(this.buttonPrevNext_Click);
            //
            // tabPage4: correction of the mosaic
            //
            this.tabPage4.Controls.Add(this.tableLayoutPanel16);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Location = new System.Drawing.Point(4, 27);
            this.tabPage4.Size = new System.Drawing.Size(992, 643);
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "4";
            this.tabPage4.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel16
            //
            this.tableLayoutPanel16.ColumnCount = 1;
            this.tableLayoutPanel16.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.Controls.Add(this.tableLayoutPanel17, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.tableLayoutPanel19, 0, 1);
            this.tableLayoutPanel16.Controls.Add(this.label16, 0, 2);
            this.tableLayoutPanel16.Controls.Add(this.tableLayoutPanel20, 0, 3);
            this.tableLayoutPanel16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tableLayoutPanel16.RowCount = 4;
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel16.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel16.TabIndex = 0;
            //
            // tableLayoutPanel17: zoom of the mosaic view
            //
            this.tableLayoutPanel17.AutoSize = true;
            this.tableLayoutPanel17.ColumnCount = 11;
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel17.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
            this.tableLayoutPanel17.Controls.Add(this.label19, 0, 0);
            this.tableLayoutPanel17.Controls.Add(this.OutputViewZoomMin, 1, 0);
            this.tableLayoutPanel17.Controls.Add(this.OutputViewZoomOut, 2, 0);
            this.tableLayoutPanel17.Controls.Add(this.button4, 3, 0);
            this.tableLayoutPanel17.Controls.Add(this.button5, 4, 0);
            this.tableLayoutPanel17.Controls.Add(this.button6, 5, 0);
            this.tableLayoutPanel17.Controls.Add(this.button7, 6, 0);
            this.tableLayoutPanel17.Controls.Add(this.OutputViewZoomIn, 7, 0);
            this.tableLayoutPanel17.Controls.Add(this.OutputViewZoomMax, 8, 0);
            this.tableLayoutPanel17.Controls.Add(this.label_createCashesStatus, 9, 0);
            this.tableLayoutPanel17.Controls.Add(this.progressBar2, 10, 0);
            this.tableLayoutPanel17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel17.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel17.Name = "tableLayoutPanel17";
            this.tableLayoutPanel17.RowCount = 1;
            this.tableLayoutPanel17.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel17.TabIndex = 0;
            //
            // label19 (Zoom:)
            //
            this.label19.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label19.AutoSize = true;
            this.label19.Name = "label19";
            this.label19.TabIndex = 0;
            //
            // OutputViewZoomMin .. OutputViewZoomMax: zoom steps 1 to 6 of the mosaic view,
            // 2, 5, 10, 20, 50 and 100 pixels per unit (100 = the tiles' own size)
            //
            this.OutputViewZoomMin.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.OutputViewZoomMin.Name = "OutputViewZoomMin";
            this.OutputViewZoomMin.Size = new System.Drawing.Size(48, 28);
            this.OutputViewZoomMin.TabIndex = 1;
            this.OutputViewZoomMin.Tag = "MIN";
            this.OutputViewZoomMin.Text = "1:50";
            this.OutputViewZoomMin.UseVisualStyleBackColor = true;
            this.OutputViewZoomMin.Click += new System.EventHandler(this.OutputViewZoom_Click);
            this.OutputViewZoomOut.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.OutputViewZoomOut.Name = "OutputViewZoomOut";
            this.OutputViewZoomOut.Size = new System.Drawing.Size(32, 28);
            this.OutputViewZoomOut.TabIndex = 2;
            this.OutputViewZoomOut.Tag = "ZOOMOUT";
            this.OutputViewZoomOut.Text = "-";
            this.OutputViewZoomOut.UseVisualStyleBackColor = true;
            this.OutputViewZoomOut.Click += new System.EventHandler(this.OutputViewZoom_Click);
            this.button4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(48, 28);
            this.button4.TabIndex = 3;
            this.button4.Tag = "ZOOM2";
            this.button4.Text = "1:20";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.OutputViewZoom_Click);
            this.button5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(48, 28);
            this.button5.TabIndex = 4;
            this.button5.Tag = "ZOOM3";
            this.button5.Text = "1:10";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.OutputViewZoom_Click);
            this.button6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(48, 28);
            this.button6.TabIndex = 5;
            this.button6.Tag = "ZOOM4";
            this.button6.Text = "1:5";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.OutputViewZoom_Click);
            this.button7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(48, 28);
            this.button7.TabIndex = 6;
            this.button7.Tag = "ZOOM5";
            this.button7.Text = "1:2";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.OutputViewZoom_Click);
            this.OutputViewZoomIn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.OutputViewZoomIn.Name = "OutputViewZoomIn";
            this.OutputViewZoomIn.Size = new System.Drawing.Size(32, 28);
            this.OutputViewZoomIn.TabIndex = 7;
            this.OutputViewZoomIn.Tag = "ZOOMIN";
            this.OutputViewZoomIn.Text = "+";
            this.OutputViewZoomIn.UseVisualStyleBackColor = true;
            this.OutputViewZoomIn.Click += new System.EventHandler(this.OutputViewZoom_Click);
            this.OutputViewZoomMax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.OutputViewZoomMax.Name = "OutputViewZoomMax";
            this.OutputViewZoomMax.Size = new System.Drawing.Size(48, 28);
            this.OutputViewZoomMax.TabIndex = 8;
            this.OutputViewZoomMax.Tag = "MAX";
            this.OutputViewZoomMax.Text = "1:1";
            this.OutputViewZoomMax.UseVisualStyleBackColor = true;
            this.OutputViewZoomMax.Click += new System.EventHandler(this.OutputViewZoom_Click);
            //
            // label_createCashesStatus (preparing the tiles of a zoom step)
            //
            this.label_createCashesStatus.AutoEllipsis = true;
            this.label_createCashesStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_createCashesStatus.Name = "label_createCashesStatus";
            this.label_createCashesStatus.TabIndex = 9;
            this.label_createCashesStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label_createCashesStatus.Visible = false;
            //
            // progressBar2
            //
            this.progressBar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(174, 20);
            this.progressBar2.TabIndex = 10;
            this.progressBar2.Visible = false;
            //
            // tableLayoutPanel19: mosaic view, alternatives of the selected tile, master preview
            //
            this.tableLayoutPanel19.ColumnCount = 3;
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 160F));
            this.tableLayoutPanel19.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 260F));
            this.tableLayoutPanel19.Controls.Add(this.panel1_main, 0, 0);
            this.tableLayoutPanel19.Controls.Add(this.panel3_goodImages, 1, 0);
            this.tableLayoutPanel19.Controls.Add(this.tableLayoutPanel21, 2, 0);
            this.tableLayoutPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel19.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            this.tableLayoutPanel19.RowCount = 1;
            this.tableLayoutPanel19.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel19.TabIndex = 1;
            //
            // panel1_main (the mosaic; scrolled by its paint code)
            //
            this.panel1_main.AutoScroll = true;
            this.panel1_main.BackColor = System.Drawing.Color.White;
            this.panel1_main.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1_main.ContextMenuStrip = this.contextMenuStrip1;
            this.panel1_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1_main.Name = "panel1_main";
            this.panel1_main.TabIndex = 0;
            this.panel1_main.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            this.panel1_main.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            //
            // panel3_goodImages (alternatives for the selected tile)
            //
            this.panel3_goodImages.AutoScroll = true;
            this.panel3_goodImages.BackColor = System.Drawing.Color.White;
            this.panel3_goodImages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3_goodImages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3_goodImages.Name = "panel3_goodImages";
            this.panel3_goodImages.TabIndex = 1;
            this.panel3_goodImages.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            this.panel3_goodImages.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel3_MouseDown);
            //
            // tableLayoutPanel21: master picture preview and its zoom
            //
            this.tableLayoutPanel21.ColumnCount = 1;
            this.tableLayoutPanel21.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel21.Controls.Add(this.lZoomInfo, 0, 0);
            this.tableLayoutPanel21.Controls.Add(this.panel_preview, 0, 1);
            this.tableLayoutPanel21.Controls.Add(this.tableLayoutPanel22, 0, 2);
            this.tableLayoutPanel21.Controls.Add(this.InterpolationEnabled, 0, 3);
            this.tableLayoutPanel21.Controls.Add(this.checkBoxShowBoxes, 0, 4);
            this.tableLayoutPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel21.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            this.tableLayoutPanel21.RowCount = 5;
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel21.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel21.TabIndex = 2;
            //
            // lZoomInfo (image preview)
            //
            this.lZoomInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lZoomInfo.AutoSize = true;
            this.lZoomInfo.Name = "lZoomInfo";
            this.lZoomInfo.TabIndex = 0;
            //
            // panel_preview (master picture with the tile grid)
            //
            this.panel_preview.AutoScroll = true;
            this.panel_preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_preview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_preview.Name = "panel_preview";
            this.panel_preview.TabIndex = 1;
            this.panel_preview.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            this.panel_preview.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel2_MouseDown);
            //
            // tableLayoutPanel22: zoom of the master picture preview
            //
            this.tableLayoutPanel22.AutoSize = true;
            this.tableLayoutPanel22.ColumnCount = 4;
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel22.Controls.Add(this.SrcViewZoomOut, 0, 0);
            this.tableLayoutPanel22.Controls.Add(this.SrcViewZoomIn, 1, 0);
            this.tableLayoutPanel22.Controls.Add(this.bmaxZoom, 2, 0);
            this.tableLayoutPanel22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel22.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel22.Name = "tableLayoutPanel22";
            this.tableLayoutPanel22.RowCount = 1;
            this.tableLayoutPanel22.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel22.TabIndex = 2;
            //
            // SrcViewZoomOut, SrcViewZoomIn, bmaxZoom: 1, 2, 4 or 8 pixels per unit
            //
            this.SrcViewZoomOut.Name = "SrcViewZoomOut";
            this.SrcViewZoomOut.Size = new System.Drawing.Size(36, 28);
            this.SrcViewZoomOut.TabIndex = 0;
            this.SrcViewZoomOut.Text = "-";
            this.SrcViewZoomOut.UseVisualStyleBackColor = true;
            this.SrcViewZoomOut.Click += new System.EventHandler(this.SrcViewZoomOut_Click);
            this.SrcViewZoomIn.Name = "SrcViewZoomIn";
            this.SrcViewZoomIn.Size = new System.Drawing.Size(36, 28);
            this.SrcViewZoomIn.TabIndex = 1;
            this.SrcViewZoomIn.Text = "+";
            this.SrcViewZoomIn.UseVisualStyleBackColor = true;
            this.SrcViewZoomIn.Click += new System.EventHandler(this.SrcViewZoomIn_Click);
            this.bmaxZoom.Name = "bmaxZoom";
            this.bmaxZoom.Size = new System.Drawing.Size(44, 28);
            this.bmaxZoom.TabIndex = 2;
            this.bmaxZoom.Text = "x8";
            this.bmaxZoom.UseVisualStyleBackColor = true;
            this.bmaxZoom.Click += new System.EventHandler(this.bmaxZoom_Click);
            //
            // InterpolationEnabled
            //
            this.InterpolationEnabled.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.InterpolationEnabled.AutoSize = true;
            this.InterpolationEnabled.Name = "InterpolationEnabled";
            this.InterpolationEnabled.TabIndex = 3;
            this.InterpolationEnabled.UseVisualStyleBackColor = true;
            this.InterpolationEnabled.Click += new System.EventHandler(this.InterpolationEnabled_Click);
            //
            // checkBoxShowBoxes (grid of the tiles)
            //
            this.checkBoxShowBoxes.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.checkBoxShowBoxes.AutoSize = true;
            this.checkBoxShowBoxes.Checked = true;
            this.checkBoxShowBoxes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowBoxes.Name = "checkBoxShowBoxes";
            this.checkBoxShowBoxes.TabIndex = 4;
            this.checkBoxShowBoxes.UseVisualStyleBackColor = true;
            this.checkBoxShowBoxes.Click += new System.EventHandler(this.checkBoxShowBoxes_Click);
            //
            // label16 (note of page 4, then the path of the selected tile's picture)
            //
            this.label16.AutoEllipsis = true;
            this.label16.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label16.Name = "label16";
            this.label16.TabIndex = 2;
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // tableLayoutPanel20: PREV / NEXT of page 4
            //
            this.tableLayoutPanel20.AutoSize = true;
            this.tableLayoutPanel20.ColumnCount = 3;
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel20.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel20.Controls.Add(this.button20, 0, 0);
            this.tableLayoutPanel20.Controls.Add(this.button17, 2, 0);
            this.tableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel20.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.RowCount = 1;
            this.tableLayoutPanel20.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel20.TabIndex = 3;
            //
            // button20 (PREV, page 4)
            //
            this.button20.AutoSize = true;
            this.button20.MinimumSize = new System.Drawing.Size(110, 32);
            this.button20.Name = "button20";
            this.button20.TabIndex = 0;
            this.button20.Tag = "PREV4";
            this.button20.UseVisualStyleBackColor = true;
            this.button20.Click += new System.EventHandler(this.buttonPrevNext_Click);
            //
            // button17 (NEXT, page 4)
            //
            this.button17.AutoSize = true;
            this.button17.MinimumSize = new System.Drawing.Size(110, 32);
            this.button17.Name = "button17";
            this.button17.TabIndex = 1;
            this.button17.Tag = "NEXT4";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.buttonPrevNext_Click);
            //
            // tabPage5: saving
            //
            this.tabPage5.Controls.Add(this.tableLayoutPanel24);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Location = new System.Drawing.Point(4, 27);
            this.tabPage5.Size = new System.Drawing.Size(992, 643);
            this.tabPage5.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "5";
            this.tabPage5.UseVisualStyleBackColor = true;
            //
            // tableLayoutPanel24
            //
            this.tableLayoutPanel24.ColumnCount = 1;
            this.tableLayoutPanel24.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel24.Controls.Add(this.label11, 0, 0);
            this.tableLayoutPanel24.Controls.Add(this.label26, 0, 1);
            this.tableLayoutPanel24.Controls.Add(this.tableLayoutPanel29, 0, 2);
            this.tableLayoutPanel24.Controls.Add(this.labelSizeInPixels, 0, 3);
            this.tableLayoutPanel24.Controls.Add(this.bSave, 0, 4);
            this.tableLayoutPanel24.Controls.Add(this.progressBar_SavingProcess, 0, 5);
            this.tableLayoutPanel24.Controls.Add(this.label17, 0, 6);
            this.tableLayoutPanel24.Controls.Add(this.linkLabel1, 0, 7);
            this.tableLayoutPanel24.Controls.Add(this.tableLayoutPanel23, 0, 9);
            this.tableLayoutPanel24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel24.Name = "tableLayoutPanel24";
            this.tableLayoutPanel24.RowCount = 10;
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel24.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel24.TabIndex = 0;
            //
            // label11 (note of page 5)
            //
            this.label11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label11.Name = "label11";
            this.label11.TabIndex = 0;
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label26 (full size in pixels)
            //
            this.label26.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label26.AutoSize = true;
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.label26.Name = "label26";
            this.label26.TabIndex = 1;
            //
            // tableLayoutPanel29: small file - pixels per unit - large file
            //
            this.tableLayoutPanel29.AutoSize = true;
            this.tableLayoutPanel29.ColumnCount = 3;
            this.tableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel29.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel29.Controls.Add(this.label21, 0, 0);
            this.tableLayoutPanel29.Controls.Add(this.colorSlider_quality, 1, 0);
            this.tableLayoutPanel29.Controls.Add(this.label20, 2, 0);
            this.tableLayoutPanel29.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel29.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel29.Name = "tableLayoutPanel29";
            this.tableLayoutPanel29.RowCount = 1;
            this.tableLayoutPanel29.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel29.TabIndex = 2;
            //
            // label21 (small file)
            //
            this.label21.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label21.AutoSize = true;
            this.label21.Name = "label21";
            this.label21.TabIndex = 0;
            //
            // colorSlider_quality: pixels per unit of the saved mosaic (100 = the tiles' own size)
            //
            this.colorSlider_quality.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorSlider_quality.Minimum = 10;
            this.colorSlider_quality.Maximum = 100;
            this.colorSlider_quality.Name = "colorSlider_quality";
            this.colorSlider_quality.Size = new System.Drawing.Size(600, 45);
            this.colorSlider_quality.TabIndex = 1;
            this.colorSlider_quality.Value = 30;
            this.colorSlider_quality.ValueChanged += new System.EventHandler(this.colorSlider_Zoom_ValueChanged);
            //
            // label20 (large file)
            //
            this.label20.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label20.AutoSize = true;
            this.label20.Name = "label20";
            this.label20.TabIndex = 2;
            //
            // labelSizeInPixels
            //
            this.labelSizeInPixels.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.labelSizeInPixels.AutoSize = true;
            this.labelSizeInPixels.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelSizeInPixels.Name = "labelSizeInPixels";
            this.labelSizeInPixels.TabIndex = 3;
            //
            // bSave (Save as)
            //
            this.bSave.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.bSave.AutoSize = true;
            this.bSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.bSave.Margin = new System.Windows.Forms.Padding(3, 10, 3, 10);
            this.bSave.MinimumSize = new System.Drawing.Size(240, 40);
            this.bSave.Name = "bSave";
            this.bSave.TabIndex = 4;
            this.bSave.UseVisualStyleBackColor = true;
            this.bSave.Click += new System.EventHandler(this.bSave_Click);
            //
            // progressBar_SavingProcess
            //
            this.progressBar_SavingProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar_SavingProcess.Name = "progressBar_SavingProcess";
            this.progressBar_SavingProcess.TabIndex = 5;
            //
            // label17 (notice for the unregistered version)
            //
            this.label17.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label17.ForeColor = System.Drawing.Color.DarkRed;
            this.label17.Name = "label17";
            this.label17.TabIndex = 6;
            this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // linkLabel1 (purchase)
            //
            this.linkLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Purchase_Click);
            //
            // tableLayoutPanel23: PREV of page 5
            //
            this.tableLayoutPanel23.AutoSize = true;
            this.tableLayoutPanel23.ColumnCount = 2;
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel23.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel23.Controls.Add(this.button21, 0, 0);
            this.tableLayoutPanel23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel23.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel23.Name = "tableLayoutPanel23";
            this.tableLayoutPanel23.RowCount = 1;
            this.tableLayoutPanel23.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel23.TabIndex = 8;
            //
            // button21 (PREV, page 5)
            //
            this.button21.AutoSize = true;
            this.button21.MinimumSize = new System.Drawing.Size(110, 32);
            this.button21.Name = "button21";
            this.button21.TabIndex = 0;
            this.button21.Tag = "PREV5";
            this.button21.UseVisualStyleBackColor = true;
            this.button21.Click += new System.EventHandler(this.buttonPrevNext_Click);
            this.button21.Click += new System.EventHandler(this.button21_Click);
            //
            // MainForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 720);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStripMain);
            this.MainMenuStrip = this.menuStripMain;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);

            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanel23.ResumeLayout(false);
            this.tableLayoutPanel23.PerformLayout();
            this.tableLayoutPanel29.ResumeLayout(false);
            this.tableLayoutPanel29.PerformLayout();
            this.tableLayoutPanel24.ResumeLayout(false);
            this.tableLayoutPanel24.PerformLayout();
            this.tableLayoutPanel20.ResumeLayout(false);
            this.tableLayoutPanel20.PerformLayout();
            this.tableLayoutPanel22.ResumeLayout(false);
            this.tableLayoutPanel21.ResumeLayout(false);
            this.tableLayoutPanel21.PerformLayout();
            this.tableLayoutPanel19.ResumeLayout(false);
            this.tableLayoutPanel17.ResumeLayout(false);
            this.tableLayoutPanel17.PerformLayout();
            this.tableLayoutPanel16.ResumeLayout(false);
            this.tableLayoutPanel16.PerformLayout();
            this.tableLayoutPanel18.ResumeLayout(false);
            this.tableLayoutPanel18.PerformLayout();
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            this.tableLayoutPanel11.ResumeLayout(false);
            this.tableLayoutPanel11.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel10.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            this.tableLayoutPanel26.ResumeLayout(false);
            this.tableLayoutPanel26.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
