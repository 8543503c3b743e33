using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace Library_Manager
{
	internal class ASCII_IO
	{
		private static bool DEBUG_INFO = false;
		private static string newLine = Environment.NewLine;
		private static string[] metaChar = new string[] {" ","m","n","o","p"};
		private static string[] symbols = new string[] {	" n", " H","He","Li","Be"," B"," C"," N"," O"," F","Ne","Na","Mg","Al","Si"," P"," S","Cl","Ar"
														, " K","Ca","Sc","Ti"," V","Cr","Mn","Fe","Co","Ni","Cu","Zn","Ga","Ge","As","Se","Br","Kr"
														,"Rb","Sr"," Y","Zr","Nb","Mo","Tc","Ru","Rh","Pd","Ag","Cd","In","Sn","Sb","Te"," I","Xe"
														,"Cs","Ba","La","Ce","Pr","Nd","Pm","Sm","Eu","Gd","Tb","Dy","Ho","Er","Tm","Yb","Lu","Hf"
														,"Ta"," W","Re","Os","Ir","Pt","Au","Hg","Tl","Pb","Bi","Po","At","Rn","Fr","Ra","Ac","Th",
														"Pa"," U","Np","Pu","Am","Cm","Bk","Cf","Es","Fm"};

		/// <summary>
		/// Reads data from the filename specified by 'LibraryFileName' into a new target DataSet, returned through dsTgt.
		/// If an error occurs while reading, the data that has been successfully transferred into dsTgt is available.  
		/// </summary>
		internal static bool ReadASCIILibrary(ref DataSet dsTgt, string LibraryFileName, out string logInfo)
		{
			logInfo = string.Empty;
			if (!File.Exists(LibraryFileName))
			{
				logInfo +=  newLine;
				logInfo +=  " No Valid Data Library File specified!"  + newLine;
				logInfo += 	StringFolder(" Unable to find Library: " + LibraryFileName + newLine);			
				logInfo +=  newLine;
				return false;			
			}			
			dsTgt = SegreChart.Database.MakeNewTargetDataSet();

			int 	n = 0;
			int 	z = 0;
			int 	A = 0;
			int 	e = 0;     // 'e' is for enumeration. Simply and incremental count of the Nuclide and its Gamma Energies.
			bool	newFormat = false;
			StreamReader dataReader;
			try { 
				dataReader = new StreamReader(LibraryFileName); 
			} catch (Exception oops) {
				MessageBox.Show("Unable to open Library: " + LibraryFileName);
				logInfo +=  newLine;
				logInfo += 	StringFolder(" Unable to open Library: " + LibraryFileName + newLine);			
				logInfo +=  newLine;
				return false;
			}
			
			string[] arr = new string[0];
			string line = "";
			int nuclideCnt = 0;
			int gammaCnt = 0;	

			List<int> nuzaList = new List<int>();
			
			try	{
				// Header: the nuclide count and gamma count, then an optional format marker and a date field.
				do { line = dataReader.ReadLine().Trim(); arr = line.Split(new char[] {}, 11, StringSplitOptions.RemoveEmptyEntries); } while (line.Length == 0 || arr[n] == "#");
					nuclideCnt = Convert.ToInt32(arr[n++]);
					z          = Convert.ToInt32(arr[n++]);
				if(n < arr.Length) 
				{	string x = arr[n++];
					// A "*" in the third field marks the newer format, where nuclide lines carry
					// their own number.
					if(x.IndexOf("*") > -1)
						newFormat = true;
				}
				string creationDate = "";
				if(n < arr.Length)
					creationDate = arr[n];
										
				// The Header table of the new dataset is expected to hold one row already.
				DataRow targetRow = dsTgt.Tables["Header"].Rows[0];
				targetRow.BeginEdit();
					targetRow["CreationDate"] =  creationDate;
					targetRow["LastEdit"]     =  System.DateTime.Now.ToString();
					targetRow["Reserved"]     =  LibraryFileName;
				targetRow.EndEdit();
				string hdrInfo = " Gamma-ray and nuclide data from file: " + LibraryFileName + " [version: " + creationDate + "]" + newLine;
				logInfo += StringFolder(hdrInfo);
			} catch (Exception oops) {
				Console.WriteLine("ReadASCII-W-Header " + oops.Message);
			}
			
			try	{
				for(n = 0; n < nuclideCnt; n++)
				{ 
					DataRow targetRow = dsTgt.Tables["Nuclides"].NewRow();
					int off = 0;
					// Up to 12 fields, so a trailing free-text field keeps its spaces; blank lines
					// and lines whose first field is "#" are skipped.
					do { line = dataReader.ReadLine().Trim(); arr = line.Split(new char[] {' ', '\t'}, 12, StringSplitOptions.RemoveEmptyEntries); } while (line.Length == 0 || arr[off] == "#");
					// In the newer format each nuclide line starts with its own 1-based number;
					// otherwise its position is used.
					if(newFormat) e = Convert.ToInt32(arr[off++]) - 1;
					else          e = n;
					string z2 = arr[off++];
					try	{
						int zNum;
						// Z may be an atomic number or a chemical symbol; a symbol is padded to
						// two characters to match the symbols table.
						int.TryParse(z2, out zNum);
						if(zNum > 0)
							targetRow["Z"] = zNum;
						else {
							if(z2.Length == 1) z2 = " " + z2;
							targetRow["Z"] = Zof(z2);
						}
					} catch {}
					A = Convert.ToInt32(arr[off++]);
					targetRow["A"] = A;
					// ZA packs Z and A as Z*10000 + A, e.g. Co (27) with A 60 gives 270060; gamma
					// lines refer to nuclides by their 1-based position in nuzaList, so it must be
					// filled in file order.
					targetRow["ZA"] = Convert.ToInt32(targetRow["Z"]) * SegreChart.CONST.ZoffSet + Convert.ToInt32(targetRow["A"]);
					nuzaList.Add(Convert.ToInt32(targetRow["ZA"]));
					int metaState = 0;
					// A above 1000 counts metastable steps of 1000, otherwise of 300; e.g. 1060
					// gives metaState 1 and A 60, and 360 gives the same, so a plain A above 300
					// is read as metastable.
					int include = A > 1000 ? 1000 : 300;
					while (A > include) { metaState++; A -= include; }
					// metaChar has five entries, so more than four metastable steps throws and
					// fails the read.
					targetRow["Isotope"] = symbols[Convert.ToInt32(targetRow["Z"])] + "-" + A.ToString() + metaChar[metaState];
					targetRow["P1"] = Convert.ToInt32(arr[off++]);
					targetRow["P2"] =  0;
					targetRow["P3"] =  0;
					targetRow["D1"] = Convert.ToInt32(arr[off++]);
					targetRow["BR1"] = 0;
					targetRow["D2"] = 0;
					targetRow["BR2"] = 0;
					targetRow["D3"] = 0;
					targetRow["BR3"] = 0;
					int hlu = Convert.ToInt32(arr[off++]);
					float halflife = Convert.ToSingle(arr[off++]);
					char[] test = arr[off].ToCharArray();
					// An optional single-letter unit after the half-life scales it to seconds;
					// without one the value is taken as seconds.
					if (test.Length == 1 && char.IsLetter(test[0]))
					{
						string hlun = arr[off++].ToLower(); float f = 1.0f;
						if      (hlun == "s") f = 1.0f;
						else if (hlun == "m") f = 60.0f;
						else if (hlun == "h") f = 3600.0f;
						else if (hlun == "d") f = (86400.0f);
						else if (hlun == "y") f = (365.2425f * 86400.0f);
						else {
							MessageBox.Show("Invalid half life for nuclide : " + z2 + arr[2]);
							logInfo += newLine;
							logInfo += "Invalid half life for nuclide : " + z2 + arr[2] + newLine;
							logInfo += newLine;
							f = 1.0f;
						}
						halflife *= f;
					}
					int gu = 0;
					// A zero half-life is stored as 0 with units 0.
					if (halflife != 0.0f)	targetRow["Halflife"] = SegreChart.Cvt.HlifeToGvFormat(halflife, out gu);
					else
						targetRow["Halflife"] = 0;
					targetRow["HalflifeUnits"] = gu;
					float Ig = Convert.ToSingle(arr[off++]);
					targetRow["Uncertainty"] = Convert.ToSingle(arr[off++]);
					targetRow["sType"] = "";
					int noType;
					// A number here is the flag word of a nuclide without a Type.
					if (off < arr.Length)
						if (!string.IsNullOrEmpty(arr[off]) && !int.TryParse(arr[off], out noType)) 
							targetRow["sType"] = arr[off++];
					if (DEBUG_INFO)
						Console.WriteLine(e + "  " + targetRow["Isotope"] + "\t  " + targetRow["Z"] + "\t  " + targetRow["A"] + "\t  " + targetRow["P1"] + "\t  "
						                         + targetRow["D1"] + "\t  " + targetRow["HalfLife"] + "\t  " + targetRow["HalflifeUnits"] + "\t  "
						                         + targetRow["Uncertainty"] + "\t  " + targetRow["sType"]);
					try
					{
						// A missing or unparsable flag word clears all sixteen nuclide flags
						// instead of failing the nuclide.
						int flagWord = int.Parse(arr[off++].Trim());
						decodeNuclideFlagWord(flagWord, ref targetRow);
					}
					catch (Exception oops)
					{
						targetRow["f1"]  = false;
						targetRow["f2"]  = false;
						targetRow["f3"]  = false;
						targetRow["f4"]  = false;
						targetRow["f5"]  = false;
						targetRow["f6"]  = false;
						targetRow["f7"]  = false;
						targetRow["f8"]  = false;
						targetRow["f9"]  = false;
						targetRow["f10"] = false;
						targetRow["f11"] = false;
						targetRow["f12"] = false;
						targetRow["f13"] = false;
						targetRow["f14"] = false;
						targetRow["f15"] = false;
						targetRow["f16"] = false;
					}
					
					targetRow["DecayFactor"] = 1;
					targetRow["Reference"]	 = string.Empty;
					dsTgt.Tables["Nuclides"].Rows.Add(targetRow);
				}
			} catch (Exception oops) {
				Console.WriteLine("ReadASCII-W-Nuclides " + oops.Message);
				// A nuclide line that does not parse fails the read, as a bad gamma line does.
				MessageBox.Show("data: " + line + newLine + oops.Message, "Error reading data in Library: " + LibraryFileName);
				logInfo += newLine + StringFolder(" Error reading data in Library: " + LibraryFileName + newLine + " data: " + line + newLine + oops.Message) + newLine;
				dataReader.Close();
				return false;
			}
			try	{  // Now parse and process the Gamma-ray Energy data lines...
				Gamma gr;
				List<Gamma> grList = new List<Gamma>();
				while ( !dataReader.EndOfStream )
				{
					int off = 0;
					bool endReached = false;
					do
					{
						if (dataReader.EndOfStream) { endReached = true; break; }
						line = dataReader.ReadLine().TrimEnd(new char[] {});
					} while (line.Length == 0 || line.StartsWith("#"));
					if (endReached) break;
					gr = new Gamma();
					// At most 7 fields: an optional tag plus energy, nuclide, yield, Ag1, Ag2 and
					// the flag word.
					arr = line.Split(new char[] {' ', '\t'}, 7, StringSplitOptions.RemoveEmptyEntries);
					// A line that starts in column one carries a tag as its first field; the
					// fields are shifted left so the rest parse the same as an untagged line.
					if (!line.StartsWith("\t") && !line.StartsWith(" "))
					{
						gr.tag = arr[0].Trim();
						for (n=0; n<arr.GetUpperBound(0); n++) arr[n] = arr[n+1];
					}
					
					float energy = Convert.ToSingle(arr[off++]);
					// A negative energy marks a must-be-missing gamma; the stored energy is always
					// positive.
					gr.mustBeMissing = (energy < 0f);
					gr.energy = Math.Abs(energy);
					// The nuclide field is a 1-based index into the nuclides read above; an index
					// out of range throws and ends the read with an error.
					gr.ZA = nuzaList[Convert.ToInt32(arr[off++]) - 1];
					gr.yield = Convert.ToSingle(arr[off++]);
					gr.szAg1 = arr[off++].Trim();
					gr.szAg2 = arr[off++].Trim();
					int flagWord = 0;
					try
					{
						flagWord = int.Parse(arr[off++].Trim());
					}
					catch (Exception oops)
					{
					}
					
					gr.flagWord = flagWord;
					// Compton edge of a gamma of energy E keV, with 511 keV the electron rest
					// energy; e.g. E = 1332.49 gives about 1332.49 - 214.2 = 1118.3.
					float serr = 255.0f / ( 1.0f + 511.0f/(2.0f * gr.energy));
					gr.comptonEdge = gr.energy - (float)serr;		
					grList.Add(gr);	
				}
				dataReader.Close();
				dataReader.Dispose();
				
				// Get the gammas into the proper energy order.
				var sortedGammaList = grList.OrderBy(g => g.energy).ToList();
				grList = sortedGammaList;
				
				gammaCnt = grList.Count;
				// Since this is the prototype format, the Ag1 and Ag2 fields are tags.  
				// They are not the indices of the gammas like in the native format, so they need to
				// be converted to energies for this program.   
				for (int x=0;x<gammaCnt; x++)
				{
					if (grList[x].szAg1 == "0")
						grList[x].Ag1 = 0.0f;
					else {
						for (int y=0;y<gammaCnt; y++)
						{
							// Associated-gamma tags only match within the same nuclide; an
							// unmatched tag leaves Ag1 at its default.
							if (grList[x].ZA == grList[y].ZA && grList[x].szAg1 == grList[y].tag)
							{
								grList[x].Ag1 = grList[y].energy;
								break;
							}
						}
					}
					if (grList[x].szAg2 == "0")
						grList[x].Ag2 = 0.0f;
					else {
						for (int y=0;y<gammaCnt; y++)
						{
							if (grList[x].ZA == grList[y].ZA && grList[x].szAg2 == grList[y].tag)
							{
								grList[x].Ag2 = grList[y].energy;
								break;
							}
						}
					}
					if (DEBUG_INFO)
						Console.WriteLine(x + "\t  " + grList[x].energy + "\t  " + grList[x].comptonEdge + "\t  " + grList[x].nuclideNumber
						                         + "\t  " + grList[x].yield + "\t  " + grList[x].Ag1 + "\t  " + grList[x].Ag2);
				}
				logInfo += "  " + nuclideCnt + " Nuclides and " + gammaCnt + " Gammas processed" + newLine;

				for (n=0; n<grList.Count; n++) 
				{
					DataRow targetRow = dsTgt.Tables["Gammas"].NewRow();
					targetRow["Energy"]         = grList[n].energy;
					targetRow["ZA"]             = grList[n].ZA;
					targetRow["BranchingRatio"] = grList[n].yield;
					targetRow["Ag1"]            = grList[n].Ag1;
					targetRow["Ag2"]            = grList[n].Ag2;
					decodeGammaFlagWord(grList[n].flagWord, ref targetRow);
					targetRow["mBM"]            = grList[n].mustBeMissing;
					dsTgt.Tables["Gammas"].Rows.Add(targetRow);
				}

				// Accepting changes marks the freshly loaded rows as unchanged, so later edits are
				// what HasChanges reports.
				if (dsTgt.HasChanges())
					dsTgt.AcceptChanges();
				return true;
			} catch (Exception oops) {
				MessageBox.Show("data: " + line + newLine + oops.Message, "Error reading data in Library: " + LibraryFileName);
				logInfo += newLine;
				string txt = " Error reading data in Library: " + LibraryFileName + newLine + " data: " + line + newLine + oops.Message;
				logInfo += StringFolder(txt);
				logInfo += newLine;
				// The reader is closed here too, since the failure may come before the normal
				// close.
				dataReader.Close();
				dataReader.Dispose();
				return false;
			}
		}
		
		internal static bool WriteASCIILibrary(DataSet dsTgt, string fileName, bool orderByNuclide, out string errorMsg)
		{
			try {
			List<int> nuzaList = new List<int>();
			string[] hltu = new string[] {"  ", " s", " m", " h", " d", " y"};
			using (StreamWriter w = new StreamWriter(fileName))
			{
			string creationDate = "";
			foreach (DataRow row in dsTgt.Tables["Header"].Rows)
			{	creationDate = Convert.ToString(row["CreationDate"]);
				break;
			}
			w.WriteLine("#");
			w.WriteLine("#\tPrototype ASCII Gamma-Ray Library ");
			w.WriteLine("#");
			w.WriteLine("#\tNuclides\tGammas\t\tType\t\tTimeStamp" );
			// The "*" written here makes the reader expect numbered nuclide lines.
			w.WriteLine("\t"+dsTgt.Tables["Nuclides"].Rows.Count.ToString()+"\t\t1\t\t*\t\t" + creationDate );
			w.WriteLine("#");
			w.WriteLine("#\tZ\tA\tParent\tProgeny\tUse\tHalfLife\t\tEfactor\tUnc\tType\tFlags" );
			w.WriteLine("#");
			int nCnt = 1;
			// Nuclides are written sorted by ZA and numbered from 1; gamma lines refer to these
			// numbers through nuzaList.
			foreach (DataRow row in dsTgt.Tables["Nuclides"].Select("[ZA] > 0", "[ZA]"))
			{
				nuzaList.Add(Convert.ToInt32(row["ZA"]));
				// A is recovered from ZA, so the metastable offset stays in the written A field.
				DataRow nucRow = row;
				w.WriteLine( nCnt + "\t" + symbols[Convert.ToInt32(row["Z"])] + "\t" + ( (int)row["ZA"] - (int)row["Z"] *SegreChart.CONST.ZoffSet ) + "\t" +
				    Convert.ToString(row["P1"]) + "\t" 
				    + Convert.ToString(row["D1"]) + "\t" + Convert.ToString("0") 
					+ "\t" + Convert.ToString(row["Halflife"]) + hltu[Convert.ToInt32(row["HalflifeUnits"])] + "\t\t" + Convert.ToString("0.1")
					+ "\t" + Convert.ToString(row["Uncertainty"]) + "\t" + Convert.ToString(row["sType"]) + "\t" + encodeNuclideFlagWord(ref nucRow) );				    
				nCnt++;
			}
			w.WriteLine("# ---------------------------------------------------------------------------------------");
			w.WriteLine("# Note: o With the exception of the HalfLife Units, ALL of the fields are TAB delimited.");
			w.WriteLine("#       o Not all of the fields are currently used, e.g. Use, Efactor, and Unc,");
			w.WriteLine("#           but still need (must have) a placeholder value.");
			w.WriteLine("#       o The Z field may either be an atomic number or a chemical symbol, e.g 27 or Co.");
			w.WriteLine("#       o The A field may be augmented to indicate metastable states, e.g 60m will be " );
			w.WriteLine("#           represented as 1060 (A + 1000) or 360 (A + 300) in the new and old data" );
			w.WriteLine("#           library formats respectively." );
			w.WriteLine();			
			w.WriteLine("#");
			w.WriteLine("#");
			w.WriteLine("#\t Energy\t     Library");
			w.WriteLine("#\t  (keV)\t     Nuclide\tYield\t\tAg1\t\tAg2\t\tFlags");
			w.WriteLine("#");
			
			int xZA = 0; int localEnergyIndex = 0;
			DataRow tr;
			// By nuclide, gammas are grouped per ZA with the strongest first; otherwise they
			// follow EnergyIndex.
			string orderByStr = (orderByNuclide) ? "[ZA], [BranchingRatio] DESC" : "[EnergyIndex] ASC";
			foreach (DataRow row in dsTgt.Tables["Gammas"].Select("[ZA] > 0", orderByStr))
			{	tr = row;
				int ZA = Convert.ToInt32(row["ZA"]);
				int Z = ZA / SegreChart.CONST.ZoffSet;
				int A = ZA - Z * SegreChart.CONST.ZoffSet;
				int metaState = 0;
				for (int include = A > 1000 ? 1000 : 300; A > include; A -= include) { metaState++; }

				if (orderByNuclide)
				{
					if (ZA != xZA)
					{
						w.WriteLine("\n#\t" + symbols[Z].Trim()+"-"+A.ToString()+metaChar[metaState]);
						xZA = ZA;
						// Tags restart at 1 for each nuclide, matching the count findTag makes for
						// the same ordering.
						localEnergyIndex = 1;
					}
				}
				else
					localEnergyIndex = (int)row["EnergyIndex"];
				
				float energy = (Convert.IsDBNull(row["Energy"])) ? 0.0f : (float)row["Energy"];
				bool mBM = (!Convert.IsDBNull(row["mBM"])) && Convert.ToBoolean(row["mBM"]);
				if (mBM) energy = -energy;  // Use a minus energy to indicate a must-be-missing gamma
			
				float ybr = (Convert.IsDBNull(row["BranchingRatio"])) ? 0.0f : (float)row["BranchingRatio"];
				string ag1 = (Convert.IsDBNull(row["Ag1"])) ? "0" : findTag(dsTgt, ZA, (float)row["Ag1"], orderByNuclide);
				string ag2 = (Convert.IsDBNull(row["Ag2"])) ? "0" : findTag(dsTgt, ZA, (float)row["Ag2"], orderByNuclide);
				DataRow flagRow = row;
				string flagval = encodeGammaFlagWord(ref flagRow).ToString();
				string rowIdx = (orderByNuclide) ? symbols[Z].Trim() : "";
				// By nuclide, each line begins with a tag such as "Co1" so associated gammas can
				// refer to it; otherwise the line begins with the energy index.
				w.WriteLine( rowIdx + localEnergyIndex + "\t" + energy.ToString("0.00").PadLeft(7) + "\t\t" 
					        + (nuzaList.FindIndex( delegate(int x) { return x == Convert.ToInt32(tr["ZA"]); }) + 1) + "\t" + ybr
					        + "\t\t" + ag1.Trim() + "\t\t" + ag2.Trim() + "\t\t" + flagval);
				localEnergyIndex++;
			}
			
			w.WriteLine("# ----------------------------------------------------------------------------------------");
			w.WriteLine("# Note: o If non-zero, the Associated Gamma fields need to be exactly the same as the ");
			w.WriteLine("#           tags for the gammas they are associated with.  The following is an example of ");
			w.WriteLine("#           using tags when hand entering or editing a library.");
			w.WriteLine("#       o All tags MUST be the first field on the line, and be unique within a nuclide.");
			w.WriteLine("#   ");
			w.WriteLine("# #\tCo-60  ");
			w.WriteLine("# Co1\t1332.49\t\t4\t0.99983\t\tCo2\t\t0   ");
			w.WriteLine("# Co2\t1173.23\t\t4\t0.9985\t\tCo1\t\t0   ");
			w.WriteLine("# \t826.10\t\t4\t0.000076\tCo1\t\tCo2 ");
			w.WriteLine("#");
			}
			errorMsg = "";
			return true;
			} catch (Exception oops) {
				errorMsg = oops.Message;
				return false;
			}
		}
		
		/// <summary>
		/// Packs f1 to f8 into bits 0 to 7; a null flag counts as clear.
		/// </summary>
		private static int encodeGammaFlagWord(ref DataRow dr)
		{	int flagword = 0;
			if (!Convert.IsDBNull(dr["f1"])) if ( (bool)dr["f1"]) flagword += 1;
			if (!Convert.IsDBNull(dr["f2"])) if ( (bool)dr["f2"]) flagword += 2;
			if (!Convert.IsDBNull(dr["f3"])) if ( (bool)dr["f3"]) flagword += 4;
			if (!Convert.IsDBNull(dr["f4"])) if ( (bool)dr["f4"]) flagword += 8;
			if (!Convert.IsDBNull(dr["f5"])) if ( (bool)dr["f5"]) flagword += 16;
			if (!Convert.IsDBNull(dr["f6"])) if ( (bool)dr["f6"]) flagword += 32;
			if (!Convert.IsDBNull(dr["f7"])) if ( (bool)dr["f7"]) flagword += 64;
			if (!Convert.IsDBNull(dr["f8"])) if ( (bool)dr["f8"]) flagword += 128;
			return flagword;
		}

		/// <summary>
		/// Sets only flags whose bits are on; a zero or negative word sets none.
		/// </summary>
		private static void decodeGammaFlagWord(int flagWord, ref DataRow dr)
		{
			if (flagWord > 0)
			{
				if ((flagWord & 0x01) == 0x01) dr["f1"] = true;
				if ((flagWord & 0x02) == 0x02) dr["f2"] = true;
				if ((flagWord & 0x04) == 0x04) dr["f3"] = true;
				if ((flagWord & 0x08) == 0x08) dr["f4"] = true;
				if ((flagWord & 0x10) == 0x10) dr["f5"] = true;
				if ((flagWord & 0x20) == 0x20) dr["f6"] = true;
				if ((flagWord & 0x40) == 0x40) dr["f7"] = true;
				if ((flagWord & 0x80) == 0x80) dr["f8"] = true;
			}
		}

		/// <summary>
		/// Packs f1 to f16 into bits 0 to 15; a null flag counts as clear.
		/// </summary>
		private static int encodeNuclideFlagWord(ref DataRow dr)
		{	int flagword = 0;
			if (!Convert.IsDBNull(dr["f1"])) if ( (bool)dr["f1"]) flagword += 1;
			if (!Convert.IsDBNull(dr["f2"])) if ( (bool)dr["f2"]) flagword += 2;
			if (!Convert.IsDBNull(dr["f3"])) if ( (bool)dr["f3"]) flagword += 4;
			if (!Convert.IsDBNull(dr["f4"])) if ( (bool)dr["f4"]) flagword += 8;
			if (!Convert.IsDBNull(dr["f5"])) if ( (bool)dr["f5"]) flagword += 16;
			if (!Convert.IsDBNull(dr["f6"])) if ( (bool)dr["f6"]) flagword += 32;
			if (!Convert.IsDBNull(dr["f7"])) if ( (bool)dr["f7"]) flagword += 64;
			if (!Convert.IsDBNull(dr["f8"])) if ( (bool)dr["f8"]) flagword += 128;
			if (!Convert.IsDBNull(dr["f9"])) if ( (bool)dr["f9"]) flagword += 256;
			if (!Convert.IsDBNull(dr["f10"])) if ( (bool)dr["f10"]) flagword += 512;
			if (!Convert.IsDBNull(dr["f11"])) if ( (bool)dr["f11"]) flagword += 1024;
			if (!Convert.IsDBNull(dr["f12"])) if ( (bool)dr["f12"]) flagword += 2048;
			if (!Convert.IsDBNull(dr["f13"])) if ( (bool)dr["f13"]) flagword += 4096;
			if (!Convert.IsDBNull(dr["f14"])) if ( (bool)dr["f14"]) flagword += 8192;
			if (!Convert.IsDBNull(dr["f15"])) if ( (bool)dr["f15"]) flagword += 16384;
			if (!Convert.IsDBNull(dr["f16"])) if ( (bool)dr["f16"]) flagword += 32768;
			return flagword;
		}

		/// <summary>
		/// Sets only flags whose bits are on; a zero or negative word sets none.
		/// </summary>
		private static void decodeNuclideFlagWord(int flagWord, ref DataRow dr)
		{
			if (flagWord > 0)
			{
				if ((flagWord & 0x01) == 0x01) dr["f1"] = true;
				if ((flagWord & 0x02) == 0x02) dr["f2"] = true;
				if ((flagWord & 0x04) == 0x04) dr["f3"] = true;
				if ((flagWord & 0x08) == 0x08) dr["f4"] = true;
				if ((flagWord & 0x10) == 0x10) dr["f5"] = true;
				if ((flagWord & 0x20) == 0x20) dr["f6"] = true;
				if ((flagWord & 0x40) == 0x40) dr["f7"] = true;
				if ((flagWord & 0x80) == 0x80) dr["f8"] = true;
				if ((flagWord & 0x100) == 0x100) dr["f9"] = true;
				if ((flagWord & 0x200) == 0x200) dr["f10"] = true;
				if ((flagWord & 0x400) == 0x400) dr["f11"] = true;
				if ((flagWord & 0x800) == 0x800) dr["f12"] = true;
				if ((flagWord & 0x1000) == 0x1000) dr["f13"] = true;
				if ((flagWord & 0x2000) == 0x2000) dr["f14"] = true;
				if ((flagWord & 0x4000) == 0x4000) dr["f15"] = true;
				if ((flagWord & 0x8000) == 0x8000) dr["f16"] = true;
			}
		}
		
		/// <summary>
		/// Returns the tag of the gamma of the given nuclide whose energy matches to two decimals:
		/// its rank by descending yield with the element symbol when writing by nuclide, or its
		/// EnergyIndex otherwise. A zero energy means no associated gamma.
		/// </summary>
		private static string findTag(DataSet dsTgt, int ZA, float energy, bool orderByNuclide)
		{
			if (energy == 0.0f) return "0";
			int rtnCode = 1;
			foreach (DataRow row in dsTgt.Tables["Gammas"].Select("[ZA] = " + ZA.ToString(), "[ZA], [BranchingRatio] DESC"))
			{
				string compareStr1 = Convert.ToSingle(row["Energy"]).ToString("0.00");
				string compareStr2 = energy.ToString("0.00");
				if (compareStr1 == compareStr2)
				{
					if (!orderByNuclide) rtnCode = (int)row["EnergyIndex"];
					break;
				}
				// If no gamma matches, the returned number is one past the count of that nuclide's
				// gammas.
				rtnCode++;
			}
			// The symbol is not trimmed here, so single-letter elements get a leading space that
			// the caller trims.
			string tag = (orderByNuclide) ? symbols[ZA/SegreChart.CONST.ZoffSet] : "";
			return tag + rtnCode.ToString();
		}
		
		
		/// <summary>
		/// Breaks text longer than 70 characters after the first directory separator at or beyond
		/// position 70, indenting the next line; text with no such separator is returned unbroken.
		/// </summary>
		internal static string StringFolder(string s)
		{	if (s.Length <= 70) return s;
			string x = s;
			string r = string.Empty;
			while (x.Length > 70)
			{
				int n = x.IndexOf(Path.DirectorySeparatorChar, 70);
				if (n >= 0)
				{
					r += x.Substring(0, n+1) + newLine + "      ";
					x = x.Substring(n+1);					
				} else
					break;
			}
			r += x;
			return r;
		}
		
		/// <summary>
		/// Case-insensitive lookup of a two-character symbol among Z 1 to 100; returns -1 when not
		/// found, which then fails the Z assignment.
		/// </summary>
		private static int Zof(string sym)
		{
			int rslt = -1;
			for (int i=1; i <= 100; i++)
			{
				if (symbols[i].ToUpper() == sym.ToUpper())
				{	rslt = i;
					break; }
			}
			return rslt;
		}
	}
}
