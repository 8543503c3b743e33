using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using Microsoft.Win32;

using MCAIOx;
using NPlot;
using NPlot.Windows;

#if VS2008
using System.Linq;
#endif

#if NET40
using System.Linq;
#endif

namespace SpectrumViewer
{
	public class frm_SpectrumParameters : System.Windows.Forms.Form
	{
		private bool mFormDirty = false;
		private bool mNormalUse = false;

		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage Header_1;
		private System.Windows.Forms.TabPage Header_2;
		private System.Windows.Forms.TabPage Header_3;
		private System.Windows.Forms.TabPage Header_4;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.RadioButton rbtn_256;
		private System.Windows.Forms.RadioButton rbtn_512;
		private System.Windows.Forms.RadioButton rbtn_1k;
		private System.Windows.Forms.RadioButton rbtn_2k;
		private System.Windows.Forms.RadioButton rbtn_4k;
		private System.Windows.Forms.RadioButton rbtn_8k;
		private System.Windows.Forms.RadioButton rbtn_16k;
		private System.Windows.Forms.RadioButton rbtn_32k;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox txt_RealTime;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txt_ShapeSlope;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txt_ShapeQuad;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txt_ShapeZero;
		private System.Windows.Forms.ComboBox cbx_FwCalibType;
		private System.Windows.Forms.TextBox txt_DetectorDescription;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.TextBox txt_SampleTitle;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txt_Egain;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txt_Equad;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txt_Ezero;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.TextBox txt_EfficiencyCalibrationDescription;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.TextBox txt_LiveTime;
		private System.Windows.Forms.TextBox txt_EnergyCalibrationDescription;
		private System.Windows.Forms.RadioButton rbtn_64k;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.TextBox txt_SampleUnits;
		private System.Windows.Forms.TextBox txt_SampleAmount;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.TextBox txt_NewPair;
		private System.Windows.Forms.ListBox listBoxEnergyEfficiencyPairs;
		private System.Windows.Forms.Button btn_Add;
		private System.Windows.Forms.Button btn_Delete;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label38;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Label label42;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.TextBox txt_Low0;
		private System.Windows.Forms.TextBox txt_High0;
		private System.Windows.Forms.TextBox txt_High1;
		private System.Windows.Forms.TextBox txt_Low1;
		private System.Windows.Forms.TextBox txt_High2;
		private System.Windows.Forms.TextBox txt_Low2;
		private System.Windows.Forms.TextBox txt_High3;
		private System.Windows.Forms.TextBox txt_Low3;
		private System.Windows.Forms.TextBox txt_High4;
		private System.Windows.Forms.TextBox txt_Low4;
		private System.Windows.Forms.TextBox txt_High5;
		private System.Windows.Forms.TextBox txt_Low5;
		private System.Windows.Forms.TextBox txt_High6;
		private System.Windows.Forms.TextBox txt_High7;
		private System.Windows.Forms.TextBox txt_High8;
		private System.Windows.Forms.TextBox txt_High9;
		private System.Windows.Forms.TextBox txt_CrossOver;
		private System.Windows.Forms.TextBox txt_LowOrder;
		private System.Windows.Forms.TextBox txt_HighOrder;
		private System.Windows.Forms.TabPage Header_5;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.TextBox txt_SampleGeometry;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.TextBox txt_SampleIdent;
		private System.Windows.Forms.Label label48;
		private TextBox txt_GeometryDescription;
		private Label label50;
		private Label label51;
		private Label label53;
		private Label label52;
		private Label label54;
		private TextBox txt_ShapeEquation;
		private DateTimePicker timePickerAcquisitionStart;
		private DateTimePicker datePickerAcquisitionStart;
		private DateTimePicker timePickerSampleOff;
		private DateTimePicker datePickerSampleOff;
		private DateTimePicker timePickerSampleOn;
		private DateTimePicker datePickerSampleOn;
		private DateTimePicker timePickerEnergyCalibration;
		private DateTimePicker datePickerEnergyCalibration;
		private DateTimePicker timePickerShapeCalibration;
		private DateTimePicker datePickerShapeCalibration;
		private DateTimePicker timePickerEffCalibration;
		private DateTimePicker datePickerEffCalibration;
		private TextBox txt_SampleDescription;
		private Label label14;
		private TextBox txt_SampleType;
		private Label label13;
		private NPlot.Windows.PlotSurface2D plotSurface2D1;
		private NPlot.Windows.PlotSurface2D plotSurface2D2;
		private GroupBox groupBox12;
		private TextBox txt_Elevation;
		private Label label17;
		private Label label15;
		private Label label16;
		private TextBox txt_Longitude;
		private TextBox txt_Latitude;
		private Label label18;
		private TextBox txt_ShapeCubic;
		private Label label21;
		private TextBox txt_ShapePower;
		private NPlot.Windows.PlotSurface2D.Interactions.RubberBandSelection rubberBandZoom = new NPlot.Windows.PlotSurface2D.Interactions.RubberBandSelection();
		private NPlot.Windows.PlotSurface2D plotSurface2D3;
		private Button buttonUpdateShapePlot;
		private Button buttonUpdateChannelEnergyPlot;
		private Label label24;
		private Label label22;
		private TextBox txt_LongDeg;
		private TextBox txt_LatDeg;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frm_SpectrumParameters()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			plotSurface2D1.RightMenu = NPlot.Windows.PlotSurface2D.DefaultContextMenu;
			plotSurface2D2.RightMenu = NPlot.Windows.PlotSurface2D.DefaultContextMenu;
			plotSurface2D3.RightMenu = NPlot.Windows.PlotSurface2D.DefaultContextMenu;
		}

		private void frm_Spec_Parameters_Load(object sender, System.EventArgs e)
		{
			// Channels
			if( Frm_SpectrumViewer.primaryData.nChannels == 256 )
			{
				rbtn_256.Checked = true;
			}
			else if( Frm_SpectrumViewer.primaryData.nChannels == 512 )
			{
				rbtn_512.Checked = true;
			}
			else if( Frm_SpectrumViewer.primaryData.nChannels == 1024 )
			{
				rbtn_1k.Checked = true;
			}
			else if( Frm_SpectrumViewer.primaryData.nChannels == 2048 )
			{
				rbtn_2k.Checked = true;
			}
			else if( Frm_SpectrumViewer.primaryData.nChannels == 4096 )
			{
				rbtn_4k.Checked = true;
			}
			else if( Frm_SpectrumViewer.primaryData.nChannels == 8192 )
			{
				rbtn_8k.Checked = true;
			}
			else if( Frm_SpectrumViewer.primaryData.nChannels == 16384 )
			{
				rbtn_16k.Checked = true;
			}
			else if( Frm_SpectrumViewer.primaryData.nChannels == 32768 )
			{
				rbtn_32k.Checked = true;
			}
			else if( Frm_SpectrumViewer.primaryData.nChannels == 65536 )
			{
				rbtn_64k.Checked = true;
			}

			// Counts

			txt_LiveTime.Text = Frm_SpectrumViewer.primaryData.fLiveTime.ToString();
			txt_RealTime.Text = Frm_SpectrumViewer.primaryData.fRealTime.ToString();

			// Acquistion Start Time

			int year, month, day;

			if (Frm_SpectrumViewer.primaryData.stAcqStartTime.Year < 1900)
			{
				year = 1900;
				month = 1;
				day = 1;
			}
			else
			{
				month = Frm_SpectrumViewer.primaryData.stAcqStartTime.Month;
				month = month > 0 ? month : 1;
				day = Frm_SpectrumViewer.primaryData.stAcqStartTime.Day;
				day = day > 0 ? day : 1;
				year = Frm_SpectrumViewer.primaryData.stAcqStartTime.Year;
			}

			DateTime acqDateTime = new DateTime(year, month, day, Frm_SpectrumViewer.primaryData.stAcqStartTime.Hour,
				Frm_SpectrumViewer.primaryData.stAcqStartTime.Minute, Frm_SpectrumViewer.primaryData.stAcqStartTime.Second);

			datePickerAcquisitionStart.Text = acqDateTime.Date.ToShortDateString();
			timePickerAcquisitionStart.Text = acqDateTime.ToLongTimeString();

			// GPS_Location
			
			double lat = Frm_SpectrumViewer.primaryData.location.Latitude;
			txt_Latitude.Text = DecodeCoordinateString(lat, true);

			double lon = Frm_SpectrumViewer.primaryData.location.Longitude;
			txt_Longitude.Text = DecodeCoordinateString(lon, false);

			txt_Elevation.Text = Frm_SpectrumViewer.primaryData.location.Elevation.ToString("0.00");

			// Sample Info

			txt_SampleTitle.Text = Frm_SpectrumViewer.primaryData.szSampleTitle;
			txt_SampleIdent.Text = Frm_SpectrumViewer.primaryData.szSampleIdent;
			txt_SampleType.Text = Frm_SpectrumViewer.primaryData.szSampleType;
			txt_SampleDescription.Text = Frm_SpectrumViewer.primaryData.szSampleDesc1;
			txt_SampleGeometry.Text = Frm_SpectrumViewer.primaryData.szSampleGeometry;
			try
			{
				txt_SampleAmount.Text = Frm_SpectrumViewer.primaryData.fSampleWeight.ToString();
				txt_SampleUnits.Text = Frm_SpectrumViewer.primaryData.szSampleUnits.ToString();
			}
			catch(Exception ex)
			{
				Err.HandleException("frm_SpecParameters_Load", ex);
			}

			// On and Off Times

			if (Frm_SpectrumViewer.primaryData.stSampleStartTime.Year < 1900)
			{
				year = 1900;
				month = 1;
				day = 1;
			}
			else
			{
				month = Frm_SpectrumViewer.primaryData.stSampleStartTime.Month;
				month = month > 0 ? month : 1;
				day = Frm_SpectrumViewer.primaryData.stSampleStartTime.Day;
				day = day > 0 ? day : 1;
				year = Frm_SpectrumViewer.primaryData.stSampleStartTime.Year;
			}
			acqDateTime = new DateTime(year, month, day, Frm_SpectrumViewer.primaryData.stSampleStartTime.Hour,
				Frm_SpectrumViewer.primaryData.stSampleStartTime.Minute, Frm_SpectrumViewer.primaryData.stSampleStartTime.Second);

			datePickerSampleOn.Text = acqDateTime.ToShortDateString();
			timePickerSampleOn.Text = acqDateTime.ToLongTimeString();

			if (Frm_SpectrumViewer.primaryData.stSampleStopTime.Year < 1900)
			{
				year = 1900;
				month = 1;
				day = 1;
			}
			else
			{
				month = Frm_SpectrumViewer.primaryData.stSampleStopTime.Month;
				month = month > 0 ? month : 1;
				day = Frm_SpectrumViewer.primaryData.stSampleStopTime.Day;
				day = day > 0 ? day : 1;
				year = Frm_SpectrumViewer.primaryData.stSampleStopTime.Year;
			}
			acqDateTime = new DateTime(year, month, day, Frm_SpectrumViewer.primaryData.stSampleStopTime.Hour,
				Frm_SpectrumViewer.primaryData.stSampleStopTime.Minute, Frm_SpectrumViewer.primaryData.stSampleStopTime.Second);

			datePickerSampleOff.Text = acqDateTime.ToShortDateString();
			timePickerSampleOff.Text = acqDateTime.ToLongTimeString();

			// Detector Description

			txt_DetectorDescription.Text = Frm_SpectrumViewer.primaryData.szDetectorDesc;

			// Channel to Energy Parameters

			txt_Ezero.Text = Frm_SpectrumViewer.primaryData.fEZero.ToString();
			txt_Egain.Text = Frm_SpectrumViewer.primaryData.fEGain.ToString();
			txt_Equad.Text = Frm_SpectrumViewer.primaryData.fEQuad.ToString();
			txt_EnergyCalibrationDescription.Text = Frm_SpectrumViewer.primaryData.szEnergyCalDesc;

			if (Frm_SpectrumViewer.primaryData.stEnergyCalTime.Year < 1900)
			{
				year = 1900;
				month = 1;
				day = 1;
			}
			else
			{
				month = Frm_SpectrumViewer.primaryData.stEnergyCalTime.Month;
				month = month > 0 ? month : 1;
				day = Frm_SpectrumViewer.primaryData.stEnergyCalTime.Day;
				day = day > 0 ? day : 1;
				year = Frm_SpectrumViewer.primaryData.stEnergyCalTime.Year;
			}
			acqDateTime = new DateTime(year, month, day, Frm_SpectrumViewer.primaryData.stEnergyCalTime.Hour,
				Frm_SpectrumViewer.primaryData.stEnergyCalTime.Minute, Frm_SpectrumViewer.primaryData.stEnergyCalTime.Second);

			datePickerEnergyCalibration.Text = acqDateTime.ToShortDateString();
			timePickerEnergyCalibration.Text = acqDateTime.ToLongTimeString();

			plotEnergyCalibration();

			// Peak Shape Data

			txt_ShapeZero.Text = Frm_SpectrumViewer.primaryData.fFWZero.ToString();
			txt_ShapeSlope.Text = Frm_SpectrumViewer.primaryData.fFWSlope.ToString();
			txt_ShapeQuad.Text = Frm_SpectrumViewer.primaryData.fFWQuad.ToString();
			txt_ShapeCubic.Text = Frm_SpectrumViewer.primaryData.fFWCubic.ToString();
			txt_ShapePower.Text = Frm_SpectrumViewer.primaryData.fFWPower.ToString();

			if (Frm_SpectrumViewer.primaryData.lFWtype == 1)
				cbx_FwCalibType.SelectedIndex = 0;
			else
				cbx_FwCalibType.SelectedIndex = 1;

			if (Frm_SpectrumViewer.primaryData.szFwEqn != string.Empty)
			{
				txt_ShapeEquation.Text = Frm_SpectrumViewer.primaryData.szFwEqn;
			}
			else
			{
				if (cbx_FwCalibType.SelectedIndex == 0)
					txt_ShapeEquation.Text = "FW_Channels = C0 + C1*Channel + C2*Channel^2";
				else
					txt_ShapeEquation.Text ="FW_Energy = C0 + C1*Sqrt(E) + C2*E";
			}

			if( Frm_SpectrumViewer.primaryData.stShapeCalTime.Year < 1900 )
			{
				year = 1900;
				month = 1;
				day = 1;
			}
			else
			{
				month = Frm_SpectrumViewer.primaryData.stShapeCalTime.Month;
				month = month > 0 ? month : 1;
				day = Frm_SpectrumViewer.primaryData.stShapeCalTime.Day;
				day = day > 0 ? day : 1;
				year = Frm_SpectrumViewer.primaryData.stShapeCalTime.Year;
			}
			acqDateTime = new DateTime(year, month, day, Frm_SpectrumViewer.primaryData.stShapeCalTime.Hour,
				Frm_SpectrumViewer.primaryData.stShapeCalTime.Minute, Frm_SpectrumViewer.primaryData.stShapeCalTime.Second);

			datePickerShapeCalibration.Text = acqDateTime.ToShortDateString();
			timePickerShapeCalibration.Text = acqDateTime.ToLongTimeString();

			plotShapeCalibration();

			// Efficiency Data

			txt_GeometryDescription.Text = Frm_SpectrumViewer.primaryData.szGeometryDesc;
			txt_EfficiencyCalibrationDescription.Text = Frm_SpectrumViewer.primaryData.szEffCalDesc;

			if( Frm_SpectrumViewer.primaryData.stEffCalTime.Year < 1900 )
			{
				year = 1900;
				month = 1;
				day = 1;
			}
			else
			{
				month = Frm_SpectrumViewer.primaryData.stEffCalTime.Month;
				month = month > 0 ? month : 1;
				day = Frm_SpectrumViewer.primaryData.stEffCalTime.Day;
				day = day > 0 ? day : 1;
				year = Frm_SpectrumViewer.primaryData.stEffCalTime.Year;
			}
			acqDateTime = new DateTime(year, month, day, Frm_SpectrumViewer.primaryData.stEffCalTime.Hour,
				Frm_SpectrumViewer.primaryData.stEffCalTime.Minute, Frm_SpectrumViewer.primaryData.stEffCalTime.Second);

			datePickerEffCalibration.Text = acqDateTime.ToShortDateString();
			timePickerEffCalibration.Text = acqDateTime.ToLongTimeString();
			
			plotEfficiencyCalibration();

			txt_Low0.Text = Frm_SpectrumViewer.primaryData.fEff0Low.ToString();
			txt_Low1.Text = Frm_SpectrumViewer.primaryData.fEff1Low.ToString();
			txt_Low2.Text = Frm_SpectrumViewer.primaryData.fEff2Low.ToString();
			txt_Low3.Text = Frm_SpectrumViewer.primaryData.fEff3Low.ToString();
			txt_Low4.Text = Frm_SpectrumViewer.primaryData.fEff4Low.ToString();
			txt_Low5.Text = Frm_SpectrumViewer.primaryData.fEff5Low.ToString();
			
			txt_High0.Text = Frm_SpectrumViewer.primaryData.fEff0High.ToString();
			txt_High1.Text = Frm_SpectrumViewer.primaryData.fEff1High.ToString();
			txt_High2.Text = Frm_SpectrumViewer.primaryData.fEff2High.ToString();
			txt_High3.Text = Frm_SpectrumViewer.primaryData.fEff3High.ToString();
			txt_High4.Text = Frm_SpectrumViewer.primaryData.fEff4High.ToString();
			txt_High5.Text = Frm_SpectrumViewer.primaryData.fEff5High.ToString();
			txt_High6.Text = Frm_SpectrumViewer.primaryData.fEff6High.ToString();
			txt_High7.Text = Frm_SpectrumViewer.primaryData.fEff7High.ToString();
			txt_High8.Text = Frm_SpectrumViewer.primaryData.fEff8High.ToString();
			txt_High9.Text = Frm_SpectrumViewer.primaryData.fEff9High.ToString();

			txt_LowOrder.Text = Frm_SpectrumViewer.primaryData.lEFFDegreeLow.ToString();
			txt_HighOrder.Text = Frm_SpectrumViewer.primaryData.lEFFDegreeHigh.ToString();
			txt_CrossOver.Text = Frm_SpectrumViewer.primaryData.fEFFknee.ToString();

			mNormalUse = true;
		}

