namespace SpectrumViewer
{
    public partial class Frm_SpectrumViewer : global::System.Windows.Forms.Form
    {
        private global::System.Windows.Forms.MenuItem menuItemFile;

        private global::System.Windows.Forms.MenuItem menuItemOpen;

        private global::System.Windows.Forms.MenuItem menuItemSaveAs;

        private global::System.Windows.Forms.MenuItem menuItemBar1;

        private global::System.Windows.Forms.MenuItem menuItemExit;

        private global::System.Windows.Forms.OpenFileDialog openFileDialog;

        private global::System.Windows.Forms.SaveFileDialog saveFileDialog;

        private global::NPlot.Windows.PlotSurface2D plotSurface;

        private global::System.Drawing.Printing.PrintDocument printDocument;

        private global::System.Windows.Forms.StatusBarPanel panelLiveTime;

        private global::System.Windows.Forms.StatusBar statusBar2;

        private global::System.Windows.Forms.StatusBarPanel liveTimeLabel;

        private global::System.Windows.Forms.StatusBarPanel realTimeLabel;

        private global::System.Windows.Forms.StatusBarPanel acquisitionDateLabel;

        private global::System.Windows.Forms.StatusBar statusBar1;

        private global::System.Windows.Forms.StatusBarPanel panelSample_Label;

        private global::System.Windows.Forms.StatusBarPanel panelSampleID;

        private global::System.Windows.Forms.StatusBarPanel panelAcquisitionDate;

        private global::System.Windows.Forms.StatusBarPanel panelRealTime;

        private global::System.Windows.Forms.MenuItem menuItemPlot_Options;

        private global::System.Windows.Forms.MenuItem menuItemDisplay;

        private global::System.Windows.Forms.MenuItem menuItemDrag;

        private global::System.Windows.Forms.MenuItem menuItemGrid;

        private global::System.Windows.Forms.MenuItem menuItemDragZoom;

        private global::System.Windows.Forms.MenuItem menuItemDragVertical;

        private global::System.Windows.Forms.MenuItem menuItemDragAxis;

        private global::System.Windows.Forms.MenuItem menuItemGuidelines;

        private global::System.Windows.Forms.MenuItem menuItemLinear;

        private global::System.Windows.Forms.MenuItem menuItemSemiLog;

        private global::System.Windows.Forms.MenuItem menuItemGridCoarse;

        private global::System.Windows.Forms.MenuItem menuItemGridFine;

        private global::System.Windows.Forms.MenuItem menuItemGridNone;

        private global::System.Windows.Forms.MenuItem menuItemGuideVertical;

        private global::System.Windows.Forms.MenuItem menuItemGuideHorizontal;

        private global::System.Windows.Forms.MenuItem menuItemHelp;

        private global::System.Windows.Forms.MainMenu mainMenu;

        private global::System.Windows.Forms.MenuItem menuItemBar2;

        private global::System.Windows.Forms.MenuItem menuItemBar3;

        private global::System.Windows.Forms.MenuItem menuItemEdit;
        
        private global::System.Windows.Forms.MenuItem menuItemSpectrumParameters;

        private global::System.Windows.Forms.MenuItem menuItemOpenBkg;

        private global::System.Windows.Forms.MenuItem menuItemCloseBkg;

        private global::System.Windows.Forms.MenuItem menuItem4;

        private global::System.Windows.Forms.MenuItem menuItemOpenRef;

        private global::System.Windows.Forms.MenuItem menuItem3;

        private global::System.Windows.Forms.MenuItem menuItemCloseRef;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        private global::System.Windows.Forms.GroupBox groupBoxSpectrum;

        private global::System.Windows.Forms.Panel panelSpectrum;

        private global::System.Windows.Forms.GroupBox groupBoxBackground;

        private global::System.Windows.Forms.Panel panelBackground;

        private global::System.Windows.Forms.GroupBox groupBoxReference;

        private global::System.Windows.Forms.Panel panelReference;

        private global::System.Windows.Forms.TextBox textBoxSpectrum;

        private global::System.Windows.Forms.TextBox textBoxBackground;

        private global::System.Windows.Forms.TextBox textBoxReference;

        private global::System.Windows.Forms.GroupBox groupBoxZeroOffset;

        private global::System.Windows.Forms.HScrollBar hScrollBarZero;

        private global::System.Windows.Forms.GroupBox groupBoxGainAdjust;

        private global::System.Windows.Forms.HScrollBar hScrollBarGain;

        private global::System.Windows.Forms.VScrollBar vScrollBarReferenceOffset;

        private global::System.Windows.Forms.GroupBox groupBoxCalibrationLines;

        private global::System.Windows.Forms.Label label7;

        private global::System.Windows.Forms.Label label8;

        private global::System.Windows.Forms.TextBox textBoxZero;

        private global::System.Windows.Forms.TextBox textBoxGain;

