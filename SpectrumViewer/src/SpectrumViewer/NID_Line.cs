/*
 * Data holder for one identified line: nuclide, strength and type text plus an energy.
 */
using System;

namespace SpectrumViewer
{
	public class NID_Line
	{
		internal String nuclide = "";
		internal String strength = "";
		internal String isotopeType = "";
		internal float energy = 0;
	}
}