		private void plotEnergyCalibration()
		{
			plotSurface2D3.Clear();

			List<float> channels = new List<float>();
			List<float> energies = new List<float>();

			float minEnergy = 1.0E33F;
			float maxEnergy = 0.0f;

			ST_DATA dataCopy = Frm_SpectrumViewer.NewCopyOfPrimarySpectrum();

			dataCopy.fEZero = Single.Parse(this.txt_Ezero.Text);
			dataCopy.fEGain = Single.Parse(this.txt_Egain.Text);
			dataCopy.fEQuad = Single.Parse(this.txt_Equad.Text);

			// Plot Energy Peak Calibration data

			if (dataCopy.nFWpts > 0)
			{
				for (int i = 0; i < dataCopy.nFWpts; i++)
				{
					float energy = dataCopy.fEnergy[i];
					float channel = dataCopy.fCentroid[i];

					if (channel > dataCopy.nChannels)
						break;

					minEnergy = energy < minEnergy ? energy : minEnergy;
					maxEnergy = energy > maxEnergy ? energy : maxEnergy;

					channels.Add(energy);
					energies.Add(channel);
				}

				PointPlot p = new PointPlot();
				p.OrdinateData = channels;
				p.AbscissaData = energies;

				plotSurface2D3.Add(p);
			}

			// Plot Energy Calibration Curve

			List<float> energiesCurve = new List<float>();
			List<float> channelsCurve = new List<float>();

			if (dataCopy.fEGain != 0.0f)
			{
				bool forcedExit = false;
				StandardEnergies testEnergySet = new StandardEnergies();

				for (int i = 0; i < testEnergySet.Energy.Length; i++)
				{
					float eTest = testEnergySet.Energy[i];
					float chanWidthCurve = (float)MCAIOx.Utils.EnergyToChannel(dataCopy, eTest);

					if (chanWidthCurve > dataCopy.nChannels)
					{
						chanWidthCurve = dataCopy.nChannels - 1;
						eTest = (float)MCAIOx.Utils.ChannelToEnergy(dataCopy, chanWidthCurve);
						forcedExit = true;
					}

					minEnergy = eTest < minEnergy ? eTest : minEnergy;
					maxEnergy = eTest > maxEnergy ? eTest : maxEnergy;

					channelsCurve.Add(chanWidthCurve);
					energiesCurve.Add(eTest);

					if (forcedExit)
						break;
				}

				LinePlot curveLine = new LinePlot();
				curveLine.OrdinateData = energiesCurve;
				curveLine.AbscissaData = channelsCurve;
				curveLine.Pen = new Pen(Color.Red);
				plotSurface2D3.Add(curveLine);

				LinearAxis xAxis = new LinearAxis(plotSurface2D3.XAxis1);
				xAxis.WorldMin = 0.0f;
				xAxis.WorldMax = dataCopy.nChannels;
				xAxis.AxisColor = Color.Black;
				xAxis.LabelColor = Color.Black;
				xAxis.TickTextColor = Color.Black;
				xAxis.AutoScaleTicks = true;
				xAxis.Label = "Channel";
				plotSurface2D3.XAxis1 = xAxis;

				LinearAxis yAxis = new LinearAxis(plotSurface2D3.YAxis1);
				yAxis.WorldMin = minEnergy / 2.0f;
				yAxis.WorldMax = maxEnergy * 1.10f;
				yAxis.AxisColor = Color.Black;
				yAxis.LabelColor = Color.Black;
				yAxis.TickTextColor = Color.Black;
				yAxis.AutoScaleTicks = true;
				yAxis.Label = "Energy (keV)";
				plotSurface2D3.YAxis1 = yAxis;

				plotSurface2D3.AddInteraction(rubberBandZoom);
				plotSurface2D3.Refresh();
			}
		}

		private void plotShapeCalibration()
		{
			plotSurface2D2.Clear();

			List<float> energies = new List<float>();
			List<float> fwhm = new List<float>();

			float minEnergy = 1.0E33F;
			float maxEnergy = 0.0f;

			ST_DATA dataCopy = Frm_SpectrumViewer.NewCopyOfPrimarySpectrum();

			dataCopy.fFWZero = Single.Parse(this.txt_ShapeZero.Text);
			dataCopy.fFWSlope = Single.Parse(this.txt_ShapeSlope.Text);
			dataCopy.fFWQuad = Single.Parse(this.txt_ShapeQuad.Text);
			dataCopy.fFWCubic = Single.Parse(this.txt_ShapeCubic.Text);
			dataCopy.fFWPower = Single.Parse(this.txt_ShapePower.Text);

			if (cbx_FwCalibType.SelectedIndex == 0)
				dataCopy.lFWtype = 1;
			else
				dataCopy.lFWtype = 0;

			// Plot Peak Shape Calibration data
			if (dataCopy.nFWpts > 0)
			{
				for (int i = 0; i < dataCopy.nFWpts; i++)
				{
					float energy = dataCopy.fEnergy[i];
					float sigma = (dataCopy.fFWHMc[i] * dataCopy.fEGain);

					minEnergy = sigma < minEnergy ? sigma : minEnergy;
					maxEnergy = sigma > maxEnergy ? sigma : maxEnergy;

					fwhm.Add(sigma);
					energies.Add(energy);
				}

				PointPlot p = new PointPlot();
				p.OrdinateData = fwhm;
				p.AbscissaData = energies;

				plotSurface2D2.Add(p);
			}

			// Plot peak Shape curve

			List<float> energiesCurve = new List<float>();
			List<float> fwhmCurve = new List<float>();

			if ( dataCopy.fFWSlope != 0.0f )
			{
				StandardEnergies testSet = new StandardEnergies();

				for( int i = 0; i < testSet.Energy.Length; i++ )
				{
					float eTest = testSet.Energy[i];

					if( eTest >  3000 )
						break;
			
					float halfWidthCurve = dataCopy.fFWZero + (dataCopy.fFWSlope * (float)Math.Sqrt( eTest))
						+ (dataCopy.fFWQuad * eTest);

					if( dataCopy.lFWtype == 1)
					{
						float cTest = (float)MCAIOx.Utils.EnergyToChannel( dataCopy, eTest );
						float p = dataCopy.fFWPower;

						halfWidthCurve = dataCopy.fFWZero + (dataCopy.fFWSlope * (float)(Math.Pow((double)cTest, (double)p)))
							+ (dataCopy.fFWQuad * (float)(Math.Pow((double)cTest, (double)(2 * p)))) 
							+ (dataCopy.fFWCubic * (float)(Math.Pow((double)cTest, (double)(3 * p))));
						halfWidthCurve *= dataCopy.fEGain;
					}

					minEnergy = halfWidthCurve < minEnergy ? halfWidthCurve : minEnergy;
					maxEnergy = halfWidthCurve > maxEnergy ? halfWidthCurve : maxEnergy;

					fwhmCurve.Add(halfWidthCurve);
					energiesCurve.Add(eTest);
				}

				LinePlot curveLine = new LinePlot();
				curveLine.OrdinateData = fwhmCurve;
				curveLine.AbscissaData = energiesCurve;
				curveLine.Pen = new Pen(Color.Red);
				plotSurface2D2.Add(curveLine);

				LinearAxis xAxis = new LinearAxis(plotSurface2D2.XAxis1);
				xAxis.WorldMin = 40.0f;
				xAxis.WorldMax = 3000.0f;
				xAxis.AxisColor = Color.Black;
				xAxis.LabelColor = Color.Black;
				xAxis.TickTextColor = Color.Black;
				xAxis.AutoScaleTicks = true;
				xAxis.Label = "Energy (keV)";
				plotSurface2D2.XAxis1 = xAxis;

				LinearAxis yAxis = new LinearAxis(plotSurface2D2.YAxis1);
				yAxis.WorldMin = minEnergy / 2.0f;
				yAxis.WorldMax = maxEnergy * 1.50f;
				yAxis.AxisColor = Color.Black;
				yAxis.LabelColor = Color.Black;
				yAxis.TickTextColor = Color.Black;
				yAxis.AutoScaleTicks = true;
				yAxis.Label = "FWHM (keV)";
				plotSurface2D2.YAxis1 = yAxis;

				plotSurface2D2.AddInteraction(rubberBandZoom);
				plotSurface2D2.Refresh();
			}
		}

