#pragma warning disable 1591

using NPlot.Windows;

namespace SpectrumViewer
{
	partial class Frm_SpectrumViewer
	{
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_SpectrumViewer));
			this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
			this.menuItemFile = new System.Windows.Forms.MenuItem();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItemOpen = new System.Windows.Forms.MenuItem();
			this.menuItem29 = new System.Windows.Forms.MenuItem();
			this.menuItemSpectrumComponent = new System.Windows.Forms.MenuItem();
			this.menuItem30 = new System.Windows.Forms.MenuItem();
			this.menuItemSumMultipleFiles = new System.Windows.Forms.MenuItem();
			this.menuItemConvertMultipleFiles = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemSaveAs = new System.Windows.Forms.MenuItem();
			this.menuItemBar1 = new System.Windows.Forms.MenuItem();
			this.menuItemOpenBkg = new System.Windows.Forms.MenuItem();
			this.menuItemCloseBkg = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemOpenRef = new System.Windows.Forms.MenuItem();
			this.menuItemCloseRef = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItemSpectrumAnalysis = new System.Windows.Forms.MenuItem();
			this.menuItemAnalysisOptions = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItemExit = new System.Windows.Forms.MenuItem();
			this.menuItemEdit = new System.Windows.Forms.MenuItem();
			this.menuItemSpectrumParameters = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItemSmooth = new System.Windows.Forms.MenuItem();
			this.menuItem32 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.menuItem23 = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.menuItem33 = new System.Windows.Forms.MenuItem();
			this.menuItem34 = new System.Windows.Forms.MenuItem();
			this.menuItem35 = new System.Windows.Forms.MenuItem();
			this.menuItem36 = new System.Windows.Forms.MenuItem();
			this.menuItemAddNoise = new System.Windows.Forms.MenuItem();
			this.menuItemMultiplyData = new System.Windows.Forms.MenuItem();
			this.menuItemSmearResolution = new System.Windows.Forms.MenuItem();
			this.menuItemGainShift = new System.Windows.Forms.MenuItem();
			this.menuItemNaINonLin = new System.Windows.Forms.MenuItem();
			this.menuItemBackgroundSpectrum = new System.Windows.Forms.MenuItem();
			this.menuItemCopyPrimaryToBackground = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItemNormalizeBackgroundSpectrum = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItemSubtractMode = new System.Windows.Forms.MenuItem();
			this.menuItemChannel = new System.Windows.Forms.MenuItem();
			this.menuItemEnergy = new System.Windows.Forms.MenuItem();
			this.menuItemSubtractBackgroundSpectrum = new System.Windows.Forms.MenuItem();
			this.menuItemReferenceSpectrum = new System.Windows.Forms.MenuItem();
			this.menuItemCopyPrimaryToReference = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItemNormalizeReferenceSpectrum = new System.Windows.Forms.MenuItem();
			this.menuItemServices = new System.Windows.Forms.MenuItem();
			this.menuItemCalibration = new System.Windows.Forms.MenuItem();
			this.menuItemEnergyCalibration = new System.Windows.Forms.MenuItem();
			this.menuItemShapeCalibration = new System.Windows.Forms.MenuItem();
			this.menuItemPeakScan = new System.Windows.Forms.MenuItem();
			this.menuItemPeakScanSigma = new System.Windows.Forms.MenuItem();
			this.menuItemPeakScanExecute = new System.Windows.Forms.MenuItem();
			this.menuItemPeakReport = new System.Windows.Forms.MenuItem();
			this.menuItem26 = new System.Windows.Forms.MenuItem();
			this.menuItemFilterWidthMultiplyer = new System.Windows.Forms.MenuItem();
			this.menuItem31 = new System.Windows.Forms.MenuItem();
			this.menuItemNIDLibrary = new System.Windows.Forms.MenuItem();
			this.menuItemSearchWindow = new System.Windows.Forms.MenuItem();
			this.menuItemPlot_Options = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemLinear = new System.Windows.Forms.MenuItem();
			this.menuItemSemiLog = new System.Windows.Forms.MenuItem();
			this.menuItemBar2 = new System.Windows.Forms.MenuItem();
			this.menuItemDisplay = new System.Windows.Forms.MenuItem();
			this.menuItemGrid = new System.Windows.Forms.MenuItem();
			this.menuItemGridNone = new System.Windows.Forms.MenuItem();
			this.menuItemGridCoarse = new System.Windows.Forms.MenuItem();
			this.menuItemGridFine = new System.Windows.Forms.MenuItem();
			this.menuItemGuidelines = new System.Windows.Forms.MenuItem();
			this.menuItemGuideVertical = new System.Windows.Forms.MenuItem();
			this.menuItemGuideHorizontal = new System.Windows.Forms.MenuItem();
			this.menuItem28 = new System.Windows.Forms.MenuItem();
			this.menuItemDisplayPeakRegions = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemDrag = new System.Windows.Forms.MenuItem();
			this.menuItemDragZoom = new System.Windows.Forms.MenuItem();
			this.menuItemDragVertical = new System.Windows.Forms.MenuItem();
			this.menuItemBar3 = new System.Windows.Forms.MenuItem();
			this.menuItemDragAxis = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItemXaxisEnergy = new System.Windows.Forms.MenuItem();
			this.menuItemXaxisChannels = new System.Windows.Forms.MenuItem();
			this.menuItem27 = new System.Windows.Forms.MenuItem();
			this.menuItemGraphColors = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemGraphOptions = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.menuItemAbout = new System.Windows.Forms.MenuItem();
			this.menuItemWhatsNew = new System.Windows.Forms.MenuItem();
			this.menuItem37 = new System.Windows.Forms.MenuItem();
			this.menuItem38 = new System.Windows.Forms.MenuItem();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.plotSurface = new NPlot.Windows.PlotSurface2D();
			this.statusBar2 = new System.Windows.Forms.StatusBar();
			this.acquisitionDateLabel = new System.Windows.Forms.StatusBarPanel();
			this.panelAcquisitionDate = new System.Windows.Forms.StatusBarPanel();
			this.liveTimeLabel = new System.Windows.Forms.StatusBarPanel();
			this.panelLiveTime = new System.Windows.Forms.StatusBarPanel();
			this.realTimeLabel = new System.Windows.Forms.StatusBarPanel();
			this.panelRealTime = new System.Windows.Forms.StatusBarPanel();
			this.deadTimeLabel = new System.Windows.Forms.StatusBarPanel();
			this.panelDeadTime = new System.Windows.Forms.StatusBarPanel();
			this.channelsLabel = new System.Windows.Forms.StatusBarPanel();
			this.panelChannels = new System.Windows.Forms.StatusBarPanel();
			this.cpsLabel = new System.Windows.Forms.StatusBarPanel();
			this.panelCPS = new System.Windows.Forms.StatusBarPanel();
			this.Filler = new System.Windows.Forms.StatusBarPanel();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.panelSample_Label = new System.Windows.Forms.StatusBarPanel();
			this.panelSampleID = new System.Windows.Forms.StatusBarPanel();
			this.panelSpectrumMultiplyer = new System.Windows.Forms.StatusBarPanel();
			this.panelReferenceMultiplyer = new System.Windows.Forms.StatusBarPanel();
			this.groupBoxSpectrum = new System.Windows.Forms.GroupBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.buttonPrimaryDn = new System.Windows.Forms.Button();
			this.buttonPrimaryUp = new System.Windows.Forms.Button();
			this.textBoxPrimarySpectrum = new System.Windows.Forms.TextBox();
			this.labelPrimarySpectrum = new System.Windows.Forms.Label();
			this.panelSpectrum = new System.Windows.Forms.Panel();
			this.textBoxSpectrum = new System.Windows.Forms.TextBox();
			this.groupBoxBackground = new System.Windows.Forms.GroupBox();
			this.buttonClearBackground = new System.Windows.Forms.Button();
			this.buttonSubtractBackground = new System.Windows.Forms.Button();
			this.panelBackground = new System.Windows.Forms.Panel();
			this.textBoxBackground = new System.Windows.Forms.TextBox();
			this.groupBoxReference = new System.Windows.Forms.GroupBox();
			this.buttonClearReference = new System.Windows.Forms.Button();
			this.panelReference = new System.Windows.Forms.Panel();
			this.textBoxReference = new System.Windows.Forms.TextBox();
			this.groupBoxZeroOffset = new System.Windows.Forms.GroupBox();
			this.hScrollBarZero = new System.Windows.Forms.HScrollBar();
			this.groupBoxGainAdjust = new System.Windows.Forms.GroupBox();
			this.hScrollBarGain = new System.Windows.Forms.HScrollBar();
			this.vScrollBarReferenceOffset = new System.Windows.Forms.VScrollBar();
			this.groupBoxCalibrationLines = new System.Windows.Forms.GroupBox();
			this.textBoxQuad = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonAutoCal = new System.Windows.Forms.Button();
			this.comboBoxCalibrationSources = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.buttonShowCalibrationLines = new System.Windows.Forms.Button();
			this.textBoxGain = new System.Windows.Forms.TextBox();
			this.textBoxZero = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.vScrollBarGlobalMax = new System.Windows.Forms.VScrollBar();
			this.groupBoxSourceLines = new System.Windows.Forms.GroupBox();
			this.buttonShowIsotopeLines = new System.Windows.Forms.Button();
			this.comboBoxIsotopeSources = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.radioButtonLinear = new System.Windows.Forms.RadioButton();
			this.radioButtonSemiLog = new System.Windows.Forms.RadioButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.radioButtonFine = new System.Windows.Forms.RadioButton();
			this.radioButtonCoarse = new System.Windows.Forms.RadioButton();
			this.radioButtonNone = new System.Windows.Forms.RadioButton();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.radioButtonVerticalAndHorizontal = new System.Windows.Forms.RadioButton();
			this.radioButtonRubberBand = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.acquisitionDateLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelAcquisitionDate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.liveTimeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelLiveTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.realTimeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelRealTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.deadTimeLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelDeadTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.channelsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelChannels)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cpsLabel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelCPS)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Filler)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSample_Label)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSampleID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSpectrumMultiplyer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelReferenceMultiplyer)).BeginInit();
			this.groupBoxSpectrum.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panelSpectrum.SuspendLayout();
			this.groupBoxBackground.SuspendLayout();
			this.panelBackground.SuspendLayout();
			this.groupBoxReference.SuspendLayout();
			this.panelReference.SuspendLayout();
			this.groupBoxZeroOffset.SuspendLayout();
			this.groupBoxGainAdjust.SuspendLayout();
			this.groupBoxCalibrationLines.SuspendLayout();
			this.groupBoxSourceLines.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemFile,
            this.menuItemEdit,
            this.menuItemBackgroundSpectrum,
            this.menuItemReferenceSpectrum,
            this.menuItemServices,
            this.menuItemPlot_Options,
            this.menuItemHelp});
			// 
			// menuItemFile
			// 
			this.menuItemFile.Index = 0;
			this.menuItemFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemNew,
            this.menuItem7,
            this.menuItemOpen,
            this.menuItem3,
            this.menuItemSaveAs,
            this.menuItemBar1,
            this.menuItemOpenBkg,
            this.menuItemCloseBkg,
            this.menuItem4,
            this.menuItemOpenRef,
            this.menuItemCloseRef,
            this.menuItem9,
            this.menuItemSpectrumAnalysis,
            this.menuItemAnalysisOptions,
            this.menuItem11,
            this.menuItemExit});
			this.menuItemFile.Text = "File";
			// 
			// menuItemNew
			// 
			this.menuItemNew.Index = 0;
			this.menuItemNew.Text = "New";
			this.menuItemNew.Visible = false;
			this.menuItemNew.Click += new System.EventHandler(this.menuItemNew_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 1;
			this.menuItem7.Text = "-";
			this.menuItem7.Visible = false;
			// 
			// menuItemOpen
			// 
			this.menuItemOpen.Index = 2;
			this.menuItemOpen.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem29,
            this.menuItemSpectrumComponent,
            this.menuItem30,
            this.menuItemSumMultipleFiles,
            this.menuItemConvertMultipleFiles});
			this.menuItemOpen.Text = "Open";
			// 
			// menuItem29
			// 
			this.menuItem29.Index = 0;
			this.menuItem29.Text = "Primary Spectrum...";
			this.menuItem29.Click += new System.EventHandler(this.menuItemOpenSpectrum_Click);
			// 
			// menuItemSpectrumComponent
			// 
			this.menuItemSpectrumComponent.Enabled = false;
			this.menuItemSpectrumComponent.Index = 1;
			this.menuItemSpectrumComponent.Text = "Spectrum Component...";
			this.menuItemSpectrumComponent.Click += new System.EventHandler(this.menuItemSpectrumComponent_Click);
			// 
			// menuItem30
			// 
			this.menuItem30.Index = 2;
			this.menuItem30.Text = "-";
			// 
			// menuItemSumMultipleFiles
			// 
			this.menuItemSumMultipleFiles.Index = 3;
			this.menuItemSumMultipleFiles.Text = "Select Multiple Files to Sum...";
			this.menuItemSumMultipleFiles.Click += new System.EventHandler(this.menuItemSumMultipleFiles_Click);
			// 
			// menuItemConvertMultipleFiles
			// 
			this.menuItemConvertMultipleFiles.Index = 4;
			this.menuItemConvertMultipleFiles.Text = "Select Multiple Files to Convert...";
			this.menuItemConvertMultipleFiles.Click += new System.EventHandler(this.menuItemConvertMultipleFiles_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 3;
			this.menuItem3.Text = "-";
			// 
			// menuItemSaveAs
			// 
			this.menuItemSaveAs.Enabled = false;
			this.menuItemSaveAs.Index = 4;
			this.menuItemSaveAs.Text = "Save As...";
			this.menuItemSaveAs.Click += new System.EventHandler(this.menuItemSaveAs_Click);
			// 
			// menuItemBar1
			// 
			this.menuItemBar1.Index = 5;
			this.menuItemBar1.Text = "-";
			// 
			// menuItemOpenBkg
			// 
			this.menuItemOpenBkg.Enabled = false;
			this.menuItemOpenBkg.Index = 6;
			this.menuItemOpenBkg.Text = "Open Background...";
			this.menuItemOpenBkg.Click += new System.EventHandler(this.menuItemOpenBkg_Click);
			// 
			// menuItemCloseBkg
			// 
			this.menuItemCloseBkg.Enabled = false;
			this.menuItemCloseBkg.Index = 7;
			this.menuItemCloseBkg.Text = "Close Background";
			this.menuItemCloseBkg.Click += new System.EventHandler(this.menuItemCloseBkg_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 8;
			this.menuItem4.Text = "-";
			// 
			// menuItemOpenRef
			// 
			this.menuItemOpenRef.Enabled = false;
			this.menuItemOpenRef.Index = 9;
			this.menuItemOpenRef.Text = "Open Reference...";
			this.menuItemOpenRef.Click += new System.EventHandler(this.menuItemOpenRef_Click);
			// 
			// menuItemCloseRef
			// 
			this.menuItemCloseRef.Enabled = false;
			this.menuItemCloseRef.Index = 10;
			this.menuItemCloseRef.Text = "Close Reference";
			this.menuItemCloseRef.Click += new System.EventHandler(this.menuItemCloseRef_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 11;
			this.menuItem9.Text = "-";
			// 
			// menuItemSpectrumAnalysis
			// 
			this.menuItemSpectrumAnalysis.Enabled = false;
			this.menuItemSpectrumAnalysis.Index = 12;
			this.menuItemSpectrumAnalysis.Text = "Spectrum Analysis";
			this.menuItemSpectrumAnalysis.Click += new System.EventHandler(this.menuItemSpectrumAnalysis_Click);
			// 
			// menuItemAnalysisOptions
			// 
			this.menuItemAnalysisOptions.Enabled = false;
			this.menuItemAnalysisOptions.Index = 13;
			this.menuItemAnalysisOptions.Text = "Analysis Options...";
			this.menuItemAnalysisOptions.Click += new System.EventHandler(this.menuItemAnalysisOptions_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 14;
			this.menuItem11.Text = "-";
			// 
			// menuItemExit
			// 
			this.menuItemExit.Index = 15;
			this.menuItemExit.Text = "Exit";
			this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
			// 
			// menuItemEdit
			// 
			this.menuItemEdit.Enabled = false;
			this.menuItemEdit.Index = 1;
			this.menuItemEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSpectrumParameters,
            this.menuItem6,
            this.menuItemSmooth,
            this.menuItemAddNoise,
            this.menuItemMultiplyData,
            this.menuItemSmearResolution,
            this.menuItemGainShift,
            this.menuItemNaINonLin});
			this.menuItemEdit.Text = "Edit";
			// 
			// menuItemSpectrumParameters
			// 
			this.menuItemSpectrumParameters.Index = 0;
			this.menuItemSpectrumParameters.Text = "Spectrum Parameters";
			this.menuItemSpectrumParameters.Click += new System.EventHandler(this.menuItemSpectrumParameters_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "-";
			// 
			// menuItemSmooth
			// 
			this.menuItemSmooth.Index = 2;
			this.menuItemSmooth.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem32,
            this.menuItem33});
			this.menuItemSmooth.Text = "Smooth";
			// 
			// menuItem32
			// 
			this.menuItem32.Index = 0;
			this.menuItem32.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem13,
            this.menuItem14,
            this.menuItem15,
            this.menuItem16,
            this.menuItem17,
            this.menuItem18,
            this.menuItem19,
            this.menuItem20,
            this.menuItem21,
            this.menuItem22,
            this.menuItem23,
            this.menuItem24});
			this.menuItem32.Text = "Binomial Distribution";
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 0;
			this.menuItem13.Tag = "1";
			this.menuItem13.Text = "3-Point";
			this.menuItem13.Click += new System.EventHandler(this.nPointSmooth_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 1;
			this.menuItem14.Tag = "2";
			this.menuItem14.Text = "5-Point";
			this.menuItem14.Click += new System.EventHandler(this.nPointSmooth_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 2;
			this.menuItem15.Tag = "3";
			this.menuItem15.Text = "7-Point";
			this.menuItem15.Click += new System.EventHandler(this.nPointSmooth_Click);
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 3;
			this.menuItem16.Tag = "4";
			this.menuItem16.Text = "9-Point";
			this.menuItem16.Click += new System.EventHandler(this.nPointSmooth_Click);
			// 
			// menuItem17
			// 
			this.menuItem17.Index = 4;
			this.menuItem17.Tag = "5";
			this.menuItem17.Text = "11-Point";
			this.menuItem17.Click += new System.EventHandler(this.nPointSmooth_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 5;
			this.menuItem18.Tag = "6";
			this.menuItem18.Text = "13-Point";
			this.menuItem18.Click += new System.EventHandler(this.nPointSmooth_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 6;
			this.menuItem19.Tag = "7";
			this.menuItem19.Text = "15-Point";
			this.menuItem19.Click += new System.EventHandler(this.nPointSmooth_Click);
			// 
			// menuItem20
			// 
			this.menuItem20.Index = 7;
			this.menuItem20.Tag = "8";
			this.menuItem20.Text = "17-Point";
			this.menuItem20.Click += new System.EventHandler(this.nPointSmooth_Click);
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 8;
			this.menuItem21.Tag = "9";
			this.menuItem21.Text = "19-Point";
			this.menuItem21.Click += new System.EventHandler(this.nPointSmooth_Click);
			// 
			// menuItem22
			// 
			this.menuItem22.Index = 9;
			this.menuItem22.Tag = "10";
			this.menuItem22.Text = "21-Point";
			this.menuItem22.Click += new System.EventHandler(this.nPointSmooth_Click);
			// 
			// menuItem23
			// 
			this.menuItem23.Index = 10;
			this.menuItem23.Tag = "11";
			this.menuItem23.Text = "23-Point";
			this.menuItem23.Click += new System.EventHandler(this.nPointSmooth_Click);
			// 
			// menuItem24
			// 
			this.menuItem24.Index = 11;
			this.menuItem24.Tag = "12";
			this.menuItem24.Text = "25-Point";
			this.menuItem24.Click += new System.EventHandler(this.nPointSmooth_Click);
			// 
			// menuItem33
			// 
			this.menuItem33.Index = 1;
			this.menuItem33.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem34,
            this.menuItem35,
            this.menuItem36});
			this.menuItem33.Text = "Pseudo Gaussian";
			// 
			// menuItem34
			// 
			this.menuItem34.Index = 0;
			this.menuItem34.Tag = "4";
			this.menuItem34.Text = "7-Point  --  FWHM: 3.7";
			this.menuItem34.Click += new System.EventHandler(this.PG_nPointSmooth);
			// 
			// menuItem35
			// 
			this.menuItem35.Index = 1;
			this.menuItem35.Tag = "8";
			this.menuItem35.Text = "17-Point  --  FWHM: 8";
			this.menuItem35.Click += new System.EventHandler(this.PG_nPointSmooth);
			// 
			// menuItem36
			// 
			this.menuItem36.Index = 2;
			this.menuItem36.Tag = "16";
			this.menuItem36.Text = "35-Point  --  FWHM: 16";
			this.menuItem36.Click += new System.EventHandler(this.PG_nPointSmooth);
			// 
			// menuItemAddNoise
			// 
			this.menuItemAddNoise.Index = 3;
			this.menuItemAddNoise.Text = "Add Noise";
			this.menuItemAddNoise.Click += new System.EventHandler(this.menuItemAddNoise_Click);
			// 
			// menuItemMultiplyData
			// 
			this.menuItemMultiplyData.Index = 4;
			this.menuItemMultiplyData.Text = "Multiply Data";
			this.menuItemMultiplyData.Click += new System.EventHandler(this.menuItemMultiplyData_Click);
			// 
			// menuItemSmearResolution
			// 
			this.menuItemSmearResolution.Index = 5;
			this.menuItemSmearResolution.Text = "Smear Resolution";
			this.menuItemSmearResolution.Click += new System.EventHandler(this.menuItemSmearResolution_Click);
			// 
			// menuItemGainShift
			// 
			this.menuItemGainShift.Index = 6;
			this.menuItemGainShift.Text = "Gain Shift";
			this.menuItemGainShift.Click += new System.EventHandler(this.menuItemGainShift_Click);
			// 
			// menuItemNaINonLin
			// 
			this.menuItemNaINonLin.Index = 7;
			this.menuItemNaINonLin.Text = "NaI Non-Linearity";
			this.menuItemNaINonLin.Click += new System.EventHandler(this.menuItemNaINonLin_Click);
			// 
			// menuItemBackgroundSpectrum
			// 
			this.menuItemBackgroundSpectrum.Enabled = false;
			this.menuItemBackgroundSpectrum.Index = 2;
			this.menuItemBackgroundSpectrum.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCopyPrimaryToBackground,
            this.menuItem5,
            this.menuItemNormalizeBackgroundSpectrum,
            this.menuItem10,
            this.menuItemSubtractMode,
            this.menuItemSubtractBackgroundSpectrum});
			this.menuItemBackgroundSpectrum.Text = "Background Spectrum";
			// 
			// menuItemCopyPrimaryToBackground
			// 
			this.menuItemCopyPrimaryToBackground.Index = 0;
			this.menuItemCopyPrimaryToBackground.Text = "Copy Primary Spectrum to Background Spectrum";
			this.menuItemCopyPrimaryToBackground.Click += new System.EventHandler(this.menuItemCopyPrimaryToBackground_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 1;
			this.menuItem5.Text = "-";
			// 
			// menuItemNormalizeBackgroundSpectrum
			// 
			this.menuItemNormalizeBackgroundSpectrum.Enabled = false;
			this.menuItemNormalizeBackgroundSpectrum.Index = 2;
			this.menuItemNormalizeBackgroundSpectrum.Text = "Normalize Background Spectrum";
			this.menuItemNormalizeBackgroundSpectrum.Click += new System.EventHandler(this.menuItemNormalizeBackgroundSpectrum_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 3;
			this.menuItem10.Text = "-";
			// 
			// menuItemSubtractMode
			// 
			this.menuItemSubtractMode.Index = 4;
			this.menuItemSubtractMode.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemChannel,
            this.menuItemEnergy});
			this.menuItemSubtractMode.Text = "Subtraction Mode";
			// 
			// menuItemChannel
			// 
			this.menuItemChannel.Checked = true;
			this.menuItemChannel.Index = 0;
			this.menuItemChannel.Text = "Channel";
			this.menuItemChannel.Click += new System.EventHandler(this.menuItemChannel_Click);
			// 
			// menuItemEnergy
			// 
			this.menuItemEnergy.Index = 1;
			this.menuItemEnergy.Text = "Energy";
			this.menuItemEnergy.Click += new System.EventHandler(this.menuItemEnergy_Click);
			// 
			// menuItemSubtractBackgroundSpectrum
			// 
			this.menuItemSubtractBackgroundSpectrum.Enabled = false;
			this.menuItemSubtractBackgroundSpectrum.Index = 5;
			this.menuItemSubtractBackgroundSpectrum.Text = "Subtract Background Spectrum";
			this.menuItemSubtractBackgroundSpectrum.Click += new System.EventHandler(this.menuItemSubtractBackgroundSpectrum_Click);
			// 
			// menuItemReferenceSpectrum
			// 
			this.menuItemReferenceSpectrum.Enabled = false;
			this.menuItemReferenceSpectrum.Index = 3;
			this.menuItemReferenceSpectrum.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCopyPrimaryToReference,
            this.menuItem8,
            this.menuItemNormalizeReferenceSpectrum});
			this.menuItemReferenceSpectrum.Text = "Reference Spectrum";
			// 
			// menuItemCopyPrimaryToReference
			// 
			this.menuItemCopyPrimaryToReference.Index = 0;
			this.menuItemCopyPrimaryToReference.Text = "Copy Primary Spectrum to Reference Spectrum";
			this.menuItemCopyPrimaryToReference.Click += new System.EventHandler(this.menuItemCopyPrimaryToReference_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 1;
			this.menuItem8.Text = "-";
			// 
			// menuItemNormalizeReferenceSpectrum
			// 
			this.menuItemNormalizeReferenceSpectrum.Enabled = false;
			this.menuItemNormalizeReferenceSpectrum.Index = 2;
			this.menuItemNormalizeReferenceSpectrum.Text = "Normalize  Reference Spectrum";
			this.menuItemNormalizeReferenceSpectrum.Click += new System.EventHandler(this.menuItemNormalizeReferenceSpectrum_Click);
			// 
			// menuItemServices
			// 
			this.menuItemServices.Index = 4;
			this.menuItemServices.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCalibration,
            this.menuItemPeakScan});
			this.menuItemServices.Text = "Services";
			// 
			// menuItemCalibration
			// 
			this.menuItemCalibration.Enabled = false;
			this.menuItemCalibration.Index = 0;
			this.menuItemCalibration.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemEnergyCalibration,
            this.menuItemShapeCalibration});
			this.menuItemCalibration.Text = "Calibration";
			// 
			// menuItemEnergyCalibration
			// 
			this.menuItemEnergyCalibration.Index = 0;
			this.menuItemEnergyCalibration.Text = "Energy";
			this.menuItemEnergyCalibration.Click += new System.EventHandler(this.energyCalibration_Click);
			// 
			// menuItemShapeCalibration
			// 
			this.menuItemShapeCalibration.Index = 1;
			this.menuItemShapeCalibration.Text = "Shape";
			this.menuItemShapeCalibration.Click += new System.EventHandler(this.shapeCalibration_Click);
			// 
			// menuItemPeakScan
			// 
			this.menuItemPeakScan.Index = 1;
			this.menuItemPeakScan.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemPeakScanSigma,
            this.menuItemPeakScanExecute,
            this.menuItemPeakReport,
            this.menuItem26,
            this.menuItemFilterWidthMultiplyer,
            this.menuItem31,
            this.menuItemNIDLibrary,
            this.menuItemSearchWindow});
			this.menuItemPeakScan.Text = "Peak Scan";
			// 
			// menuItemPeakScanSigma
			// 
			this.menuItemPeakScanSigma.Index = 0;
			this.menuItemPeakScanSigma.Text = "Peak Scan Sigma";
			this.menuItemPeakScanSigma.Click += new System.EventHandler(this.menuItemPeakScanSigma_Click);
			// 
			// menuItemPeakScanExecute
			// 
			this.menuItemPeakScanExecute.Enabled = false;
			this.menuItemPeakScanExecute.Index = 1;
			this.menuItemPeakScanExecute.Text = "Execute";
			this.menuItemPeakScanExecute.Click += new System.EventHandler(this.menuItemPeakScanExecute_Click);
			// 
			// menuItemPeakReport
			// 
			this.menuItemPeakReport.Enabled = false;
			this.menuItemPeakReport.Index = 2;
			this.menuItemPeakReport.Text = "Peak Report";
			this.menuItemPeakReport.Click += new System.EventHandler(this.menuItemPeakReport_Click);
			// 
			// menuItem26
			// 
			this.menuItem26.Index = 3;
			this.menuItem26.Text = "-";
			this.menuItem26.Visible = false;
			// 
			// menuItemFilterWidthMultiplyer
			// 
			this.menuItemFilterWidthMultiplyer.Index = 4;
			this.menuItemFilterWidthMultiplyer.Text = "Filter Width Multiplyer";
			this.menuItemFilterWidthMultiplyer.Visible = false;
			this.menuItemFilterWidthMultiplyer.Click += new System.EventHandler(this.menuItemFilterWidthMultiplyer_Click);
			// 
			// menuItem31
			// 
			this.menuItem31.Index = 5;
			this.menuItem31.Text = "-";
			// 
			// menuItemNIDLibrary
			// 
			this.menuItemNIDLibrary.Index = 6;
			this.menuItemNIDLibrary.Text = "NID Library...";
			this.menuItemNIDLibrary.Click += new System.EventHandler(this.menuItemNIDLibrary_Click);
			// 
			// menuItemSearchWindow
			// 
			this.menuItemSearchWindow.Index = 7;
			this.menuItemSearchWindow.Text = "Search Window";
			this.menuItemSearchWindow.Click += new System.EventHandler(this.menuItemSearchWindow_Click);
			// 
			// menuItemPlot_Options
			// 
			this.menuItemPlot_Options.Index = 5;
			this.menuItemPlot_Options.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItem1,
            this.menuItemBar2,
            this.menuItemDisplay,
            this.menuItem2,
            this.menuItemDrag,
            this.menuItem12,
            this.menuItem27,
            this.menuItemGraphColors});
			this.menuItemPlot_Options.Text = "Graph Options";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemLinear,
            this.menuItemSemiLog});
			this.menuItem1.Text = "Scale";
			// 
			// menuItemLinear
			// 
			this.menuItemLinear.Index = 0;
			this.menuItemLinear.Text = "Linear";
			this.menuItemLinear.Click += new System.EventHandler(this.menuItemLinear_Click);
			// 
			// menuItemSemiLog
			// 
			this.menuItemSemiLog.Checked = true;
			this.menuItemSemiLog.Index = 1;
			this.menuItemSemiLog.Text = "Semi-Log";
			this.menuItemSemiLog.Click += new System.EventHandler(this.menuItemSemiLog_Click);
			// 
			// menuItemBar2
			// 
			this.menuItemBar2.Index = 1;
			this.menuItemBar2.Text = "-";
			// 
			// menuItemDisplay
			// 
			this.menuItemDisplay.Index = 2;
			this.menuItemDisplay.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemGrid,
            this.menuItemGuidelines,
            this.menuItem28,
            this.menuItemDisplayPeakRegions});
			this.menuItemDisplay.Text = "Display";
			// 
			// menuItemGrid
			// 
			this.menuItemGrid.Index = 0;
			this.menuItemGrid.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemGridNone,
            this.menuItemGridCoarse,
            this.menuItemGridFine});
			this.menuItemGrid.Text = "Grid";
			// 
			// menuItemGridNone
			// 
			this.menuItemGridNone.Checked = true;
			this.menuItemGridNone.Index = 0;
			this.menuItemGridNone.Text = "None";
			this.menuItemGridNone.Click += new System.EventHandler(this.menuItemGridNone_Click);
			// 
			// menuItemGridCoarse
			// 
			this.menuItemGridCoarse.Index = 1;
			this.menuItemGridCoarse.Text = "Coarse";
			this.menuItemGridCoarse.Click += new System.EventHandler(this.menuItemGridCoarse_Click);
			// 
			// menuItemGridFine
			// 
			this.menuItemGridFine.Index = 2;
			this.menuItemGridFine.Text = "Fine";
			this.menuItemGridFine.Click += new System.EventHandler(this.menuItemGridFine_Click);
			// 
			// menuItemGuidelines
			// 
			this.menuItemGuidelines.Index = 1;
			this.menuItemGuidelines.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemGuideVertical,
            this.menuItemGuideHorizontal});
			this.menuItemGuidelines.Text = "Guidelines";
			// 
			// menuItemGuideVertical
			// 
			this.menuItemGuideVertical.Index = 0;
			this.menuItemGuideVertical.Text = "Vertical";
			this.menuItemGuideVertical.Click += new System.EventHandler(this.menuItemGuideVertical_Click);
			// 
			// menuItemGuideHorizontal
			// 
			this.menuItemGuideHorizontal.Index = 1;
			this.menuItemGuideHorizontal.Text = "Horizontal";
			this.menuItemGuideHorizontal.Click += new System.EventHandler(this.menuItemGuideHorizontal_Click);
			// 
			// menuItem28
			// 
			this.menuItem28.Index = 2;
			this.menuItem28.Text = "-";
			// 
			// menuItemDisplayPeakRegions
			// 
			this.menuItemDisplayPeakRegions.Index = 3;
			this.menuItemDisplayPeakRegions.Text = "Peak Regions";
			this.menuItemDisplayPeakRegions.Click += new System.EventHandler(this.menuItemDisplayPeakRegions_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 3;
			this.menuItem2.Text = "-";
			// 
			// menuItemDrag
			// 
			this.menuItemDrag.Index = 4;
			this.menuItemDrag.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDragZoom,
            this.menuItemDragVertical,
            this.menuItemBar3,
            this.menuItemDragAxis});
			this.menuItemDrag.Text = "Drag";
			// 
			// menuItemDragZoom
			// 
			this.menuItemDragZoom.Checked = true;
			this.menuItemDragZoom.Index = 0;
			this.menuItemDragZoom.Text = "Rubber Band Zoom";
			this.menuItemDragZoom.Click += new System.EventHandler(this.menuItemDragZoom_Click);
			// 
			// menuItemDragVertical
			// 
			this.menuItemDragVertical.Index = 1;
			this.menuItemDragVertical.Text = "Vertical and Horizontal";
			this.menuItemDragVertical.Click += new System.EventHandler(this.menuItemDragVertical_Click);
			// 
			// menuItemBar3
			// 
			this.menuItemBar3.Index = 2;
			this.menuItemBar3.Text = "-";
			// 
			// menuItemDragAxis
			// 
			this.menuItemDragAxis.Index = 3;
			this.menuItemDragAxis.Text = "Axis";
			this.menuItemDragAxis.Click += new System.EventHandler(this.menuItemDragAxis_Click);
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 5;
			this.menuItem12.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemXaxisEnergy,
            this.menuItemXaxisChannels});
			this.menuItem12.Text = "X Axis";
			// 
			// menuItemXaxisEnergy
			// 
			this.menuItemXaxisEnergy.Checked = true;
			this.menuItemXaxisEnergy.Index = 0;
			this.menuItemXaxisEnergy.Text = "Energy";
			this.menuItemXaxisEnergy.Click += new System.EventHandler(this.menuItemXaxisEnergy_Click);
			// 
			// menuItemXaxisChannels
			// 
			this.menuItemXaxisChannels.Index = 1;
			this.menuItemXaxisChannels.Text = "Channels";
			this.menuItemXaxisChannels.Click += new System.EventHandler(this.menuItemXaxisChannels_Click);
			// 
			// menuItem27
			// 
			this.menuItem27.Index = 6;
			this.menuItem27.Text = "-";
			// 
			// menuItemGraphColors
			// 
			this.menuItemGraphColors.Index = 7;
			this.menuItemGraphColors.Text = "Colors...";
			this.menuItemGraphColors.Click += new System.EventHandler(this.menuItemGraphColors_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.Index = 6;
			this.menuItemHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemGraphOptions,
            this.menuItem25,
            this.menuItemAbout,
            this.menuItemWhatsNew,
            this.menuItem37,
            this.menuItem38});
			this.menuItemHelp.Text = "Help";
			// 
			// menuItemGraphOptions
			// 
			this.menuItemGraphOptions.Index = 0;
			this.menuItemGraphOptions.Text = "Plot Options";
			this.menuItemGraphOptions.Click += new System.EventHandler(this.menuItemPlotOptions_Click);
			// 
			// menuItem25
			// 
			this.menuItem25.Index = 1;
			this.menuItem25.Text = "-";
			// 
			// menuItemAbout
			// 
			this.menuItemAbout.Index = 2;
			this.menuItemAbout.Text = "About SpectrumViewer";
			this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
			// 
			// menuItemWhatsNew
			// 
			this.menuItemWhatsNew.Index = 3;
			this.menuItemWhatsNew.Text = "What\'s New";
			this.menuItemWhatsNew.Click += new System.EventHandler(this.menuItemWhatsNew_Click);
			// 
			// menuItem37
			// 
			this.menuItem37.Index = 4;
			this.menuItem37.Text = "-";
			// 
			// menuItem38
			// 
			this.menuItem38.Index = 5;
			this.menuItem38.Text = "Software Registration";
			this.menuItem38.Click += new System.EventHandler(this.RegistrationToolStripMenuItem_Click);
			// 
			// plotSurface
			// 
			this.plotSurface.AllowDrop = true;
			this.plotSurface.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.plotSurface.AutoScaleAutoGeneratedAxes = false;
			this.plotSurface.AutoScaleTitle = false;
			this.plotSurface.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.plotSurface.DateTimeToolTip = false;
			this.plotSurface.Legend = null;
			this.plotSurface.LegendZOrder = -1;
			this.plotSurface.Location = new System.Drawing.Point(190, 28);
			this.plotSurface.Name = "plotSurface";
			this.plotSurface.RightMenu = null;
			this.plotSurface.ShowCoordinates = false;
			this.plotSurface.Size = new System.Drawing.Size(689, 503);
			this.plotSurface.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			this.plotSurface.TabIndex = 19;
			this.plotSurface.Title = "";
			this.plotSurface.TitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.plotSurface.XAxis1 = null;
			this.plotSurface.XAxis2 = null;
			this.plotSurface.YAxis1 = null;
			this.plotSurface.YAxis2 = null;
			this.plotSurface.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelSpectrum_DragDrop);
			this.plotSurface.DragEnter += new System.Windows.Forms.DragEventHandler(this.Object_DragEnter);
			// 
			// statusBar2
			// 
			this.statusBar2.Location = new System.Drawing.Point(0, 608);
			this.statusBar2.Name = "statusBar2";
			this.statusBar2.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.acquisitionDateLabel,
            this.panelAcquisitionDate,
            this.liveTimeLabel,
            this.panelLiveTime,
            this.realTimeLabel,
            this.panelRealTime,
            this.deadTimeLabel,
            this.panelDeadTime,
            this.channelsLabel,
            this.panelChannels,
            this.cpsLabel,
            this.panelCPS,
            this.Filler});
			this.statusBar2.ShowPanels = true;
			this.statusBar2.Size = new System.Drawing.Size(919, 24);
			this.statusBar2.TabIndex = 20;
			this.statusBar2.Text = "statusBar";
			// 
			// acquisitionDateLabel
			// 
			this.acquisitionDateLabel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.acquisitionDateLabel.Name = "acquisitionDateLabel";
			this.acquisitionDateLabel.Text = " Acquisition Date";
			this.acquisitionDateLabel.Width = 99;
			// 
			// panelAcquisitionDate
			// 
			this.panelAcquisitionDate.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.panelAcquisitionDate.MinWidth = 100;
			this.panelAcquisitionDate.Name = "panelAcquisitionDate";
			this.panelAcquisitionDate.Text = "12/21/2012 @ 06:06:06";
			this.panelAcquisitionDate.Width = 132;
			// 
			// liveTimeLabel
			// 
			this.liveTimeLabel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.liveTimeLabel.Name = "liveTimeLabel";
			this.liveTimeLabel.Text = " Live Time (s)";
			this.liveTimeLabel.Width = 82;
			// 
			// panelLiveTime
			// 
			this.panelLiveTime.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.panelLiveTime.MinWidth = 45;
			this.panelLiveTime.Name = "panelLiveTime";
			this.panelLiveTime.Text = "0.00";
			this.panelLiveTime.Width = 45;
			// 
			// realTimeLabel
			// 
			this.realTimeLabel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.realTimeLabel.Name = "realTimeLabel";
			this.realTimeLabel.Text = " Real Time (s)";
			this.realTimeLabel.Width = 85;
			// 
			// panelRealTime
			// 
			this.panelRealTime.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.panelRealTime.MinWidth = 45;
			this.panelRealTime.Name = "panelRealTime";
			this.panelRealTime.Text = "0.00";
			this.panelRealTime.Width = 45;
			// 
			// deadTimeLabel
			// 
			this.deadTimeLabel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.deadTimeLabel.Name = "deadTimeLabel";
			this.deadTimeLabel.Text = "DeadTime";
			this.deadTimeLabel.Width = 66;
			// 
			// panelDeadTime
			// 
			this.panelDeadTime.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.panelDeadTime.Name = "panelDeadTime";
			this.panelDeadTime.Text = "00.0 %";
			this.panelDeadTime.Width = 49;
			// 
			// channelsLabel
			// 
			this.channelsLabel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.channelsLabel.Name = "channelsLabel";
			this.channelsLabel.Text = "Channels";
			this.channelsLabel.Width = 62;
			// 
			// panelChannels
			// 
			this.panelChannels.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.panelChannels.Name = "panelChannels";
			this.panelChannels.Text = "65536";
			this.panelChannels.Width = 46;
			// 
			// cpsLabel
			// 
			this.cpsLabel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.cpsLabel.Name = "cpsLabel";
			this.cpsLabel.Text = "C/s";
			this.cpsLabel.Width = 31;
			// 
			// panelCPS
			// 
			this.panelCPS.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.panelCPS.MinWidth = 30;
			this.panelCPS.Name = "panelCPS";
			this.panelCPS.Width = 30;
			// 
			// Filler
			// 
			this.Filler.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.Filler.Name = "Filler";
			this.Filler.Width = 130;
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 584);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.panelSample_Label,
            this.panelSampleID,
            this.panelSpectrumMultiplyer,
            this.panelReferenceMultiplyer});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(919, 24);
			this.statusBar1.TabIndex = 21;
			this.statusBar1.Text = "statusBar1";
			// 
			// panelSample_Label
			// 
			this.panelSample_Label.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.panelSample_Label.Name = "panelSample_Label";
			this.panelSample_Label.Text = " Sample ID";
			this.panelSample_Label.Width = 70;
			// 
			// panelSampleID
			// 
			this.panelSampleID.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.panelSampleID.Name = "panelSampleID";
			this.panelSampleID.Text = "Sample_ID";
			this.panelSampleID.Width = 665;
			// 
			// panelSpectrumMultiplyer
			// 
			this.panelSpectrumMultiplyer.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.panelSpectrumMultiplyer.Name = "panelSpectrumMultiplyer";
			this.panelSpectrumMultiplyer.Text = "Reference Multiplyer";
			this.panelSpectrumMultiplyer.Width = 118;
			// 
			// panelReferenceMultiplyer
			// 
			this.panelReferenceMultiplyer.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.panelReferenceMultiplyer.Name = "panelReferenceMultiplyer";
			this.panelReferenceMultiplyer.Text = "1.0000";
			this.panelReferenceMultiplyer.Width = 49;
			// 
			// groupBoxSpectrum
			// 
			this.groupBoxSpectrum.Controls.Add(this.panel4);
			this.groupBoxSpectrum.Controls.Add(this.labelPrimarySpectrum);
			this.groupBoxSpectrum.Controls.Add(this.panelSpectrum);
			this.groupBoxSpectrum.Location = new System.Drawing.Point(6, 2);
			this.groupBoxSpectrum.Name = "groupBoxSpectrum";
			this.groupBoxSpectrum.Size = new System.Drawing.Size(178, 110);
			this.groupBoxSpectrum.TabIndex = 22;
			this.groupBoxSpectrum.TabStop = false;
			this.groupBoxSpectrum.Text = "Primary Spectrum ";
			// 
			// panel4
			// 
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel4.Controls.Add(this.buttonPrimaryDn);
			this.panel4.Controls.Add(this.buttonPrimaryUp);
			this.panel4.Controls.Add(this.textBoxPrimarySpectrum);
			this.panel4.Location = new System.Drawing.Point(21, 80);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(135, 23);
			this.panel4.TabIndex = 12;
			// 
			// buttonPrimaryDn
			// 
			this.buttonPrimaryDn.Enabled = false;
			this.buttonPrimaryDn.Location = new System.Drawing.Point(-1, -1);
			this.buttonPrimaryDn.Name = "buttonPrimaryDn";
			this.buttonPrimaryDn.Size = new System.Drawing.Size(27, 21);
			this.buttonPrimaryDn.TabIndex = 9;
			this.buttonPrimaryDn.Text = "<";
			this.buttonPrimaryDn.UseVisualStyleBackColor = true;
			this.buttonPrimaryDn.Click += new System.EventHandler(this.buttonPrimaryDn_Click);
			// 
			// buttonPrimaryUp
			// 
			this.buttonPrimaryUp.Enabled = false;
			this.buttonPrimaryUp.Location = new System.Drawing.Point(105, -1);
			this.buttonPrimaryUp.Name = "buttonPrimaryUp";
			this.buttonPrimaryUp.Size = new System.Drawing.Size(27, 21);
			this.buttonPrimaryUp.TabIndex = 10;
			this.buttonPrimaryUp.Text = ">";
			this.buttonPrimaryUp.UseVisualStyleBackColor = true;
			this.buttonPrimaryUp.Click += new System.EventHandler(this.buttonPrimaryUp_Click);
			// 
			// textBoxPrimarySpectrum
			// 
			this.textBoxPrimarySpectrum.Enabled = false;
			this.textBoxPrimarySpectrum.Location = new System.Drawing.Point(25, -1);
			this.textBoxPrimarySpectrum.Name = "textBoxPrimarySpectrum";
			this.textBoxPrimarySpectrum.Size = new System.Drawing.Size(81, 20);
			this.textBoxPrimarySpectrum.TabIndex = 11;
			this.textBoxPrimarySpectrum.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// labelPrimarySpectrum
			// 
			this.labelPrimarySpectrum.AutoSize = true;
			this.labelPrimarySpectrum.Location = new System.Drawing.Point(33, 64);
			this.labelPrimarySpectrum.Name = "labelPrimarySpectrum";
			this.labelPrimarySpectrum.Size = new System.Drawing.Size(102, 13);
			this.labelPrimarySpectrum.TabIndex = 8;
			this.labelPrimarySpectrum.Text = "Primary Spectrum # ";
			// 
			// panelSpectrum
			// 
			this.panelSpectrum.AllowDrop = true;
			this.panelSpectrum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelSpectrum.Controls.Add(this.textBoxSpectrum);
			this.panelSpectrum.Location = new System.Drawing.Point(6, 20);
			this.panelSpectrum.Name = "panelSpectrum";
			this.panelSpectrum.Size = new System.Drawing.Size(166, 41);
			this.panelSpectrum.TabIndex = 0;
			this.panelSpectrum.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelSpectrum_DragDrop);
			this.panelSpectrum.DragEnter += new System.Windows.Forms.DragEventHandler(this.Object_DragEnter);
			// 
			// textBoxSpectrum
			// 
			this.textBoxSpectrum.AllowDrop = true;
			this.textBoxSpectrum.Location = new System.Drawing.Point(0, 0);
			this.textBoxSpectrum.Multiline = true;
			this.textBoxSpectrum.Name = "textBoxSpectrum";
			this.textBoxSpectrum.Size = new System.Drawing.Size(164, 39);
			this.textBoxSpectrum.TabIndex = 0;
			this.textBoxSpectrum.Text = "Drop Primary Spectrum Here";
			this.textBoxSpectrum.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelSpectrum_DragDrop);
			this.textBoxSpectrum.DragEnter += new System.Windows.Forms.DragEventHandler(this.Object_DragEnter);
			// 
			// groupBoxBackground
			// 
			this.groupBoxBackground.Controls.Add(this.buttonClearBackground);
			this.groupBoxBackground.Controls.Add(this.buttonSubtractBackground);
			this.groupBoxBackground.Controls.Add(this.panelBackground);
			this.groupBoxBackground.Location = new System.Drawing.Point(6, 124);
			this.groupBoxBackground.Name = "groupBoxBackground";
			this.groupBoxBackground.Size = new System.Drawing.Size(178, 102);
			this.groupBoxBackground.TabIndex = 23;
			this.groupBoxBackground.TabStop = false;
			this.groupBoxBackground.Text = "Background Spectrum ";
			// 
			// buttonClearBackground
			// 
			this.buttonClearBackground.Enabled = false;
			this.buttonClearBackground.Location = new System.Drawing.Point(10, 69);
			this.buttonClearBackground.Name = "buttonClearBackground";
			this.buttonClearBackground.Size = new System.Drawing.Size(156, 22);
			this.buttonClearBackground.TabIndex = 2;
			this.buttonClearBackground.Text = "Clear Background Spectrum";
			this.buttonClearBackground.UseVisualStyleBackColor = true;
			this.buttonClearBackground.Click += new System.EventHandler(this.buttonClearBackground_Click);
			// 
			// buttonSubtractBackground
			// 
			this.buttonSubtractBackground.Location = new System.Drawing.Point(114, 74);
			this.buttonSubtractBackground.Name = "buttonSubtractBackground";
			this.buttonSubtractBackground.Size = new System.Drawing.Size(58, 22);
			this.buttonSubtractBackground.TabIndex = 3;
			this.buttonSubtractBackground.Text = "Subtract Background Spectrum";
			this.buttonSubtractBackground.UseVisualStyleBackColor = true;
			this.buttonSubtractBackground.Visible = false;
			this.buttonSubtractBackground.Click += new System.EventHandler(this.buttonSubtractBackground_Click);
			// 
			// panelBackground
			// 
			this.panelBackground.AllowDrop = true;
			this.panelBackground.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBackground.Controls.Add(this.textBoxBackground);
			this.panelBackground.Location = new System.Drawing.Point(6, 19);
			this.panelBackground.Name = "panelBackground";
			this.panelBackground.Size = new System.Drawing.Size(166, 41);
			this.panelBackground.TabIndex = 1;
			this.panelBackground.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelBackground_DragDrop);
			this.panelBackground.DragEnter += new System.Windows.Forms.DragEventHandler(this.Object_DragEnter);
			// 
			// textBoxBackground
			// 
			this.textBoxBackground.AllowDrop = true;
			this.textBoxBackground.Location = new System.Drawing.Point(0, 0);
			this.textBoxBackground.Multiline = true;
			this.textBoxBackground.Name = "textBoxBackground";
			this.textBoxBackground.Size = new System.Drawing.Size(164, 39);
			this.textBoxBackground.TabIndex = 1;
			this.textBoxBackground.Text = "Drop Background Spectrum Here";
			this.textBoxBackground.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelBackground_DragDrop);
			this.textBoxBackground.DragEnter += new System.Windows.Forms.DragEventHandler(this.Object_DragEnter);
			// 
			// groupBoxReference
			// 
			this.groupBoxReference.Controls.Add(this.buttonClearReference);
			this.groupBoxReference.Controls.Add(this.panelReference);
			this.groupBoxReference.Location = new System.Drawing.Point(6, 237);
			this.groupBoxReference.Name = "groupBoxReference";
			this.groupBoxReference.Size = new System.Drawing.Size(178, 102);
			this.groupBoxReference.TabIndex = 23;
			this.groupBoxReference.TabStop = false;
			this.groupBoxReference.Text = "Reference Spectrum ";
			// 
			// buttonClearReference
			// 
			this.buttonClearReference.Enabled = false;
			this.buttonClearReference.Location = new System.Drawing.Point(10, 69);
			this.buttonClearReference.Name = "buttonClearReference";
			this.buttonClearReference.Size = new System.Drawing.Size(156, 22);
			this.buttonClearReference.TabIndex = 3;
			this.buttonClearReference.Text = "Clear Reference Spectrum";
			this.buttonClearReference.UseVisualStyleBackColor = true;
			this.buttonClearReference.Click += new System.EventHandler(this.buttonClearReference_Click);
			// 
			// panelReference
			// 
			this.panelReference.AllowDrop = true;
			this.panelReference.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelReference.Controls.Add(this.textBoxReference);
			this.panelReference.Location = new System.Drawing.Point(6, 19);
			this.panelReference.Name = "panelReference";
			this.panelReference.Size = new System.Drawing.Size(166, 41);
			this.panelReference.TabIndex = 1;
			this.panelReference.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelReference_DragDrop);
			this.panelReference.DragEnter += new System.Windows.Forms.DragEventHandler(this.Object_DragEnter);
			// 
			// textBoxReference
			// 
			this.textBoxReference.AllowDrop = true;
			this.textBoxReference.Location = new System.Drawing.Point(0, 0);
			this.textBoxReference.Multiline = true;
			this.textBoxReference.Name = "textBoxReference";
			this.textBoxReference.Size = new System.Drawing.Size(164, 39);
			this.textBoxReference.TabIndex = 1;
			this.textBoxReference.Text = "Drop Reference Spectrum Here";
			this.textBoxReference.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelReference_DragDrop);
			this.textBoxReference.DragEnter += new System.Windows.Forms.DragEventHandler(this.Object_DragEnter);
			// 
			// groupBoxZeroOffset
			// 
			this.groupBoxZeroOffset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBoxZeroOffset.Controls.Add(this.hScrollBarZero);
			this.groupBoxZeroOffset.Location = new System.Drawing.Point(190, 532);
			this.groupBoxZeroOffset.Name = "groupBoxZeroOffset";
			this.groupBoxZeroOffset.Size = new System.Drawing.Size(192, 46);
			this.groupBoxZeroOffset.TabIndex = 24;
			this.groupBoxZeroOffset.TabStop = false;
			this.groupBoxZeroOffset.Text = "Zero Offset ";
			// 
			// hScrollBarZero
			// 
			this.hScrollBarZero.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.hScrollBarZero.Location = new System.Drawing.Point(0, 18);
			this.hScrollBarZero.Maximum = 2000;
			this.hScrollBarZero.Minimum = -2000;
			this.hScrollBarZero.Name = "hScrollBarZero";
			this.hScrollBarZero.Size = new System.Drawing.Size(182, 18);
			this.hScrollBarZero.TabIndex = 0;
			this.hScrollBarZero.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarZero_Scroll);
			// 
			// groupBoxGainAdjust
			// 
			this.groupBoxGainAdjust.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxGainAdjust.Controls.Add(this.hScrollBarGain);
			this.groupBoxGainAdjust.Location = new System.Drawing.Point(388, 532);
			this.groupBoxGainAdjust.Name = "groupBoxGainAdjust";
			this.groupBoxGainAdjust.Size = new System.Drawing.Size(530, 46);
			this.groupBoxGainAdjust.TabIndex = 25;
			this.groupBoxGainAdjust.TabStop = false;
			this.groupBoxGainAdjust.Text = "Gain Adjust ";
			// 
			// hScrollBarGain
			// 
			this.hScrollBarGain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.hScrollBarGain.Location = new System.Drawing.Point(3, 18);
			this.hScrollBarGain.Maximum = 2000;
			this.hScrollBarGain.Minimum = 1;
			this.hScrollBarGain.Name = "hScrollBarGain";
			this.hScrollBarGain.Size = new System.Drawing.Size(519, 18);
			this.hScrollBarGain.TabIndex = 1;
			this.hScrollBarGain.Value = 1000;
			this.hScrollBarGain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarGain_Scroll);
			// 
			// vScrollBarReferenceOffset
			// 
			this.vScrollBarReferenceOffset.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.vScrollBarReferenceOffset.Location = new System.Drawing.Point(900, 27);
			this.vScrollBarReferenceOffset.Maximum = 1000;
			this.vScrollBarReferenceOffset.Minimum = -1000;
			this.vScrollBarReferenceOffset.Name = "vScrollBarReferenceOffset";
			this.vScrollBarReferenceOffset.Size = new System.Drawing.Size(18, 504);
			this.vScrollBarReferenceOffset.TabIndex = 26;
			this.vScrollBarReferenceOffset.Visible = false;
			this.vScrollBarReferenceOffset.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBarOffset_Scroll);
			// 
			// groupBoxCalibrationLines
			// 
			this.groupBoxCalibrationLines.Controls.Add(this.textBoxQuad);
			this.groupBoxCalibrationLines.Controls.Add(this.label1);
			this.groupBoxCalibrationLines.Controls.Add(this.buttonAutoCal);
			this.groupBoxCalibrationLines.Controls.Add(this.comboBoxCalibrationSources);
			this.groupBoxCalibrationLines.Controls.Add(this.label3);
			this.groupBoxCalibrationLines.Controls.Add(this.buttonShowCalibrationLines);
			this.groupBoxCalibrationLines.Controls.Add(this.textBoxGain);
			this.groupBoxCalibrationLines.Controls.Add(this.textBoxZero);
			this.groupBoxCalibrationLines.Controls.Add(this.label7);
			this.groupBoxCalibrationLines.Controls.Add(this.label8);
			this.groupBoxCalibrationLines.Location = new System.Drawing.Point(6, 432);
			this.groupBoxCalibrationLines.Name = "groupBoxCalibrationLines";
			this.groupBoxCalibrationLines.Size = new System.Drawing.Size(178, 146);
			this.groupBoxCalibrationLines.TabIndex = 23;
			this.groupBoxCalibrationLines.TabStop = false;
			this.groupBoxCalibrationLines.Text = "Calibration Lines ";
			// 
			// textBoxQuad
			// 
			this.textBoxQuad.AllowDrop = true;
			this.textBoxQuad.Location = new System.Drawing.Point(10, 123);
			this.textBoxQuad.Name = "textBoxQuad";
			this.textBoxQuad.Size = new System.Drawing.Size(88, 20);
			this.textBoxQuad.TabIndex = 12;
			this.textBoxQuad.Text = "0.0";
			this.textBoxQuad.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxQuad.TextChanged += new System.EventHandler(this.textBoxQuad_TextChanged);
			this.textBoxQuad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxQuad_KeyPress);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 108);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 13);
			this.label1.TabIndex = 11;
			this.label1.Text = "Quad (keV / ch^2)";
			// 
			// buttonAutoCal
			// 
			this.buttonAutoCal.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonAutoCal.Location = new System.Drawing.Point(131, 118);
			this.buttonAutoCal.Name = "buttonAutoCal";
			this.buttonAutoCal.Size = new System.Drawing.Size(24, 23);
			this.buttonAutoCal.TabIndex = 10;
			this.buttonAutoCal.Text = "*";
			this.buttonAutoCal.UseVisualStyleBackColor = true;
			this.buttonAutoCal.Visible = false;
			this.buttonAutoCal.Click += new System.EventHandler(this.buttonAutoCal_Click);
			// 
			// comboBoxCalibrationSources
			// 
			this.comboBoxCalibrationSources.FormattingEnabled = true;
			this.comboBoxCalibrationSources.Items.AddRange(new object[] {
            "No Source Selected"});
			this.comboBoxCalibrationSources.Location = new System.Drawing.Point(8, 40);
			this.comboBoxCalibrationSources.Name = "comboBoxCalibrationSources";
			this.comboBoxCalibrationSources.Size = new System.Drawing.Size(159, 21);
			this.comboBoxCalibrationSources.TabIndex = 9;
			this.comboBoxCalibrationSources.Text = "No Source Selected";
			this.comboBoxCalibrationSources.SelectedIndexChanged += new System.EventHandler(this.comboBoxCalibrationSources_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(41, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = "Source";
			this.label3.Visible = false;
			// 
			// buttonShowCalibrationLines
			// 
			this.buttonShowCalibrationLines.Location = new System.Drawing.Point(91, 12);
			this.buttonShowCalibrationLines.Name = "buttonShowCalibrationLines";
			this.buttonShowCalibrationLines.Size = new System.Drawing.Size(76, 22);
			this.buttonShowCalibrationLines.TabIndex = 7;
			this.buttonShowCalibrationLines.Text = "Show Lines";
			this.buttonShowCalibrationLines.UseVisualStyleBackColor = true;
			this.buttonShowCalibrationLines.Click += new System.EventHandler(this.buttonShowCalibrationLines_Click);
			// 
			// textBoxGain
			// 
			this.textBoxGain.AllowDrop = true;
			this.textBoxGain.Location = new System.Drawing.Point(92, 82);
			this.textBoxGain.Name = "textBoxGain";
			this.textBoxGain.Size = new System.Drawing.Size(75, 20);
			this.textBoxGain.TabIndex = 6;
			this.textBoxGain.Text = "1.0";
			this.textBoxGain.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxGain.TextChanged += new System.EventHandler(this.textBoxGain_TextChanged);
			this.textBoxGain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxGain_KeyPress);
			// 
			// textBoxZero
			// 
			this.textBoxZero.AllowDrop = true;
			this.textBoxZero.Location = new System.Drawing.Point(7, 82);
			this.textBoxZero.Name = "textBoxZero";
			this.textBoxZero.Size = new System.Drawing.Size(75, 20);
			this.textBoxZero.TabIndex = 5;
			this.textBoxZero.Text = "0.0";
			this.textBoxZero.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxZero.TextChanged += new System.EventHandler(this.textBoxZero_TextChanged);
			this.textBoxZero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxZero_KeyPress);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(91, 67);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 13);
			this.label7.TabIndex = 2;
			this.label7.Text = "Gain (keV / ch)";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(15, 67);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(57, 13);
			this.label8.TabIndex = 1;
			this.label8.Text = "Zero (keV)";
			// 
			// vScrollBarGlobalMax
			// 
			this.vScrollBarGlobalMax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.vScrollBarGlobalMax.Location = new System.Drawing.Point(882, 27);
			this.vScrollBarGlobalMax.Maximum = 1000;
			this.vScrollBarGlobalMax.Minimum = -1000;
			this.vScrollBarGlobalMax.Name = "vScrollBarGlobalMax";
			this.vScrollBarGlobalMax.Size = new System.Drawing.Size(18, 504);
			this.vScrollBarGlobalMax.TabIndex = 27;
			this.vScrollBarGlobalMax.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBarGlobalMax_Scroll);
			// 
			// groupBoxSourceLines
			// 
			this.groupBoxSourceLines.Controls.Add(this.buttonShowIsotopeLines);
			this.groupBoxSourceLines.Controls.Add(this.comboBoxIsotopeSources);
			this.groupBoxSourceLines.Controls.Add(this.label4);
			this.groupBoxSourceLines.Location = new System.Drawing.Point(6, 348);
			this.groupBoxSourceLines.Name = "groupBoxSourceLines";
			this.groupBoxSourceLines.Size = new System.Drawing.Size(178, 74);
			this.groupBoxSourceLines.TabIndex = 24;
			this.groupBoxSourceLines.TabStop = false;
			this.groupBoxSourceLines.Text = "Isotope Lines ";
			// 
			// buttonShowIsotopeLines
			// 
			this.buttonShowIsotopeLines.Location = new System.Drawing.Point(91, 15);
			this.buttonShowIsotopeLines.Name = "buttonShowIsotopeLines";
			this.buttonShowIsotopeLines.Size = new System.Drawing.Size(76, 22);
			this.buttonShowIsotopeLines.TabIndex = 10;
			this.buttonShowIsotopeLines.Text = "Show Lines";
			this.buttonShowIsotopeLines.UseVisualStyleBackColor = true;
			this.buttonShowIsotopeLines.Click += new System.EventHandler(this.buttonShowIsotopeLines_Click);
			// 
			// comboBoxIsotopeSources
			// 
			this.comboBoxIsotopeSources.FormattingEnabled = true;
			this.comboBoxIsotopeSources.Items.AddRange(new object[] {
            "No Source Selected"});
			this.comboBoxIsotopeSources.Location = new System.Drawing.Point(8, 44);
			this.comboBoxIsotopeSources.Name = "comboBoxIsotopeSources";
			this.comboBoxIsotopeSources.Size = new System.Drawing.Size(159, 21);
			this.comboBoxIsotopeSources.TabIndex = 9;
			this.comboBoxIsotopeSources.Text = "No Source Selected";
			this.comboBoxIsotopeSources.SelectedIndexChanged += new System.EventHandler(this.comboBoxIsotopeSources_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 29);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Source";
			this.label4.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.radioButtonLinear);
			this.panel1.Controls.Add(this.radioButtonSemiLog);
			this.panel1.Location = new System.Drawing.Point(190, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(168, 25);
			this.panel1.TabIndex = 28;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label9.Location = new System.Drawing.Point(3, 5);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(41, 15);
			this.label9.TabIndex = 10;
			this.label9.Text = "Scale:";
			// 
			// radioButtonLinear
			// 
			this.radioButtonLinear.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonLinear.AutoSize = true;
			this.radioButtonLinear.Location = new System.Drawing.Point(114, 2);
			this.radioButtonLinear.Name = "radioButtonLinear";
			this.radioButtonLinear.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.radioButtonLinear.Size = new System.Drawing.Size(46, 23);
			this.radioButtonLinear.TabIndex = 2;
			this.radioButtonLinear.Text = "Linear";
			this.radioButtonLinear.UseVisualStyleBackColor = true;
			this.radioButtonLinear.CheckedChanged += new System.EventHandler(this.radioButtonLinear_CheckedChanged);
			// 
			// radioButtonSemiLog
			// 
			this.radioButtonSemiLog.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonSemiLog.AutoSize = true;
			this.radioButtonSemiLog.Checked = true;
			this.radioButtonSemiLog.Location = new System.Drawing.Point(47, 2);
			this.radioButtonSemiLog.Name = "radioButtonSemiLog";
			this.radioButtonSemiLog.Size = new System.Drawing.Size(61, 23);
			this.radioButtonSemiLog.TabIndex = 1;
			this.radioButtonSemiLog.TabStop = true;
			this.radioButtonSemiLog.Text = "Semi-Log";
			this.radioButtonSemiLog.UseVisualStyleBackColor = true;
			this.radioButtonSemiLog.CheckedChanged += new System.EventHandler(this.radioButtonSemiLog_CheckedChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label6);
			this.panel2.Controls.Add(this.radioButtonFine);
			this.panel2.Controls.Add(this.radioButtonCoarse);
			this.panel2.Controls.Add(this.radioButtonNone);
			this.panel2.Location = new System.Drawing.Point(364, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(189, 25);
			this.panel2.TabIndex = 29;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.Location = new System.Drawing.Point(3, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(33, 15);
			this.label6.TabIndex = 10;
			this.label6.Text = "Grid:";
			// 
			// radioButtonFine
			// 
			this.radioButtonFine.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonFine.AutoSize = true;
			this.radioButtonFine.Location = new System.Drawing.Point(144, 2);
			this.radioButtonFine.Name = "radioButtonFine";
			this.radioButtonFine.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.radioButtonFine.Size = new System.Drawing.Size(37, 23);
			this.radioButtonFine.TabIndex = 3;
			this.radioButtonFine.Text = "Fine";
			this.radioButtonFine.UseVisualStyleBackColor = true;
			this.radioButtonFine.CheckedChanged += new System.EventHandler(this.radioButtonFine_CheckedChanged);
			// 
			// radioButtonCoarse
			// 
			this.radioButtonCoarse.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonCoarse.AutoSize = true;
			this.radioButtonCoarse.Location = new System.Drawing.Point(88, 2);
			this.radioButtonCoarse.Name = "radioButtonCoarse";
			this.radioButtonCoarse.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.radioButtonCoarse.Size = new System.Drawing.Size(50, 23);
			this.radioButtonCoarse.TabIndex = 2;
			this.radioButtonCoarse.Text = "Coarse";
			this.radioButtonCoarse.UseVisualStyleBackColor = true;
			this.radioButtonCoarse.CheckedChanged += new System.EventHandler(this.radioButtonCoarse_CheckedChanged);
			// 
			// radioButtonNone
			// 
			this.radioButtonNone.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonNone.AutoSize = true;
			this.radioButtonNone.Checked = true;
			this.radioButtonNone.Location = new System.Drawing.Point(39, 2);
			this.radioButtonNone.Name = "radioButtonNone";
			this.radioButtonNone.Size = new System.Drawing.Size(43, 23);
			this.radioButtonNone.TabIndex = 1;
			this.radioButtonNone.TabStop = true;
			this.radioButtonNone.Text = "None";
			this.radioButtonNone.UseVisualStyleBackColor = true;
			this.radioButtonNone.CheckedChanged += new System.EventHandler(this.radioButtonNone_CheckedChanged);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label5);
			this.panel3.Controls.Add(this.radioButtonVerticalAndHorizontal);
			this.panel3.Controls.Add(this.radioButtonRubberBand);
			this.panel3.Location = new System.Drawing.Point(559, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(289, 25);
			this.panel3.TabIndex = 30;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(2, 5);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(37, 15);
			this.label5.TabIndex = 9;
			this.label5.Text = "Drag:";
			// 
			// radioButtonVerticalAndHorizontal
			// 
			this.radioButtonVerticalAndHorizontal.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonVerticalAndHorizontal.AutoSize = true;
			this.radioButtonVerticalAndHorizontal.Location = new System.Drawing.Point(158, 2);
			this.radioButtonVerticalAndHorizontal.Name = "radioButtonVerticalAndHorizontal";
			this.radioButtonVerticalAndHorizontal.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.radioButtonVerticalAndHorizontal.Size = new System.Drawing.Size(123, 23);
			this.radioButtonVerticalAndHorizontal.TabIndex = 3;
			this.radioButtonVerticalAndHorizontal.Text = "Vertical and Horizontal";
			this.radioButtonVerticalAndHorizontal.UseVisualStyleBackColor = true;
			this.radioButtonVerticalAndHorizontal.CheckedChanged += new System.EventHandler(this.radioButtonVerticalAndHorizontal_CheckedChanged);
			// 
			// radioButtonRubberBand
			// 
			this.radioButtonRubberBand.Appearance = System.Windows.Forms.Appearance.Button;
			this.radioButtonRubberBand.AutoSize = true;
			this.radioButtonRubberBand.Checked = true;
			this.radioButtonRubberBand.Location = new System.Drawing.Point(42, 2);
			this.radioButtonRubberBand.Name = "radioButtonRubberBand";
			this.radioButtonRubberBand.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.radioButtonRubberBand.Size = new System.Drawing.Size(110, 23);
			this.radioButtonRubberBand.TabIndex = 2;
			this.radioButtonRubberBand.TabStop = true;
			this.radioButtonRubberBand.Text = "Rubber Band Zoom";
			this.radioButtonRubberBand.UseVisualStyleBackColor = true;
			this.radioButtonRubberBand.CheckedChanged += new System.EventHandler(this.radioButtonRubberBand_CheckedChanged);
			// 
			// Frm_SpectrumViewer
			// 
			this.AllowDrop = true;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(919, 632);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBoxSourceLines);
			this.Controls.Add(this.vScrollBarGlobalMax);
			this.Controls.Add(this.groupBoxCalibrationLines);
			this.Controls.Add(this.vScrollBarReferenceOffset);
			this.Controls.Add(this.groupBoxGainAdjust);
			this.Controls.Add(this.groupBoxZeroOffset);
			this.Controls.Add(this.groupBoxReference);
			this.Controls.Add(this.groupBoxBackground);
			this.Controls.Add(this.groupBoxSpectrum);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.statusBar2);
			this.Controls.Add(this.plotSurface);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "Frm_SpectrumViewer";
			this.Text = "Spectrum Viewer";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frm_SpectrumViewer_Closing);
			this.Load += new System.EventHandler(this.frm_SpectrumViewer_Load);
			((System.ComponentModel.ISupportInitialize)(this.acquisitionDateLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelAcquisitionDate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.liveTimeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelLiveTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.realTimeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelRealTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.deadTimeLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelDeadTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.channelsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelChannels)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cpsLabel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelCPS)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Filler)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSample_Label)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSampleID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelSpectrumMultiplyer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelReferenceMultiplyer)).EndInit();
			this.groupBoxSpectrum.ResumeLayout(false);
			this.groupBoxSpectrum.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panelSpectrum.ResumeLayout(false);
			this.panelSpectrum.PerformLayout();
			this.groupBoxBackground.ResumeLayout(false);
			this.panelBackground.ResumeLayout(false);
			this.panelBackground.PerformLayout();
			this.groupBoxReference.ResumeLayout(false);
			this.panelReference.ResumeLayout(false);
			this.panelReference.PerformLayout();
			this.groupBoxZeroOffset.ResumeLayout(false);
			this.groupBoxGainAdjust.ResumeLayout(false);
			this.groupBoxCalibrationLines.ResumeLayout(false);
			this.groupBoxCalibrationLines.PerformLayout();
			this.groupBoxSourceLines.ResumeLayout(false);
			this.groupBoxSourceLines.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.ResumeLayout(false);
		}

	}
}
