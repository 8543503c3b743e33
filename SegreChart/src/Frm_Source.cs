/*
 * Reads a master nuclide library file into the shared DataSet dsSrc, lists its nuclides, and shows
 * the gamma, beta or alpha lines of the selected nuclide in the chosen sort order. Libraries come
 * in from the Load handler, the open dialog or the recent-file menu, all through
 * OpenSourceLibrary. That method builds a fresh set with LoadSourceDataSet, swaps it in, refills
 * the nuclide list and calls Retrieve. Static properties carry paths, the current nuclide, the
 * master flag and the target-window state between this form, Frm_Target, Frm_Options and the INI
 * routines. PrintMaster builds a text report in the sb field, which the Nuclide Information item
 * then shows in an output form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.IO;

namespace SegreChart
{
	public class Frm_Source : Form
	{
		#region Controls
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItemSource;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ListBox listBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.MenuItem menuItemEdit;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemRecentFiles;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItemSearchFor;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem menuItemHelpContents;
		private System.Windows.Forms.MenuItem menuItemHelpSearch;
		private System.Windows.Forms.MenuItem menuItem31;
		private System.Windows.Forms.MenuItem menuItem36;
		private System.Windows.Forms.MenuItem menuItem40;
		private System.Windows.Forms.Button cmd_Go;
		private System.Windows.Forms.TextBox txt_Nuclide;
		private System.Windows.Forms.Label lbl_HL_Units;
		private System.Windows.Forms.Label lbl_HalfLife;
		private System.Windows.Forms.MenuItem menuItemOptions;
		private System.Windows.Forms.MenuItem menuItemOptionsView;
		private System.Windows.Forms.MenuItem menuItemOptionsCopy;
		private System.Windows.Forms.MenuItem menuItemOptionsLibMan;
		private System.Windows.Forms.MenuItem menuItemTools;
		private System.Windows.Forms.MenuItem menuItemSearchGammas;
		private System.Windows.Forms.MenuItem menuItemSearchAlphas;
		private System.Windows.Forms.MenuItem menuItemSegreChart;
		private System.Windows.Forms.MenuItem menuItemPeriodicChart;
		private System.Windows.Forms.MenuItem menuItemUnitsConverter;
		private System.Windows.Forms.MenuItem menuItemDecaySchemes;
		private System.Windows.Forms.MenuItem menuItemAbout;
		private System.Windows.Forms.MenuItem menuItemOpenSourceLibrary;
		private System.Windows.Forms.MenuItem menuItemPageSetup;
		private System.Windows.Forms.MenuItem menuItemPrint;
		private System.Windows.Forms.MenuItem menuItemLibraryInfo;
		private System.Windows.Forms.MenuItem menuItemNuclideInfo;
		private System.Windows.Forms.MenuItem menuItemExit;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MenuItem menuItemAddNuclide;
		private System.Windows.Forms.MenuItem menuItemEditNuclide;
		private System.Windows.Forms.MenuItem menuItemDeleteNuclide;
		private System.Windows.Forms.MenuItem menuItemAddGammaRay;
		private System.Windows.Forms.MenuItem menuItemEditGammaRay;
		private System.Windows.Forms.MenuItem menuItemDeleteGammaRay;
		private System.Windows.Forms.MenuItem menuItemReSortbyEnergy;
		private System.Windows.Forms.MenuItem menuItemReSortbyBranch;
		private System.Windows.Forms.MenuItem menuItemRecentSource1;
		private System.Windows.Forms.MenuItem menuItemRecentSource2;
		private System.Windows.Forms.MenuItem menuItemRecentSource3;
		private System.Windows.Forms.MenuItem menuItemRecentSource4;
		private System.Windows.Forms.MenuItem menuItemRecentSource5;
		private System.Windows.Forms.MenuItem menuItemReSort;
		private System.Windows.Forms.MenuItem menuItemNewTarget;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton ButtonBranch;
		private System.Windows.Forms.RadioButton ButtonEnergy;
		private System.Windows.Forms.MenuItem menuItem1;
		internal System.Windows.Forms.GroupBox groupBox5;
		internal System.Windows.Forms.RadioButton cmd_Beta;
		internal System.Windows.Forms.RadioButton cmd_Gamma;
		internal System.Windows.Forms.RadioButton cmd_Alpha;
		private System.Windows.Forms.MenuItem menuItemWhatsNew;
		#endregion

		#region Properties

        /// <summary>
        /// Cut-off compared with today in the Load handler. It is parsed in the constructor and
        /// only consulted when evaluationVersion is true.
        /// </summary>
        private static DateTime killDate;
        /// <summary>
        /// Set to false in the constructor. When true, Load checks the clock and the cut-off, and
        /// OpenSourceLibrary adds an evaluation marker to the title.
        /// </summary>
        private static bool evaluationVersion;
        string lf = Environment.NewLine;
        /// <summary>
        /// Report text built by PrintMaster and shown by the print and nuclide-information items.
        /// It holds nothing until PrintMaster has run once.
        /// </summary>
        StringBuilder sb; 
        /// <summary>
        /// Loaded library shared with other forms, with tables Header, Nuclides, Alphas, Betas and
        /// Gammas. OpenSourceLibrary replaces it as a whole.
        /// </summary>
        internal static DataSet dsSrc;
        /// <summary>
        /// Recent library paths, newest first. Nine slots are rotated by UpdateRecentFileItems, but
        /// only the first five appear in the Recent Files menu.
        /// </summary>
        internal static string[] recentSourceNames = new string[9];
        private static string dataString;
        /// <summary>
        /// Holds the Header table's reserved column from the last master library read by
        /// LoadSourceDataSet.
        /// </summary>
        public static string SourceDataString { get { return dataString; } set { dataString = value; } }
        private static string savedDisplayName;
        public static string SavedDisplayName { get { return savedDisplayName; } set { savedDisplayName = value; } }
        private static string appDataPath;
        /// <summary>
        /// Per-user settings folder, set in Load; the INI file lives inside it.
        /// </summary>
        public static string AppDataPath { get { return appDataPath; } set { appDataPath = value; } }
        private static string sourceCommandLineArg;
        public static string SourceCommandLineArg { get { return sourceCommandLineArg; } set { sourceCommandLineArg = value; } }
        private static string applicationLocation;
        public static string ApplicationLocation { get { return applicationLocation; } set { applicationLocation = value; } }
        private static string targetNuclide;
        /// <summary>
        /// Isotope text that PrintMaster reports on. MenuItemNuclideInfo sets it from the selected
        /// list entry before each report.
        /// </summary>
        public static string CurrentNuclide { get { return targetNuclide; } set { targetNuclide = value; } }
        /// <summary>
        /// Read by the Closing handler and the New Target item. This window closes, and a new
        /// target window opens, only while it is true.
        /// </summary>
        private static bool targetClosed;
        public static bool TargetClosed { get { return targetClosed; } set { targetClosed = value; } }
        /// <summary>
        /// Set by LoadSourceDataSet from the opened library. PrintMaster uses it to choose between
        /// the master layout and the flag-table layout.
        /// </summary>
        private static bool isMaster;
        public static bool IsMaster { get { return isMaster; } set { isMaster = value; } }
        /// <summary>
        /// The live instance of this form, assigned in the constructor so other forms can reach it.
        /// </summary>
        private static Form _Source;
        public static Form GetInstance { get { return _Source; } set { _Source = value; } }
        private bool LOUD = false;

        private static string dataLibFile;
        /// <summary>
        /// Common data-library folder set in Load; the open dialog starts here.
        /// </summary>
        public static string DataLibraryPath { get { return dataLibFile; } set { dataLibFile = value; } }
        private static string sourceLibFileName;
        /// <summary>
        /// Path of the loaded library. OpenSourceLibrary stores it only after a successful load,
        /// and it feeds the title, the recent list and the report header.
        /// </summary>
        public static string SourceLibraryFileName { get { return sourceLibFileName; } set { sourceLibFileName = value; } }
        private static string sourceLibInformation;
        public static string SourceLibraryInformation { get { return sourceLibInformation; } set { sourceLibInformation = value; } }

        /// <summary>
        /// Output form kept for the life of this window. PrintMaster refreshes its text box at its
        /// exit label, while the menu handlers show their own new output forms.
        /// </summary>
        Frm_Output frm_Output = new Frm_Output();
		#endregion

		#region Constructor

		/// <summary>
		/// Builds the controls, registers this form as GetInstance, empties both list boxes and
		/// turns the evaluation checks off before Load runs.
		/// </summary>
		public Frm_Source()
		{
			InitializeComponent();

			// The designer title is replaced here, and replaced again by OpenSourceLibrary once a
			// library loads.
			this.Text = Application.ProductName + ":  ";
			GetInstance = this;
			listBox1.Items.Clear();
			listBox2.Items.Clear();

            evaluationVersion = false;
            bool success = DateTime.TryParse("June/14/2017", out killDate);
		}	

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout. The Nuclides box on the left holds the search field and the nuclide
		/// list; the Nuclide box on the right holds the half-life labels, the radiation toggle
		/// buttons and the line list. Menu, list and button events are wired to the handlers below.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Source));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cmd_Go = new System.Windows.Forms.Button();
			this.txt_Nuclide = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.cmd_Beta = new System.Windows.Forms.RadioButton();
			this.cmd_Gamma = new System.Windows.Forms.RadioButton();
			this.cmd_Alpha = new System.Windows.Forms.RadioButton();
			this.lbl_HL_Units = new System.Windows.Forms.Label();
			this.lbl_HalfLife = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.ButtonBranch = new System.Windows.Forms.RadioButton();
			this.ButtonEnergy = new System.Windows.Forms.RadioButton();
			this.listBox2 = new System.Windows.Forms.ListBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItemSource = new System.Windows.Forms.MenuItem();
			this.menuItemOpenSourceLibrary = new System.Windows.Forms.MenuItem();
			this.menuItemRecentFiles = new System.Windows.Forms.MenuItem();
			this.menuItemRecentSource1 = new System.Windows.Forms.MenuItem();
			this.menuItemRecentSource2 = new System.Windows.Forms.MenuItem();
			this.menuItemRecentSource3 = new System.Windows.Forms.MenuItem();
			this.menuItemRecentSource4 = new System.Windows.Forms.MenuItem();
			this.menuItemRecentSource5 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemPageSetup = new System.Windows.Forms.MenuItem();
			this.menuItemPrint = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItemLibraryInfo = new System.Windows.Forms.MenuItem();
			this.menuItemNuclideInfo = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemAddNuclide = new System.Windows.Forms.MenuItem();
			this.menuItemEditNuclide = new System.Windows.Forms.MenuItem();
			this.menuItemDeleteNuclide = new System.Windows.Forms.MenuItem();
			this.menuItem36 = new System.Windows.Forms.MenuItem();
			this.menuItemAddGammaRay = new System.Windows.Forms.MenuItem();
			this.menuItemEditGammaRay = new System.Windows.Forms.MenuItem();
			this.menuItemDeleteGammaRay = new System.Windows.Forms.MenuItem();
			this.menuItem40 = new System.Windows.Forms.MenuItem();
			this.menuItemReSort = new System.Windows.Forms.MenuItem();
			this.menuItemReSortbyEnergy = new System.Windows.Forms.MenuItem();
			this.menuItemReSortbyBranch = new System.Windows.Forms.MenuItem();
			this.menuItemOptions = new System.Windows.Forms.MenuItem();
			this.menuItemOptionsView = new System.Windows.Forms.MenuItem();
			this.menuItemOptionsCopy = new System.Windows.Forms.MenuItem();
			this.menuItemOptionsLibMan = new System.Windows.Forms.MenuItem();
			this.menuItemTools = new System.Windows.Forms.MenuItem();
			this.menuItemSearchFor = new System.Windows.Forms.MenuItem();
			this.menuItemSearchGammas = new System.Windows.Forms.MenuItem();
			this.menuItemSearchAlphas = new System.Windows.Forms.MenuItem();
			this.menuItemSegreChart = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.menuItemPeriodicChart = new System.Windows.Forms.MenuItem();
			this.menuItemUnitsConverter = new System.Windows.Forms.MenuItem();
			this.menuItemDecaySchemes = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpContents = new System.Windows.Forms.MenuItem();
			this.menuItemHelpSearch = new System.Windows.Forms.MenuItem();
			this.menuItem31 = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.menuItemWhatsNew = new System.Windows.Forms.MenuItem();
			this.menuItemNewTarget = new System.Windows.Forms.MenuItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.groupBox1.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.listBox1);
			this.groupBox1.Controls.Add(this.groupBox3);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(120, 429);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Nuclides";
			// 
			// listBox1
			// 
			this.listBox1.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listBox1.ItemHeight = 16;
			this.listBox1.Location = new System.Drawing.Point(8, 72);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(104, 340);
			this.listBox1.TabIndex = 3;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.ListBox1_SelectedIndexChanged);
			this.listBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListBox1_MouseDown);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.cmd_Go);
			this.groupBox3.Controls.Add(this.txt_Nuclide);
			this.groupBox3.Location = new System.Drawing.Point(8, 16);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(104, 48);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Select";
			// 
			// cmd_Go
			// 
			this.cmd_Go.Location = new System.Drawing.Point(64, 16);
			this.cmd_Go.Name = "cmd_Go";
			this.cmd_Go.Size = new System.Drawing.Size(32, 20);
			this.cmd_Go.TabIndex = 1;
			this.cmd_Go.Text = "Go";
			this.cmd_Go.Click += new System.EventHandler(this.Cmd_Go_Click);
			// 
			// txt_Nuclide
			// 
			this.txt_Nuclide.Location = new System.Drawing.Point(8, 16);
			this.txt_Nuclide.Name = "txt_Nuclide";
			this.txt_Nuclide.Size = new System.Drawing.Size(48, 20);
			this.txt_Nuclide.TabIndex = 0;
			this.txt_Nuclide.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Txt_Nuclide_KeyPress);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.groupBox5);
			this.groupBox2.Controls.Add(this.lbl_HL_Units);
			this.groupBox2.Controls.Add(this.lbl_HalfLife);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Controls.Add(this.groupBox4);
			this.groupBox2.Location = new System.Drawing.Point(136, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(248, 429);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Nuclide";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.cmd_Beta);
			this.groupBox5.Controls.Add(this.cmd_Gamma);
			this.groupBox5.Controls.Add(this.cmd_Alpha);
			this.groupBox5.Location = new System.Drawing.Point(6, 55);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(232, 48);
			this.groupBox5.TabIndex = 4;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Radiation";
			// 
			// cmd_Beta
			// 
			this.cmd_Beta.Appearance = System.Windows.Forms.Appearance.Button;
			this.cmd_Beta.Enabled = false;
			this.cmd_Beta.Location = new System.Drawing.Point(86, 16);
			this.cmd_Beta.Name = "cmd_Beta";
			this.cmd_Beta.Size = new System.Drawing.Size(60, 24);
			this.cmd_Beta.TabIndex = 4;
			this.cmd_Beta.Text = "Beta";
			this.cmd_Beta.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmd_Beta.Click += new System.EventHandler(this.Cmd_Beta_Click);
			// 
			// cmd_Gamma
			// 
			this.cmd_Gamma.Appearance = System.Windows.Forms.Appearance.Button;
			this.cmd_Gamma.Location = new System.Drawing.Point(14, 16);
			this.cmd_Gamma.Name = "cmd_Gamma";
			this.cmd_Gamma.Size = new System.Drawing.Size(60, 24);
			this.cmd_Gamma.TabIndex = 3;
			this.cmd_Gamma.Text = "Gamma";
			this.cmd_Gamma.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmd_Gamma.Click += new System.EventHandler(this.Cmd_Gamma_Click);
			// 
			// cmd_Alpha
			// 
			this.cmd_Alpha.Appearance = System.Windows.Forms.Appearance.Button;
			this.cmd_Alpha.Enabled = false;
			this.cmd_Alpha.Location = new System.Drawing.Point(158, 16);
			this.cmd_Alpha.Name = "cmd_Alpha";
			this.cmd_Alpha.Size = new System.Drawing.Size(60, 24);
			this.cmd_Alpha.TabIndex = 5;
			this.cmd_Alpha.Text = "Alpha";
			this.cmd_Alpha.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.cmd_Alpha.Click += new System.EventHandler(this.Cmd_Alpha_Click);
			// 
			// lbl_HL_Units
			// 
			this.lbl_HL_Units.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbl_HL_Units.Location = new System.Drawing.Point(168, 22);
			this.lbl_HL_Units.Name = "lbl_HL_Units";
			this.lbl_HL_Units.Size = new System.Drawing.Size(72, 24);
			this.lbl_HL_Units.TabIndex = 0;
			this.lbl_HL_Units.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_HalfLife
			// 
			this.lbl_HalfLife.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lbl_HalfLife.Location = new System.Drawing.Point(86, 22);
			this.lbl_HalfLife.Name = "lbl_HalfLife";
			this.lbl_HalfLife.Size = new System.Drawing.Size(72, 24);
			this.lbl_HalfLife.TabIndex = 0;
			this.lbl_HalfLife.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 28);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Half-Life";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.ButtonBranch);
			this.groupBox4.Controls.Add(this.ButtonEnergy);
			this.groupBox4.Controls.Add(this.listBox2);
			this.groupBox4.Location = new System.Drawing.Point(6, 112);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(232, 308);
			this.groupBox4.TabIndex = 2;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Gamma Rays";
			// 
			// ButtonBranch
			// 
			this.ButtonBranch.Appearance = System.Windows.Forms.Appearance.Button;
			this.ButtonBranch.AutoSize = true;
			this.ButtonBranch.Location = new System.Drawing.Point(104, 27);
			this.ButtonBranch.Name = "ButtonBranch";
			this.ButtonBranch.Size = new System.Drawing.Size(95, 23);
			this.ButtonBranch.TabIndex = 4;
			this.ButtonBranch.TabStop = true;
			this.ButtonBranch.Text = "   Branch (g/d)   ";
			this.ButtonBranch.UseVisualStyleBackColor = true;
			this.ButtonBranch.Click += new System.EventHandler(this.Cmd_Branch_Click);
			// 
			// ButtonEnergy
			// 
			this.ButtonEnergy.Appearance = System.Windows.Forms.Appearance.Button;
			this.ButtonEnergy.AutoSize = true;
			this.ButtonEnergy.Location = new System.Drawing.Point(8, 27);
			this.ButtonEnergy.Name = "ButtonEnergy";
			this.ButtonEnergy.Size = new System.Drawing.Size(89, 23);
			this.ButtonEnergy.TabIndex = 3;
			this.ButtonEnergy.TabStop = true;
			this.ButtonEnergy.Text = "       Energy      ";
			this.ButtonEnergy.UseVisualStyleBackColor = true;
			this.ButtonEnergy.Click += new System.EventHandler(this.Cmd_Energy_Click);
			// 
			// listBox2
			// 
			this.listBox2.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.listBox2.ItemHeight = 16;
			this.listBox2.Location = new System.Drawing.Point(8, 56);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new System.Drawing.Size(216, 244);
			this.listBox2.TabIndex = 0;
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemSource,
			this.menuItemEdit,
			this.menuItemOptions,
			this.menuItemTools,
			this.menuItemHelp,
			this.menuItemNewTarget});
			// 
			// menuItemSource
			// 
			this.menuItemSource.Index = 0;
			this.menuItemSource.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemOpenSourceLibrary,
			this.menuItemRecentFiles,
			this.menuItem1,
			this.menuItemPageSetup,
			this.menuItemPrint,
			this.menuItem12,
			this.menuItemLibraryInfo,
			this.menuItemNuclideInfo,
			this.menuItem15,
			this.menuItemExit});
			this.menuItemSource.Text = "&Source";
			// 
			// menuItemOpenSourceLibrary
			// 
			this.menuItemOpenSourceLibrary.Index = 0;
			this.menuItemOpenSourceLibrary.Text = "Open Source Library...";
			this.menuItemOpenSourceLibrary.Click += new System.EventHandler(this.MenuItemOpenSourceLibrary_Click);
			// 
			// menuItemRecentFiles
			// 
			this.menuItemRecentFiles.Index = 1;
			this.menuItemRecentFiles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemRecentSource1,
			this.menuItemRecentSource2,
			this.menuItemRecentSource3,
			this.menuItemRecentSource4,
			this.menuItemRecentSource5});
			this.menuItemRecentFiles.Text = "Recent Files";
			// 
			// menuItemRecentSource1
			// 
			this.menuItemRecentSource1.Index = 0;
			this.menuItemRecentSource1.Shortcut = System.Windows.Forms.Shortcut.CtrlF1;
			this.menuItemRecentSource1.Tag = "1";
			this.menuItemRecentSource1.Text = "&1";
			this.menuItemRecentSource1.Click += new System.EventHandler(this.MenuItemRecentSources_Click);
			// 
			// menuItemRecentSource2
			// 
			this.menuItemRecentSource2.Index = 1;
			this.menuItemRecentSource2.Shortcut = System.Windows.Forms.Shortcut.CtrlF2;
			this.menuItemRecentSource2.Tag = "2";
			this.menuItemRecentSource2.Text = "&2";
			this.menuItemRecentSource2.Click += new System.EventHandler(this.MenuItemRecentSources_Click);
			// 
			// menuItemRecentSource3
			// 
			this.menuItemRecentSource3.Index = 2;
			this.menuItemRecentSource3.Shortcut = System.Windows.Forms.Shortcut.CtrlF3;
			this.menuItemRecentSource3.Tag = "3";
			this.menuItemRecentSource3.Text = "&3";
			this.menuItemRecentSource3.Click += new System.EventHandler(this.MenuItemRecentSources_Click);
			// 
			// menuItemRecentSource4
			// 
			this.menuItemRecentSource4.Index = 3;
			this.menuItemRecentSource4.Shortcut = System.Windows.Forms.Shortcut.CtrlF4;
			this.menuItemRecentSource4.Tag = "4";
			this.menuItemRecentSource4.Text = "&4";
			this.menuItemRecentSource4.Click += new System.EventHandler(this.MenuItemRecentSources_Click);
			// 
			// menuItemRecentSource5
			// 
			this.menuItemRecentSource5.Index = 4;
			this.menuItemRecentSource5.Shortcut = System.Windows.Forms.Shortcut.CtrlF5;
			this.menuItemRecentSource5.Tag = "5";
			this.menuItemRecentSource5.Text = "&5";
			this.menuItemRecentSource5.Click += new System.EventHandler(this.MenuItemRecentSources_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 2;
			this.menuItem1.Text = "-";
			// 
			// menuItemPageSetup
			// 
			this.menuItemPageSetup.Index = 3;
			this.menuItemPageSetup.Text = "Page Setup";
			this.menuItemPageSetup.Visible = false;
			// 
			// menuItemPrint
			// 
			this.menuItemPrint.Enabled = false;
			this.menuItemPrint.Index = 4;
			this.menuItemPrint.Text = "&Print";
			this.menuItemPrint.Visible = false;
			this.menuItemPrint.Click += new System.EventHandler(this.MenuItemPrint_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 5;
			this.menuItem12.Text = "-";
			this.menuItem12.Visible = false;
			// 
			// menuItemLibraryInfo
			// 
			this.menuItemLibraryInfo.Index = 6;
			this.menuItemLibraryInfo.Text = "&Library Information...";
			this.menuItemLibraryInfo.Click += new System.EventHandler(this.MenuItemLibraryInfo_Click);
			// 
			// menuItemNuclideInfo
			// 
			this.menuItemNuclideInfo.Index = 7;
			this.menuItemNuclideInfo.Text = "&Nuclide Information...";
			this.menuItemNuclideInfo.Click += new System.EventHandler(this.MenuItemNuclideInfo_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 8;
			this.menuItem15.Text = "-";
			this.menuItem15.Visible = false;
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 9;
			this.menuItemExit.Shortcut = System.Windows.Forms.Shortcut.AltF4;
			this.menuItemExit.Text = "E&xit";
			this.menuItemExit.Visible = false;
			this.menuItemExit.Click += new System.EventHandler(this.MenuItemExit_Click);
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Index = 1;
			this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemAddNuclide,
			this.menuItemEditNuclide,
			this.menuItemDeleteNuclide,
			this.menuItem36,
			this.menuItemAddGammaRay,
			this.menuItemEditGammaRay,
			this.menuItemDeleteGammaRay,
			this.menuItem40,
			this.menuItemReSort});
			this.menuItemEdit.Text = "Edit";
			// 
			// menuItemAddNuclide
			// 
			this.menuItemAddNuclide.Index = 0;
			this.menuItemAddNuclide.Shortcut = System.Windows.Forms.Shortcut.CtrlIns;
			this.menuItemAddNuclide.Text = "Add Nuclide...";
			this.menuItemAddNuclide.Visible = false;
			this.menuItemAddNuclide.Click += new System.EventHandler(this.MenuItemAddNuclide_Click);
			// 
			// menuItemEditNuclide
			// 
			this.menuItemEditNuclide.Index = 1;
			this.menuItemEditNuclide.Text = "Edit Nuclide...";
			this.menuItemEditNuclide.Visible = false;
			this.menuItemEditNuclide.Click += new System.EventHandler(this.MenuItemEditNuclide_Click);
			// 
			// menuItemDeleteNuclide
			// 
			this.menuItemDeleteNuclide.Index = 2;
			this.menuItemDeleteNuclide.Text = "Delete Nuclide";
			this.menuItemDeleteNuclide.Visible = false;
			this.menuItemDeleteNuclide.Click += new System.EventHandler(this.MenuItemDeleteNuclide_Click);
			// 
			// menuItem36
			// 
			this.menuItem36.Index = 3;
			this.menuItem36.Text = "-";
			this.menuItem36.Visible = false;
			// 
			// menuItemAddGammaRay
			// 
			this.menuItemAddGammaRay.Index = 4;
			this.menuItemAddGammaRay.Shortcut = System.Windows.Forms.Shortcut.ShiftIns;
			this.menuItemAddGammaRay.Text = "Add Gamma Ray...";
			this.menuItemAddGammaRay.Visible = false;
			this.menuItemAddGammaRay.Click += new System.EventHandler(this.MenuItemAddGammaRay_Click);
			// 
			// menuItemEditGammaRay
			// 
			this.menuItemEditGammaRay.Index = 5;
			this.menuItemEditGammaRay.Text = "Edit Gamma Ray...";
			this.menuItemEditGammaRay.Visible = false;
			this.menuItemEditGammaRay.Click += new System.EventHandler(this.MenuItemEditGammaRay_Click);
			// 
			// menuItemDeleteGammaRay
			// 
			this.menuItemDeleteGammaRay.Index = 6;
			this.menuItemDeleteGammaRay.Shortcut = System.Windows.Forms.Shortcut.ShiftDel;
			this.menuItemDeleteGammaRay.Text = "Delete Gamma Rays";
			this.menuItemDeleteGammaRay.Visible = false;
			this.menuItemDeleteGammaRay.Click += new System.EventHandler(this.MenuItemDeleteGammaRay_Click);
			// 
			// menuItem40
			// 
			this.menuItem40.Index = 7;
			this.menuItem40.Text = "-";
			this.menuItem40.Visible = false;
			// 
			// menuItemReSort
			// 
			this.menuItemReSort.Index = 8;
			this.menuItemReSort.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemReSortbyEnergy,
			this.menuItemReSortbyBranch});
			this.menuItemReSort.Text = "ReSort Gammas by";
			// 
			// menuItemReSortbyEnergy
			// 
			this.menuItemReSortbyEnergy.Index = 0;
			this.menuItemReSortbyEnergy.Text = "Energy";
			this.menuItemReSortbyEnergy.Click += new System.EventHandler(this.MenuItemReSortbyEnergy_Click);
			// 
			// menuItemReSortbyBranch
			// 
			this.menuItemReSortbyBranch.Index = 1;
			this.menuItemReSortbyBranch.Text = "Branching Ratio";
			this.menuItemReSortbyBranch.Click += new System.EventHandler(this.MenuItemReSortbyBranch_Click);
			// 
			// menuItemOptions
			// 
			this.menuItemOptions.Index = 2;
			this.menuItemOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemOptionsView,
			this.menuItemOptionsCopy,
			this.menuItemOptionsLibMan});
			this.menuItemOptions.Text = "Options";
			// 
			// menuItemOptionsView
			// 
			this.menuItemOptionsView.Index = 0;
			this.menuItemOptionsView.Text = "View / Print...";
			this.menuItemOptionsView.Click += new System.EventHandler(this.MenuItemOptionsView_Click);
			// 
			// menuItemOptionsCopy
			// 
			this.menuItemOptionsCopy.Index = 1;
			this.menuItemOptionsCopy.Text = "Copy /  Report...";
			this.menuItemOptionsCopy.Click += new System.EventHandler(this.MenuItemOptionsCopy_Click);
			// 
			// menuItemOptionsLibMan
			// 
			this.menuItemOptionsLibMan.Index = 2;
			this.menuItemOptionsLibMan.Text = "Other...";
			this.menuItemOptionsLibMan.Click += new System.EventHandler(this.MenuItemOptionsLibMan_Click);
			// 
			// menuItemTools
			// 
			this.menuItemTools.Index = 3;
			this.menuItemTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemSearchFor,
			this.menuItemSegreChart,
			this.menuItem25,
			this.menuItemPeriodicChart,
			this.menuItemUnitsConverter,
			this.menuItemDecaySchemes});
			this.menuItemTools.Text = "Tools";
			this.menuItemTools.Visible = false;
			// 
			// menuItemSearchFor
			// 
			this.menuItemSearchFor.Index = 0;
			this.menuItemSearchFor.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemSearchGammas,
			this.menuItemSearchAlphas});
			this.menuItemSearchFor.Text = "Search Library for";
			// 
			// menuItemSearchGammas
			// 
			this.menuItemSearchGammas.Index = 0;
			this.menuItemSearchGammas.Text = "Gammas";
			this.menuItemSearchGammas.Click += new System.EventHandler(this.MenuItemSearchGammas_Click);
			// 
			// menuItemSearchAlphas
			// 
			this.menuItemSearchAlphas.Index = 1;
			this.menuItemSearchAlphas.Text = "Alphas";
			this.menuItemSearchAlphas.Click += new System.EventHandler(this.MenuItemSearchAlphas_Click);
			// 
			// menuItemSegreChart
			// 
			this.menuItemSegreChart.Index = 1;
			this.menuItemSegreChart.Text = "Segre Chart View...";
			this.menuItemSegreChart.Click += new System.EventHandler(this.MenuItemSegreChart_Click);
			// 
			// menuItem25
			// 
			this.menuItem25.Index = 2;
			this.menuItem25.Text = "-";
			// 
			// menuItemPeriodicChart
			// 
			this.menuItemPeriodicChart.Index = 3;
			this.menuItemPeriodicChart.Text = "Periodic Chart";
			this.menuItemPeriodicChart.Click += new System.EventHandler(this.MenuItemPeriodicChart_Click);
			// 
			// menuItemUnitsConverter
			// 
			this.menuItemUnitsConverter.Index = 4;
			this.menuItemUnitsConverter.Text = "Units Converter";
			this.menuItemUnitsConverter.Click += new System.EventHandler(this.MenuItemUnitsConverter_Click);
			// 
			// menuItemDecaySchemes
			// 
			this.menuItemDecaySchemes.Index = 5;
			this.menuItemDecaySchemes.Text = "Decay Schemes";
			this.menuItemDecaySchemes.Click += new System.EventHandler(this.MenuItemDecaySchemes_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 4;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemHelpContents,
			this.menuItemHelpSearch,
			this.menuItem31,
			this.menuItemAbout,
			this.menuItemWhatsNew});
			this.menuItemHelp.Text = "Help";
			// 
			// menuItemHelpContents
			// 
			this.menuItemHelpContents.Index = 0;
			this.menuItemHelpContents.Text = "Contents";
			this.menuItemHelpContents.Visible = false;
			// 
			// menuItemHelpSearch
			// 
			this.menuItemHelpSearch.Index = 1;
			this.menuItemHelpSearch.Text = "Search for Help on...";
			this.menuItemHelpSearch.Visible = false;
			// 
			// menuItem31
			// 
			this.menuItem31.Index = 2;
			this.menuItem31.Text = "-";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = 3;
			this.menuItemAbout.Text = "About";
			this.menuItemAbout.Click += new System.EventHandler(this.MenuItemAbout_Click);
			// 
			// menuItemWhatsNew
			// 
			this.menuItemWhatsNew.Index = 4;
			this.menuItemWhatsNew.Text = "What's New";
			this.menuItemWhatsNew.Click += new System.EventHandler(this.menuItemWhatsNew_Click);
			// 
			// menuItemNewTarget
			// 
			this.menuItemNewTarget.Index = 5;
			this.menuItemNewTarget.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.menuItemNewTarget.Text = "New Target";
			this.menuItemNewTarget.Click += new System.EventHandler(this.MenuItemNewTarget_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "doc1";
			// 
			// Frm_Source
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 451);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "Frm_Source";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Source Library";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Frm_Source_Closing);
			this.Load += new System.EventHandler(this.Frm_Source_Load);
			this.Move += new System.EventHandler(this.Frm_Source_Move);
			this.groupBox1.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

        #region Event Handling Routines
        /// <summary>
        /// When Frm_Options.Link is on, keeps the target window docked to the right of this one at
        /// the same top edge. Example: Width 400 and ClientSize.Width 384 give a frame of 16, so
        /// the target's Left becomes Left + 416. Errors, such as there being no target window yet,
        /// are swallowed so moving never fails.
        /// </summary>
        private void Frm_Source_Move(object sender, EventArgs e)
        {
            try
            {
                if (Frm_Options.Link)
                {
                    int frameWidth = this.Width - this.ClientSize.Width;
                    Frm_Target.GetInstance.Top = this.Top;
                    Frm_Target.GetInstance.Left = this.Left + this.Width + frameWidth;
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets up the library and settings paths and the INI file, restores screen placement and
        /// button states, runs the evaluation checks when enabled, opens the start-up library, and
        /// finally creates and shows the target window. INI.Read must run after INI.Path is set and
        /// before the settings used further down are read.
        /// </summary>
        private void Frm_Source_Load(object sender, EventArgs e)
		{
			string strDirPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            DataLibraryPath = Path.Combine(strDirPath, "Example Nuclear Software", "Data Libraries");

            string strIniFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            AppDataPath = Path.Combine(strIniFilePath, "Example Nuclear Software", "SpectrumViewer", Application.ProductName);

            // The per-user folder must exist before the INI path inside it is used.
            if (!Directory.Exists(AppDataPath))
            {
                Directory.CreateDirectory(AppDataPath);
            }
            INI.Path = Path.Combine(AppDataPath, Application.ProductName + ".ini");

			INI.Read();
			// A display name already set is kept; otherwise the one saved at the last close is
			// used.
			if (ScreenUtils.DisplayName == null) 
                ScreenUtils.DisplayName = SavedDisplayName;

			ScreenUtils.SetScreen(this, false);
			ScreenUtils.Center_Form(this, 3);

            // When the fetched date has year 1000, the clock comparison is skipped. Otherwise a
            // year or month that differs from the local clock closes the form. The cut-off test
            // below runs either way.
            if (evaluationVersion)
            {
                DateTime dtNist = Utils.getNISTDate();
                if (dtNist.Year != 1000)
                {
                    DateTime dt = System.DateTime.Now;

                    if (dtNist.Year == dt.Year && dtNist.Month == dt.Month) 
                    { }
                    else
                    {
                        MessageBox.Show("It appears that the system clock has been reset to an incorrect time\n" +
                            "in order to be able to run this software.", "Shame on you!",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Close();
                    }
                }
                // DateTime.Compare is positive only when today is after killDate, so the cut-off
                // day itself still runs.
                if (DateTime.Compare(DateTime.Today, killDate) > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Times Up" + lf);
                    sb.Append(lf);
                    sb.Append("The evaluation period for this software has expired." + lf);
                    sb.Append("If you wish to purchase a full version of the software" + lf);
                    sb.Append("you should contact the distributor:" + lf);
                    sb.Append(lf);
                    sb.Append("Email: sales@distributor.example" + lf);
                    sb.Append("Web: http://www.distributor.example/gammaspectools.html" + lf);
                    sb.Append(lf);
                    MessageBox.Show(sb.ToString(), "Chart of the Nuclides Evaluation Version",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Close();
                }
            }
		
			try
			{	//--- recall ini values for calculations
				// Restores the sort button and radiation mode from Frm_Options, then relabels the
				// line box and the Edit menu items to match. A mode outside the three cases leaves
				// the designer text in place.
				if (Frm_Options.SortMode == CONST.SortFlag.ENERGY) ButtonEnergy.Checked = true;
				else ButtonBranch.Checked = true;
                if (Frm_Options.RadMode == CONST.RadMode.GAMMA)
                {
                    groupBox4.Text = "Gammas";
                    menuItemAddGammaRay.Text = "Add Gamma Ray...";
                    menuItemEditGammaRay.Text = "Edit Gamma Ray...";
                    menuItemDeleteGammaRay.Text = "Delete Gamma Ray";
                    menuItemReSort.Text = "Resort Gammas by";
                    cmd_Gamma.Checked = true;
                }
                else if (Frm_Options.RadMode == CONST.RadMode.BETA)
                {
                    groupBox4.Text = "Betas";
                    menuItemAddGammaRay.Text = "Add Beta...";
                    menuItemEditGammaRay.Text = "Edit Beta...";
                    menuItemDeleteGammaRay.Text = "Delete Beta";
                    menuItemReSort.Text = "Resort Betas by";
                    cmd_Beta.Checked = true;
                }
                else if (Frm_Options.RadMode == CONST.RadMode.ALPHA)
                {
                    groupBox4.Text = "Alphas";
                    menuItemAddGammaRay.Text = "Add Alpha...";
                    menuItemEditGammaRay.Text = "Edit Alpha...";
                    menuItemDeleteGammaRay.Text = "Delete Alpha";
                    menuItemReSort.Text = "Resort Alphas by";
                    cmd_Alpha.Checked = true;
                }
                // A null slot makes Trim throw. The catch stops the update there, so later items
                // keep their designer text.
                try
                {
                    menuItemRecentSource1.Text = "&1 " + recentSourceNames[0].Trim();
                    menuItemRecentSource2.Text = "&2 " + recentSourceNames[1].Trim();
                    menuItemRecentSource3.Text = "&3 " + recentSourceNames[2].Trim();
                    menuItemRecentSource4.Text = "&4 " + recentSourceNames[3].Trim();
                    menuItemRecentSource5.Text = "&5 " + recentSourceNames[4].Trim();
                }
                catch { }

                // Shifts this window left by half its width after it has been centred.
                this.Left -= this.Width / 2;

                // A library named on the command line replaces the remembered one, but only if
                // that file exists. An existing file is opened only when it ends in .db or .db3,
                // compared case-insensitively. A missing file is still passed to
                // OpenSourceLibrary, where any failure is reported.
                if (File.Exists(SourceCommandLineArg)) SourceLibraryFileName = SourceCommandLineArg;
                if (File.Exists(SourceLibraryFileName))
                {
                    try
                    {
                        if (SourceLibraryFileName.ToLower().EndsWith(".db") || SourceLibraryFileName.ToLower().EndsWith(".db3"))
                        {
                            OpenSourceLibrary(SourceLibraryFileName);
                        }
                    }
                    catch (Exception ex)
                    {
                        Err.HandleException(this.Name, ex);
                    }
                }
                else OpenSourceLibrary(SourceLibraryFileName);
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}

            // The target window is created and shown last. This form is then hidden and shown
            // again through base.Show.
            Frm_Target frm_Target = new Frm_Target();
            ScreenUtils.SetScreen(frm_Target);
            frm_Target.Show();
            this.Visible = false;
            base.Show();
		}

		/// <summary>
		/// Closing this window first asks the target window to close. If TargetClosed is then true,
		/// the target is disposed; otherwise this close is cancelled. The screen name and INI
		/// settings are written in both cases, even when the close is cancelled.
		/// </summary>
		private void Frm_Source_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{	
			try 
			{
				Frm_Target.GetInstance.Close();
				if (TargetClosed) Frm_Target.GetInstance.Dispose();
				else e.Cancel = true;
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}

            SavedDisplayName = System.Windows.Forms.Screen.FromControl(this).DeviceName;
            INI.Write();				//  recommended to be here
		}

		#endregion

		#region MenuBar Actions

		/// <summary>
		/// Each Options item only picks the dialog page; CheckSourceOptions shows the dialog and
		/// applies the results.
		/// </summary>
		private void MenuItemOptionsView_Click(object sender, EventArgs e)
		{
			try
			{
				Frm_Options.PageNumber = 0;
				CheckSourceOptions();
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
		}

		private void MenuItemOptionsCopy_Click(object sender, EventArgs e)
		{
			try
			{
				Frm_Options.PageNumber = 1;
				CheckSourceOptions();
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
		}

		private void MenuItemOptionsSegre_Click(object sender, EventArgs e)
		{
			try
			{
				Frm_Options.PageNumber = 2;
				CheckSourceOptions();
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
		}

		/// <summary>
		/// Opens the same page as MenuItemOptionsSegre_Click; both set PageNumber to 2.
		/// </summary>
		private void MenuItemOptionsLibMan_Click(object sender, EventArgs e)
		{
			try
			{
				Frm_Options.PageNumber = 2;
				CheckSourceOptions();
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
		}

		/// <summary>
		/// Shows Frm_Options modally, then applies what it left in its static settings. The width
		/// becomes 144 for the thin layout or 400 otherwise, the labels follow the radiation mode,
		/// and Retrieve runs again. A Retrieve failure is reported but does not stop the routine.
		/// </summary>
		private void CheckSourceOptions()
		{
			try
			{
				Frm_Options options = new Frm_Options();
				ScreenUtils.SetScreen(options);
				options.ShowDialog();
				options.Dispose();

				if (Frm_Options.ThinSource) this.Width = 144;
				else this.Width = 400;

				if (Frm_Options.RadMode == CONST.RadMode.GAMMA)
				{
					groupBox4.Text = "Gammas";
					menuItemAddGammaRay.Text = "Add Gamma Ray...";
					menuItemEditGammaRay.Text = "Edit Gamma Ray...";
					menuItemDeleteGammaRay.Text = "Delete Gamma Ray";
					menuItemReSort.Text = "Resort Gammas by";
				}
				else if (Frm_Options.RadMode == CONST.RadMode.BETA)
				{
					groupBox4.Text = "Betas";
					menuItemAddGammaRay.Text = "Add Beta...";
					menuItemEditGammaRay.Text = "Edit Beta...";
					menuItemDeleteGammaRay.Text = "Delete Beta";
					menuItemReSort.Text = "Resort Betas by";
				}
				else if (Frm_Options.RadMode == CONST.RadMode.ALPHA)
				{
					groupBox4.Text = "Alphas";
					menuItemAddGammaRay.Text = "Add Alpha...";
					menuItemEditGammaRay.Text = "Edit Alpha...";
					menuItemDeleteGammaRay.Text = "Delete Alpha";
					menuItemReSort.Text = "Resort Alphas by";
				}

				try {Retrieve();}
				catch (Exception ex) 
				{
					Err.HandleException(this.Name, ex);
				}	//--- keep going
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex); 
			}
		}

		private void MenuItemAbout_Click(object sender, EventArgs e)
		{
			try
			{
				// Each modal form here is disposed after ShowDialog returns, because ShowDialog
				// does not dispose it.
				Frm_About frm_About = new Frm_About();
				ScreenUtils.SetScreen(frm_About);
				frm_About.ShowDialog();
				frm_About.Dispose();
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
		}

		private void MenuItemSearchGammas_Click(object sender, EventArgs e)
		{
		}

		private void MenuItemSearchAlphas_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Routes to the exit handler, so the window closes through the same Closing checks.
		/// </summary>
		private void MenuItemSegreChart_Click(object sender, EventArgs e)
		{
			//switch to Segre Chart
			MenuItemExit_Click(sender, e);
		}

		private void MenuItemPeriodicChart_Click(object sender, EventArgs e)
		{
		}

		private void MenuItemUnitsConverter_Click(object sender, EventArgs e)
		{
		}

		private void MenuItemDecaySchemes_Click(object sender, EventArgs e)
		{
		}

		private void MenuItemLibraryInfo_Click(object sender, EventArgs e)
		{
			try
			{
				// DbType is static and is set before the info form is built from the current
				// dsSrc.
				Frm_LibraryInfo.DbType = "SOURCE";
				Frm_LibraryInfo frm_LibraryInfo = new Frm_LibraryInfo(dsSrc);
				ScreenUtils.SetScreen(frm_LibraryInfo);
				frm_LibraryInfo.ShowDialog();
				frm_LibraryInfo.Dispose();
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
		}

		/// <summary>
		/// Shows the last report PrintMaster left in sb without rebuilding it.
		/// </summary>
		private void MenuItemPrint_Click(object sender, EventArgs e)
		{
			try
			{
				Frm_Output frm_Output = new Frm_Output();
				frm_Output.ClearTextBox();
				frm_Output.RichTextBox.AppendText(sb.ToString());
				ScreenUtils.SetScreen(frm_Output);
				frm_Output.ShowDialog();
				frm_Output.Dispose();
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
		}

		/// <summary>
		/// Asks for a .db or .db3 file in the data library folder. Any result other than OK shows a
		/// warning and returns without touching the loaded library.
		/// </summary>
		private void MenuItemOpenSourceLibrary_Click(object sender, EventArgs e)
		{
			openFileDialog1.FileName = string.Empty;
			openFileDialog1.Title = "Open a Source Library";
			openFileDialog1.Filter = "Data Libraries (*.db; *.db3)|*.db; *.db3";
			openFileDialog1.InitialDirectory = DataLibraryPath;

            if (!(openFileDialog1.ShowDialog() == DialogResult.OK))
            {
                MessageBox.Show("The selected file is not a valid library", "Invalid File Extension",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            OpenSourceLibrary(openFileDialog1.FileName); 
		}

        /// <summary>
        /// Loads fileName into a new set and installs it only on success. It then reloads Gbl's
        /// nuclide array from the same file, refills both lists, records the file name, updates the
        /// title and moves the file to the top of the recent list. Exceptions are reported through
        /// Err, and the wait cursor is restored either way.
        /// </summary>
        private void OpenSourceLibrary(string fileName)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // dsSrc is replaced only after a successful load. A failed load therefore keeps
                // the previous library.
                DataSet dsNew = Database.MakeNewTargetDataSet();

                if (LoadSourceDataSet(fileName, dsNew))
                {
                    dsSrc = dsNew;
                    // Reads the same file again into the arrays PrintMaster uses, so the report
                    // and the lists come from one library.
                    Gbl.LoadNuclideDataArray(fileName);

                    // LoadNuclidesList leaves no selection, so this Retrieve only empties the line
                    // list.
                    LoadNuclidesList();
                    Retrieve();
                    // The name is stored before UpdateRecentFileItems, which reads it.
                    SourceLibraryFileName = fileName;
                    menuItemLibraryInfo.Enabled = true;
                    Text = "Source Library:  " + StrUtils.RemovePath(SourceLibraryFileName);
                    if (evaluationVersion)
                    {
                        Text += "  *Evaluation Version*";
                    }
                    UpdateRecentFileItems();
                }
            }
            catch (Exception ex)
            {
                Err.HandleException(this.Name, ex);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Reads five tables from strFileName into a scratch set, then copies them row by row into
        /// dsSource. Along the way it converts half-lives, defaults empty fields and unpacks bit
        /// maps into flag columns. It returns false when the connection fails, a query fails or the
        /// library is not a master; exceptions in the copy stage propagate to OpenSourceLibrary.
        /// </summary>
        private bool LoadSourceDataSet(string strFileName, DataSet dsSource)
        {
            Database db = new Database();
            db.CreateConnection(strFileName);
            bool success;

            // A failed open shows the file name and returns false before anything is read.
            if (!db.OpenConnection()) 
            {
                MessageBox.Show("Unable to connect to " + strFileName);
                return false;
            }

            success = false;
            DataSet dsLoad = new DataSet();
            // Only a master library is loaded. Any other library leaves success false, so the
            // caller keeps the previous set and does not refresh the lists.
            IsMaster = db.IsMaster();

            if (IsMaster)
            {
                Frm_Progress frm_progress = new Frm_Progress();
                frm_progress.Text = "Reading Library (" + StrUtils.RemovePath(strFileName).ToLower() + ")";
                ScreenUtils.SetScreen(frm_progress);
                frm_progress.Show();
                // The bar first runs to 110 over the five queries (5, 30, 40, 60, 100), then is
                // rescaled below for the row copy.
                frm_progress.ProgressBar.Maximum = 110;
                frm_progress.ProgressBar.Value = 0;

                try
                {
                    db.AddTable(dsLoad, "Header", "Select * FROM Header");         
                    frm_progress.ProgressBar.Value = 5;

                    db.AddTable(dsLoad, "Nuclides", "SELECT * FROM [Nuclides] ORDER BY iZA");
                    frm_progress.ProgressBar.Value = 30;

                    db.AddTable(dsLoad, "Alphas", "Select * FROM [Alphas] ORDER BY iZA, Abs([Br]) DESC, [Energy] DESC;");
                    frm_progress.ProgressBar.Value = 40;

                    db.AddTable(dsLoad, "Betas", "Select * FROM [Betas] ORDER BY iZA, Abs([Br]) DESC, [Energy] DESC;");
                    frm_progress.ProgressBar.Value = 60;

                    db.AddTable(dsLoad, "Gammas", "Select * FROM [Gammas] ORDER BY iZA, Abs([Br]) DESC, [Energy] DESC;");
                    frm_progress.ProgressBar.Value = 100;
                }
                catch (Exception ex)
                {
                    // A query failure closes the connection and returns false, so no part of the
                    // scratch set is copied.
                    MessageBox.Show(ex.Message, "Unable to Select Data from " + StrUtils.RemovePath(strFileName));
                    db.CloseConnection(true);
                    return false;
                }

                frm_progress.ProgressBar.Value = 110;
                db.CloseConnection(true);

                //--- load the data into the dataset
                DataRow dr;
                // Row 0 of the scratch Header table supplies the reserved string and the dates, so
                // the library must hold at least one header row.
                dr = dsLoad.Tables["Header"].Rows[0];
                SourceDataString = dr["reserved"].ToString();

                float fLoad1 = dsLoad.Tables["Nuclides"].Rows.Count;
                float fLoad2 = dsLoad.Tables["Alphas"].Rows.Count;
                float fLoad3 = dsLoad.Tables["Betas"].Rows.Count;
                float fLoad4 = dsLoad.Tables["Gammas"].Rows.Count;
                float fLoad5 = fLoad1 + fLoad2 + fLoad3 + fLoad4;
                // Rescales the bar so the copy stage covers its upper two thirds. Example: with
                // 400 rows in total, Maximum becomes 600, Value starts at 200, and each copied row
                // adds one, ending at 600.
                int iIncrement = (int)(fLoad5 * 0.5);
                frm_progress.ProgressBar.Maximum = (int)(fLoad5 * 1.5);
                frm_progress.ProgressBar.Value = iIncrement;

                DataRow drLoad;
                dr = dsLoad.Tables["Header"].Rows[0];
                // Row 0 of dsSource's Header is overwritten, so the new set must already contain
                // one Header row.
                drLoad = dsSource.Tables["Header"].Rows[0];
                drLoad.BeginEdit();
                drLoad["CreationDate"] = dr["CreationDate"];
                drLoad["LastEdit"] = dr["LastEdit"];
                drLoad["Reserved"] = dr["Reserved"];
                drLoad.EndEdit();

                #region --- Load Nuclides Table ---
                // Inside this branch IsMaster is true, so rows are keyed and filtered by the iZA
                // column. Only keys above zero are copied, in ascending key order.
                string strFld = (IsMaster) ? "iZA" : "ZA";
                DataRow[] drNuclides = dsLoad.Tables["Nuclides"].Select(strFld + " >0", strFld);

                foreach (DataRow drNuclide in drNuclides)
                {
                    drLoad = dsSource.Tables["Nuclides"].NewRow();
                    int iZA = Convert.ToInt32(drNuclide[strFld]);
                    int iZ; int iA; int iN;

                    // ParseZA splits the key into Z, A and neutron count; only Z and A are stored.
                    Utils.ParseZA(iZA, out iZ, out iA, out iN);
                    drLoad["Isotope"] = drNuclide["Isotope"];
                    drLoad["ZA"] = iZA;
                    drLoad["Z"] = iZ;
                    drLoad["A"] = iA;

                    int iUnits = 0;
                    // A null Hlife gives Halflife 0 with unit code 0.
                    // ListBox1_SelectedIndexChanged has no case for 0, so the units label keeps
                    // its previous text.
                    if (!Convert.IsDBNull(drNuclide["Hlife"])) drLoad["Halflife"] = Cvt.HlifeToGvFormat((float)drNuclide["Hlife"], out iUnits); 
                    else drLoad["Halflife"] = 0;

                    drLoad["HalflifeUnits"] = iUnits;
                    // Columns the master library lacks get fixed defaults. The optional decay and
                    // parent fields below overwrite them when present.
                    drLoad["Uncertainty"] = 0;
                    drLoad["Type"] = 0;
                    drLoad["sType"] = "";

                    drLoad["D1"] = 0;
                    drLoad["BR1"] = 0;

                    drLoad["D2"] = 0;
                    drLoad["BR2"] = 0;

                    drLoad["D3"] = 0;
                    drLoad["BR3"] = 0;

                    drLoad["P1"] = 0;
                    drLoad["P2"] = 0;
                    drLoad["P3"] = 0;

                    drLoad["f1"] = false;
                    drLoad["f2"] = false;
                    drLoad["f3"] = false;
                    drLoad["f4"] = false;
                    drLoad["f5"] = false;
                    drLoad["f6"] = false;
                    drLoad["f7"] = false;
                    drLoad["f8"] = false;
                    drLoad["f9"] = false;
                    drLoad["f10"] = false;
                    drLoad["f11"] = false;
                    drLoad["f12"] = false;
                    drLoad["f13"] = false;
                    drLoad["f14"] = false;
                    drLoad["f15"] = false;
                    drLoad["f16"] = false;

                    drLoad["DecayFactor"] = 1;
                    drLoad["Reference"] = string.Empty;

                    // Daughter, branching and parent values are copied only when not null;
                    // otherwise the zeros set above remain.
                    if (!Convert.IsDBNull(drNuclide["iD1"])) drLoad["D1"] = drNuclide["iD1"];
                    if (!Convert.IsDBNull(drNuclide["BR1"])) drLoad["BR1"] = drNuclide["BR1"];
                    if (!Convert.IsDBNull(drNuclide["iD2"])) drLoad["D2"] = drNuclide["iD2"];
                    if (!Convert.IsDBNull(drNuclide["BR2"])) drLoad["BR2"] = drNuclide["BR2"];
                    if (!Convert.IsDBNull(drNuclide["iD3"])) drLoad["D3"] = drNuclide["iD3"];
                    if (!Convert.IsDBNull(drNuclide["BR3"])) drLoad["BR3"] = drNuclide["BR3"];
                    if (!Convert.IsDBNull(drNuclide["iP1"])) drLoad["P1"] = drNuclide["iP1"];
                    if (!Convert.IsDBNull(drNuclide["iP2"])) drLoad["P2"] = drNuclide["iP2"];
                    if (!Convert.IsDBNull(drNuclide["iP3"])) drLoad["P3"] = drNuclide["iP3"];

                    // GenMap is a bit map in which bits 1, 2, 4, 8, 0x10 and 0x20 set f1 to f6.
                    // Example: 0x11 sets f1 and f5. A null or unconvertible value leaves all six
                    // false.
                    int iTempMap = 0;
                    try
                    {
                        if (!Convert.IsDBNull(drNuclide["GenMap"]))
                        {
                            iTempMap = Convert.ToInt32(drNuclide["GenMap"]);
                        }
                    }
                    catch { }
                    if ((iTempMap & 1) == 1) drLoad["f1"] = true;
                    if ((iTempMap & 2) == 2) drLoad["f2"] = true;
                    if ((iTempMap & 4) == 4) drLoad["f3"] = true;
                    if ((iTempMap & 8) == 8) drLoad["f4"] = true;
                    if ((iTempMap & 0x10) == 0x10) drLoad["f5"] = true;
                    if ((iTempMap & 0x20) == 0x20) drLoad["f6"] = true;

                    iIncrement++;
                    frm_progress.ProgressBar.Value = iIncrement;
                    dsSource.Tables["Nuclides"].Rows.Add(drLoad);
                }
                #endregion

                #region --- Load Alphas Table ---
                DataRow[] drAlphas = dsLoad.Tables["Alphas"].Select(strFld + " >0", strFld);
                // SortIndex numbers rows 1, 2, 3 within each ZA, in the order Select returns them,
                // and restarts at 1 when ZA changes. TempList starts at 0 and every key is above
                // zero, so the first row always restarts the count.
                int Index = 0;
                int TempList = 0;

                foreach (DataRow drAlpha in drAlphas)
                {
                    drLoad = dsSource.Tables["Alphas"].NewRow();
                    int Temp = Convert.ToInt32(drAlpha[strFld]);
                    if (Temp != TempList)
                    {
                        TempList = Temp;
                        Index = 1;
                    }

                    drLoad["ZA"] = Temp;
                    drLoad["Energy"] = drAlpha["Energy"];
                    drLoad["BranchingRatio"] = drAlpha["Br"];
                    drLoad["Ag1"] = drAlpha["Ag1"];
                    drLoad["Ag2"] = drAlpha["Ag2"];
                    drLoad["f1"] = false;
                    drLoad["f2"] = false;
                    drLoad["f3"] = false;
                    drLoad["f4"] = false;
                    drLoad["f5"] = false;
                    drLoad["f6"] = false;
                    drLoad["f7"] = false;
                    drLoad["f8"] = false;
                    drLoad["SortIndex"] = Index++;
                    drLoad["IsotopeIndex"] = 0;
                    drLoad["EnergyIndex"] = 0;
                    drLoad["Reference"] = string.Empty;

                    iIncrement++;
                    frm_progress.ProgressBar.Value = iIncrement;
                    dsSource.Tables["Alphas"].Rows.Add(drLoad);
                }
                #endregion

                #region --- Load Betas Table ---
                // Same per-nuclide SortIndex numbering as the alpha copy. Beta rows carry
                // AvgEnergy instead of the associated-line columns.
                DataRow[] drBetas = dsLoad.Tables["Betas"].Select(strFld + " >0", strFld);
                Index = 0;
                TempList = 0;

                foreach (DataRow drBeta in drBetas)
                {
                    drLoad = dsSource.Tables["Betas"].NewRow();
                    int Temp = Convert.ToInt32(drBeta[strFld]);
                    if (Temp != TempList)
                    {
                        TempList = Temp;
                        Index = 1;
                    }

                    drLoad["ZA"] = Temp;
                    drLoad["Energy"] = drBeta["Energy"];
                    drLoad["BranchingRatio"] = drBeta["Br"];
                    drLoad["AvgEnergy"] = drBeta["AvgEnergy"];
                    drLoad["f1"] = false;
                    drLoad["f2"] = false;
                    drLoad["f3"] = false;
                    drLoad["f4"] = false;
                    drLoad["f5"] = false;
                    drLoad["f6"] = false;
                    drLoad["f7"] = false;
                    drLoad["f8"] = false;
                    drLoad["SortIndex"] = Index++;
                    drLoad["IsotopeIndex"] = 0;
                    drLoad["EnergyIndex"] = 0;
                    drLoad["Reference"] = string.Empty;

                    iIncrement++;
                    frm_progress.ProgressBar.Value = iIncrement;
                    dsSource.Tables["Betas"].Rows.Add(drLoad);
                }
                #endregion

                #region --- Load Gammas Table ---
                // Same per-nuclide SortIndex numbering as the alpha copy.
                DataRow[] drGammas = dsLoad.Tables["Gammas"].Select(strFld + " >0", strFld);
                Index = 0;
                TempList = 0;

                foreach (DataRow drGamma in drGammas)
                {
                    drLoad = dsSource.Tables["Gammas"].NewRow();
                    int Temp = Convert.ToInt32(drGamma[strFld]);
                    if (Temp != TempList)
                    {
                        TempList = Temp;
                        Index = 1;
                    }

                    drLoad["ZA"] = Temp;
                    drLoad["Energy"] = drGamma["Energy"];
                    drLoad["BranchingRatio"] = drGamma["Br"];
                    drLoad["Ag1"] = drGamma["Ag1"];
                    drLoad["Ag2"] = drGamma["Ag2"];

                    // BrMap sets the photon flags that PrintMaster prints as letters. Bit 0x0004
                    // marks an X-ray (f2, shown X); otherwise the line is a gamma ray (f1, shown
                    // G). Bit 0x0100 sets f3 (P). Bits 0x0200 and 0x0400 set f4 (S) and f5 (D),
                    // but only when f1 is false. Example: 0x0204 gives f2 and f4, while 0x0200
                    // alone gives only f1.
                    int iTempMap = 0;
                    try
                    {
                        if (!Convert.IsDBNull(drGamma["BrMap"])) iTempMap = Convert.ToInt32(drGamma["BrMap"]);
                    }
                    catch { }
                    if ((iTempMap & 0x0004) == 0x0004)
                    {
                        drLoad["f1"] = false;
                        drLoad["f2"] = true;
                    }
                    else
                    {
                        drLoad["f1"] = true;
                        drLoad["f2"] = false;
                    }
                    if ((iTempMap & 0x0100) == 0x0100) drLoad["f3"] = true;
                    else drLoad["f3"] = false;
                    if (((iTempMap & 0x0200) == 0x0200) && ((bool)drLoad["f1"] == false)) drLoad["f4"] = true;
                    else drLoad["f4"] = false;

                    if (((iTempMap & 0x0400) == 0x0400) && ((bool)drLoad["f1"] == false)) drLoad["f5"] = true;
                    else drLoad["f5"] = false;

                    drLoad["f6"] = false;
                    drLoad["f7"] = false;
                    drLoad["f8"] = false;
                    drLoad["SortIndex"] = Index++;
                    drLoad["IsotopeIndex"] = 0;
                    drLoad["EnergyIndex"] = 0;
                    drLoad["Reference"] = string.Empty;

                    iIncrement++;
                    frm_progress.ProgressBar.Value = iIncrement;
                    dsSource.Tables["Gammas"].Rows.Add(drLoad);
                }
                #endregion
                // The progress form is disposed only on this success path.
                frm_progress.Dispose();
                success = true;
            }   //--- not master library
            return success;
        }

        /// <summary>
        /// Moves the current library to slot 0 of recentSourceNames, shifts the others down, then
        /// rewrites the five menu items. If the file was in slot i, slots 0 to i-1 move down one
        /// and slot i is overwritten. If it was absent, every slot moves down and the last one
        /// drops off. Example: with the file in slot 3, slots 0, 1 and 2 become 1, 2 and 3.
        /// </summary>
        private void UpdateRecentFileItems()
        {
            // Already first, so there is nothing to reorder.
            if (SourceLibraryFileName.Trim() == recentSourceNames[0]) return;

            #region Identify position in recentSourceNames array
            int PositionArray = -1;    //--- where in array was selected file
            for (int i = 0; i < recentSourceNames.GetLength(0); i++)
            {
                if (SourceLibraryFileName.Trim() == recentSourceNames[i])
                {
                    PositionArray = i;
                    break;
                }
            }

            int Top;
            // PositionArray cannot be 0 here, because that case returned above; -1 means not
            // found.
            if (PositionArray > 0) Top = PositionArray;
            else Top = recentSourceNames.GetUpperBound(0);

            //--- rearange
            for (int i = Top; i > 0; i--) recentSourceNames[i] = recentSourceNames[i - 1];
            recentSourceNames[0] = SourceLibraryFileName.Trim();

            try
            {
                menuItemRecentSource1.Text = "&1 " + recentSourceNames[0].Trim();
                menuItemRecentSource2.Text = "&2 " + recentSourceNames[1].Trim();
                menuItemRecentSource3.Text = "&3 " + recentSourceNames[2].Trim();
                menuItemRecentSource4.Text = "&4 " + recentSourceNames[3].Trim();
                menuItemRecentSource5.Text = "&5 " + recentSourceNames[4].Trim();
            }
            catch { }
            #endregion
        }

        private void MenuItemExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Needs a selected nuclide. It sets CurrentNuclide, lets PrintMaster rebuild sb, then
		/// shows sb in a new modal output form.
		/// </summary>
		private void MenuItemNuclideInfo_Click(object sender, EventArgs e)
		{
			#region Locals
			if (listBox1.SelectedIndex < 0) return;
			CurrentNuclide = listBox1.Text;
			PrintMaster();
			#endregion

			#region Route output
			try
			{
				Frm_Output frm_Output = new Frm_Output();
				frm_Output.ClearTextBox();
				frm_Output.RichTextBox.AppendText(sb.ToString());
				ScreenUtils.SetScreen(frm_Output);
				frm_Output.ShowDialog();
				frm_Output.Dispose();
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
			#endregion
		}

		private void MenuItemEditNuclide_Click(object sender, EventArgs e)
		{
			try
			{
				Frm_EditNuclide Frm_EditNuclide = new Frm_EditNuclide();
				ScreenUtils.SetScreen(Frm_EditNuclide);
				Frm_EditNuclide.ShowDialog();
				Frm_EditNuclide.Dispose();
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
		}

		/// <summary>
		/// Runs the sort handler first, then checks the matching button so the buttons agree with
		/// the menu choice.
		/// </summary>
		private void MenuItemReSortbyEnergy_Click(object sender, EventArgs e)
		{	//--- access the ButtonEnergy routine
			Cmd_Energy_Click(sender, e);
			ButtonEnergy.Checked = true;
		}

		private void MenuItemReSortbyBranch_Click(object sender, EventArgs e)
		{   //--- access the ButtonBranch routine
			Cmd_Branch_Click(sender, e); 
			ButtonBranch.Checked = true;
		}

		private void MenuItemAddNuclide_Click(object sender, EventArgs e)
		{
		}

		private void MenuItemDeleteNuclide_Click(object sender, EventArgs e)
		{
		}

		private void MenuItemAddGammaRay_Click(object sender, EventArgs e)
		{
		}

		private void MenuItemEditGammaRay_Click(object sender, EventArgs e)
		{
		}

		private void MenuItemDeleteGammaRay_Click(object sender, EventArgs e)
		{
		}
		#endregion

		#region Event Handling Routines
        /// <summary>
        /// Opens a fresh target window only while TargetClosed is true; otherwise the item does
        /// nothing.
        /// </summary>
        private void MenuItemNewTarget_Click(object sender, EventArgs e)
        {
            if (TargetClosed)
            {
                Frm_Target Frm_Target = new Frm_Target();
                ScreenUtils.SetScreen(Frm_Target);
                Frm_Target.Show();
            }
        }

        /// <summary>
        /// Menu text has the form "&amp;n name", so Substring(2) drops the access-key prefix and
        /// Trim removes the space. Example: "&amp;3 lib.db" gives "lib.db". An item still showing
        /// only "&amp;n" yields an empty name.
        /// </summary>
        private void MenuItemRecentSources_Click(object sender, System.EventArgs e)
        {
            MenuItem mnu = (MenuItem)sender; // Cast the sender object to a MenuItem object.
            string fileName = mnu.Text.Substring(2).Trim();
            OpenSourceLibrary(fileName);
        }

		private void menuItemWhatsNew_Click(object sender, EventArgs e)
		{
            string s = "o Version 6.2\n"
+ "Minor corrections and re-configuring.\n"
+ "\n"
+ "o Version 6.1\n"
+ "Option to save files ordered by Nuclide or Energy.\n"
+ "\n"
+ "o Version 6.0\n"
+ "Compatability with data libraries based on the latest "
+ "compilations available from the National Nuclear "
+ "Data Center (www.nndc.bnl.gov).\n";

			MessageBox.Show(s,"What's New",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}

		/// <summary>
		/// Stores the mode in Frm_Options, relabels the line box and the branch button, and
		/// refreshes this list. If the target window is visible, its list is refreshed too. The
		/// cast needs GetInstance to hold a Frm_Target.
		/// </summary>
		private void Cmd_Gamma_Click(object sender, EventArgs e)
		{
			try
			{
				Frm_Options.RadMode = CONST.RadMode.GAMMA;
				groupBox4.Text = "Gamma Rays";
                ButtonBranch.Text = "Branch (g/d)";
				Retrieve();

                Frm_Target tgt = (Frm_Target)Frm_Target.GetInstance;
                if (tgt.Visible)
                {
                    tgt.Retrieve();
                }
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
		}

		/// <summary>
		/// Same flow as Cmd_Gamma_Click, for betas.
		/// </summary>
		private void Cmd_Beta_Click(object sender, EventArgs e)
		{
			try
			{
				Frm_Options.RadMode = CONST.RadMode.BETA;
				groupBox4.Text = "Betas";
                ButtonBranch.Text = "Branch (b/d)";
				Retrieve();

				Frm_Target tgt = (Frm_Target)Frm_Target.GetInstance; 
				if (tgt.Visible) tgt.Retrieve();
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
		}

        /// <summary>
        /// Same flow as Cmd_Gamma_Click, for alphas.
        /// </summary>
        private void Cmd_Alpha_Click(object sender, System.EventArgs e)
        {
            try
            {
                Frm_Options.RadMode = CONST.RadMode.ALPHA;
                groupBox4.Text = "Alphas";
                ButtonBranch.Text = "Branch (a/d)";
                Retrieve();

                Frm_Target tgt = (Frm_Target)Frm_Target.GetInstance;
                if (tgt.Visible) tgt.Retrieve();
            }
            catch (Exception ex)
            {
                Err.HandleException(this.Name, ex);
            }
        }

        /// <summary>
        /// The sort mode is stored before Retrieve, which reads it to order the lines.
        /// </summary>
        private void Cmd_Energy_Click(object sender, EventArgs e)
		{	
			try
			{
				Frm_Options.SortMode = CONST.SortFlag.ENERGY;
                Retrieve(); 
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
		}

		private void Cmd_Branch_Click(object sender, EventArgs e)
		{	
			try
			{
				Frm_Options.SortMode = CONST.SortFlag.BRANCH;
                Retrieve();
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
		}

		/// <summary>
		/// Treats Nuclides row i as list entry i; both were built in ascending ZA order at load
		/// time. Columns are read by position: 0 for the group title, 4 for the half-life value and
		/// 5 for its unit code, so reordering the table's columns changes what is shown. Unit codes
		/// 1 to 5 map to seconds through years; other codes leave the label unchanged. Errors, such
		/// as no selection, are swallowed.
		/// </summary>
		private void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
		{	
			try
			{
				int SelectedIndex = listBox1.SelectedIndex;
				DataRow drSelected = dsSrc.Tables["Nuclides"].Rows[SelectedIndex];
				groupBox2.Text = Convert.ToString(drSelected.ItemArray[0]);
				float fTemp = Convert.ToSingle(drSelected.ItemArray[4]);
				lbl_HalfLife.Text = fTemp.ToString();

				switch(Convert.ToInt32(drSelected.ItemArray[5]))
				{
					case 1:
						lbl_HL_Units.Text = "Seconds";
						break;
					case 2:
						lbl_HL_Units.Text = "Minutes";
						break;
					case 3:
						lbl_HL_Units.Text = "Hours";
						break;
					case 4:
						lbl_HL_Units.Text = "Days";
						break;
					case 5:
						lbl_HL_Units.Text = "Years";
						break;
				}
				
				Retrieve();
			}
			catch {}
		}

		/// <summary>
		/// When the press lands on an item, starts a copy drag that carries the item's text. It
		/// then calls the selection handler directly so the panel reflects the current selection.
		/// </summary>
		private void ListBox1_MouseDown(object sender, MouseEventArgs e)
		{	
			try
			{
				ListBox lb = (ListBox)sender;
				Point pt = new Point(e.X, e.Y);
				int index = lb.IndexFromPoint(pt);
				if (index >= 0)
					lb.DoDragDrop(lb.Items[index].ToString(), DragDropEffects.Copy);

				ListBox1_SelectedIndexChanged(sender, new EventArgs());
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
		}

		/// <summary>
		/// Converts the typed text to a key, finds its list index and selects it. Setting
		/// SelectedIndex raises SelectedIndexChanged, which fills the panel. Blank input does
		/// nothing.
		/// </summary>
		private void Cmd_Go_Click(object sender, EventArgs e)
		{
			if (txt_Nuclide.Text.Trim().Length == 0) return;
			try 
			{
				int iZA = Utils.TextToiZA(txt_Nuclide.Text); 
				int iDx = Utils.IndexFromZA(iZA);

				listBox1.SelectedIndex = iDx;
			} 
			catch (Exception ex) 
			{
				Err.HandleException(this.Name, ex);
			}
		}

		/// <summary>
		/// Enter in the text box acts like the Go button.
		/// </summary>
		private void Txt_Nuclide_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try{if (e.KeyChar == (char)Keys.Return) Cmd_Go_Click(sender, new EventArgs());}
			catch (Exception ex) {Err.HandleException(this.Name, ex);	}
		}
		#endregion

		#region Utility Routines
		/// <summary>
		/// Clears and refills the nuclide list with Isotope names from dsSrc in ascending ZA. An
		/// error leaves the list empty or partly filled.
		/// </summary>
		private void LoadNuclidesList()
		{	
			listBox1.Items.Clear();

			try
			{	//--- Sort by iZA, cannot use "Isotope", i.e., 0, because of MetaStable ending "m"
                string strFilter = string.Format("ZA>0");
                string strFields = string.Format("[ZA]");
                DataRow[] drOut = dsSrc.Tables["Nuclides"].Select(strFilter, strFields);

				foreach(DataRow dr in drOut)
				{
					string temp = dr["Isotope"].ToString();
					listBox1.Items.Add(temp);
				}
			}
			catch { }
		}

		/// <summary>
		/// Fills the line list for the selected nuclide from the table that matches the radiation
		/// mode. Lines are ordered by energy, or by branching ratio and then energy, and negative
		/// ratios are left out. Each entry holds the energy to two decimals in a 10-wide field,
		/// then the ratio: exponent form below 0.0001, otherwise five decimals in 9. Example:
		/// 661.66 and 0.851 give "    661.66      0.85100".
		/// </summary>
		private void Retrieve()
		{	
			listBox2.Items.Clear();
			string lfargn = "";

			if (Frm_Options.RadMode == CONST.RadMode.GAMMA)
			{
				lfargn = "Gammas";
			}
			else if (Frm_Options.RadMode == CONST.RadMode.BETA)
			{
				lfargn = "Betas";
			}
			else if (Frm_Options.RadMode == CONST.RadMode.ALPHA)
			{
				lfargn = "Alphas";
			}

			int iSelectedIndex = listBox1.SelectedIndex;
			// No selection, as right after a library load, leaves the list empty.
			if (iSelectedIndex == -1) return;          
			// The key is taken from the list text, so TextToiZA must accept the Isotope names
			// shown.
			int iZA = Utils.TextToiZA(listBox1.Items[iSelectedIndex].ToString());

			string strFilter;
			DataRow[] drSource;

			try
			{
				if (Frm_Options.SortMode == CONST.SortFlag.ENERGY)
				{
					strFilter = string.Format("ZA = {0}", iZA);
					drSource = dsSrc.Tables[lfargn].Select(strFilter, "Energy"); 
				}
				else
				{
					strFilter = string.Format("ZA = {0}", iZA);
					drSource = dsSrc.Tables[lfargn].Select(strFilter, "BranchingRatio DESC, Energy DESC"); 
				}

			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
				MessageBox.Show("SQLstmt Failed to execute");
				return;
			}

			try
			{
				if(drSource.Length != 0)
				{
					string temp1, temp2;
					foreach(DataRow dr in drSource)		
					{
						temp1 = "";
						temp2 = "";

						if (Convert.ToSingle(dr["BranchingRatio"]) >= 0.0)
						{
							temp2 = Convert.ToDouble(dr["Energy"]).ToString("0.00").PadLeft(10) + "   ";
							if (Convert.ToSingle(dr["BranchingRatio"]) < 0.0001)temp1 = " " + Convert.ToSingle(dr["BranchingRatio"]).ToString("  0.0E+00");
							else temp1 = " " + Convert.ToSingle(dr["BranchingRatio"]).ToString("0.00000").PadLeft(9);

							listBox2.Items.Add(temp2 + temp1);
						}
					}
				}
			}
			catch(Exception ex)
			{
				Err.HandleException(this.Name, ex);		//--- results will be blank list
			}
		}

		/// <summary>
		/// Builds the nuclide report in sb for the NucData entry that matches CurrentNuclide. The
		/// header is either the master layout (mass, spin, decay, abundance, cross sections,
		/// generator flags) or a flag table. Parent and daughter lines follow, then a table of the
		/// current radiation type. A zero half-life stops the report after the parents.
		/// </summary>
		private void PrintMaster()
		{	
			Cursor.Current = Cursors.WaitCursor;
			string s = "";
			string lf = Environment.NewLine;
			string lfargn = "";
			string F1, F2, F3;
			F1 = F2 = F3 = "";
			int iLineCount = 0;
			int iZA = 1, iZA1 = 1, IsomerPtr;
			int z = 0;
			int iColumns;
			int Z_Input = 1;
			int A_Input = 1;
			int N_Input = 0;
			int Index_Found = 2;
			bool headerWritten = false;

			try
			{	//--- required to match MasterIndex to a MasterStableIndex
				iZA = Utils.TextToiZA(CurrentNuclide);
				Utils.ParseZA(iZA, out Z_Input, out A_Input, out N_Input);
				// ZnMap gives the first NucData entry for this Z and neutron count; further
				// entries are linked through MetaStablePtr.
				IsomerPtr = Gbl.ZnMap[Z_Input, N_Input];   // pointer to NucData

				// Walks the isomer chain for this Z and N until the -1 terminator. It keeps
				// the entry whose iZA equals the input.
				while (IsomerPtr != -1)
				{
                    iZA1 = Gbl.NucData[IsomerPtr].iZA;
					// Z and A are recomputed from the matching entry. Example: 260560 gives Z 26
					// and A 560.
					if (iZA == iZA1)
					{
						Z_Input = iZA1 / CONST.ZoffSet;
						A_Input = iZA1 - Z_Input * CONST.ZoffSet;
						Index_Found = IsomerPtr;
					}
					IsomerPtr = Gbl.NucData[IsomerPtr].MetaStablePtr;
				}
			}
			catch (Exception ex)
			{
				Err.HandleException(" ", ex);
			}

			#region Route header
			try
			{
				sb = new StringBuilder();
				sb.Append("Data from Library: " + StrUtils.RemovePath(SourceLibraryFileName) + lf);

                sb.Append(lf) ;

				// The half-life is printed only when positive. HlifeToStr returns the value text
				// and passes the unit text out through s.
				if (Gbl.NucData[Index_Found].Hlife <= 0) sb.Append("Nuclide = " + CurrentNuclide + lf);
				else sb.Append("Nuclide = " + CurrentNuclide + "    Halflife = " + Cvt.HlifeToStr(Gbl.NucData[Index_Found].Hlife, out s) + s + lf);
				sb.Append(lf);
				iLineCount = 3;

				if (IsMaster)
				{
					if (Gbl.NucData[Index_Found].IsotopeMass > 0)
					{
						sb.Append("  Isotopic_Mass     " + Gbl.NucData[Index_Found].IsotopeMass.ToString() + lf);
						iLineCount++;
					}
                    // Spin and parity is printed as 0+ when A is below MetaOffset and both Z and
                    // the neutron number are even. Otherwise the stored Jpi is printed.
                    if (A_Input < CONST.MetaOffset && Z_Input % 2 == 0 && N_Input % 2 == 0)
                        sb.Append("  Spin and Parity   0+" + lf);
                    else
                        sb.Append("  Spin and Parity   " + Gbl.NucData[Index_Found].Jpi + lf);
					iLineCount++;

					if (Gbl.NucData[Index_Found].Q != 0.0)
					{
						sb.Append("  Decay Energy      " + Gbl.NucData[Index_Found].Q.ToString() + " MeV" + lf);
						iLineCount++;
					}
					if (Gbl.NucData[Index_Found].DecayMode != "")
					{
						sb.Append("  Decay Mode(s)     " + Gbl.NucData[Index_Found].DecayMode + lf);
						iLineCount++;
					}

					if (Gbl.NucData[Index_Found].Abund != 0.0)
					{
						sb.Append(lf);
						sb.Append("The nuclide " + Utils.ZAtoElementName(iZA) + " is naturally occurring." + lf);
						iLineCount += 2;

						// Abundances of 0.0001 or more use a percent pattern, which scales by 100,
						// so 0.9172 prints as 91.720%.
						if (Gbl.NucData[Index_Found].Abund < 0.0001)
						{
							float ftemp = Gbl.NucData[Index_Found].Abund * 100;
							sb.Append(" Abundance = " + ftemp.ToString("0.00e-0%") + lf);
						}
						else sb.Append(" Abundance = " + Gbl.NucData[Index_Found].Abund.ToString("##0.000%") + lf);
						iLineCount++;
					}

					#region Cross Sections
					// The cross-section heading appears only when the four values sum above zero,
					// but the two value rows also appear for any naturally occurring nuclide.
					float fCross = Gbl.NucData[Index_Found].Th_meta +
						Gbl.NucData[Index_Found].Th_Ground +
						Gbl.NucData[Index_Found].Res_meta +
						Gbl.NucData[Index_Found].Res_Ground;

					if (fCross > 0) 
					{
						sb.Append(lf);
						sb.Append(" Neutron Cross Sections and Resonance Integrals (Barns, unless otherwise noted)" + lf);
						sb.Append("  Energy    Metastable State     Ground State  " + lf);
						sb.Append("  ---------------------------------------------" + lf);
						iLineCount += 4;
					}

					if (Gbl.NucData[Index_Found].Abund != 0.0 || fCross > 0)
					{
						string lfoutThMeta, lfoutThGS;	
						// A zero metastable value prints "-" padded with 11 spaces, keeping the
						// ground-state column aligned with the 12-wide values.
						if (Gbl.NucData[Index_Found].Th_meta == 0) lfoutThMeta = "-" + StrUtils.Space(11);
						else lfoutThMeta = Cvt.BarnsToStr(Gbl.NucData[Index_Found].Th_meta).PadRight(12);

						if (Gbl.NucData[Index_Found].Th_Ground == 0) lfoutThGS = "-";
						else lfoutThGS = Cvt.BarnsToStr(Gbl.NucData[Index_Found].Th_Ground).PadRight(12);

						sb.Append("  Thermal       " + lfoutThMeta + StrUtils.Space(10) + lfoutThGS + lf);
						iLineCount++;

						if (Gbl.NucData[Index_Found].Res_meta == 0) lfoutThMeta = "-" + StrUtils.Space(11);
						else lfoutThMeta = Cvt.BarnsToStr(Gbl.NucData[Index_Found].Res_meta).PadRight(12);

						if (Gbl.NucData[Index_Found].Res_Ground == 0) lfoutThGS = "-";
						else lfoutThGS = Cvt.BarnsToStr(Gbl.NucData[Index_Found].Res_Ground).PadRight(12);

						sb.Append("  Resonance     " + lfoutThMeta + StrUtils.Space(10) + lfoutThGS + lf);
						iLineCount++;
					}
					#endregion
				}
				else
				{
					// Non-master layout: each of bits 0x01 to 0x80 puts an X under its column
					// heading, and the blank strings keep later Xs aligned. The last two bits add
					// no padding when clear, because nothing follows them.
					if ((Gbl.NucData[Index_Found].NuclideFlags & 0x01) == 0x01) s = "   X";
					else s = "    ";

					if ((Gbl.NucData[Index_Found].NuclideFlags & 0x02) == 0x02)	s += "        X";
					else s += "         ";

					if ((Gbl.NucData[Index_Found].NuclideFlags & 0x04) == 0x04) s += "        X";
					else s += "         ";

					if ((Gbl.NucData[Index_Found].NuclideFlags & 0x08) == 0x08)	s += "        X";
					else s += "         ";

					if ((Gbl.NucData[Index_Found].NuclideFlags & 0x10) == 0x10)	s += "        X";
					else s += "         ";

					if ((Gbl.NucData[Index_Found].NuclideFlags & 0x20) == 0x20) s += "         X";
					else s += "          ";

					if ((Gbl.NucData[Index_Found].NuclideFlags & 0x40) == 0x40) s += "           X";
					if ((Gbl.NucData[Index_Found].NuclideFlags & 0x80) == 0x80) s += "           X";

					sb.Append("................................. Nuclide Flags ................................." + lf);
					sb.Append("Thermal   Fast    Thermal  Natural   Photon   Charged      No MDA   Activity Not " + lf);
					sb.Append("neutron  neutron  Fission  Isotope  Reaction  Particle  Calculation   In Total   " + lf);
					sb.Append(s + lf);
					sb.Append("---------------------------------------------------------------------------------" + lf);
					iLineCount += 5;
				}

				// Each nonzero parent key adds one line. lfargn is reused here and reset before
				// the radiation table.
				if (Gbl.NucData[Index_Found].iP1 == 0) lfargn = "-";
				else
				{
					lfargn = Utils.ZAtoElementName(Gbl.NucData[Index_Found].iP1);
					sb.Append(lf);
					sb.Append("    Parent: " + lfargn + lf);
					iLineCount += 2;
				}

				if (Gbl.NucData[Index_Found].iP2 == 0) lfargn = "-";
				else
				{
					lfargn = Utils.ZAtoElementName(Gbl.NucData[Index_Found].iP2);
					sb.Append("    Parent: " + lfargn + lf);
					iLineCount++;
				}

				if (Gbl.NucData[Index_Found].iP3 == 0) lfargn = "-";
				else
				{
					lfargn = Utils.ZAtoElementName(Gbl.NucData[Index_Found].iP3);
					sb.Append("    Parent: " + lfargn + lf);
					iLineCount++;
				}
				
				// A zero half-life jumps to Exit, so the report gets no daughter lines, flag table
				// or radiation table.
				if (Gbl.NucData[Index_Found].Hlife == (float)0.0) goto Exit;

				if (Gbl.NucData[Index_Found].iD1 != 0)
				{
					s = Utils.ZAtoElementName(Gbl.NucData[Index_Found].iD1);
					sb.Append(lf);
					sb.Append("  Daughter: " + s.PadRight(8) + "    Branching Ratio = " + Gbl.NucData[Index_Found].Br1.ToString("0.000E+00") + lf);
					iLineCount += 2;
				}

				if (Gbl.NucData[Index_Found].iD2 != 0)
				{
					s = Utils.ZAtoElementName(Gbl.NucData[Index_Found].iD2);
					sb.Append("  Daughter: " + s.PadRight(8) + "    Branching Ratio = " + Gbl.NucData[Index_Found].Br2.ToString("0.000E+00") + lf);
					iLineCount++;
				}

				if (Gbl.NucData[Index_Found].iD3 != 0)
				{
					s = Utils.ZAtoElementName(Gbl.NucData[Index_Found].iD3);
					sb.Append("  Daughter: " + s.PadRight(8) + "    Branching Ratio = " + Gbl.NucData[Index_Found].Br3.ToString("0.000E+00") + lf);
					iLineCount++;
				}

				// A 55-character row of spaces gets an X at positions 4, 13, 21, 31, 40 and 50,
				// which places each flag under its heading below.
				char[] Zero = new char[55];
				for (int nZero = 0; nZero < 55; nZero++) Zero[nZero] = ' ';

                if (IsMaster)
                {
                    if ((Gbl.NucData[Index_Found].GenMap & CONST.GenMode.NTH) == CONST.GenMode.NTH) Zero[4] = 'X';
                    if ((Gbl.NucData[Index_Found].GenMap & CONST.GenMode.NFA) == CONST.GenMode.NFA) Zero[13] = 'X';
                    if ((Gbl.NucData[Index_Found].GenMap & CONST.GenMode.NFI) == CONST.GenMode.NFI) Zero[21] = 'X';
                    if ((Gbl.NucData[Index_Found].GenMap & CONST.GenMode.NAT) == CONST.GenMode.NAT) Zero[31] = 'X';
                    if ((Gbl.NucData[Index_Found].GenMap & CONST.GenMode.PHO) == CONST.GenMode.PHO) Zero[40] = 'X';
                    if ((Gbl.NucData[Index_Found].GenMap & CONST.GenMode.CHA) == CONST.GenMode.CHA) Zero[50] = 'X';

                    s = "";
                    for (int nPrint = 0; nPrint < 55; nPrint++) s += Zero[nPrint].ToString();

                    sb.Append(lf);
                    sb.Append(".................... Nuclide Flags ....................." + lf);
                    sb.Append(" Thermal   Fast    Thermal  Natural   Photon   Charged  " + lf);
                    sb.Append(" neutron  neutron  Fission  Isotope  Reaction  Particle " + lf);
                    sb.Append(s + lf);
                    sb.Append("--------------------------------------------------------" + lf);
                    iLineCount += 6;

                    if (Gbl.NucData[Index_Found].Gen.Length > 0)
                    {
                        sb.Append("Generators: " + Gbl.NucData[Index_Found].Gen + lf);
                        iLineCount++;
                    }
                }
                   
				#endregion

				#region Prepare heading information columns

				// Column headings for each mode go into s, F1 and F2. Both s and F1 are
				// overwritten later, so the heading must be appended, on the first row, before
				// that happens.
				if (Frm_Options.RadMode == CONST.RadMode.GAMMA)
				{
					lfargn = "Gammas";
					s    = "    Energy    Branching   Sort    Photon    .... Associated .... " + lf;
					F1   = "    (keV)     Ratio (%)   Index   Flags         Gammas (keV)     " + lf;
					F2   = "-----------------------------------------------------------------" + lf;
				}
				else if (Frm_Options.RadMode == CONST.RadMode.BETA)
				{
					lfargn = "Betas";
					s    = "    Energy    Branching   Sort     Avg. Energy " + lf;
					F1   = "    (keV)     Ratio (%)   Index       (keV)    " + lf;
					F2   = "-----------------------------------------------" + lf;
				}
				else if (Frm_Options.RadMode == CONST.RadMode.ALPHA)
				{
					lfargn = "Alphas";
					s    = "    Energy    Branching   Sort     .... Associated .... " + lf;
					F1   = "    (keV)     Ratio (%)   Index        Alphas (keV)     " + lf;
					F2   = "--------------------------------------------------------" + lf;
				}

                // With an energy sort and no report limit, rows are selected in energy order. With
                // a limit, rows are selected strongest first so the limit keeps the strongest
                // lines, which are then re-sorted by energy further down. Example: lines at 100,
                // 200, 300 and 400 keV with ratios 0.1, 0.9, 0.5 and 0.7 and a limit of 3 keep
                // 200, 400 and 300, printed as 200, 300, 400.
                if (Frm_Options.SortMode == CONST.SortFlag.ENERGY && Frm_Options.GammasToReport == 0)
					F3 = "Energy";
                else
					F3 = "BranchingRatio DESC, Energy DESC"; 
				#endregion
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}

			#region Select Data
			string SortBy = "ZA = " + iZA.ToString();

			DataRow[] dr_Radiations;
			try 
			{
				// A Select failure shows the filter and sort, then skips to Exit, leaving only the
				// header in sb.
				dr_Radiations = dsSrc.Tables[lfargn].Select(SortBy, F3);
			}
			catch (Exception ex) 
			{
				Err.HandleException(this.Name, ex);
				MessageBox.Show(SortBy + " " + F3 + " Failed to execute");
				goto Exit;
			}

			try
			{	//--- results in array (Array_Count, Field_Count)
				int iArrays;	
				int RecQty = dr_Radiations.GetLength(0);
				// With no rows at all, a one-line notice replaces the table.
				if (RecQty == 0)
				{
					if (Frm_Options.RadMode == CONST.RadMode.GAMMA) lfargn = " has NO gammas or xrays.";
					else if (Frm_Options.RadMode == CONST.RadMode.BETA) lfargn = " has NO Betas.";
					else if (Frm_Options.RadMode == CONST.RadMode.ALPHA) lfargn = " has NO Alphas.";

					sb.Append(lf);
					sb.Append("------------------------------------------------------------------" + lf);
					sb.Append(CurrentNuclide + lfargn + lf);
					goto Exit;
				}

				#region Write to Array
				float[] UnSortedE = new float[RecQty];
				string[] UnSortedC = new string[RecQty];
				
				for (iArrays = 0; iArrays < RecQty; iArrays++) UnSortedC[iArrays] = "";
				
				iColumns = 0;

				foreach(DataRow drRadiation in dr_Radiations)
				{
					if (!headerWritten)
					{
						sb.Append(lf);
						sb.Append(s);
						sb.Append(F1);
						sb.Append(F2);
						iLineCount += 4;
						headerWritten = true;
					}

					// Negative ratios are left out of the table and only written to the console
					// with the running count z. They still count in RecQty.
					if (Convert.ToSingle(drRadiation["BranchingRatio"]) >= 0.0)
					{
						StringBuilder sbLine = new StringBuilder();
						sbLine.Append(Convert.ToDouble(drRadiation["Energy"]).ToString("0.00").PadLeft(10) + "   ");
						// Ratios print as percentages: 0.0123 gives 1.23000, right-aligned in 9.
						// Below 0.000001 the exponent form is used instead.
						if (Convert.ToSingle(drRadiation["BranchingRatio"]) < 0.000001) sbLine.Append((Convert.ToSingle(drRadiation["BranchingRatio"]) * 100).ToString("  0.0E+00") + "   ");
						else sbLine.Append((Convert.ToSingle(drRadiation["BranchingRatio"]) * 100).ToString("0.00000").PadLeft(9) + "   ");
						sbLine.Append(Convert.ToInt32(drRadiation["SortIndex"]).ToString(" 0").PadLeft(4));

						if (Frm_Options.RadMode == CONST.RadMode.GAMMA)
						{
							// F1 now collects the flag letters G, X, P, S, D, K and N for columns
							// F1 to F7, padded into a 9-wide field. Column names are matched
							// case-insensitively, so these read the f1 to f7 columns set at load.
							F1 = "";

							if (!Convert.IsDBNull(drRadiation["F1"])) 
								if (Convert.ToBoolean(drRadiation["F1"]) == true) F1 += "G";

							if (!Convert.IsDBNull(drRadiation["F2"]))
								if (Convert.ToBoolean(drRadiation["F2"]) == true) F1 += "X";

							if (!Convert.IsDBNull(drRadiation["F3"]))
								if (Convert.ToBoolean(drRadiation["F3"]) == true) F1 += "P";

							if (!Convert.IsDBNull(drRadiation["F4"]))
								if (Convert.ToBoolean(drRadiation["F4"]) == true) F1 += "S";

							if (!Convert.IsDBNull(drRadiation["F5"]))
								if (Convert.ToBoolean(drRadiation["F5"]) == true) F1 += "D";

							if (!Convert.IsDBNull(drRadiation["F6"]))
								if (Convert.ToBoolean(drRadiation["F6"]) == true) F1 += "K";

							if (!Convert.IsDBNull(drRadiation["F7"]))
								if (Convert.ToBoolean(drRadiation["F7"]) == true) F1 += "N";

							sbLine.Append(F1.PadLeft(8).PadRight(9));

							try
							{
								if (Convert.IsDBNull(drRadiation["Ag1"]))
								{
									sbLine.Append(StrUtils.Space(13));
								}
								else
								{
									sbLine.Append(Convert.ToSingle(drRadiation["Ag1"]).ToString("0.00").PadLeft(13));
								}

								if (Convert.IsDBNull(drRadiation["Ag2"]))
								{
									sbLine.Append(StrUtils.Space(13));
								}
								else
								{
									sbLine.Append(Convert.ToSingle(drRadiation["Ag2"]).ToString("0.00").PadLeft(13));
								}
							}
							catch {}
						}
						else if (Frm_Options.RadMode == CONST.RadMode.BETA) 
						{
							try{if (!Convert.IsDBNull(drRadiation["AvgEnergy"]))
								sbLine.Append(Convert.ToSingle(drRadiation["AvgEnergy"]).ToString("0.00").PadLeft(8));}
							catch{}
						}			
						else if (Frm_Options.RadMode == CONST.RadMode.ALPHA) 
						{
							try
							{
								if (Convert.IsDBNull(drRadiation["Ag1"]))
								{
									sbLine.Append(StrUtils.Space(13));
								}
								else
								{
									sbLine.Append(Convert.ToSingle(drRadiation["Ag1"]).ToString("0.00").PadLeft(13));
								}

								if (!Convert.IsDBNull(drRadiation["Ag2"]))
									sbLine.Append(Convert.ToSingle(drRadiation["Ag2"]).ToString("0.00").PadLeft(13));
							}
							catch {}
						}

						// Only accepted rows fill the arrays, so iColumns can end below RecQty.
						UnSortedC[iColumns] = sbLine.ToString();
						
						if (Convert.IsDBNull(drRadiation["Energy"])) UnSortedE[iColumns] = 0; 
						else UnSortedE[iColumns] = Convert.ToSingle(drRadiation["Energy"]);
        
						iColumns++;
					}
					else 
					{
						System.Console.WriteLine(z.ToString() + "  " + Convert.ToDouble(drRadiation["Energy"]).ToString("0.00").PadLeft(10) + "   " + (Convert.ToSingle(drRadiation["BranchingRatio"])*100).ToString("  0.0E+00")); 
					}
					z++;
				}

				// Exchange sort on energy over only the first min(iColumns, GammasToReport)
				// entries. The text array is swapped in step so each line keeps its energy.
				// Entries beyond the limit are never printed.
				if (Frm_Options.SortMode == CONST.SortFlag.ENERGY && Frm_Options.GammasToReport != 0)
				{	//--- Indep variable is Energy
					for (iArrays = 0; iArrays < Math.Min(iColumns, Frm_Options.GammasToReport); iArrays++)
						for (int j = iArrays+1; j < Math.Min(iColumns, Frm_Options.GammasToReport); j++)
							if (UnSortedE[iArrays] > UnSortedE[j])
							{
								float dtemp = UnSortedE[iArrays];
								UnSortedE[iArrays] = UnSortedE[j];
								UnSortedE[j] = dtemp;
								s = UnSortedC[iArrays];
								UnSortedC[iArrays] = UnSortedC[j];
								UnSortedC[j] = s;
							}
				}
				#endregion

				#region Write Sorted Array
				int iListed = 0;

				for (iArrays = 0; iArrays < iColumns; iArrays++)
				{
					sb.Append(UnSortedC[iArrays]);
					sb.Append(lf);
					iListed++;

					// A limit of zero or less prints every accepted row.
					if((Frm_Options.GammasToReport > 0) && (iListed >= Frm_Options.GammasToReport)) 
					{
						break;
					}
				}

				if (headerWritten) sb.Append(F2);
				
				// RecQty counts every selected row, including negative ratios, while iListed
				// counts printed lines, so the summary can show two different numbers.
				if (Frm_Options.RadMode == CONST.RadMode.GAMMA) s = " gamma(x) ray" + StrUtils.AddAnS(RecQty) + ". (";
				else if (Frm_Options.RadMode == CONST.RadMode.BETA) s = " Beta" + StrUtils.AddAnS(RecQty) + ". (";
				else if (Frm_Options.RadMode == CONST.RadMode.ALPHA) s = " Alpha" + StrUtils.AddAnS(RecQty) + ". (";

				sb.Append(lf);
				sb.Append("The nuclide " + Utils.ZAtoElementName(iZA) + " has "
					+ RecQty.ToString() + s + iListed.ToString().Trim() + StrUtils.Was(iListed) + " listed.)" + lf);
				iLineCount += 2;

				sb.Append(lf);
				sb.Append("----------------------------" + lf);
				// The photon flag legend is appended for every radiation type.
				sb.Append("Photon Flags:" + lf);
				sb.Append("   G = Gamma ray" + lf);
				sb.Append("   X = X-ray  " + lf);
				sb.Append("   P = Positron decay " + lf);
				sb.Append("   S = Single escape peak" + lf);
				sb.Append("   D = Double escape peak" + lf);
				sb.Append("   K = Key Line" + lf);
				sb.Append("   N = Not in average" + lf);
				sb.Append(lf);
				iLineCount += 12;
				#endregion
			}
			catch (Exception ex)
			{
				Err.HandleException(this.Name, ex);
			}
			#endregion

			#region Write to RichTextBox
			// The no-data, failed-select and zero-half-life paths all land here, so the cursor is
			// always restored.
			Exit:
			frm_Output.RichTextBox.Refresh();
			Cursor.Current = Cursors.Default;
			#endregion
		}
		#endregion

	}
}