		private void plotEfficiencyCalibration()
		{
			ST_DATA dataCopy = Frm_SpectrumViewer.NewCopyOfPrimarySpectrum();
			plotSurface2D1.Clear();

			// Insert and plot energy efficiency pairs.

			listBoxEnergyEfficiencyPairs.Items.Clear();

			List<float> energies = new List<float>();
			List<float> efficiencies = new List<float>();

			float minEnergy = 1.0E33F;
			float maxEnergy = 0.0f;

			if (dataCopy.nEffprs > 0)
			{
				for (int i = 0; i < dataCopy.nEffprs; i++)
				{
					float energy = dataCopy.fEffEnergy[i];
					float efficiency = dataCopy.fEfficiency[i];

					listBoxEnergyEfficiencyPairs.Items.Add(
						(energy.ToString("0.0").PadLeft(6) + "\t"
						+ efficiency.ToString("0.00E+00")));

					minEnergy = efficiency < minEnergy ? efficiency : minEnergy;
					maxEnergy = efficiency > maxEnergy ? efficiency : maxEnergy;
					efficiencies.Add(efficiency);
					energies.Add(energy);
				}

				PointPlot p = new PointPlot();

				p.OrdinateData = efficiencies;
				p.AbscissaData = energies;

				plotSurface2D1.Add(p);
			}

			// Generate efficiency curve

			List<float> efficienciesCurve = new List<float>();
			List<float> energiesCurve = new List<float>();

			if( dataCopy.fEff1High != 0.0f )
			{
				StandardEnergies testEnergySet = new StandardEnergies();
				for( int i = 0; i < testEnergySet.Energy.Length;  i++ )
				{
					
					float energy = testEnergySet.Energy[i];
			
					if( energy >  3000 )
						break;
			
					double kev;
					double expterm;
					if( dataCopy.lEnergyUnits == 1)
					{
						kev = energy / 1000.0f;
						expterm =	 dataCopy.fEff0High * Math.Pow(kev, 1)
									+dataCopy.fEff1High * Math.Pow(kev, 0)
									+dataCopy.fEff2High * Math.Pow(kev, -1)
									+dataCopy.fEff3High * Math.Pow(kev, -2)
									+dataCopy.fEff4High * Math.Pow(kev, -3)
									+dataCopy.fEff5High * Math.Pow(kev, -4);
					}
					else
					{
						kev = Math.Log(energy);
						expterm =	 dataCopy.fEff0High 
									+dataCopy.fEff1High * Math.Pow(kev, 1)
									+dataCopy.fEff2High * Math.Pow(kev, 2)
									+dataCopy.fEff3High * Math.Pow(kev, 3)
									+dataCopy.fEff4High * Math.Pow(kev, 4)
									+dataCopy.fEff5High * Math.Pow(kev, 5)
									+dataCopy.fEff6High * Math.Pow(kev, 6)
									+dataCopy.fEff7High * Math.Pow(kev, 7)
									+dataCopy.fEff8High * Math.Pow(kev, 8)
									+dataCopy.fEff9High * Math.Pow(kev, 9);
						if( (dataCopy.belowFitType > 1 || dataCopy.fEff1Low != 0.0f)  && (energy < dataCopy.fEFFknee) )
						{
							expterm =	 dataCopy.fEff0Low 
										+dataCopy.fEff1Low * Math.Pow(kev, 1)
										+dataCopy.fEff2Low * Math.Pow(kev, 2)
										+dataCopy.fEff3Low * Math.Pow(kev, 3)
										+dataCopy.fEff4Low * Math.Pow(kev, 4)
										+dataCopy.fEff5Low * Math.Pow(kev, 5);
						}
					}

					float efficiency = (float)Math.Min(Math.Exp(expterm),1.0);
					
					efficiency = (float)Math.Max(efficiency,1.0E-10);

					efficienciesCurve.Add(efficiency);
					energiesCurve.Add(energy);

					minEnergy = efficiency < minEnergy ? efficiency : minEnergy;
					maxEnergy = efficiency > maxEnergy ? efficiency : maxEnergy;
				}

				LinePlot curveLine = new LinePlot();
				curveLine.OrdinateData = efficienciesCurve;
				curveLine.AbscissaData = energiesCurve;
				curveLine.Pen = new Pen(Color.Red);
				plotSurface2D1.Add(curveLine);
			}

			if (listBoxEnergyEfficiencyPairs.Items.Count > 0)
			{
				LogAxis xAxis = new LogAxis(plotSurface2D1.XAxis1);
				xAxis.WorldMin = 40.0f;
				xAxis.WorldMax = 3000.0f;
				xAxis.AxisColor = Color.Black;
				xAxis.LabelColor = Color.Black;
				xAxis.TickTextColor = Color.Black;
				xAxis.AutoScaleTicks = true;
				plotSurface2D1.XAxis1 = xAxis;

				LogAxis yAxis = new LogAxis(plotSurface2D1.YAxis1);
				double floor = Math.Floor(Math.Log10(efficiencies[efficiencies.Count - 1]));
				yAxis.WorldMin = Math.Max(minEnergy / 2.0f,1.0E-10);
				yAxis.WorldMax = Math.Min(maxEnergy * 2.0f,1.0);
				yAxis.AxisColor = Color.Black;
				yAxis.LabelColor = Color.Black;
				yAxis.TickTextColor = Color.Black;
				yAxis.AutoScaleTicks = true;
				plotSurface2D1.YAxis1 = yAxis;

				plotSurface2D1.AddInteraction(rubberBandZoom);
				plotSurface2D1.Refresh();
			}
		}

