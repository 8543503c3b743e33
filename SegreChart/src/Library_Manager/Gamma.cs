namespace Library_Manager
{
	/// <summary>
	/// One gamma line as ASCII_IO.ReadASCIILibrary parses it, before it becomes a Gammas row.
	/// </summary>
	internal class Gamma
	{
		internal string tag = "";
		internal float energy;
		internal int ZA;
		internal int nuclideNumber;
		internal float yield;
		internal string szAg1 = "0";
		internal string szAg2 = "0";
		internal float Ag1;
		internal float Ag2;
		internal int flagWord;
		internal bool mustBeMissing;
		internal float comptonEdge;
	}
}
