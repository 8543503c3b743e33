/*
 * Keeps the program's view, print, copy, report and display preferences in static fields and shows
 * them in a three-tab dialog. The static properties are the store that other code reads and
 * writes, and a form instance is only a view of it. On Load, each stored value is copied into its
 * control. After that, each CheckedChanged or TextChanged handler writes the user's choice
 * straight back into the matching static field, so a change is stored as soon as a control
 * changes. The FrmLoading flag stops the energy text box from writing back while Load fills it.
 */
namespace SegreChart
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// This class provides a form for setting various program options.
    /// </summary>
    public class Frm_Options : Form
    {
        // controls
        private TabControl     tabControl1;
        /// <summary>
        /// Load selects a tab by the index of the order pages are added in InitializeComponent:
        /// ViewPrint is 0, CopyReport 1 and LibraryManager 2. LibraryManager's TabIndex of 3 is
        /// keyboard order and does not change its page index.
        /// </summary>
        private TabPage        ViewPrint;
        private TabPage        CopyReport;
        private TabPage        LibraryManager;
        private GroupBox       groupBox1;
        private GroupBox       groupBox5;
        private GroupBox       groupBox6;
        private GroupBox       groupBox7;
        private GroupBox       groupBox8;
        private GroupBox       groupBox9;
        /// <summary>
        /// RadAlpha and RadBeta are created disabled, so the user can pick only RadGamma. Load can
        /// still check the others when RadMode holds ALPHA or BETA, which also fires their
        /// handlers.
        /// </summary>
        private RadioButton    RadAlpha;
        private RadioButton    RadBeta;
        private RadioButton    RadGamma;
        /// <summary>
        /// Each report_ button stands for a GammasToReport count: 20, 15, 10, 5, or 0 for
        /// report_All.
        /// </summary>
        private RadioButton    report_20;
        private RadioButton    report_15;
        private RadioButton    report_10;
        private RadioButton    report_5;
        private RadioButton    report_All;
        private RadioButton    sortBranch;
        private RadioButton    sortEnergy;
        private RadioButton    printEach;
        private RadioButton    printAll;
        private CheckBox       copyDaughters;
        private CheckBox       copyEscapePeaks;
        private CheckBox       copyIfZeroBranch;
        private CheckBox       promptIfNoGammas;
        private CheckBox       link;
        private CheckBox       targetThin;
        private CheckBox       sourceThin;
        private CheckBox       promptIfNoAlphas;
        /// <summary>
        /// groupBox10 is created with Visible false, so the three Format_ buttons inside it only
        /// mirror AccessDataFormat on Load and cannot be changed by the user from this dialog.
        /// </summary>
        private GroupBox       groupBox10;
        private RadioButton    Format_97;
        private RadioButton    Format_2000;
        private RadioButton    Format_2007;
        /// <summary>
        /// The text box's designer text "0.0" is set before its TextChanged handler is attached, so
        /// it never reaches EnergyThreshold.
        /// </summary>
        private TextBox        textBoxEnergyThreshold;
        private Label          label1;
        private Label          label3;
        private Label          label2;
        private Label          label4;
       

        // Required designer variable.
        private System.ComponentModel.Container components = null;

        // Boolean is used to keep the energy threshold from being set while the form loads
        private bool FrmLoading = true;

        /// <summary>
        /// The settings are static, so they outlast any one dialog instance. Each starts at its
        /// type's default (0, false, 0.0f or the enum's zero value) until something assigns it.
        /// </summary>
        private static int              pageNumber;
        private static CONST.RadMode    mode;
        private static bool             printAllSetting;
        private static CONST.SortFlag   mode1;
        private static int              howMany;
        private static bool             promptIfNoGammasSetting;
        private static bool         promptIfNoAlphasSetting;
        private static bool         copyIfZeroBranchSetting;
        private static bool         copyEscapePeaksSetting;
        private static bool         copyDaughtersSetting;
        private static float            energyThreshold;
        /// <summary>
        /// No control on this form reads or writes energyMaximum or minimumRelativeYield; they
        /// change only through their properties.
        /// </summary>
        private static float            energyMaximum;
        private static float            minimumRelativeYield;
        private static bool         thinSource;
        private static bool         thinTarget;
        private static bool         linkSetting;
        /// <summary>
        /// The format buttons set this to 4, 5 or 6. Any other value, including the initial 0,
        /// matches none of them on Load and leaves the designer's default Format_97 checked.
        /// </summary>
        private static int              accessDataFormat;

        /// <summary>
        /// Constructor
        /// </summary>
        public Frm_Options()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Function cleans up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on an explicit Dispose (disposing true), not from
            // a finalizer. base.Dispose then tears down the form and its child controls.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Frm_Options ) );
            tabControl1 = new TabControl();
            ViewPrint = new TabPage();
            groupBox9 = new GroupBox();
            sortBranch = new RadioButton();
            sortEnergy = new RadioButton();
            groupBox8 = new GroupBox();
            printEach = new RadioButton();
            printAll = new RadioButton();
            groupBox7 = new GroupBox();
            RadAlpha = new RadioButton();
            RadBeta = new RadioButton();
            RadGamma = new RadioButton();
            CopyReport = new TabPage();
            groupBox6 = new GroupBox();
            textBoxEnergyThreshold = new TextBox();
            label1 = new Label();
            copyDaughters = new CheckBox();
            copyEscapePeaks = new CheckBox();
            copyIfZeroBranch = new CheckBox();
            promptIfNoAlphas = new CheckBox();
            promptIfNoGammas = new CheckBox();
            groupBox5 = new GroupBox();
            report_20 = new RadioButton();
            report_15 = new RadioButton();
            report_10 = new RadioButton();
            report_5 = new RadioButton();
            report_All = new RadioButton();
            LibraryManager = new TabPage();
            groupBox10 = new GroupBox();
            label4 = new Label();
            label3 = new Label();
            label2 = new Label();
            Format_2007 = new RadioButton();
            Format_2000 = new RadioButton();
            Format_97 = new RadioButton();
            groupBox1 = new GroupBox();
            link = new CheckBox();
            targetThin = new CheckBox();
            sourceThin = new CheckBox();
            tabControl1.SuspendLayout();
            ViewPrint.SuspendLayout();
            groupBox9.SuspendLayout();
            groupBox8.SuspendLayout();
            groupBox7.SuspendLayout();
            CopyReport.SuspendLayout();
            groupBox6.SuspendLayout();
            groupBox5.SuspendLayout();
            LibraryManager.SuspendLayout();
            groupBox10.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            //
            // tabControl1
            //
            tabControl1.Controls.Add( ViewPrint );
            tabControl1.Controls.Add( CopyReport );
            tabControl1.Controls.Add( LibraryManager );
            tabControl1.Location = new Point( 8, 8 );
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size( 416, 288 );
            tabControl1.TabIndex = 0;
            //
            // ViewPrint
            //
            ViewPrint.Controls.Add( groupBox9 );
            ViewPrint.Controls.Add( groupBox8 );
            ViewPrint.Controls.Add( groupBox7 );
            ViewPrint.Location = new Point( 4, 22 );
            ViewPrint.Name = "ViewPrint";
            ViewPrint.Size = new Size( 408, 262 );
            ViewPrint.TabIndex = 0;
            ViewPrint.Text = "View / Print";
            //
            // groupBox9
            //
            groupBox9.Controls.Add( sortBranch );
            groupBox9.Controls.Add( sortEnergy );
            groupBox9.Location = new Point( 152, 144 );
            groupBox9.Name = "groupBox9";
            groupBox9.Size = new Size( 240, 80 );
            groupBox9.TabIndex = 2;
            groupBox9.TabStop = false;
            groupBox9.Text = "Sort Printed Gammas by...";
            //
            // sortBranch
            //
            sortBranch.Checked = true;
            sortBranch.Location = new Point( 24, 48 );
            sortBranch.Name = "sortBranch";
            sortBranch.Size = new Size( 160, 16 );
            sortBranch.TabIndex = 1;
            sortBranch.TabStop = true;
            sortBranch.Text = "Branching Ratio";
            sortBranch.CheckedChanged += new EventHandler( SortBranch_CheckedChanged );
            //
            // sortEnergy
            //
            sortEnergy.Location = new Point( 24, 24 );
            sortEnergy.Name = "sortEnergy";
            sortEnergy.Size = new Size( 160, 16 );
            sortEnergy.TabIndex = 0;
            sortEnergy.Text = "Energy";
            sortEnergy.CheckedChanged += new EventHandler( SortEnergy_CheckedChanged );
            //
            // groupBox8
            //
            groupBox8.Controls.Add( printEach );
            groupBox8.Controls.Add( printAll );
            groupBox8.Location = new Point( 152, 40 );
            groupBox8.Name = "groupBox8";
            groupBox8.Size = new Size( 240, 80 );
            groupBox8.TabIndex = 1;
            groupBox8.TabStop = false;
            groupBox8.Text = "Print Method";
            //
            // printEach
            //
            printEach.Checked = true;
            printEach.Location = new Point( 24, 48 );
            printEach.Name = "printEach";
            printEach.Size = new Size( 200, 16 );
            printEach.TabIndex = 1;
            printEach.TabStop = true;
            printEach.Text = "Each Nuclide With it's Gammas";
            printEach.CheckedChanged += new EventHandler( PrintEach_CheckedChanged );
            //
            // printAll
            //
            printAll.Location = new Point( 24, 24 );
            printAll.Name = "printAll";
            printAll.Size = new Size( 200, 16 );
            printAll.TabIndex = 0;
            printAll.Text = "All Nuclides then All Gammas";
            printAll.CheckedChanged += new EventHandler( PrintAll_CheckedChanged );
            //
            // groupBox7
            //
            groupBox7.Controls.Add( RadAlpha );
            groupBox7.Controls.Add( RadBeta );
            groupBox7.Controls.Add( RadGamma );
            groupBox7.Location = new Point( 16, 40 );
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new Size( 104, 184 );
            groupBox7.TabIndex = 0;
            groupBox7.TabStop = false;
            groupBox7.Text = "Radiation";
            //
            // RadAlpha
            //
            RadAlpha.Enabled = false;
            RadAlpha.Location = new Point( 16, 128 );
            RadAlpha.Name = "RadAlpha";
            RadAlpha.Size = new Size( 80, 24 );
            RadAlpha.TabIndex = 2;
            RadAlpha.Text = "Alphas";
            RadAlpha.CheckedChanged += new EventHandler( RadAlpha_CheckedChanged );
            //
            // RadBeta
            //
            RadBeta.Enabled = false;
            RadBeta.Location = new Point( 16, 84 );
            RadBeta.Name = "RadBeta";
            RadBeta.Size = new Size( 80, 24 );
            RadBeta.TabIndex = 1;
            RadBeta.Text = "Betas";
            RadBeta.CheckedChanged += new EventHandler( RadBeta_CheckedChanged );
            //
            // RadGamma
            //
            RadGamma.Checked = true;
            RadGamma.Location = new Point( 16, 32 );
            RadGamma.Name = "RadGamma";
            RadGamma.Size = new Size( 80, 24 );
            RadGamma.TabIndex = 0;
            RadGamma.TabStop = true;
            RadGamma.Text = "Gammas";
            RadGamma.CheckedChanged += new EventHandler( RadGamma_CheckedChanged );
            //
            // CopyReport
            //
            CopyReport.Controls.Add( groupBox6 );
            CopyReport.Controls.Add( groupBox5 );
            CopyReport.Location = new Point( 4, 22 );
            CopyReport.Name = "CopyReport";
            CopyReport.Size = new Size( 408, 262 );
            CopyReport.TabIndex = 1;
            CopyReport.Text = "Copy / Report";
            //
            // groupBox6
            //
            groupBox6.Controls.Add( textBoxEnergyThreshold );
            groupBox6.Controls.Add( label1 );
            groupBox6.Controls.Add( copyDaughters );
            groupBox6.Controls.Add( copyEscapePeaks );
            groupBox6.Controls.Add( copyIfZeroBranch );
            groupBox6.Controls.Add( promptIfNoAlphas );
            groupBox6.Controls.Add( promptIfNoGammas );
            groupBox6.Location = new Point( 144, 32 );
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new Size( 248, 215 );
            groupBox6.TabIndex = 1;
            groupBox6.TabStop = false;
            groupBox6.Text = "Special";
            //
            // textBoxEnergyThreshold
            //
            textBoxEnergyThreshold.Location = new Point( 23, 178 );
            textBoxEnergyThreshold.Name = "textBoxEnergyThreshold";
            textBoxEnergyThreshold.Size = new Size( 36, 20 );
            textBoxEnergyThreshold.TabIndex = 0;
            textBoxEnergyThreshold.Text = "0.0";
            textBoxEnergyThreshold.TextChanged += new EventHandler( TextBoxEnergyThreshold_TextChanged );
            //
            // label1
            //
            label1.Location = new Point( 66, 182 );
            label1.Name = "label1";
            label1.Size = new Size( 174, 16 );
            label1.TabIndex = 0;
            label1.Text = "Gamma Energy Threshold (keV)";
            //
            // copyDaughters
            //
            copyDaughters.Location = new Point( 24, 152 );
            copyDaughters.Name = "copyDaughters";
            copyDaughters.Size = new Size( 216, 16 );
            copyDaughters.TabIndex = 4;
            copyDaughters.Text = "Copy Daughter Nuclides";
            copyDaughters.CheckedChanged += new EventHandler( CopyDaughters_CheckedChanged );
            //
            // copyEscapePeaks
            //
            copyEscapePeaks.Location = new Point( 24, 120 );
            copyEscapePeaks.Name = "copyEscapePeaks";
            copyEscapePeaks.Size = new Size( 216, 16 );
            copyEscapePeaks.TabIndex = 3;
            copyEscapePeaks.Text = "Copy Escape Peaks";
            copyEscapePeaks.CheckedChanged += new EventHandler( CopyEscapePeaks_CheckedChanged );
            //
            // copyIfZeroBranch
            //
            copyIfZeroBranch.Location = new Point( 24, 88 );
            copyIfZeroBranch.Name = "copyIfZeroBranch";
            copyIfZeroBranch.Size = new Size( 216, 16 );
            copyIfZeroBranch.TabIndex = 2;
            copyIfZeroBranch.Text = "Copy if Zero Branching Ratio";
            copyIfZeroBranch.CheckedChanged += new EventHandler( CopyIfZeroBranch_CheckedChanged );
            //
            // promptIfNoAlphas
            //
            promptIfNoAlphas.Enabled = false;
            promptIfNoAlphas.Location = new Point( 24, 56 );
            promptIfNoAlphas.Name = "promptIfNoAlphas";
            promptIfNoAlphas.Size = new Size( 216, 16 );
            promptIfNoAlphas.TabIndex = 1;
            promptIfNoAlphas.Text = "Prompt Before Copy if No Alphas";
            promptIfNoAlphas.CheckedChanged += new EventHandler( PromptIfNoAlphas_CheckedChanged );
            //
            // promptIfNoGammas
            //
            promptIfNoGammas.Checked = true;
            promptIfNoGammas.CheckState = CheckState.Checked;
            promptIfNoGammas.Location = new Point( 24, 24 );
            promptIfNoGammas.Name = "promptIfNoGammas";
            promptIfNoGammas.Size = new Size( 216, 16 );
            promptIfNoGammas.TabIndex = 0;
            promptIfNoGammas.Text = "Prompt Before Copy if No Gammas";
            promptIfNoGammas.CheckedChanged += new EventHandler( PromptIfNoGammas_CheckedChanged );
            //
            // groupBox5
            //
            groupBox5.Controls.Add( report_20 );
            groupBox5.Controls.Add( report_15 );
            groupBox5.Controls.Add( report_10 );
            groupBox5.Controls.Add( report_5 );
            groupBox5.Controls.Add( report_All );
            groupBox5.Location = new Point( 16, 32 );
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size( 112, 215 );
            groupBox5.TabIndex = 0;
            groupBox5.TabStop = false;
            groupBox5.Text = "Number";
            //
            // report_20
            //
            report_20.Location = new Point( 16, 178 );
            report_20.Name = "report_20";
            report_20.Size = new Size( 80, 16 );
            report_20.TabIndex = 4;
            report_20.Text = "Top 20";
            report_20.CheckedChanged += new EventHandler( Report_20_CheckedChanged );
            //
            // report_15
            //
            report_15.Location = new Point( 16, 141 );
            report_15.Name = "report_15";
            report_15.Size = new Size( 80, 16 );
            report_15.TabIndex = 3;
            report_15.Text = "Top 15";
            report_15.CheckedChanged += new EventHandler( Report_15_CheckedChanged );
            //
            // report_10
            //
            report_10.Location = new Point( 16, 102 );
            report_10.Name = "report_10";
            report_10.Size = new Size( 80, 16 );
            report_10.TabIndex = 2;
            report_10.Text = "Top 10";
            report_10.CheckedChanged += new EventHandler( Report_10_CheckedChanged );
            //
            // report_5
            //
            report_5.Location = new Point( 16, 64 );
            report_5.Name = "report_5";
            report_5.Size = new Size( 80, 16 );
            report_5.TabIndex = 1;
            report_5.Text = "Top 5";
            report_5.CheckedChanged += new EventHandler( Report_5_CheckedChanged );
            //
            // report_All
            //
            report_All.Checked = true;
            report_All.Location = new Point( 16, 32 );
            report_All.Name = "report_All";
            report_All.Size = new Size( 80, 16 );
            report_All.TabIndex = 0;
            report_All.TabStop = true;
            report_All.Text = "All";
            report_All.CheckedChanged += new EventHandler( Report_All_CheckedChanged );
            //
            // LibraryManager
            //
            LibraryManager.Controls.Add( groupBox10 );
            LibraryManager.Controls.Add( groupBox1 );
            LibraryManager.Location = new Point( 4, 22 );
            LibraryManager.Name = "LibraryManager";
            LibraryManager.Size = new Size( 408, 262 );
            LibraryManager.TabIndex = 3;
            LibraryManager.Text = "Other";
            //
            // groupBox10
            //
            groupBox10.Controls.Add( label4 );
            groupBox10.Controls.Add( label3 );
            groupBox10.Controls.Add( label2 );
            groupBox10.Controls.Add( Format_2007 );
            groupBox10.Controls.Add( Format_2000 );
            groupBox10.Controls.Add( Format_97 );
            groupBox10.Location = new Point( 24, 170 );
            groupBox10.Name = "groupBox10";
            groupBox10.Size = new Size( 363, 74 );
            groupBox10.TabIndex = 1;
            groupBox10.TabStop = false;
            groupBox10.Text = "Access Database Format ";
            groupBox10.Visible = false;
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new Point( 287, 55 );
            label4.Name = "label4";
            label4.Size = new Size( 43, 13 );
            label4.TabIndex = 5;
            label4.Text = "ACE 12";
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new Point( 162, 55 );
            label3.Name = "label3";
            label3.Size = new Size( 43, 13 );
            label3.TabIndex = 4;
            label3.Text = "JET 4.x";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new Point( 54, 55 );
            label2.Name = "label2";
            label2.Size = new Size( 43, 13 );
            label2.TabIndex = 3;
            label2.Text = "JET 3.x";
            //
            // Format_2007
            //
            Format_2007.Location = new Point( 258, 34 );
            Format_2007.Name = "Format_2007";
            Format_2007.Size = new Size( 96, 16 );
            Format_2007.TabIndex = 2;
            Format_2007.Text = "Access 2007";
            Format_2007.CheckedChanged += new EventHandler( Format_2007_CheckedChanged );
            //
            // Format_2000
            //
            Format_2000.Location = new Point( 135, 34 );
            Format_2000.Name = "Format_2000";
            Format_2000.Size = new Size( 96, 16 );
            Format_2000.TabIndex = 1;
            Format_2000.Text = "Access 2000";
            Format_2000.CheckedChanged += new EventHandler( Format_2000_CheckedChanged );
            //
            // Format_97
            //
            Format_97.Checked = true;
            Format_97.Location = new Point( 24, 32 );
            Format_97.Name = "Format_97";
            Format_97.Size = new Size( 96, 18 );
            Format_97.TabIndex = 0;
            Format_97.TabStop = true;
            Format_97.Text = "Access 95, 97";
            Format_97.CheckedChanged += new EventHandler( Format_97_CheckedChanged );
            //
            // groupBox1
            //
            groupBox1.Controls.Add( link );
            groupBox1.Controls.Add( targetThin );
            groupBox1.Controls.Add( sourceThin );
            groupBox1.Location = new Point( 24, 24 );
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size( 363, 140 );
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Display Options ";
            //
            // link
            //
            link.Location = new Point( 30, 96 );
            link.Name = "link";
            link.Size = new Size( 186, 24 );
            link.TabIndex = 2;
            link.Text = "Link Source and Target Window";
            link.CheckedChanged += new EventHandler( Link_CheckedChanged );
            //
            // targetThin
            //
            targetThin.Enabled = false;
            targetThin.Location = new Point( 30, 64 );
            targetThin.Name = "targetThin";
            targetThin.Size = new Size( 177, 24 );
            targetThin.TabIndex = 1;
            targetThin.Text = "Target Thin Window";
            targetThin.CheckedChanged += new EventHandler( TargetThin_CheckedChanged );
            //
            // sourceThin
            //
            sourceThin.Enabled = false;
            sourceThin.Location = new Point( 30, 32 );
            sourceThin.Name = "sourceThin";
            sourceThin.Size = new Size( 177, 24 );
            sourceThin.TabIndex = 0;
            sourceThin.Text = "Source Thin Window";
            sourceThin.CheckedChanged += new EventHandler( SourceThin_CheckedChanged );
            //
            // Frm_Options
            //
            AutoScaleBaseSize = new Size( 5, 13 );
            ClientSize = new Size( 432, 302 );
            Controls.Add( tabControl1 );
            FormBorderStyle = FormBorderStyle.Fixed3D;
            Icon = (Icon)resources.GetObject( "$this.Icon" );
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Frm_Options";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Preferences";
            Load += new EventHandler( Frm_Options_Load );
            tabControl1.ResumeLayout( false );
            ViewPrint.ResumeLayout( false );
            groupBox9.ResumeLayout( false );
            groupBox8.ResumeLayout( false );
            groupBox7.ResumeLayout( false );
            CopyReport.ResumeLayout( false );
            groupBox6.ResumeLayout( false );
            groupBox6.PerformLayout();
            groupBox5.ResumeLayout( false );
            LibraryManager.ResumeLayout( false );
            groupBox10.ResumeLayout( false );
            groupBox10.PerformLayout();
            groupBox1.ResumeLayout( false );
            ResumeLayout( false );
        }

        /// <summary>
        /// Class Proprty
        /// </summary>
        public static int PageNumber
        {
            // Load uses this as an index into the tab pages, so it must be 0, 1 or 2. Any other
            // value makes the TabPages indexer throw when the dialog opens.
            get {return pageNumber;}
            set {pageNumber = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static CONST.RadMode RadMode
        {
            // Written by the radiation buttons and read by Load. A value other than GAMMA, BETA or
            // ALPHA leaves the designer's default RadGamma checked.
            get {return mode;}
            set {mode = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static bool PrintAll
        {
            get {return printAllSetting;}
            set {printAllSetting = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static CONST.SortFlag SortMode
        {
            get {return mode1;}
            set {mode1 = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static int GammasToReport
        {
            // 0 means report all. Load recognises only 0, 5, 10, 15 and 20. Any other count leaves
            // report_All checked while the stored count stays as it was, until the user picks a
            // button.
            get {return howMany;}
            set {howMany = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static bool PromptIfNoGammas
        {
            get {return promptIfNoGammasSetting;}
            set {promptIfNoGammasSetting = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static bool PromptIfNoAlphas
        {
            get {return promptIfNoAlphasSetting;}
            set {promptIfNoAlphasSetting = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static bool CopyIfZeroBranch
        {
            get {return copyIfZeroBranchSetting;}
            set {copyIfZeroBranchSetting = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static bool CopyEscapePeaks
        {
            get {return copyEscapePeaksSetting;}
            set {copyEscapePeaksSetting = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static bool CopyDaughters
        {
            get {return copyDaughtersSetting;}
            set {copyDaughtersSetting = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static float EnergyThreshold
        {
            // The text box handler assigns this only after a successful parse and only once Load
            // has finished.
            get {return energyThreshold;}
            set {energyThreshold = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static float EnergyMaximum
        {
            get {return energyMaximum;}
            set {energyMaximum = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static float MinimumRelativeYield
        {
            get {return minimumRelativeYield;}
            set {minimumRelativeYield = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static bool ThinSource
        {
            get {return thinSource;}
            set {thinSource = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static bool ThinTarget
        {
            get {return thinTarget;}
            set {thinTarget = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static bool Link
        {
            get {return linkSetting;}
            set {linkSetting = value;}
        }
        /// <summary>
        /// Class Proprty
        /// </summary>
        public static int AccessDataFormat
        {
            // Holds 4, 5 or 6 when set from this form.
            get {return accessDataFormat;}
            set {accessDataFormat = value;}
        }

        /// <summary>
        /// RadGamma=true, so gammas are the default
        /// </summary>
        private void RadGamma_CheckedChanged( object sender, EventArgs e )
        {
            // CheckedChanged fires both for the button being checked and for the sibling being
            // unchecked. The guard lets only the newly checked button write. For example, moving
            // from Gammas to Betas stores BETA whichever event runs last.
            if( RadGamma.Checked ) RadMode = CONST.RadMode.GAMMA;
        }

        /// <summary>
        /// RadBeta=true, so beta-minuses are the default
        /// </summary>
        private void RadBeta_CheckedChanged( object sender, EventArgs e )
        {
            if( RadBeta.Checked ) RadMode = CONST.RadMode.BETA;
        }

        /// <summary>
        /// RadAlpha=true, so alphas are the default
        /// </summary>
        private void RadAlpha_CheckedChanged( object sender, EventArgs e )
        {
            if( RadAlpha.Checked ) RadMode = CONST.RadMode.ALPHA;
        }

        /// <summary>
        /// Gamma Sort Mode:  By Branching Ratio
        /// </summary>
        private void SortBranch_CheckedChanged( object sender, EventArgs e )
        {
            // Same guard as the radiation buttons: only the button that became checked sets
            // SortMode.
            if( sortBranch.Checked ) SortMode = CONST.SortFlag.BRANCH;
        }

        /// <summary>
        /// Gamma Sort Mode:  By Energy
        /// </summary>
        private void SortEnergy_CheckedChanged( object sender, EventArgs e )
        {
            if( sortEnergy.Checked ) SortMode = CONST.SortFlag.ENERGY;
        }

        /// <summary>
        /// Gamma Print Mode:  Print All
        /// </summary>
        private void PrintAll_CheckedChanged( object sender, EventArgs e )
        {
            // printAll and printEach share one bool: printAll checked stores true, printEach
            // checked stores false.
            if( printAll.Checked ) PrintAll = true;
        }

        /// <summary>
        /// Gamma Print Mode:  Print Each
        /// </summary>
        private void PrintEach_CheckedChanged( object sender, EventArgs e )
        {
            if( printEach.Checked ) PrintAll = false;
        }

        /// <summary>
        /// HowMany=0, so Report is the default
        /// </summary>
        private void Report_All_CheckedChanged( object sender, EventArgs e )
        {
            // The same guard applies to all five report buttons, so only the newly checked count
            // is stored.
            if( report_All.Checked ) GammasToReport = 0;
        }

        /// <summary>
        /// HowMany=5, so Top5 is the default
        /// </summary>
        private void Report_5_CheckedChanged( object sender, EventArgs e )
        {
            if( report_5.Checked ) GammasToReport = 5;
        }

        /// <summary>
        /// HowMany=10, so Top10 is the default
        /// </summary>
        private void Report_10_CheckedChanged( object sender, EventArgs e )
        {
            if( report_10.Checked ) GammasToReport = 10;
        }

        /// <summary>
        /// HowMany=15, so Top15 is the default
        /// </summary>
        private void Report_15_CheckedChanged( object sender, EventArgs e )
        {
            if( report_15.Checked ) GammasToReport = 15;
        }

        /// <summary>
        /// HowMany=20, so Top20 is the default
        /// </summary>
        private void Report_20_CheckedChanged( object sender, EventArgs e )
        {
            if( report_20.Checked ) GammasToReport = 20;
        }

        /// <summary>
        /// Prompt copying if no Gammas were retrieved
        /// </summary>
        private void PromptIfNoGammas_CheckedChanged( object sender, EventArgs e )
        {
            // Check boxes are independent, so each check box handler copies the state in both
            // directions with no guard.
            PromptIfNoGammas = promptIfNoGammas.Checked;
        }

        /// <summary>
        /// Prompt copying if no Alphas were retrieved
        /// </summary>
        private void PromptIfNoAlphas_CheckedChanged( object sender, EventArgs e )
        {
            PromptIfNoAlphas = promptIfNoAlphas.Checked;
        }

        /// <summary>
        /// Allows copying of lines with zero branching ratio
        /// </summary>
        private void CopyIfZeroBranch_CheckedChanged( object sender, EventArgs e )
        {
            CopyIfZeroBranch = copyIfZeroBranch.Checked;
        }

        /// <summary>
        /// Allows copying of x-ray escape peaks
        /// </summary>
        private void CopyEscapePeaks_CheckedChanged( object sender, EventArgs e )
        {
            CopyEscapePeaks = copyEscapePeaks.Checked;
        }

        /// <summary>
        /// Allows copying of gammas and alphas from daughter nuclides
        /// </summary>
        private void CopyDaughters_CheckedChanged( object sender, EventArgs e )
        {
            CopyDaughters = copyDaughters.Checked;
        }

        /// <summary>
        /// Entering the minimum gamma energy of interest
        /// </summary>
        private void TextBoxEnergyThreshold_TextChanged( object sender, EventArgs e )
        {
            // Text that does not parse as a float, such as "1.2.3", is ignored, and the stored
            // threshold keeps its last value.
            float val;

            // The FrmLoading test keeps the rounded text written by Load from replacing a more
            // precise stored threshold.
            if( float.TryParse( textBoxEnergyThreshold.Text, out val ) && !FrmLoading )
                EnergyThreshold = val;
        }

        /// <summary>
        /// Update for source thin wndow state
        /// </summary>
        private void SourceThin_CheckedChanged( object sender, EventArgs e )
        {
            // sourceThin is created disabled, so only Load's assignment from ThinSource can fire
            // this handler.
            ThinSource = sourceThin.Checked;
        }

        /// <summary>
        /// Update for target thin window state
        /// </summary>
        private void TargetThin_CheckedChanged( object sender, EventArgs e )
        {
            // targetThin is also created disabled, so this handler runs only from Load's
            // assignment.
            ThinTarget = targetThin.Checked;
        }

        /// <summary>
        /// Update for target/source window link state
        /// </summary>
        private void Link_CheckedChanged( object sender, EventArgs e )
        {
            Link = link.Checked;
        }

        /// <summary>
        /// Set database selection for Access 97/95 access
        /// </summary>
        private void Format_97_CheckedChanged( object sender, EventArgs e )
        {
            // Each format button stores its own number (4, 5 or 6), and Load maps the same three
            // numbers back to the buttons.
            if( Format_97.Checked ) AccessDataFormat = 4;
        }

        /// <summary>
        /// Set database selection for Access 2000 access
        /// </summary>
        private void Format_2000_CheckedChanged( object sender, EventArgs e )
        {
            if( Format_2000.Checked ) AccessDataFormat = 5;
        }

        /// <summary>
        /// Set database selection for Access 2007 access
        /// </summary>
        private void Format_2007_CheckedChanged( object sender, EventArgs e )
        {
            if( Format_2007.Checked ) AccessDataFormat = 6;
        }

        /// <summary>
        /// Initialize the UI for the form
        /// </summary>
        private void Frm_Options_Load( object sender, EventArgs e )
        {
            // Reasserted here so the text box assignment below cannot write back. The field
            // already starts true, which covers TextChanged events raised before Load.
            FrmLoading = true;

            // radiation mode selection
            tabControl1.SelectedTab = tabControl1.TabPages[PageNumber];
            // Checking a button fires its handler, which stores the same value again. If the
            // button is already checked, no event fires.
            if( RadMode == CONST.RadMode.GAMMA )
                RadGamma.Checked = true;
            else if( RadMode == CONST.RadMode.BETA )
                RadBeta.Checked = true;
            else if( RadMode == CONST.RadMode.ALPHA )
                RadAlpha.Checked = true;

            // gamma sort and print methods
            if( SortMode == CONST.SortFlag.BRANCH ) sortBranch.Checked = true; else sortEnergy.Checked = true;
            // Each branch checks exactly one button of its pair, so a handler rewrites the current
            // value rather than flipping it.
            if( PrintAll ) printAll.Checked = true; else printEach.Checked = true;

            // number of gammas to report
            if( GammasToReport  == 0  ) report_All.Checked = true; else
            if( GammasToReport  == 5  ) report_5 .Checked  = true; else
            if( GammasToReport  == 10 ) report_10.Checked  = true; else
            if( GammasToReport == 15 ) report_15.Checked = true; else
            if( GammasToReport == 20 ) report_20.Checked = true;

            // settings for copy/report 
            promptIfNoGammas.Checked = PromptIfNoGammas;
            // Assigning a check box's state fires its handler only when the state actually
            // changes, and the handler copies back the same value.
            promptIfNoAlphas.Checked = PromptIfNoAlphas;
            copyIfZeroBranch.Checked = CopyIfZeroBranch;
            copyEscapePeaks .Checked = CopyEscapePeaks;
            copyDaughters   .Checked = CopyDaughters;
            // The "0.0" format keeps one decimal, so a stored 12.34 appears as "12.3". Without
            // FrmLoading, parsing that text would store 12.3.
            textBoxEnergyThreshold.Text = EnergyThreshold.ToString("0.0");

            // display options
            sourceThin.Checked = ThinSource;
            // Disabled check boxes still accept this assignment and fire their handlers.
            targetThin.Checked = ThinTarget;
            link      .Checked = Link;

            // Only 4, 5 and 6 select a button; other values keep the designer's Format_97 checked
            // without changing AccessDataFormat.
            if( AccessDataFormat == 4 )
                Format_97.Checked = true;
            else if( AccessDataFormat == 5 )
                Format_2000.Checked = true;
            else if( AccessDataFormat == 6 )
                Format_2007.Checked = true;

            // From here on, text edits in the threshold box write through to EnergyThreshold, as
            // the check and radio handlers already do.
            FrmLoading = false;
        }
    }
}