		private void frm_Spec_Parameters_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if( mFormDirty )
			{
				if( MessageBox.Show("Keep any changes?","Spectrum Parameters",MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
				{
					try
					{
						saveParameters();
					}
					catch (FormatException)
					{
						MessageBox.Show("Please enter a valid number in each numeric field.", "Spectrum Parameters", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						e.Cancel = true;
						return;
					}
					Tag = "Parameters Changed";
				}
			}
		}

		private void btn_Add_Click(object sender, System.EventArgs e)
		{
			if( txt_NewPair.Text.Length > 0 )
			{
				mFormDirty = true;
				listBoxEnergyEfficiencyPairs.Items.Add(txt_NewPair.Text);
			}
		}

		private void btn_Delete_Click(object sender, System.EventArgs e)
		{
			if( listBoxEnergyEfficiencyPairs.SelectedIndex < 0 )
				return;

			mFormDirty = true;
			listBoxEnergyEfficiencyPairs.Items.RemoveAt(this.listBoxEnergyEfficiencyPairs.SelectedIndex);
		}

		private void parameterChanged(object sender, System.EventArgs e)
		{
			if (mNormalUse)
			{
				mFormDirty = true;

				if (sender.GetType() == typeof(TextBox))
				{
					TextBox txt = null;

					try
					{
						txt = (TextBox)sender;

						string name = txt.Name;

						if (name.Contains("Shape"))
						{
							buttonUpdateShapePlot.Enabled = true;
						}

						else if (name.Contains("Ezero") || name.Contains("Egain") || name.Contains("Equad"))
						{
							buttonUpdateChannelEnergyPlot.Enabled = true;
						}

					}
					catch (InvalidCastException)
					{

					}
				}
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void buttonUpdateShapePlot_Click(object sender, EventArgs e)
		{
			try
			{
				plotShapeCalibration();
			}
			catch (FormatException)
			{
				MessageBox.Show("Please enter a valid number in each shape field.", "Spectrum Parameters", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void buttonUpdateChannelEnergyPlot_Click(object sender, EventArgs e)
		{
			try
			{
				plotEnergyCalibration();
			}
			catch (FormatException)
			{
				MessageBox.Show("Please enter a valid number in each energy field.", "Spectrum Parameters", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void saveParameters()
		{
		    // Channels Radio Buttons
			if (rbtn_256.Checked == true)
			{
				Frm_SpectrumViewer.primaryData.nChannels = 256;
			}
			else if (rbtn_512.Checked == true)
			{
				Frm_SpectrumViewer.primaryData.nChannels = 512;
			}
			else if (rbtn_1k.Checked == true)
			{
				Frm_SpectrumViewer.primaryData.nChannels = 1024;
			}
			else if (rbtn_2k.Checked == true)
			{
				Frm_SpectrumViewer.primaryData.nChannels = 2048;
			}
			else if (rbtn_4k.Checked == true)
			{
				Frm_SpectrumViewer.primaryData.nChannels = 4096;
			}
			else if (rbtn_8k.Checked == true)
			{
				Frm_SpectrumViewer.primaryData.nChannels = 8192;
			}
			else if (rbtn_16k.Checked == true)
			{
				Frm_SpectrumViewer.primaryData.nChannels = 16384;
			}
			else if (rbtn_32k.Checked == true)
			{
				Frm_SpectrumViewer.primaryData.nChannels = 32768;
			}
			else if (rbtn_64k.Checked == true)
			{
				Frm_SpectrumViewer.primaryData.nChannels = 65536;
			}

			// Counts

			Frm_SpectrumViewer.primaryData.fLiveTime = Convert.ToSingle(txt_LiveTime.Text);
			Frm_SpectrumViewer.primaryData.fRealTime = Convert.ToSingle(txt_RealTime.Text);

			// Acquistion Start Time

			C_Time t = new C_Time();
			DateTime acqDateTime = timePickerAcquisitionStart.Value;
			t.Hour = acqDateTime.Hour;
			t.Minute = acqDateTime.Minute;
			t.Second = acqDateTime.Second;

			acqDateTime = datePickerAcquisitionStart.Value;
			t.Year = acqDateTime.Year;
			t.Day = acqDateTime.Day;
			t.Month = acqDateTime.Month;

			Frm_SpectrumViewer.primaryData.stAcqStartTime = t;

			// GPS_Location

			double val = 0.0;

			if (!Double.TryParse(txt_Latitude.Text, out val))
			{
				string[] delim = txt_Latitude.Text.Split(new char[] { ' ', '\t', '\'', '\xB0' }, StringSplitOptions.RemoveEmptyEntries);

				double coordinate = 0;
				if (delim.Length >= 4 )
				{
					
						coordinate = double.Parse(delim[1]) + double.Parse(delim[2]) / 60.0 + double.Parse(delim[3]) / 3600;
						val = (delim[0] == "S") ? -1.0 * coordinate : coordinate;
				}
			}
			Frm_SpectrumViewer.primaryData.location.Latitude = val;

			val = 0.0;

			if (!Double.TryParse(txt_Longitude.Text, out val))
			{
				string[] delim = txt_Longitude.Text.Split(new char[] { ' ', '\t', '\'', '\xB0' }, StringSplitOptions.RemoveEmptyEntries);
				double coordinate = 0;

				if (delim.Length >= 4)
				{
						coordinate = double.Parse(delim[1]) + double.Parse(delim[2]) / 60.0 + double.Parse(delim[3]) / 3600;
						val = (delim[0] == "W") ? -1.0 * coordinate : coordinate;		
				}
			}
			Frm_SpectrumViewer.primaryData.location.Longitude = val;

			val = 0.0;

			if (!Double.TryParse(txt_Elevation.Text, out val))
			{
				string[] delim = txt_Elevation.Text.Split(new char[0]);

				if (delim.Length >= 2)
				{
					val = double.Parse(delim[0]);
				}
			}
			Frm_SpectrumViewer.primaryData.location.Elevation = val;

			// Sample Info

			Frm_SpectrumViewer.primaryData.szSampleTitle = txt_SampleTitle.Text;
			Frm_SpectrumViewer.primaryData.szSampleIdent = txt_SampleIdent.Text;
			Frm_SpectrumViewer.primaryData.szSampleType = txt_SampleType.Text;
			Frm_SpectrumViewer.primaryData.szSampleDesc1 = txt_SampleDescription.Text;
			Frm_SpectrumViewer.primaryData.szSampleGeometry = txt_SampleGeometry.Text;
			Frm_SpectrumViewer.primaryData.fSampleWeight = Convert.ToSingle(txt_SampleAmount.Text);
			Frm_SpectrumViewer.primaryData.szSampleUnits = txt_SampleUnits.Text;

			// On and Off Times

			t = new C_Time();
			acqDateTime = timePickerSampleOn.Value;
			t.Hour = acqDateTime.Hour;
			t.Minute = acqDateTime.Minute;
			t.Second = acqDateTime.Second;

			acqDateTime = datePickerSampleOn.Value;
			t.Year = acqDateTime.Year;
			t.Day = acqDateTime.Day;
			t.Month = acqDateTime.Month;

			Frm_SpectrumViewer.primaryData.stSampleStartTime = t;

			t = new C_Time();
			acqDateTime = timePickerSampleOff.Value;
			t.Hour = acqDateTime.Hour;
			t.Minute = acqDateTime.Minute;
			t.Second = acqDateTime.Second;

			acqDateTime = datePickerSampleOff.Value;
			t.Year = acqDateTime.Year;
			t.Day = acqDateTime.Day;
			t.Month = acqDateTime.Month;

			Frm_SpectrumViewer.primaryData.stSampleStopTime = t;

			// Detector Description

			Frm_SpectrumViewer.primaryData.szDetectorDesc = txt_DetectorDescription.Text;

			// Channel to Energy Parameters

			Frm_SpectrumViewer.primaryData.fEZero = Convert.ToSingle(txt_Ezero.Text);
			Frm_SpectrumViewer.primaryData.fEGain = Convert.ToSingle(txt_Egain.Text);
			Frm_SpectrumViewer.primaryData.fEQuad = Convert.ToSingle(txt_Equad.Text);
			Frm_SpectrumViewer.primaryData.szEnergyCalDesc = txt_EnergyCalibrationDescription.Text;

			t = new C_Time();
			acqDateTime = timePickerEnergyCalibration.Value;
			t.Hour = acqDateTime.Hour;
			t.Minute = acqDateTime.Minute;
			t.Second = acqDateTime.Second;

			acqDateTime = datePickerEnergyCalibration.Value;
			t.Year = acqDateTime.Year;
			t.Day = acqDateTime.Day;
			t.Month = acqDateTime.Month;

			Frm_SpectrumViewer.primaryData.stEnergyCalTime = t;

			// Peak Shape Data
			
			Frm_SpectrumViewer.primaryData.fFWZero = Convert.ToSingle(txt_ShapeZero.Text);
			Frm_SpectrumViewer.primaryData.fFWSlope = Convert.ToSingle(txt_ShapeSlope.Text);
			Frm_SpectrumViewer.primaryData.fFWQuad = Convert.ToSingle(txt_ShapeQuad.Text);
			Frm_SpectrumViewer.primaryData.fFWCubic = Convert.ToSingle(txt_ShapeCubic.Text);

			Frm_SpectrumViewer.primaryData.fFWPower = Convert.ToSingle(txt_ShapePower.Text);

			if (cbx_FwCalibType.SelectedIndex == 0)
			{
				Frm_SpectrumViewer.primaryData.lFWtype = 1;
			}
			else
			{
				Frm_SpectrumViewer.primaryData.lFWtype = 0;
			}

			Frm_SpectrumViewer.primaryData.szFwEqn = txt_ShapeEquation.Text;

			t = new C_Time();
			acqDateTime = timePickerShapeCalibration.Value;
			t.Hour = acqDateTime.Hour;
			t.Minute = acqDateTime.Minute;
			t.Second = acqDateTime.Second;

			acqDateTime = datePickerShapeCalibration.Value;
			t.Year = acqDateTime.Year;
			t.Day = acqDateTime.Day;
			t.Month = acqDateTime.Month;

			Frm_SpectrumViewer.primaryData.stShapeCalTime = t;

			// Efficiency Data

			Frm_SpectrumViewer.primaryData.szGeometryDesc = txt_GeometryDescription.Text;
			Frm_SpectrumViewer.primaryData.szEffCalDesc = txt_EfficiencyCalibrationDescription.Text;

			t = new C_Time();
			acqDateTime = timePickerEffCalibration.Value;
			t.Hour = acqDateTime.Hour;
			t.Minute = acqDateTime.Minute;
			t.Second = acqDateTime.Second;

			acqDateTime = datePickerEffCalibration.Value;
			t.Year = acqDateTime.Year;
			t.Day = acqDateTime.Day;
			t.Month = acqDateTime.Month;

			Frm_SpectrumViewer.primaryData.stEffCalTime = t;
			Frm_SpectrumViewer.primaryData.nEffprs = listBoxEnergyEfficiencyPairs.Items.Count;

			for( int i=0; i < Frm_SpectrumViewer.primaryData.nEffprs; i++)
			{
				string pair = listBoxEnergyEfficiencyPairs.Items[i].ToString();
				
				string[] energyEfficiency = MCAIOx.Spectrum_IO.ParseDelimitedString(pair,2,false);

				Frm_SpectrumViewer.primaryData.fEffEnergy[i] = Convert.ToSingle(energyEfficiency[0]);
				Frm_SpectrumViewer.primaryData.fEfficiency[i] = Convert.ToSingle(energyEfficiency[1]);
			}

			Frm_SpectrumViewer.primaryData.fEff0Low = Convert.ToSingle(txt_Low0.Text);
			Frm_SpectrumViewer.primaryData.fEff1Low = Convert.ToSingle(txt_Low1.Text);
			Frm_SpectrumViewer.primaryData.fEff2Low = Convert.ToSingle(txt_Low2.Text);
			Frm_SpectrumViewer.primaryData.fEff3Low = Convert.ToSingle(txt_Low3.Text);
			Frm_SpectrumViewer.primaryData.fEff4Low = Convert.ToSingle(txt_Low4.Text);
			Frm_SpectrumViewer.primaryData.fEff5Low = Convert.ToSingle(txt_Low5.Text);
			Frm_SpectrumViewer.primaryData.fEff0High = Convert.ToSingle(txt_High0.Text);
			Frm_SpectrumViewer.primaryData.fEff1High = Convert.ToSingle(txt_High1.Text);
			Frm_SpectrumViewer.primaryData.fEff2High = Convert.ToSingle(txt_High2.Text);
			Frm_SpectrumViewer.primaryData.fEff3High = Convert.ToSingle(txt_High3.Text);
			Frm_SpectrumViewer.primaryData.fEff4High = Convert.ToSingle(txt_High4.Text);
			Frm_SpectrumViewer.primaryData.fEff5High = Convert.ToSingle(txt_High5.Text);
			Frm_SpectrumViewer.primaryData.fEff6High = Convert.ToSingle(txt_High6.Text);
			Frm_SpectrumViewer.primaryData.fEff7High = Convert.ToSingle(txt_High7.Text);
			Frm_SpectrumViewer.primaryData.fEff8High = Convert.ToSingle(txt_High8.Text);
			Frm_SpectrumViewer.primaryData.fEff9High = Convert.ToSingle(txt_High9.Text);

			Frm_SpectrumViewer.primaryData.lEFFDegreeLow = Convert.ToInt32(txt_LowOrder.Text);
			Frm_SpectrumViewer.primaryData.lEFFDegreeHigh = Convert.ToInt32(txt_HighOrder.Text);
			Frm_SpectrumViewer.primaryData.fEFFknee = Convert.ToSingle(txt_CrossOver.Text);
		}

		private string DecodeCoordinateString(double val, bool latitude)
		{
			double degs, mins, secs,secsFrac;

			double value = Math.Abs(val);

			string hemisphere = "  ";

			if (latitude && val > 0)
				hemisphere = "N ";
			else if (latitude && val < 0)
				hemisphere = "S ";
			else if (!latitude && val > 0)
				hemisphere = "E ";
			else if (!latitude && val < 0)
				hemisphere = "W ";

			if (value == 0)
			{
				txt_LatDeg.Text = "0";
				txt_LongDeg.Text = "0";
				return "0";
			}

			if (latitude && value < 90 || !latitude && value < 180)
			{
				degs = value - value % 1;
				mins = (value - Math.Floor(value)) * 60;
				secs = (mins - Math.Floor(mins)) * 60;
				secsFrac = (secs - Math.Floor(secs)) * 10;
				if (latitude)
					txt_LatDeg.Text = value.ToString();
				else
					txt_LongDeg.Text = value.ToString();

			}
			else
			{
				return hemisphere + value.ToString("0.000");
			}
			mins = Math.Floor(mins);

			return hemisphere + degs.ToString("00° ") + mins.ToString("00") + "' " + secs.ToString("00.0") + "''";
		}


		private void txt_LowOrder_KeyPress(object sender, KeyPressEventArgs e)
		{
			char keystroke = e.KeyChar;

			if (!InputBox.VetKeyStroke("0123456789", keystroke))
			{
				e.Handled = true;
			}
		}

		private void txt_Ezero_KeyPress(object sender, KeyPressEventArgs e)
		{
			char keystroke = e.KeyChar;

			if( ! InputBox.VetKeyStroke("-0123456789.",keystroke))
			{
				e.Handled = true;
			}
		}

		private void txt_Gain_KeyPress(object sender, KeyPressEventArgs e)
		{
			char keystroke = e.KeyChar;

			if( ! InputBox.VetKeyStroke("0123456789.",keystroke))
			{
				e.Handled = true;
			}
		}

		private void txt_Equad_KeyPress(object sender, KeyPressEventArgs e)
		{
			char keystroke = e.KeyChar;

			if( ! InputBox.VetKeyStroke("-0123456789.eE",keystroke))
			{
				e.Handled = true;
			}
		}
		private void txt_NewPair_KeyPress(object sender, KeyPressEventArgs e)
		{
			char keystroke = e.KeyChar;

			if( ! InputBox.VetKeyStroke("-0123456789. eE",keystroke))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.Header_1 = new System.Windows.Forms.TabPage();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.label24 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.txt_LongDeg = new System.Windows.Forms.TextBox();
			this.txt_LatDeg = new System.Windows.Forms.TextBox();
			this.txt_Elevation = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.txt_Longitude = new System.Windows.Forms.TextBox();
			this.txt_Latitude = new System.Windows.Forms.TextBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.timePickerAcquisitionStart = new System.Windows.Forms.DateTimePicker();
			this.datePickerAcquisitionStart = new System.Windows.Forms.DateTimePicker();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txt_RealTime = new System.Windows.Forms.TextBox();
			this.txt_LiveTime = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.rbtn_64k = new System.Windows.Forms.RadioButton();
			this.rbtn_32k = new System.Windows.Forms.RadioButton();
			this.rbtn_16k = new System.Windows.Forms.RadioButton();
			this.rbtn_8k = new System.Windows.Forms.RadioButton();
			this.rbtn_4k = new System.Windows.Forms.RadioButton();
			this.rbtn_2k = new System.Windows.Forms.RadioButton();
			this.rbtn_1k = new System.Windows.Forms.RadioButton();
			this.rbtn_512 = new System.Windows.Forms.RadioButton();
			this.rbtn_256 = new System.Windows.Forms.RadioButton();
			this.Header_3 = new System.Windows.Forms.TabPage();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.timePickerSampleOff = new System.Windows.Forms.DateTimePicker();
			this.datePickerSampleOff = new System.Windows.Forms.DateTimePicker();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.timePickerSampleOn = new System.Windows.Forms.DateTimePicker();
			this.datePickerSampleOn = new System.Windows.Forms.DateTimePicker();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.txt_SampleDescription = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txt_SampleType = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txt_SampleGeometry = new System.Windows.Forms.TextBox();
			this.label49 = new System.Windows.Forms.Label();
			this.txt_SampleIdent = new System.Windows.Forms.TextBox();
			this.label48 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.txt_SampleTitle = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txt_SampleUnits = new System.Windows.Forms.TextBox();
			this.txt_SampleAmount = new System.Windows.Forms.TextBox();
			this.Header_2 = new System.Windows.Forms.TabPage();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txt_DetectorDescription = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonUpdateChannelEnergyPlot = new System.Windows.Forms.Button();
			this.plotSurface2D3 = new NPlot.Windows.PlotSurface2D();
			this.timePickerEnergyCalibration = new System.Windows.Forms.DateTimePicker();
			this.datePickerEnergyCalibration = new System.Windows.Forms.DateTimePicker();
			this.txt_EnergyCalibrationDescription = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.txt_Egain = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txt_Equad = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txt_Ezero = new System.Windows.Forms.TextBox();
			this.Header_4 = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.buttonUpdateShapePlot = new System.Windows.Forms.Button();
			this.label21 = new System.Windows.Forms.Label();
			this.txt_ShapePower = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txt_ShapeCubic = new System.Windows.Forms.TextBox();
			this.plotSurface2D2 = new NPlot.Windows.PlotSurface2D();
			this.timePickerShapeCalibration = new System.Windows.Forms.DateTimePicker();
			this.label54 = new System.Windows.Forms.Label();
			this.datePickerShapeCalibration = new System.Windows.Forms.DateTimePicker();
			this.txt_ShapeEquation = new System.Windows.Forms.TextBox();
			this.cbx_FwCalibType = new System.Windows.Forms.ComboBox();
			this.label52 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txt_ShapeSlope = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txt_ShapeQuad = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txt_ShapeZero = new System.Windows.Forms.TextBox();
			this.Header_5 = new System.Windows.Forms.TabPage();
			this.timePickerEffCalibration = new System.Windows.Forms.DateTimePicker();
			this.datePickerEffCalibration = new System.Windows.Forms.DateTimePicker();
			this.txt_GeometryDescription = new System.Windows.Forms.TextBox();
			this.label50 = new System.Windows.Forms.Label();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.plotSurface2D1 = new NPlot.Windows.PlotSurface2D();
			this.btn_Delete = new System.Windows.Forms.Button();
			this.btn_Add = new System.Windows.Forms.Button();
			this.listBoxEnergyEfficiencyPairs = new System.Windows.Forms.ListBox();
			this.txt_NewPair = new System.Windows.Forms.TextBox();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.label46 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.txt_HighOrder = new System.Windows.Forms.TextBox();
			this.txt_LowOrder = new System.Windows.Forms.TextBox();
			this.txt_CrossOver = new System.Windows.Forms.TextBox();
			this.label45 = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.txt_High9 = new System.Windows.Forms.TextBox();
			this.label41 = new System.Windows.Forms.Label();
			this.txt_High8 = new System.Windows.Forms.TextBox();
			this.label40 = new System.Windows.Forms.Label();
			this.txt_High7 = new System.Windows.Forms.TextBox();
			this.label39 = new System.Windows.Forms.Label();
			this.txt_High6 = new System.Windows.Forms.TextBox();
			this.label38 = new System.Windows.Forms.Label();
			this.txt_High5 = new System.Windows.Forms.TextBox();
			this.txt_Low5 = new System.Windows.Forms.TextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.txt_High4 = new System.Windows.Forms.TextBox();
			this.txt_Low4 = new System.Windows.Forms.TextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.txt_High3 = new System.Windows.Forms.TextBox();
			this.txt_Low3 = new System.Windows.Forms.TextBox();
			this.label35 = new System.Windows.Forms.Label();
			this.txt_High2 = new System.Windows.Forms.TextBox();
			this.txt_Low2 = new System.Windows.Forms.TextBox();
			this.label34 = new System.Windows.Forms.Label();
			this.txt_High1 = new System.Windows.Forms.TextBox();
			this.txt_Low1 = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.txt_High0 = new System.Windows.Forms.TextBox();
			this.txt_Low0 = new System.Windows.Forms.TextBox();
			this.label51 = new System.Windows.Forms.Label();
			this.txt_EfficiencyCalibrationDescription = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.buttonClose = new System.Windows.Forms.Button();
			this.tabControl1.SuspendLayout();
			this.Header_1.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.Header_3.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.Header_2.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.Header_4.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.Header_5.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.Header_1);
			this.tabControl1.Controls.Add(this.Header_3);
			this.tabControl1.Controls.Add(this.Header_2);
			this.tabControl1.Controls.Add(this.Header_4);
			this.tabControl1.Controls.Add(this.Header_5);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(497, 453);
			this.tabControl1.TabIndex = 0;
			// 
			// Header_1
			// 
			this.Header_1.Controls.Add(this.groupBox12);
			this.Header_1.Controls.Add(this.groupBox6);
			this.Header_1.Controls.Add(this.groupBox3);
			this.Header_1.Controls.Add(this.groupBox1);
			this.Header_1.Location = new System.Drawing.Point(4, 22);
			this.Header_1.Name = "Header_1";
			this.Header_1.Size = new System.Drawing.Size(489, 427);
			this.Header_1.TabIndex = 0;
			this.Header_1.Text = "Acquisition";
			this.Header_1.UseVisualStyleBackColor = true;
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.label24);
			this.groupBox12.Controls.Add(this.label22);
			this.groupBox12.Controls.Add(this.txt_LongDeg);
			this.groupBox12.Controls.Add(this.txt_LatDeg);
			this.groupBox12.Controls.Add(this.txt_Elevation);
			this.groupBox12.Controls.Add(this.label17);
			this.groupBox12.Controls.Add(this.label15);
			this.groupBox12.Controls.Add(this.label16);
			this.groupBox12.Controls.Add(this.txt_Longitude);
			this.groupBox12.Controls.Add(this.txt_Latitude);
			this.groupBox12.Location = new System.Drawing.Point(217, 272);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(217, 118);
			this.groupBox12.TabIndex = 8;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "Location ";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(163, 91);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(31, 15);
			this.label24.TabIndex = 14;
			this.label24.Text = "m";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(217, 8);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(95, 15);
			this.label22.TabIndex = 12;
			this.label22.Text = "Decimal Degrees";
			// 
			// txt_LongDeg
			// 
			this.txt_LongDeg.Location = new System.Drawing.Point(220, 58);
			this.txt_LongDeg.Name = "txt_LongDeg";
			this.txt_LongDeg.Size = new System.Drawing.Size(79, 20);
			this.txt_LongDeg.TabIndex = 9;
			// 
			// txt_LatDeg
			// 
			this.txt_LatDeg.Location = new System.Drawing.Point(220, 26);
			this.txt_LatDeg.Name = "txt_LatDeg";
			this.txt_LatDeg.Size = new System.Drawing.Size(79, 20);
			this.txt_LatDeg.TabIndex = 6;
			// 
			// txt_Elevation
			// 
			this.txt_Elevation.Location = new System.Drawing.Point(84, 86);
			this.txt_Elevation.Name = "txt_Elevation";
			this.txt_Elevation.Size = new System.Drawing.Size(73, 20);
			this.txt_Elevation.TabIndex = 5;
			this.txt_Elevation.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_Elevation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Gain_KeyPress);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(24, 89);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(54, 16);
			this.label17.TabIndex = 4;
			this.label17.Text = "Elevation";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(24, 56);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(54, 20);
			this.label15.TabIndex = 3;
			this.label15.Text = "Longitude";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(24, 24);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(54, 24);
			this.label16.TabIndex = 2;
			this.label16.Text = "Latitude";
			// 
			// txt_Longitude
			// 
			this.txt_Longitude.Location = new System.Drawing.Point(84, 56);
			this.txt_Longitude.Name = "txt_Longitude";
			this.txt_Longitude.Size = new System.Drawing.Size(100, 20);
			this.txt_Longitude.TabIndex = 1;
			this.txt_Longitude.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_Longitude.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Gain_KeyPress);
			// 
			// txt_Latitude
			// 
			this.txt_Latitude.Location = new System.Drawing.Point(84, 24);
			this.txt_Latitude.Name = "txt_Latitude";
			this.txt_Latitude.Size = new System.Drawing.Size(100, 20);
			this.txt_Latitude.TabIndex = 0;
			this.txt_Latitude.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_Latitude.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Gain_KeyPress);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.timePickerAcquisitionStart);
			this.groupBox6.Controls.Add(this.datePickerAcquisitionStart);
			this.groupBox6.Location = new System.Drawing.Point(217, 39);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(192, 99);
			this.groupBox6.TabIndex = 7;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Acquisition Start Time ";
			// 
			// timePickerAcquisitionStart
			// 
			this.timePickerAcquisitionStart.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.timePickerAcquisitionStart.Location = new System.Drawing.Point(46, 59);
			this.timePickerAcquisitionStart.Name = "timePickerAcquisitionStart";
			this.timePickerAcquisitionStart.ShowUpDown = true;
			this.timePickerAcquisitionStart.Size = new System.Drawing.Size(95, 20);
			this.timePickerAcquisitionStart.TabIndex = 9;
			this.timePickerAcquisitionStart.ValueChanged += new System.EventHandler(this.parameterChanged);
			// 
			// datePickerAcquisitionStart
			// 
			this.datePickerAcquisitionStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datePickerAcquisitionStart.Location = new System.Drawing.Point(46, 24);
			this.datePickerAcquisitionStart.Name = "datePickerAcquisitionStart";
			this.datePickerAcquisitionStart.Size = new System.Drawing.Size(95, 20);
			this.datePickerAcquisitionStart.TabIndex = 8;
			this.datePickerAcquisitionStart.ValueChanged += new System.EventHandler(this.parameterChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.txt_RealTime);
			this.groupBox3.Controls.Add(this.txt_LiveTime);
			this.groupBox3.Location = new System.Drawing.Point(217, 158);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(192, 88);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Count Times ";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(24, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Real Time (s) ";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(24, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 24);
			this.label1.TabIndex = 2;
			this.label1.Text = "Live Time (s)";
			// 
			// txt_RealTime
			// 
			this.txt_RealTime.Location = new System.Drawing.Point(104, 56);
			this.txt_RealTime.Name = "txt_RealTime";
			this.txt_RealTime.Size = new System.Drawing.Size(72, 20);
			this.txt_RealTime.TabIndex = 1;
			this.txt_RealTime.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_RealTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Gain_KeyPress);
			// 
			// txt_LiveTime
			// 
			this.txt_LiveTime.Location = new System.Drawing.Point(104, 24);
			this.txt_LiveTime.Name = "txt_LiveTime";
			this.txt_LiveTime.Size = new System.Drawing.Size(72, 20);
			this.txt_LiveTime.TabIndex = 0;
			this.txt_LiveTime.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_LiveTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Gain_KeyPress);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.rbtn_64k);
			this.groupBox1.Controls.Add(this.rbtn_32k);
			this.groupBox1.Controls.Add(this.rbtn_16k);
			this.groupBox1.Controls.Add(this.rbtn_8k);
			this.groupBox1.Controls.Add(this.rbtn_4k);
			this.groupBox1.Controls.Add(this.rbtn_2k);
			this.groupBox1.Controls.Add(this.rbtn_1k);
			this.groupBox1.Controls.Add(this.rbtn_512);
			this.groupBox1.Controls.Add(this.rbtn_256);
			this.groupBox1.Location = new System.Drawing.Point(69, 80);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(80, 240);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Channels ";
			// 
			// rbtn_64k
			// 
			this.rbtn_64k.Enabled = false;
			this.rbtn_64k.Location = new System.Drawing.Point(16, 216);
			this.rbtn_64k.Name = "rbtn_64k";
			this.rbtn_64k.Size = new System.Drawing.Size(56, 16);
			this.rbtn_64k.TabIndex = 8;
			this.rbtn_64k.Text = "65536";
			this.rbtn_64k.CheckedChanged += new System.EventHandler(this.parameterChanged);
			// 
			// rbtn_32k
			// 
			this.rbtn_32k.Location = new System.Drawing.Point(16, 192);
			this.rbtn_32k.Name = "rbtn_32k";
			this.rbtn_32k.Size = new System.Drawing.Size(56, 16);
			this.rbtn_32k.TabIndex = 7;
			this.rbtn_32k.Text = "32768";
			this.rbtn_32k.CheckedChanged += new System.EventHandler(this.parameterChanged);
			// 
			// rbtn_16k
			// 
			this.rbtn_16k.Location = new System.Drawing.Point(16, 168);
			this.rbtn_16k.Name = "rbtn_16k";
			this.rbtn_16k.Size = new System.Drawing.Size(56, 16);
			this.rbtn_16k.TabIndex = 6;
			this.rbtn_16k.Text = "16384";
			this.rbtn_16k.CheckedChanged += new System.EventHandler(this.parameterChanged);
			// 
			// rbtn_8k
			// 
			this.rbtn_8k.Location = new System.Drawing.Point(16, 144);
			this.rbtn_8k.Name = "rbtn_8k";
			this.rbtn_8k.Size = new System.Drawing.Size(56, 16);
			this.rbtn_8k.TabIndex = 5;
			this.rbtn_8k.Text = "8192";
			this.rbtn_8k.CheckedChanged += new System.EventHandler(this.parameterChanged);
			// 
			// rbtn_4k
			// 
			this.rbtn_4k.Location = new System.Drawing.Point(16, 120);
			this.rbtn_4k.Name = "rbtn_4k";
			this.rbtn_4k.Size = new System.Drawing.Size(56, 16);
			this.rbtn_4k.TabIndex = 4;
			this.rbtn_4k.Text = "4096";
			this.rbtn_4k.CheckedChanged += new System.EventHandler(this.parameterChanged);
			// 
			// rbtn_2k
			// 
			this.rbtn_2k.Location = new System.Drawing.Point(16, 96);
			this.rbtn_2k.Name = "rbtn_2k";
			this.rbtn_2k.Size = new System.Drawing.Size(56, 16);
			this.rbtn_2k.TabIndex = 3;
			this.rbtn_2k.Text = "2048";
			this.rbtn_2k.CheckedChanged += new System.EventHandler(this.parameterChanged);
			// 
			// rbtn_1k
			// 
			this.rbtn_1k.Location = new System.Drawing.Point(16, 72);
			this.rbtn_1k.Name = "rbtn_1k";
			this.rbtn_1k.Size = new System.Drawing.Size(56, 16);
			this.rbtn_1k.TabIndex = 2;
			this.rbtn_1k.Text = "1024";
			this.rbtn_1k.CheckedChanged += new System.EventHandler(this.parameterChanged);
			// 
			// rbtn_512
			// 
			this.rbtn_512.Location = new System.Drawing.Point(16, 48);
			this.rbtn_512.Name = "rbtn_512";
			this.rbtn_512.Size = new System.Drawing.Size(56, 16);
			this.rbtn_512.TabIndex = 1;
			this.rbtn_512.Text = "512";
			this.rbtn_512.CheckedChanged += new System.EventHandler(this.parameterChanged);
			// 
			// rbtn_256
			// 
			this.rbtn_256.Location = new System.Drawing.Point(16, 24);
			this.rbtn_256.Name = "rbtn_256";
			this.rbtn_256.Size = new System.Drawing.Size(56, 16);
			this.rbtn_256.TabIndex = 0;
			this.rbtn_256.Text = "256";
			this.rbtn_256.CheckedChanged += new System.EventHandler(this.parameterChanged);
			// 
			// Header_3
			// 
			this.Header_3.Controls.Add(this.groupBox9);
			this.Header_3.Controls.Add(this.groupBox8);
			this.Header_3.Controls.Add(this.groupBox7);
			this.Header_3.Location = new System.Drawing.Point(4, 22);
			this.Header_3.Name = "Header_3";
			this.Header_3.Size = new System.Drawing.Size(489, 427);
			this.Header_3.TabIndex = 2;
			this.Header_3.Text = "Sample";
			this.Header_3.UseVisualStyleBackColor = true;
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.timePickerSampleOff);
			this.groupBox9.Controls.Add(this.datePickerSampleOff);
			this.groupBox9.Location = new System.Drawing.Point(275, 286);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(176, 120);
			this.groupBox9.TabIndex = 2;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Sample Acquisition End Time ";
			// 
			// timePickerSampleOff
			// 
			this.timePickerSampleOff.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.timePickerSampleOff.Location = new System.Drawing.Point(34, 72);
			this.timePickerSampleOff.Name = "timePickerSampleOff";
			this.timePickerSampleOff.ShowUpDown = true;
			this.timePickerSampleOff.Size = new System.Drawing.Size(95, 20);
			this.timePickerSampleOff.TabIndex = 13;
			this.timePickerSampleOff.ValueChanged += new System.EventHandler(this.parameterChanged);
			// 
			// datePickerSampleOff
			// 
			this.datePickerSampleOff.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datePickerSampleOff.Location = new System.Drawing.Point(34, 37);
			this.datePickerSampleOff.Name = "datePickerSampleOff";
			this.datePickerSampleOff.Size = new System.Drawing.Size(95, 20);
			this.datePickerSampleOff.TabIndex = 12;
			this.datePickerSampleOff.ValueChanged += new System.EventHandler(this.parameterChanged);
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.timePickerSampleOn);
			this.groupBox8.Controls.Add(this.datePickerSampleOn);
			this.groupBox8.Location = new System.Drawing.Point(46, 286);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(176, 120);
			this.groupBox8.TabIndex = 1;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Sample Acquisition Start Time ";
			// 
			// timePickerSampleOn
			// 
			this.timePickerSampleOn.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.timePickerSampleOn.Location = new System.Drawing.Point(35, 72);
			this.timePickerSampleOn.Name = "timePickerSampleOn";
			this.timePickerSampleOn.ShowUpDown = true;
			this.timePickerSampleOn.Size = new System.Drawing.Size(97, 20);
			this.timePickerSampleOn.TabIndex = 11;
			this.timePickerSampleOn.ValueChanged += new System.EventHandler(this.parameterChanged);
			// 
			// datePickerSampleOn
			// 
			this.datePickerSampleOn.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datePickerSampleOn.Location = new System.Drawing.Point(35, 37);
			this.datePickerSampleOn.Name = "datePickerSampleOn";
			this.datePickerSampleOn.Size = new System.Drawing.Size(97, 20);
			this.datePickerSampleOn.TabIndex = 10;
			this.datePickerSampleOn.ValueChanged += new System.EventHandler(this.parameterChanged);
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.txt_SampleDescription);
			this.groupBox7.Controls.Add(this.label14);
			this.groupBox7.Controls.Add(this.txt_SampleType);
			this.groupBox7.Controls.Add(this.label13);
			this.groupBox7.Controls.Add(this.txt_SampleGeometry);
			this.groupBox7.Controls.Add(this.label49);
			this.groupBox7.Controls.Add(this.txt_SampleIdent);
			this.groupBox7.Controls.Add(this.label48);
			this.groupBox7.Controls.Add(this.label19);
			this.groupBox7.Controls.Add(this.label20);
			this.groupBox7.Controls.Add(this.txt_SampleTitle);
			this.groupBox7.Controls.Add(this.label9);
			this.groupBox7.Controls.Add(this.txt_SampleUnits);
			this.groupBox7.Controls.Add(this.txt_SampleAmount);
			this.groupBox7.Location = new System.Drawing.Point(46, 22);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(405, 243);
			this.groupBox7.TabIndex = 0;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Sample";
			// 
			// txt_SampleDescription
			// 
			this.txt_SampleDescription.Location = new System.Drawing.Point(86, 58);
			this.txt_SampleDescription.MaxLength = 64;
			this.txt_SampleDescription.Name = "txt_SampleDescription";
			this.txt_SampleDescription.Size = new System.Drawing.Size(304, 20);
			this.txt_SampleDescription.TabIndex = 18;
			this.txt_SampleDescription.TextChanged += new System.EventHandler(this.parameterChanged);
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(20, 61);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(60, 13);
			this.label14.TabIndex = 19;
			this.label14.Text = "Description";
			// 
			// txt_SampleType
			// 
			this.txt_SampleType.Location = new System.Drawing.Point(86, 124);
			this.txt_SampleType.MaxLength = 16;
			this.txt_SampleType.Name = "txt_SampleType";
			this.txt_SampleType.Size = new System.Drawing.Size(304, 20);
			this.txt_SampleType.TabIndex = 16;
			this.txt_SampleType.TextChanged += new System.EventHandler(this.parameterChanged);
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(49, 127);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(31, 13);
			this.label13.TabIndex = 17;
			this.label13.Text = "Type";
			// 
			// txt_SampleGeometry
			// 
			this.txt_SampleGeometry.Location = new System.Drawing.Point(86, 165);
			this.txt_SampleGeometry.MaxLength = 16;
			this.txt_SampleGeometry.Name = "txt_SampleGeometry";
			this.txt_SampleGeometry.Size = new System.Drawing.Size(304, 20);
			this.txt_SampleGeometry.TabIndex = 14;
			this.txt_SampleGeometry.TextChanged += new System.EventHandler(this.parameterChanged);
			// 
			// label49
			// 
			this.label49.AutoSize = true;
			this.label49.Location = new System.Drawing.Point(28, 168);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(52, 13);
			this.label49.TabIndex = 15;
			this.label49.Text = "Geometry";
			// 
			// txt_SampleIdent
			// 
			this.txt_SampleIdent.Location = new System.Drawing.Point(86, 88);
			this.txt_SampleIdent.MaxLength = 16;
			this.txt_SampleIdent.Name = "txt_SampleIdent";
			this.txt_SampleIdent.Size = new System.Drawing.Size(304, 20);
			this.txt_SampleIdent.TabIndex = 12;
			this.txt_SampleIdent.TextChanged += new System.EventHandler(this.parameterChanged);
			// 
			// label48
			// 
			this.label48.AutoSize = true;
			this.label48.Location = new System.Drawing.Point(14, 91);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(67, 13);
			this.label48.TabIndex = 13;
			this.label48.Text = "Identification";
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(155, 204);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(31, 13);
			this.label19.TabIndex = 11;
			this.label19.Text = "Units";
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(32, 204);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(48, 16);
			this.label20.TabIndex = 10;
			this.label20.Text = "Amount";
			// 
			// txt_SampleTitle
			// 
			this.txt_SampleTitle.Location = new System.Drawing.Point(86, 29);
			this.txt_SampleTitle.MaxLength = 64;
			this.txt_SampleTitle.Name = "txt_SampleTitle";
			this.txt_SampleTitle.Size = new System.Drawing.Size(304, 20);
			this.txt_SampleTitle.TabIndex = 0;
			this.txt_SampleTitle.TextChanged += new System.EventHandler(this.parameterChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(53, 32);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(27, 13);
			this.label9.TabIndex = 2;
			this.label9.Text = "Title";
			// 
			// txt_SampleUnits
			// 
			this.txt_SampleUnits.Location = new System.Drawing.Point(192, 201);
			this.txt_SampleUnits.MaxLength = 16;
			this.txt_SampleUnits.Name = "txt_SampleUnits";
			this.txt_SampleUnits.Size = new System.Drawing.Size(198, 20);
			this.txt_SampleUnits.TabIndex = 9;
			this.txt_SampleUnits.TextChanged += new System.EventHandler(this.parameterChanged);
			// 
			// txt_SampleAmount
			// 
			this.txt_SampleAmount.Location = new System.Drawing.Point(86, 201);
			this.txt_SampleAmount.Name = "txt_SampleAmount";
			this.txt_SampleAmount.Size = new System.Drawing.Size(48, 20);
			this.txt_SampleAmount.TabIndex = 8;
			this.txt_SampleAmount.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_SampleAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Gain_KeyPress);
			// 
			// Header_2
			// 
			this.Header_2.Controls.Add(this.groupBox5);
			this.Header_2.Controls.Add(this.groupBox2);
			this.Header_2.Location = new System.Drawing.Point(4, 22);
			this.Header_2.Name = "Header_2";
			this.Header_2.Size = new System.Drawing.Size(489, 427);
			this.Header_2.TabIndex = 1;
			this.Header_2.Text = "Detector - Energy Calibration";
			this.Header_2.UseVisualStyleBackColor = true;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label10);
			this.groupBox5.Controls.Add(this.txt_DetectorDescription);
			this.groupBox5.Location = new System.Drawing.Point(23, 17);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(439, 58);
			this.groupBox5.TabIndex = 6;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Detector ";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(6, 25);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(66, 16);
			this.label10.TabIndex = 3;
			this.label10.Text = "Description";
			// 
			// txt_DetectorDescription
			// 
			this.txt_DetectorDescription.Location = new System.Drawing.Point(74, 22);
			this.txt_DetectorDescription.MaxLength = 16;
			this.txt_DetectorDescription.Name = "txt_DetectorDescription";
			this.txt_DetectorDescription.Size = new System.Drawing.Size(349, 20);
			this.txt_DetectorDescription.TabIndex = 1;
			this.txt_DetectorDescription.TextChanged += new System.EventHandler(this.parameterChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonUpdateChannelEnergyPlot);
			this.groupBox2.Controls.Add(this.plotSurface2D3);
			this.groupBox2.Controls.Add(this.timePickerEnergyCalibration);
			this.groupBox2.Controls.Add(this.datePickerEnergyCalibration);
			this.groupBox2.Controls.Add(this.txt_EnergyCalibrationDescription);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label53);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.txt_Egain);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.txt_Equad);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.txt_Ezero);
			this.groupBox2.Location = new System.Drawing.Point(23, 92);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(439, 320);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Energy Calibration ";
			// 
			// buttonUpdateChannelEnergyPlot
			// 
			this.buttonUpdateChannelEnergyPlot.Enabled = false;
			this.buttonUpdateChannelEnergyPlot.Location = new System.Drawing.Point(332, 266);
			this.buttonUpdateChannelEnergyPlot.Name = "buttonUpdateChannelEnergyPlot";
			this.buttonUpdateChannelEnergyPlot.Size = new System.Drawing.Size(75, 23);
			this.buttonUpdateChannelEnergyPlot.TabIndex = 19;
			this.buttonUpdateChannelEnergyPlot.Text = "Update Plot";
			this.buttonUpdateChannelEnergyPlot.UseVisualStyleBackColor = true;
			this.buttonUpdateChannelEnergyPlot.Click += new System.EventHandler(this.buttonUpdateChannelEnergyPlot_Click);
			// 
			// plotSurface2D3
			// 
			this.plotSurface2D3.AutoScaleAutoGeneratedAxes = false;
			this.plotSurface2D3.AutoScaleTitle = false;
			this.plotSurface2D3.BackColor = System.Drawing.SystemColors.ControlLight;
			this.plotSurface2D3.DateTimeToolTip = false;
			this.plotSurface2D3.Legend = null;
			this.plotSurface2D3.LegendZOrder = -1;
			this.plotSurface2D3.Location = new System.Drawing.Point(19, 72);
			this.plotSurface2D3.Name = "plotSurface2D3";
			this.plotSurface2D3.RightMenu = null;
			this.plotSurface2D3.ShowCoordinates = true;
			this.plotSurface2D3.Size = new System.Drawing.Size(404, 189);
			this.plotSurface2D3.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			this.plotSurface2D3.TabIndex = 13;
			this.plotSurface2D3.Text = "plotSurface2D3";
			this.plotSurface2D3.Title = "";
			this.plotSurface2D3.TitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.plotSurface2D3.XAxis1 = null;
			this.plotSurface2D3.XAxis2 = null;
			this.plotSurface2D3.YAxis1 = null;
			this.plotSurface2D3.YAxis2 = null;
			// 
			// timePickerEnergyCalibration
			// 
			this.timePickerEnergyCalibration.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.timePickerEnergyCalibration.Location = new System.Drawing.Point(182, 267);
			this.timePickerEnergyCalibration.Name = "timePickerEnergyCalibration";
			this.timePickerEnergyCalibration.ShowUpDown = true;
			this.timePickerEnergyCalibration.Size = new System.Drawing.Size(93, 20);
			this.timePickerEnergyCalibration.TabIndex = 12;
			this.timePickerEnergyCalibration.ValueChanged += new System.EventHandler(this.parameterChanged);
			// 
			// datePickerEnergyCalibration
			// 
			this.datePickerEnergyCalibration.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datePickerEnergyCalibration.Location = new System.Drawing.Point(82, 267);
			this.datePickerEnergyCalibration.Name = "datePickerEnergyCalibration";
			this.datePickerEnergyCalibration.Size = new System.Drawing.Size(94, 20);
			this.datePickerEnergyCalibration.TabIndex = 11;
			this.datePickerEnergyCalibration.ValueChanged += new System.EventHandler(this.parameterChanged);
			// 
			// txt_EnergyCalibrationDescription
			// 
			this.txt_EnergyCalibrationDescription.Location = new System.Drawing.Point(82, 293);
			this.txt_EnergyCalibrationDescription.Name = "txt_EnergyCalibrationDescription";
			this.txt_EnergyCalibrationDescription.Size = new System.Drawing.Size(304, 20);
			this.txt_EnergyCalibrationDescription.TabIndex = 6;
			this.txt_EnergyCalibrationDescription.TextChanged += new System.EventHandler(this.parameterChanged);
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(16, 296);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(60, 13);
			this.label11.TabIndex = 4;
			this.label11.Text = "Description";
			// 
			// label53
			// 
			this.label53.AutoSize = true;
			this.label53.Location = new System.Drawing.Point(16, 271);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(30, 13);
			this.label53.TabIndex = 9;
			this.label53.Text = "Date";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(319, 19);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 24);
			this.label5.TabIndex = 8;
			this.label5.Text = "Quad (keV / ch^2)";
			// 
			// txt_Egain
			// 
			this.txt_Egain.Location = new System.Drawing.Point(173, 43);
			this.txt_Egain.Name = "txt_Egain";
			this.txt_Egain.Size = new System.Drawing.Size(101, 20);
			this.txt_Egain.TabIndex = 7;
			this.txt_Egain.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_Egain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Gain_KeyPress);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(170, 19);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(104, 24);
			this.label4.TabIndex = 6;
			this.label4.Text = "Gain (keV / ch)";
			// 
			// txt_Equad
			// 
			this.txt_Equad.Location = new System.Drawing.Point(322, 43);
			this.txt_Equad.Name = "txt_Equad";
			this.txt_Equad.Size = new System.Drawing.Size(101, 20);
			this.txt_Equad.TabIndex = 5;
			this.txt_Equad.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_Equad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 19);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 24);
			this.label3.TabIndex = 4;
			this.label3.Text = "Zero (keV)";
			// 
			// txt_Ezero
			// 
			this.txt_Ezero.Location = new System.Drawing.Point(19, 43);
			this.txt_Ezero.Name = "txt_Ezero";
			this.txt_Ezero.Size = new System.Drawing.Size(101, 20);
			this.txt_Ezero.TabIndex = 3;
			this.txt_Ezero.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_Ezero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Ezero_KeyPress);
			// 
			// Header_4
			// 
			this.Header_4.Controls.Add(this.groupBox4);
			this.Header_4.Location = new System.Drawing.Point(4, 22);
			this.Header_4.Name = "Header_4";
			this.Header_4.Size = new System.Drawing.Size(489, 427);
			this.Header_4.TabIndex = 3;
			this.Header_4.Text = "Detector - Peak Shapes";
			this.Header_4.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.buttonUpdateShapePlot);
			this.groupBox4.Controls.Add(this.label21);
			this.groupBox4.Controls.Add(this.txt_ShapePower);
			this.groupBox4.Controls.Add(this.label18);
			this.groupBox4.Controls.Add(this.txt_ShapeCubic);
			this.groupBox4.Controls.Add(this.plotSurface2D2);
			this.groupBox4.Controls.Add(this.timePickerShapeCalibration);
			this.groupBox4.Controls.Add(this.label54);
			this.groupBox4.Controls.Add(this.datePickerShapeCalibration);
			this.groupBox4.Controls.Add(this.txt_ShapeEquation);
			this.groupBox4.Controls.Add(this.cbx_FwCalibType);
			this.groupBox4.Controls.Add(this.label52);
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Controls.Add(this.txt_ShapeSlope);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.txt_ShapeQuad);
			this.groupBox4.Controls.Add(this.label8);
			this.groupBox4.Controls.Add(this.txt_ShapeZero);
			this.groupBox4.Location = new System.Drawing.Point(22, 20);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(451, 377);
			this.groupBox4.TabIndex = 5;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Shape Calibration ";
			// 
			// buttonUpdateShapePlot
			// 
			this.buttonUpdateShapePlot.Enabled = false;
			this.buttonUpdateShapePlot.Location = new System.Drawing.Point(361, 301);
			this.buttonUpdateShapePlot.Name = "buttonUpdateShapePlot";
			this.buttonUpdateShapePlot.Size = new System.Drawing.Size(75, 23);
			this.buttonUpdateShapePlot.TabIndex = 18;
			this.buttonUpdateShapePlot.Text = "Update Plot";
			this.buttonUpdateShapePlot.UseVisualStyleBackColor = true;
			this.buttonUpdateShapePlot.Click += new System.EventHandler(this.buttonUpdateShapePlot_Click);
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(15, 193);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(40, 24);
			this.label21.TabIndex = 16;
			this.label21.Text = "Power";
			// 
			// txt_ShapePower
			// 
			this.txt_ShapePower.Location = new System.Drawing.Point(61, 190);
			this.txt_ShapePower.Name = "txt_ShapePower";
			this.txt_ShapePower.Size = new System.Drawing.Size(96, 20);
			this.txt_ShapePower.TabIndex = 15;
			this.txt_ShapePower.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_ShapePower.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Ezero_KeyPress);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(13, 153);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(40, 24);
			this.label18.TabIndex = 14;
			this.label18.Text = "Cubic";
			// 
			// txt_ShapeCubic
			// 
			this.txt_ShapeCubic.Location = new System.Drawing.Point(61, 150);
			this.txt_ShapeCubic.Name = "txt_ShapeCubic";
			this.txt_ShapeCubic.Size = new System.Drawing.Size(96, 20);
			this.txt_ShapeCubic.TabIndex = 13;
			this.txt_ShapeCubic.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_ShapeCubic.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// plotSurface2D2
			// 
			this.plotSurface2D2.AutoScaleAutoGeneratedAxes = false;
			this.plotSurface2D2.AutoScaleTitle = false;
			this.plotSurface2D2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.plotSurface2D2.DateTimeToolTip = false;
			this.plotSurface2D2.Legend = null;
			this.plotSurface2D2.LegendZOrder = -1;
			this.plotSurface2D2.Location = new System.Drawing.Point(173, 19);
			this.plotSurface2D2.Name = "plotSurface2D2";
			this.plotSurface2D2.RightMenu = null;
			this.plotSurface2D2.ShowCoordinates = true;
			this.plotSurface2D2.Size = new System.Drawing.Size(272, 268);
			this.plotSurface2D2.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			this.plotSurface2D2.TabIndex = 12;
			this.plotSurface2D2.Text = "plotSurface2D2";
			this.plotSurface2D2.Title = "";
			this.plotSurface2D2.TitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.plotSurface2D2.XAxis1 = null;
			this.plotSurface2D2.XAxis2 = null;
			this.plotSurface2D2.YAxis1 = null;
			this.plotSurface2D2.YAxis2 = null;
			// 
			// timePickerShapeCalibration
			// 
			this.timePickerShapeCalibration.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.timePickerShapeCalibration.Location = new System.Drawing.Point(212, 338);
			this.timePickerShapeCalibration.Name = "timePickerShapeCalibration";
			this.timePickerShapeCalibration.ShowUpDown = true;
			this.timePickerShapeCalibration.Size = new System.Drawing.Size(90, 20);
			this.timePickerShapeCalibration.TabIndex = 11;
			this.timePickerShapeCalibration.ValueChanged += new System.EventHandler(this.parameterChanged);
			// 
			// label54
			// 
			this.label54.AutoSize = true;
			this.label54.Location = new System.Drawing.Point(16, 306);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(49, 13);
			this.label54.TabIndex = 11;
			this.label54.Text = "Equation";
			// 
			// datePickerShapeCalibration
			// 
			this.datePickerShapeCalibration.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datePickerShapeCalibration.Location = new System.Drawing.Point(103, 338);
			this.datePickerShapeCalibration.Name = "datePickerShapeCalibration";
			this.datePickerShapeCalibration.Size = new System.Drawing.Size(97, 20);
			this.datePickerShapeCalibration.TabIndex = 10;
			this.datePickerShapeCalibration.ValueChanged += new System.EventHandler(this.parameterChanged);
			// 
			// txt_ShapeEquation
			// 
			this.txt_ShapeEquation.Location = new System.Drawing.Point(71, 303);
			this.txt_ShapeEquation.Name = "txt_ShapeEquation";
			this.txt_ShapeEquation.Size = new System.Drawing.Size(258, 20);
			this.txt_ShapeEquation.TabIndex = 10;
			this.txt_ShapeEquation.TextChanged += new System.EventHandler(this.parameterChanged);
			// 
			// cbx_FwCalibType
			// 
			this.cbx_FwCalibType.Items.AddRange(new object[] {
            "Channels",
            "Sqrt(Energy)"});
			this.cbx_FwCalibType.Location = new System.Drawing.Point(37, 230);
			this.cbx_FwCalibType.Name = "cbx_FwCalibType";
			this.cbx_FwCalibType.Size = new System.Drawing.Size(120, 21);
			this.cbx_FwCalibType.TabIndex = 9;
			this.cbx_FwCalibType.SelectedIndexChanged += new System.EventHandler(this.parameterChanged);
			this.cbx_FwCalibType.TextChanged += new System.EventHandler(this.parameterChanged);
			// 
			// label52
			// 
			this.label52.AutoSize = true;
			this.label52.Location = new System.Drawing.Point(15, 342);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(82, 13);
			this.label52.TabIndex = 7;
			this.label52.Text = "Calibration Date";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(15, 113);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 24);
			this.label6.TabIndex = 8;
			this.label6.Text = "Quad";
			// 
			// txt_ShapeSlope
			// 
			this.txt_ShapeSlope.Location = new System.Drawing.Point(61, 70);
			this.txt_ShapeSlope.Name = "txt_ShapeSlope";
			this.txt_ShapeSlope.Size = new System.Drawing.Size(96, 20);
			this.txt_ShapeSlope.TabIndex = 7;
			this.txt_ShapeSlope.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_ShapeSlope.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Gain_KeyPress);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(13, 73);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(40, 24);
			this.label7.TabIndex = 6;
			this.label7.Text = "Slope";
			// 
			// txt_ShapeQuad
			// 
			this.txt_ShapeQuad.Location = new System.Drawing.Point(61, 110);
			this.txt_ShapeQuad.Name = "txt_ShapeQuad";
			this.txt_ShapeQuad.Size = new System.Drawing.Size(96, 20);
			this.txt_ShapeQuad.TabIndex = 5;
			this.txt_ShapeQuad.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_ShapeQuad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(13, 33);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 24);
			this.label8.TabIndex = 4;
			this.label8.Text = "Zero";
			// 
			// txt_ShapeZero
			// 
			this.txt_ShapeZero.Location = new System.Drawing.Point(61, 30);
			this.txt_ShapeZero.Name = "txt_ShapeZero";
			this.txt_ShapeZero.Size = new System.Drawing.Size(96, 20);
			this.txt_ShapeZero.TabIndex = 3;
			this.txt_ShapeZero.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_ShapeZero.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Ezero_KeyPress);
			// 
			// Header_5
			// 
			this.Header_5.Controls.Add(this.timePickerEffCalibration);
			this.Header_5.Controls.Add(this.datePickerEffCalibration);
			this.Header_5.Controls.Add(this.txt_GeometryDescription);
			this.Header_5.Controls.Add(this.label50);
			this.Header_5.Controls.Add(this.groupBox10);
			this.Header_5.Controls.Add(this.groupBox11);
			this.Header_5.Controls.Add(this.label51);
			this.Header_5.Controls.Add(this.txt_EfficiencyCalibrationDescription);
			this.Header_5.Controls.Add(this.label12);
			this.Header_5.Location = new System.Drawing.Point(4, 22);
			this.Header_5.Name = "Header_5";
			this.Header_5.Size = new System.Drawing.Size(489, 427);
			this.Header_5.TabIndex = 4;
			this.Header_5.Text = "Detector - Efficiency";
			this.Header_5.UseVisualStyleBackColor = true;
			// 
			// timePickerEffCalibration
			// 
			this.timePickerEffCalibration.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.timePickerEffCalibration.Location = new System.Drawing.Point(251, 366);
			this.timePickerEffCalibration.Name = "timePickerEffCalibration";
			this.timePickerEffCalibration.ShowUpDown = true;
			this.timePickerEffCalibration.Size = new System.Drawing.Size(94, 20);
			this.timePickerEffCalibration.TabIndex = 13;
			this.timePickerEffCalibration.ValueChanged += new System.EventHandler(this.parameterChanged);
			// 
			// datePickerEffCalibration
			// 
			this.datePickerEffCalibration.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.datePickerEffCalibration.Location = new System.Drawing.Point(145, 366);
			this.datePickerEffCalibration.Name = "datePickerEffCalibration";
			this.datePickerEffCalibration.Size = new System.Drawing.Size(100, 20);
			this.datePickerEffCalibration.TabIndex = 12;
			this.datePickerEffCalibration.ValueChanged += new System.EventHandler(this.parameterChanged);
			// 
			// txt_GeometryDescription
			// 
			this.txt_GeometryDescription.Location = new System.Drawing.Point(87, 19);
			this.txt_GeometryDescription.MaxLength = 16;
			this.txt_GeometryDescription.Name = "txt_GeometryDescription";
			this.txt_GeometryDescription.Size = new System.Drawing.Size(388, 20);
			this.txt_GeometryDescription.TabIndex = 9;
			this.txt_GeometryDescription.TextChanged += new System.EventHandler(this.parameterChanged);
			// 
			// label50
			// 
			this.label50.AutoSize = true;
			this.label50.Location = new System.Drawing.Point(15, 22);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(66, 13);
			this.label50.TabIndex = 8;
			this.label50.Text = "Geometry ID";
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.plotSurface2D1);
			this.groupBox10.Controls.Add(this.btn_Delete);
			this.groupBox10.Controls.Add(this.btn_Add);
			this.groupBox10.Controls.Add(this.listBoxEnergyEfficiencyPairs);
			this.groupBox10.Controls.Add(this.txt_NewPair);
			this.groupBox10.Location = new System.Drawing.Point(16, 56);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(266, 296);
			this.groupBox10.TabIndex = 0;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Energy-Efficiency Pairs ";
			// 
			// plotSurface2D1
			// 
			this.plotSurface2D1.AutoScaleAutoGeneratedAxes = false;
			this.plotSurface2D1.AutoScaleTitle = false;
			this.plotSurface2D1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.plotSurface2D1.DateTimeToolTip = false;
			this.plotSurface2D1.Legend = null;
			this.plotSurface2D1.LegendZOrder = -1;
			this.plotSurface2D1.Location = new System.Drawing.Point(5, 179);
			this.plotSurface2D1.Name = "plotSurface2D1";
			this.plotSurface2D1.RightMenu = null;
			this.plotSurface2D1.ShowCoordinates = true;
			this.plotSurface2D1.Size = new System.Drawing.Size(256, 112);
			this.plotSurface2D1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
			this.plotSurface2D1.TabIndex = 4;
			this.plotSurface2D1.Text = "plotSurface2D1";
			this.plotSurface2D1.Title = "";
			this.plotSurface2D1.TitleFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
			this.plotSurface2D1.XAxis1 = null;
			this.plotSurface2D1.XAxis2 = null;
			this.plotSurface2D1.YAxis1 = null;
			this.plotSurface2D1.YAxis2 = null;
			// 
			// btn_Delete
			// 
			this.btn_Delete.Location = new System.Drawing.Point(31, 84);
			this.btn_Delete.Name = "btn_Delete";
			this.btn_Delete.Size = new System.Drawing.Size(48, 24);
			this.btn_Delete.TabIndex = 3;
			this.btn_Delete.Text = "Delete";
			this.btn_Delete.Click += new System.EventHandler(this.btn_Delete_Click);
			// 
			// btn_Add
			// 
			this.btn_Add.Location = new System.Drawing.Point(31, 36);
			this.btn_Add.Name = "btn_Add";
			this.btn_Add.Size = new System.Drawing.Size(48, 24);
			this.btn_Add.TabIndex = 2;
			this.btn_Add.Text = "Add";
			this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
			// 
			// listBoxEnergyEfficiencyPairs
			// 
			this.listBoxEnergyEfficiencyPairs.Items.AddRange(new object[] {
            ""});
			this.listBoxEnergyEfficiencyPairs.Location = new System.Drawing.Point(87, 76);
			this.listBoxEnergyEfficiencyPairs.Name = "listBoxEnergyEfficiencyPairs";
			this.listBoxEnergyEfficiencyPairs.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.listBoxEnergyEfficiencyPairs.Size = new System.Drawing.Size(129, 95);
			this.listBoxEnergyEfficiencyPairs.TabIndex = 1;
			// 
			// txt_NewPair
			// 
			this.txt_NewPair.Location = new System.Drawing.Point(87, 36);
			this.txt_NewPair.Name = "txt_NewPair";
			this.txt_NewPair.Size = new System.Drawing.Size(129, 20);
			this.txt_NewPair.TabIndex = 0;
			this.txt_NewPair.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_NewPair_KeyPress);
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.label46);
			this.groupBox11.Controls.Add(this.label47);
			this.groupBox11.Controls.Add(this.txt_HighOrder);
			this.groupBox11.Controls.Add(this.txt_LowOrder);
			this.groupBox11.Controls.Add(this.txt_CrossOver);
			this.groupBox11.Controls.Add(this.label45);
			this.groupBox11.Controls.Add(this.label44);
			this.groupBox11.Controls.Add(this.label43);
			this.groupBox11.Controls.Add(this.label42);
			this.groupBox11.Controls.Add(this.txt_High9);
			this.groupBox11.Controls.Add(this.label41);
			this.groupBox11.Controls.Add(this.txt_High8);
			this.groupBox11.Controls.Add(this.label40);
			this.groupBox11.Controls.Add(this.txt_High7);
			this.groupBox11.Controls.Add(this.label39);
			this.groupBox11.Controls.Add(this.txt_High6);
			this.groupBox11.Controls.Add(this.label38);
			this.groupBox11.Controls.Add(this.txt_High5);
			this.groupBox11.Controls.Add(this.txt_Low5);
			this.groupBox11.Controls.Add(this.label37);
			this.groupBox11.Controls.Add(this.txt_High4);
			this.groupBox11.Controls.Add(this.txt_Low4);
			this.groupBox11.Controls.Add(this.label36);
			this.groupBox11.Controls.Add(this.txt_High3);
			this.groupBox11.Controls.Add(this.txt_Low3);
			this.groupBox11.Controls.Add(this.label35);
			this.groupBox11.Controls.Add(this.txt_High2);
			this.groupBox11.Controls.Add(this.txt_Low2);
			this.groupBox11.Controls.Add(this.label34);
			this.groupBox11.Controls.Add(this.txt_High1);
			this.groupBox11.Controls.Add(this.txt_Low1);
			this.groupBox11.Controls.Add(this.label33);
			this.groupBox11.Controls.Add(this.txt_High0);
			this.groupBox11.Controls.Add(this.txt_Low0);
			this.groupBox11.Location = new System.Drawing.Point(299, 56);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(176, 296);
			this.groupBox11.TabIndex = 1;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Efficiency Coefficients ";
			// 
			// label46
			// 
			this.label46.Location = new System.Drawing.Point(120, 24);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(32, 16);
			this.label46.TabIndex = 34;
			this.label46.Text = "High";
			// 
			// label47
			// 
			this.label47.Location = new System.Drawing.Point(48, 24);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(32, 16);
			this.label47.TabIndex = 33;
			this.label47.Text = "Low";
			// 
			// txt_HighOrder
			// 
			this.txt_HighOrder.Location = new System.Drawing.Point(40, 256);
			this.txt_HighOrder.Name = "txt_HighOrder";
			this.txt_HighOrder.Size = new System.Drawing.Size(24, 20);
			this.txt_HighOrder.TabIndex = 32;
			this.txt_HighOrder.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_HighOrder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_LowOrder_KeyPress);
			// 
			// txt_LowOrder
			// 
			this.txt_LowOrder.Location = new System.Drawing.Point(8, 256);
			this.txt_LowOrder.Name = "txt_LowOrder";
			this.txt_LowOrder.Size = new System.Drawing.Size(24, 20);
			this.txt_LowOrder.TabIndex = 31;
			this.txt_LowOrder.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_LowOrder.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_LowOrder_KeyPress);
			// 
			// txt_CrossOver
			// 
			this.txt_CrossOver.Location = new System.Drawing.Point(8, 208);
			this.txt_CrossOver.Name = "txt_CrossOver";
			this.txt_CrossOver.Size = new System.Drawing.Size(56, 20);
			this.txt_CrossOver.TabIndex = 30;
			this.txt_CrossOver.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_CrossOver.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Gain_KeyPress);
			// 
			// label45
			// 
			this.label45.Location = new System.Drawing.Point(8, 192);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(64, 16);
			this.label45.TabIndex = 29;
			this.label45.Text = "CrossOver";
			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(40, 240);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(32, 16);
			this.label44.TabIndex = 28;
			this.label44.Text = "High";
			// 
			// label43
			// 
			this.label43.Location = new System.Drawing.Point(8, 240);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(32, 16);
			this.label43.TabIndex = 27;
			this.label43.Text = "Low";
			// 
			// label42
			// 
			this.label42.Location = new System.Drawing.Point(80, 256);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(16, 16);
			this.label42.TabIndex = 26;
			this.label42.Text = "9";
			// 
			// txt_High9
			// 
			this.txt_High9.Location = new System.Drawing.Point(104, 256);
			this.txt_High9.Name = "txt_High9";
			this.txt_High9.Size = new System.Drawing.Size(64, 20);
			this.txt_High9.TabIndex = 25;
			this.txt_High9.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_High9.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// label41
			// 
			this.label41.Location = new System.Drawing.Point(80, 232);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(16, 16);
			this.label41.TabIndex = 24;
			this.label41.Text = "8";
			// 
			// txt_High8
			// 
			this.txt_High8.Location = new System.Drawing.Point(104, 232);
			this.txt_High8.Name = "txt_High8";
			this.txt_High8.Size = new System.Drawing.Size(64, 20);
			this.txt_High8.TabIndex = 23;
			this.txt_High8.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_High8.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// label40
			// 
			this.label40.Location = new System.Drawing.Point(80, 208);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(16, 16);
			this.label40.TabIndex = 22;
			this.label40.Text = "7";
			// 
			// txt_High7
			// 
			this.txt_High7.Location = new System.Drawing.Point(104, 208);
			this.txt_High7.Name = "txt_High7";
			this.txt_High7.Size = new System.Drawing.Size(64, 20);
			this.txt_High7.TabIndex = 21;
			this.txt_High7.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_High7.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// label39
			// 
			this.label39.Location = new System.Drawing.Point(80, 184);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(16, 16);
			this.label39.TabIndex = 20;
			this.label39.Text = "6";
			// 
			// txt_High6
			// 
			this.txt_High6.Location = new System.Drawing.Point(104, 184);
			this.txt_High6.Name = "txt_High6";
			this.txt_High6.Size = new System.Drawing.Size(64, 20);
			this.txt_High6.TabIndex = 18;
			this.txt_High6.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_High6.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// label38
			// 
			this.label38.Location = new System.Drawing.Point(8, 160);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(16, 16);
			this.label38.TabIndex = 17;
			this.label38.Text = "5";
			// 
			// txt_High5
			// 
			this.txt_High5.Location = new System.Drawing.Point(104, 160);
			this.txt_High5.Name = "txt_High5";
			this.txt_High5.Size = new System.Drawing.Size(64, 20);
			this.txt_High5.TabIndex = 16;
			this.txt_High5.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_High5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// txt_Low5
			// 
			this.txt_Low5.Location = new System.Drawing.Point(32, 160);
			this.txt_Low5.Name = "txt_Low5";
			this.txt_Low5.Size = new System.Drawing.Size(64, 20);
			this.txt_Low5.TabIndex = 15;
			this.txt_Low5.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_Low5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(8, 136);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(16, 16);
			this.label37.TabIndex = 14;
			this.label37.Text = "4";
			// 
			// txt_High4
			// 
			this.txt_High4.Location = new System.Drawing.Point(104, 136);
			this.txt_High4.Name = "txt_High4";
			this.txt_High4.Size = new System.Drawing.Size(64, 20);
			this.txt_High4.TabIndex = 13;
			this.txt_High4.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_High4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// txt_Low4
			// 
			this.txt_Low4.Location = new System.Drawing.Point(32, 136);
			this.txt_Low4.Name = "txt_Low4";
			this.txt_Low4.Size = new System.Drawing.Size(64, 20);
			this.txt_Low4.TabIndex = 12;
			this.txt_Low4.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_Low4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(8, 112);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(16, 16);
			this.label36.TabIndex = 11;
			this.label36.Text = "3";
			// 
			// txt_High3
			// 
			this.txt_High3.Location = new System.Drawing.Point(104, 112);
			this.txt_High3.Name = "txt_High3";
			this.txt_High3.Size = new System.Drawing.Size(64, 20);
			this.txt_High3.TabIndex = 10;
			this.txt_High3.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_High3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// txt_Low3
			// 
			this.txt_Low3.Location = new System.Drawing.Point(32, 112);
			this.txt_Low3.Name = "txt_Low3";
			this.txt_Low3.Size = new System.Drawing.Size(64, 20);
			this.txt_Low3.TabIndex = 9;
			this.txt_Low3.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_Low3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(8, 88);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(16, 16);
			this.label35.TabIndex = 8;
			this.label35.Text = "2";
			// 
			// txt_High2
			// 
			this.txt_High2.Location = new System.Drawing.Point(104, 88);
			this.txt_High2.Name = "txt_High2";
			this.txt_High2.Size = new System.Drawing.Size(64, 20);
			this.txt_High2.TabIndex = 7;
			this.txt_High2.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_High2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// txt_Low2
			// 
			this.txt_Low2.Location = new System.Drawing.Point(32, 88);
			this.txt_Low2.Name = "txt_Low2";
			this.txt_Low2.Size = new System.Drawing.Size(64, 20);
			this.txt_Low2.TabIndex = 6;
			this.txt_Low2.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_Low2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(8, 64);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(16, 16);
			this.label34.TabIndex = 5;
			this.label34.Text = "1";
			// 
			// txt_High1
			// 
			this.txt_High1.Location = new System.Drawing.Point(104, 64);
			this.txt_High1.Name = "txt_High1";
			this.txt_High1.Size = new System.Drawing.Size(64, 20);
			this.txt_High1.TabIndex = 4;
			this.txt_High1.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_High1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// txt_Low1
			// 
			this.txt_Low1.Location = new System.Drawing.Point(32, 64);
			this.txt_Low1.Name = "txt_Low1";
			this.txt_Low1.Size = new System.Drawing.Size(64, 20);
			this.txt_Low1.TabIndex = 3;
			this.txt_Low1.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_Low1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(8, 40);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(16, 16);
			this.label33.TabIndex = 2;
			this.label33.Text = "0";
			// 
			// txt_High0
			// 
			this.txt_High0.Location = new System.Drawing.Point(104, 40);
			this.txt_High0.Name = "txt_High0";
			this.txt_High0.Size = new System.Drawing.Size(64, 20);
			this.txt_High0.TabIndex = 1;
			this.txt_High0.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_High0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// txt_Low0
			// 
			this.txt_Low0.Location = new System.Drawing.Point(32, 40);
			this.txt_Low0.Name = "txt_Low0";
			this.txt_Low0.Size = new System.Drawing.Size(64, 20);
			this.txt_Low0.TabIndex = 0;
			this.txt_Low0.TextChanged += new System.EventHandler(this.parameterChanged);
			this.txt_Low0.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_Equad_KeyPress);
			// 
			// label51
			// 
			this.label51.AutoSize = true;
			this.label51.Location = new System.Drawing.Point(57, 370);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(82, 13);
			this.label51.TabIndex = 10;
			this.label51.Text = "Calibration Date";
			// 
			// txt_EfficiencyCalibrationDescription
			// 
			this.txt_EfficiencyCalibrationDescription.Location = new System.Drawing.Point(175, 396);
			this.txt_EfficiencyCalibrationDescription.MaxLength = 17;
			this.txt_EfficiencyCalibrationDescription.Name = "txt_EfficiencyCalibrationDescription";
			this.txt_EfficiencyCalibrationDescription.Size = new System.Drawing.Size(271, 20);
			this.txt_EfficiencyCalibrationDescription.TabIndex = 7;
			this.txt_EfficiencyCalibrationDescription.TextChanged += new System.EventHandler(this.parameterChanged);
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(57, 399);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(112, 13);
			this.label12.TabIndex = 5;
			this.label12.Text = "Calibration Description";
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(416, 467);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(85, 28);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// frm_SpectrumParameters
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(512, 496);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "frm_SpectrumParameters";
			this.Text = "Spectrum Parameters";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frm_Spec_Parameters_Closing);
			this.Load += new System.EventHandler(this.frm_Spec_Parameters_Load);
			this.tabControl1.ResumeLayout(false);
			this.Header_1.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			this.groupBox12.PerformLayout();
			this.groupBox6.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.Header_3.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.Header_2.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.Header_4.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.Header_5.ResumeLayout(false);
			this.Header_5.PerformLayout();
			this.groupBox10.ResumeLayout(false);
			this.groupBox10.PerformLayout();
			this.groupBox11.ResumeLayout(false);
			this.groupBox11.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