        private global::System.Windows.Forms.VScrollBar vScrollBarGlobalMax;

        private global::System.Windows.Forms.Button buttonClearBackground;

        private global::System.Windows.Forms.Button buttonClearReference;

        private global::System.Windows.Forms.Button buttonShowCalibrationLines;

        private global::System.Windows.Forms.Label label3;

        private global::System.Windows.Forms.ComboBox comboBoxCalibrationSources;

        private global::System.Windows.Forms.MenuItem menuItem1;

        private global::System.Windows.Forms.MenuItem menuItem2;

        private global::System.Windows.Forms.MenuItem menuItemBackgroundSpectrum;

        private global::System.Windows.Forms.MenuItem menuItemNormalizeBackgroundSpectrum;

        private global::System.Windows.Forms.MenuItem menuItemSubtractBackgroundSpectrum;

        private global::System.Windows.Forms.MenuItem menuItemReferenceSpectrum;

        private global::System.Windows.Forms.MenuItem menuItemNormalizeReferenceSpectrum;

        private global::System.Windows.Forms.Button buttonSubtractBackground;

        private global::System.Windows.Forms.Label labelPrimarySpectrum;

        private global::System.Windows.Forms.TextBox textBoxPrimarySpectrum;

        private global::System.Windows.Forms.Button buttonPrimaryUp;

        private global::System.Windows.Forms.Button buttonPrimaryDn;

        private global::System.Windows.Forms.MenuItem menuItemCopyPrimaryToBackground;

        private global::System.Windows.Forms.MenuItem menuItem5;

        private global::System.Windows.Forms.MenuItem menuItemCopyPrimaryToReference;

        private global::System.Windows.Forms.MenuItem menuItem8;

        private global::System.Windows.Forms.StatusBarPanel channelsLabel;

        private global::System.Windows.Forms.StatusBarPanel panelChannels;

        private global::System.Windows.Forms.StatusBarPanel Filler;

        private global::System.Windows.Forms.StatusBarPanel panelSpectrumMultiplyer;

        private global::System.Windows.Forms.StatusBarPanel panelReferenceOffsetMultiplyer;

        private global::System.Windows.Forms.GroupBox groupBoxSourceLines;

        private global::System.Windows.Forms.ComboBox comboBoxIsotopeSources;

        private global::System.Windows.Forms.Label label4;

        private global::System.Windows.Forms.Button buttonShowIsotopeLines;

        private global::System.Windows.Forms.MenuItem menuItem10;

        private global::System.Windows.Forms.MenuItem menuItemSubtractMode;

        private global::System.Windows.Forms.MenuItem menuItemChannel;

        private global::System.Windows.Forms.MenuItem menuItemEnergy;

        private global::System.Windows.Forms.Panel panel1;

        private global::System.Windows.Forms.RadioButton radioButtonSemiLog;

        private global::System.Windows.Forms.RadioButton radioButtonLinear;

        private global::System.Windows.Forms.StatusBarPanel deadTimeLabel;

        private global::System.Windows.Forms.StatusBarPanel panelDeadTime;

        private global::System.Windows.Forms.Panel panel2;

        private global::System.Windows.Forms.RadioButton radioButtonFine;

        private global::System.Windows.Forms.RadioButton radioButtonCoarse;

        private global::System.Windows.Forms.RadioButton radioButtonNone;

        private global::System.Windows.Forms.Panel panel3;

        private global::System.Windows.Forms.Label label5;

        private global::System.Windows.Forms.RadioButton radioButtonVerticalAndHorizontal;

        private global::System.Windows.Forms.RadioButton radioButtonRubberBand;

        private global::System.Windows.Forms.Label label9;

        private global::System.Windows.Forms.Label label6;

        private global::System.Windows.Forms.Panel panel4;

        private global::System.Windows.Forms.Button buttonAutoCal;

        private global::System.Windows.Forms.StatusBarPanel panelReferenceMultiplyer;

        private global::System.Windows.Forms.MenuItem menuItemNew;

        private global::System.Windows.Forms.MenuItem menuItem7;

        private global::System.Windows.Forms.MenuItem menuItem9;

        private global::System.Windows.Forms.MenuItem menuItemSpectrumAnalysis;

        private global::System.Windows.Forms.MenuItem menuItem11;

        private global::System.Windows.Forms.StatusBarPanel cpsLabel;

        private global::System.Windows.Forms.StatusBarPanel panelCPS;

        private global::System.Windows.Forms.MenuItem menuItem6;

        private global::System.Windows.Forms.MenuItem menuItemAddNoise;

        private global::System.Windows.Forms.MenuItem menuItemMultiplyData;

        private global::System.Windows.Forms.MenuItem menuItemSmooth;

        private global::System.Windows.Forms.MenuItem menuItem13;

        private global::System.Windows.Forms.MenuItem menuItem14;

