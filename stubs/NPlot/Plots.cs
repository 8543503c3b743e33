// Stand-in for NPlot, the outside plotting library that no registry serves, written from this
// project's callers only (SpectrumViewer/src). It keeps what the code hands it; the Windows
// PlotSurface2D paints each LinePlot and PointPlot as a plain polyline inside its axes' world range,
// and each VerticalLine. Grids, legends and arrows are kept but not drawn; there are no ticks or
// axis text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace NPlot
{
	/// <summary>Anything that can be added to a plot surface.</summary>
	public interface IDrawable
	{
	}

	/// <summary>Holds only the axis positions that plots and legends attach to.</summary>
	public class PlotSurface2D
	{
		public enum XAxisPosition { Top, Bottom }
		public enum YAxisPosition { Left, Right }
	}

	public struct PointD
	{
		public double X;
		public double Y;

		public PointD(double x, double y)
		{
			X = x;
			Y = y;
		}
	}

	/// <summary>An axis: its world range (NaN = taken from the data) and what the callers set on it.</summary>
	public class Axis
	{
		public double WorldMin { get; set; } = double.NaN;
		public double WorldMax { get; set; } = double.NaN;
		public string Label { get; set; } = "";
		public Color AxisColor { get; set; } = Color.Black;
		public Color LabelColor { get; set; } = Color.Black;
		public Color TickTextColor { get; set; } = Color.Black;
		public bool TicksCrossAxis { get; set; }
		public bool AutoScaleTicks { get; set; }

		public Axis()
		{
		}

		/// <summary>Copies the settings of another axis (none when it is null).</summary>
		public Axis(Axis a)
		{
			if (a == null) return;
			WorldMin = a.WorldMin;
			WorldMax = a.WorldMax;
			Label = a.Label;
			AxisColor = a.AxisColor;
			LabelColor = a.LabelColor;
			TickTextColor = a.TickTextColor;
			TicksCrossAxis = a.TicksCrossAxis;
			AutoScaleTicks = a.AutoScaleTicks;
		}

		/// <summary>Maps a world value onto the scale the axis is drawn in (log10 on a LogAxis).</summary>
		internal virtual double Scale(double v)
		{
			return v;
		}
	}

	public class LinearAxis : Axis
	{
		public LinearAxis()
		{
		}

		public LinearAxis(Axis a) : base(a)
		{
		}
	}

	public class LogAxis : Axis
	{
		public LogAxis(Axis a) : base(a)
		{
		}

		internal override double Scale(double v)
		{
			return v > 0 ? Math.Log10(v) : double.NaN;
		}
	}

	public class LinePlot : IDrawable
	{
		public object AbscissaData { get; set; }
		public object OrdinateData { get; set; }
		public string Label { get; set; } = "";
		public Pen Pen { get; set; } = new Pen(Color.Black);
		public bool ShowInLegend { get; set; } = true;
	}

	public class PointPlot : IDrawable
	{
		public object AbscissaData { get; set; }
		public object OrdinateData { get; set; }
	}

	public class Grid : IDrawable
	{
		public enum GridType { None, Coarse, Fine }

		public GridType HorizontalGridType { get; set; } = GridType.Coarse;
		public GridType VerticalGridType { get; set; } = GridType.Coarse;
		public Pen MajorGridPen { get; set; } = new Pen(Color.LightGray);
		public Pen MinorGridPen { get; set; } = new Pen(Color.LightGray);
	}

	public class LegendBase
	{
		public enum BorderType { None, Line, Shadow }

		public BorderType BorderStyle { get; set; } = BorderType.Shadow;
		public Color BorderColor { get; set; } = Color.Black;
		public Color BackgroundColor { get; set; } = Color.White;
		public Color TextColor { get; set; } = Color.Black;
	}

	public class Legend : LegendBase
	{
		public enum Placement { Inside, Outside }

		public Placement HorizontalEdgePlacement { get; set; } = Placement.Outside;
		public Placement VerticalEdgePlacement { get; set; } = Placement.Inside;
		public int XOffset { get; set; }
		public int YOffset { get; set; }
		internal PlotSurface2D.XAxisPosition XAxisAttachedTo = PlotSurface2D.XAxisPosition.Top;
		internal PlotSurface2D.YAxisPosition YAxisAttachedTo = PlotSurface2D.YAxisPosition.Right;

		public void AttachTo(PlotSurface2D.XAxisPosition xa, PlotSurface2D.YAxisPosition ya)
		{
			XAxisAttachedTo = xa;
			YAxisAttachedTo = ya;
		}
	}

	/// <summary>A vertical marker line at one abscissa value.</summary>
	public class VerticalLine : IDrawable
	{
		internal double AbscissaValue;
		internal Pen Pen;
		public string Label { get; set; } = "";
		public float LengthScale { get; set; } = 1f;
		public bool ShowInLegend { get; set; }

		public VerticalLine(double abscissaValue, Pen pen)
		{
			AbscissaValue = abscissaValue;
			Pen = pen;
		}
	}

	/// <summary>A labelled arrow pointing at a world position (kept, not drawn).</summary>
	public class ArrowItem : IDrawable
	{
		internal PointD To;
		internal double Angle;
		public Color ArrowColor { get; set; } = Color.Black;
		public float PhysicalLength { get; set; } = 40f;
		public string Text { get; set; } = "";
		public Color TextColor { get; set; } = Color.Black;

		public ArrowItem(PointD position, double angle)
		{
			To = position;
			Angle = angle;
		}
	}

	/// <summary>Reads the data the callers hand a plot (arrays or lists of numbers).</summary>
	internal static class PlotData
	{
		/// <summary>The values of an IEnumerable of numbers; null for no data.</summary>
		internal static double[] Values(object data)
		{
			IEnumerable seq = data as IEnumerable;
			if (seq == null || data is string) return null;
			List<double> values = new List<double>();
			foreach (object o in seq) {
				values.Add(o is IConvertible ? Convert.ToDouble(o) : double.NaN);
			}
			return values.ToArray();
		}

		/// <summary>The (x, y) pairs of a plot: y from the ordinate data, x from the abscissa data or the index.</summary>
		internal static void Points(object abscissa, object ordinate, out double[] x, out double[] y)
		{
			y = Values(ordinate) ?? new double[0];
			x = Values(abscissa);
			if (x == null) {
				x = new double[y.Length];
				for (int i = 0; i < x.Length; i++) x[i] = i;
			}
		}
	}
}