        private global::System.Windows.Forms.MenuItem menuItem15;

        private global::System.Windows.Forms.MenuItem menuItem16;

        private global::System.Windows.Forms.MenuItem menuItem17;

        private global::System.Windows.Forms.MenuItem menuItem18;

        private global::System.Windows.Forms.MenuItem menuItem19;

        private global::System.Windows.Forms.MenuItem menuItem20;

        private global::System.Windows.Forms.MenuItem menuItem21;

        private global::System.Windows.Forms.MenuItem menuItem22;

        private global::System.Windows.Forms.MenuItem menuItem23;

        private global::System.Windows.Forms.MenuItem menuItem24;

        private global::System.Windows.Forms.MenuItem menuItemGainShift;

        private global::System.Windows.Forms.MenuItem menuItemSmearResolution;

        private global::System.Windows.Forms.MenuItem menuItemNaINonLin;

        private global::System.Windows.Forms.MenuItem menuItemAbout;

        private global::System.Windows.Forms.MenuItem menuItem25;

        private global::System.Windows.Forms.MenuItem menuItemGraphOptions;

        private global::System.Windows.Forms.MenuItem menuItem12;

        private global::System.Windows.Forms.MenuItem menuItemXaxisEnergy;

        private global::System.Windows.Forms.MenuItem menuItemXaxisChannels;

        private global::System.Windows.Forms.TextBox textBoxQuad;

        private global::System.Windows.Forms.Label label1;

        private global::System.Windows.Forms.MenuItem menuItemAnalysisOptions;

        private global::System.Windows.Forms.MenuItem menuItem27;

        private global::System.Windows.Forms.MenuItem menuItemGraphColors;
        
        private global::System.Windows.Forms.MenuItem menuItemServices;

        private global::System.Windows.Forms.MenuItem menuItemCalibration;

        private global::System.Windows.Forms.MenuItem menuItemEnergyCalibration;

        private global::System.Windows.Forms.MenuItem menuItemShapeCalibration;

        private global::System.Windows.Forms.MenuItem menuItemPeakScan;

        private global::System.Windows.Forms.MenuItem menuItemPeakReport;

        private System.Windows.Forms.MenuItem menuItem28;

        private System.Windows.Forms.MenuItem menuItemDisplayPeakRegions;

        private System.Windows.Forms.MenuItem menuItemPeakScanExecute;

        private System.Windows.Forms.MenuItem menuItemNIDLibrary;

        private System.Windows.Forms.MenuItem menuItemSearchWindow;

        private System.Windows.Forms.MenuItem menuItem26;

        private System.Windows.Forms.MenuItem menuItem29;

        private System.Windows.Forms.MenuItem menuItemSpectrumComponent;

        private System.Windows.Forms.MenuItem menuItemSumMultipleFiles;

        private System.Windows.Forms.MenuItem menuItemConvertMultipleFiles;

        private System.Windows.Forms.MenuItem menuItemWhatsNew;

        private System.Windows.Forms.MenuItem menuItem30;

        private System.Windows.Forms.MenuItem menuItemPeakScanSigma;

        private System.Windows.Forms.MenuItem menuItemFilterWidthMultiplyer;

        private System.Windows.Forms.MenuItem menuItem31;

        private System.Windows.Forms.MenuItem menuItem32;

        private System.Windows.Forms.MenuItem menuItem33;

        private System.Windows.Forms.MenuItem menuItem34;

        private System.Windows.Forms.MenuItem menuItem35;

        private System.Windows.Forms.MenuItem menuItem36;

        private System.Windows.Forms.MenuItem menuItem37;

        private System.Windows.Forms.MenuItem menuItem38;



        private static float initialGain;

        internal static float[] averageContinuumData;

        internal static float[] primaryConvoluteData;

        internal static int[] correlationWidth;

        internal static global::System.Collections.Generic.List<global::SpectrumViewer.Peak> foundPeaks;

        private float[] primaryYplotData;

        private float[] primaryNetdata;

        private float[] backgroundYplotData;

        private float[] referenceYplotData;

        private float[] primaryXplotData;

        private float[] backgroundXplotData;

        private float[] referenceXplotData;

        private float Xmin;

        private float XmaxE;

        private float XmaxCh;

        private float Ymin;

        private float Ymax;

        private global::NPlot.Grid myGridCoarse;

        private global::NPlot.Grid myGridFine;

        private static uint storedNumber1;

        private static string storedText1;
        private static string storedText2;
        private static uint storedNumber2;
        private static string storedText3;
        private static string storedText4;
        private static string storedText5;
        private static string storedText6;
        private static bool storedFlag1;
        private static bool storedFlag2;
        private static bool storedFlag3;
        private static bool storedFlag4;
        private static bool storedFlag5;
        private static bool storedFlag6;
        private static string storedText7;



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



    }
}
