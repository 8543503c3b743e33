/*
 * Converts between nuclide text such as "Co-60m" and integer iZA codes, which pack Z, mass number
 * and an isomer state as Z*CONST.ZoffSet + A + k*CONST.MetaOffset, and looks those codes up in
 * Gbl's tables. TextToiZA turns user text into a code, and ZAtoElementName turns a code back into
 * a label. ParseZA and GroundIZA strip the state part to recover Z, A and N. IndexFromZA feeds
 * ParseZA's Z and N into Gbl.ZnMap and follows the MetaStablePtr chain through Gbl.NucData.
 * Separately, getNISTDate reads the time from a NIST daytime server and falls back to
 * getDummyDate's year-1000 sentinel; failures elsewhere are reported through Err.HandleException
 * or a warning box and signalled by -1 or fixed fallback values.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Net.Sockets;
using SegreChart;
namespace SegreChart

{
	public static class Utils
	{
        /// <summary>
        /// Year-1000 sentinel that means "no real date". getNISTDate returns it when no server
        /// reply parses, so callers can detect failure by comparing against a fresh getDummyDate()
        /// result.
        /// </summary>
        public static DateTime getDummyDate() { 
			return new DateTime(1000, 1, 1);
		}
		/// <summary>
		/// Returns the time read from a NIST daytime server, or the getDummyDate sentinel if none
		/// of five attempts yields a parsable reply. Each connect and read blocks the calling
		/// thread until it finishes or fails.
		/// </summary>
		public static DateTime getNISTDate()
		{
			// The seed is the current millisecond (0 to 999), so two calls made in the same
			// millisecond draw the same host sequence.
			System.Random rndm =new System.Random(DateTime.Now.Millisecond);
			// Starts as the sentinel, so if every attempt fails it is returned unchanged.
			DateTime dtReturn = getDummyDate();
			string w = string.Empty;
			
			// Hosts queried with the daytime protocol on TCP port 13, where the server sends one
			// text line and then closes the connection.
			string[] sNIST= { "nist1-ny.ustiming.org"	
							,"time-a.nist.gov"	
							,"nist1-chi.ustiming.org"	
							,"time.nist.gov"	
							,"ntp-nist.ldsbc.edu"	
							,"nist1-la.ustiming.org"	
			    };
			
			// Up to five attempts. Any exception, such as a DNS or connect failure, a short or
			// non-numeric reply, or an impossible date, is swallowed by the empty catch, and the
			// next attempt draws another random host.
			for (int ct = 0; ct < 5; ct++)
			{
				try
				{
					// The host index is drawn independently on each attempt, so the same host can
					// be tried more than once.
					TcpClient client = new TcpClient (sNIST[rndm.Next(0,sNIST.Length-1)], 13);
					StreamReader reader = new StreamReader (client.GetStream ());
					// ReadToEnd returns only once the server closes the stream after its single
					// line.
					w = reader.ReadToEnd ();
					reader.Close ();
					// The reply is accepted only if it is long enough and carries the UTC(NIST)
					// tag at offset 38; that tag fixes the columns of every field below, which
					// start at offset 1 after the reply's first character.
					if (w.Length > 47 && w.Substring(38, 9).Equals("UTC(NIST)"))
					{
						int num1, num2, num3, num4, num5, num6, num7;
						num1 = int.Parse(w.Substring(1,5));		//Modified JULIAN DATE MJD
						num2 = int.Parse(w.Substring(7,2));		//YY
						num3 = int.Parse(w.Substring(10,2));	//MM
						num4 = int.Parse(w.Substring(13,2));	//DD
						num5 = int.Parse(w.Substring(16,2));	//HH
						num6 = int.Parse(w.Substring(19,2));	//mm
						num7 = int.Parse(w.Substring(22,2));	//ss
						
						// The two-digit year is widened using the MJD. Above 51544 it becomes 2000
						// + YY, otherwise 1999 is added. For example, MJD 60000 with YY 24 gives
						// 2024.
						if (num1>51544) num2 += 2000; else num2 += 1999;
						// The fields are the server's UTC clock, but this constructor leaves
						// DateTime.Kind as Unspecified, so the value is not marked as UTC or
						// local.
						dtReturn = new DateTime(num2,num3,num4,num5,num6,num7);
						
						// Stops retrying at the first reply that parses.
						break;
					}
				}
				catch{  }
			}
			return dtReturn;
		}

        /// <summary>
        /// Finds the Gbl.NucData index for a full iZA, including its state. Gbl.ZnMap[Z, N] gives
        /// the first record for that Z/N cell, and each record's MetaStablePtr links to the next
        /// until -1. The record whose iZA exactly equals the input is returned. The method returns
        /// -1 when the cell is out of range, the chain runs out without a match, or anything
        /// throws.
        /// </summary>
        public static int IndexFromZA(int iZA) {
            try
            {
                int Z, A, N;
                // ParseZA removes the state part, so the ground state and every isomer of a
                // nuclide land in the same ZnMap cell.
                ParseZA(iZA, out Z, out A, out N);
                int Ptr, iZAmod;
                try
                {
                    // An index outside ZnMap's bounds, for example a negative N from a code with A
                    // below Z, throws and is treated as "not found" rather than reported.
                    Ptr = Gbl.ZnMap[Z, N];
                }
                catch
                {
                    Ptr = -1;
                }

                // Exact comparison on the stored iZA means ground-state input matches only the
                // record without a state offset, and an isomer matches only its own record.
                while (!(Ptr == -1))
                {
                    iZAmod = Gbl.NucData[Ptr].iZA;
                    if (iZA == iZAmod)
                        return Ptr;
                    Ptr = Gbl.NucData[Ptr].MetaStablePtr;
                }
                // Reached only when Ptr is -1, so running off the end of the chain returns -1.
                return Ptr;
            }
            catch (Exception lexc)
            {
                // Errors from the lookup, such as an empty NucData or a pointer past its end, are
                // reported and mapped to the same -1 as "not found".
                SegreChart.Err.HandleException(" ", lexc);
                return -1;
            }
        }

        /// <summary>
        /// Natural log that returns 0 instead of -Infinity for zero and NaN for negative input. As
        /// a result ln(0), ln(-5) and ln(1) all give 0 and cannot be told apart by callers.
        /// </summary>
        public static double ln(double dArg)
        {
            if (dArg > 0.0)
                return Math.Log(dArg);
            else
                return 0.0;
        }

        /// <summary>
        /// Maps any state of a nuclide to its ground-state code by removing whole MetaOffsets from
        /// the part below ZoffSet. For example, Z*ZoffSet + 60 + 2*MetaOffset loses two MetaOffsets
        /// and becomes Z*ZoffSet + 60. The result keeps the mass only when A itself is at most
        /// MetaOffset.
        /// </summary>
        public static int GroundIZA(int iZA)
        {
            int iZ = iZA / CONST.ZoffSet;
            int iAm = iZA - CONST.ZoffSet * iZ;
            // The loop stops once the remainder is at most MetaOffset, so a remainder exactly
            // equal to MetaOffset is kept as the mass.
            while (iAm > CONST.MetaOffset)
                iAm -= CONST.MetaOffset;
            return iZ * CONST.ZoffSet + iAm;
        }

        /// <summary>
        /// Splits an iZA into Z, mass number A and neutron count N = A - Z. Unlike GroundIZA, the
        /// state part is removed with the literal step 300 or 1000 rather than CONST.MetaOffset.
        /// </summary>
        public static void ParseZA(int iZA, out int iZ, out int iA, out int iN)
        {
            try
            {
                int iOff;

                iZ = iZA / CONST.ZoffSet;
                iA = iZA - CONST.ZoffSet * iZ;
                // The step is chosen once from the starting value. For example, 1060 becomes 60;
                // 660 steps 660 → 360 → 60; and 2060 uses 1000 twice to reach 60.
                iOff = (iA > 1000) ? 1000 : 300;
                while (iA > iOff)
                    iA = iA - iOff;
                // N can come out negative for malformed codes; IndexFromZA catches the resulting
                // out-of-range ZnMap access.
                iN = iA - iZ;
            }
            catch (Exception lexc)
            {
                // A zero ZoffSet would throw DivideByZeroException here. Out parameters must be
                // assigned on this path too, so they fall back to Z 1, A 1, N 0, the values for
                // hydrogen-1.
                SegreChart.Err.HandleException(" ", lexc);
                iZ = 1;
                iA = 1;
                iN = 0;
            }
        }

		/// <summary>
		/// Builds the label "Symbol-A" plus an optional state letter from an iZA, reversing
		/// TextToiZA's encoding. For example, 27*ZoffSet + 60 + MetaOffset gives "Co-60m", and the
		/// neutron code 0*ZoffSet + 1 gives "n-1".
		/// </summary>
		public static string ZAtoElementName(int iZA) {
            try
            {
                string Element, state;
                int StateOffset;
                int Z = iZA / CONST.ZoffSet;

                // The part below ZoffSet holds the mass number plus k*MetaOffset for state k.
                StateOffset = iZA - Z * CONST.ZoffSet;
                // The highest multiple is tested first, so each band maps to exactly one letter.
                // One to five MetaOffsets give m, n, a, b, c, the same order in which TextToiZA
                // adds them. A remainder of five or more MetaOffsets is still labelled "c" with
                // whatever is left over.
                if (StateOffset >= 5 * CONST.MetaOffset)
                {
                    StateOffset -= 5 * CONST.MetaOffset;
                    state = "c";
                }
                else if (StateOffset >= 4 * CONST.MetaOffset)
                {
                    StateOffset -= 4 * CONST.MetaOffset;
                    state = "b";
                }
                else if (StateOffset >= 3 * CONST.MetaOffset)
                {
                    StateOffset -= 3 * CONST.MetaOffset;
                    state = "a";
                }
                else if (StateOffset >= 2 * CONST.MetaOffset)
                {
                    StateOffset -= 2 * CONST.MetaOffset;
                    state = "n";
                }
                else if (StateOffset >= CONST.MetaOffset)
                {
                    StateOffset -= CONST.MetaOffset;
                    state = "m";
                }
                else
                    state = "";

                Double AtWgt;
                switch (Z)
                {
                    // Z = 0 is written as lower-case "n" so it does not clash with nitrogen's "N";
                    // TextToiZA applies the same rule in reverse.
                    case 0:
                        Element = "n";
                        AtWgt = 1.0079;
                        break;
                    case 1:
                        Element = "H";
                        AtWgt = 1.0079;
                        break;
                    case 2:
                        Element = "He";
                        AtWgt = 4.0026;
                        break;

                    case 3:
                        Element = "Li";
                        AtWgt = 6.941;//1L range 6.939%6.997
                        break;
                    case 4:
                        Element = "Be";
                        AtWgt = 9.01218;//1G
                        break;
                    case 5:
                        Element = "B";
                        AtWgt = 10.81;//1B,1L,1V range 10.806%10.821
                        break;
                    case 6:
                        Element = "C";
                        AtWgt = 12.011;//1B, 1L range 12.009%12.012
                        break;
                    case 7:
                        Element = "N";
                        AtWgt = 14.0067;//1B
                        break;
                    case 8:
                        Element = "O";
                        AtWgt = 15.994;//1B
                        break;
                    case 9:
                        Element = "F";
                        AtWgt = 18.9984;
                        break;
                    case 10:
                        Element = "Ne";
                        AtWgt = 20.179;//1B,1L
                        break;

                    case 11:
                        Element = "Na";
                        AtWgt = 22.98977;
                        break;
                    case 12:
                        Element = "Mg";
                        AtWgt = 24.305;//1B,1L,1V  range 24.304%24.307
                        break;
                    case 13:
                        Element = "Al";
                        AtWgt = 26.98154;
                        break;
                    case 14:
                        Element = "Si";
                        AtWgt = 28.0855;//1VB
                        break;
                    case 15:
                        Element = "P";
                        AtWgt = 30.97376;
                        break;
                    case 16:
                        Element = "S";
                        AtWgt = 32.06;//1B,1L,1V
                        break;
                    case 17:
                        Element = "Cl";
                        AtWgt = 35.453;//1B,1L
                        break;
                    case 18:
                        Element = "Ar";
                        AtWgt = 39.948;//1B, 1E,1L
                        break;

                    case 19:
                        Element = "K";
                        AtWgt = 39.0983;
                        break;
                    case 20:
                        Element = "Ca";
                        AtWgt = 40.08;//1L, 1V
                        break;
                    case 21:
                        Element = "Sc";
                        AtWgt = 44.9559;
                        break;
                    case 22:
                        Element = "Ti";
                        AtWgt = 47.9;
                        break;
                    case 23:
                        Element = "V";
                        AtWgt = 50.9415;
                        break;
                    case 24:
                        Element = "Cr";
                        AtWgt = 51.996;
                        break;
                    case 25:
                        Element = "Mn";
                        AtWgt = 54.938;
                        break;
                    case 26:
                        Element = "Fe";
                        AtWgt = 55.847;//1C
                        break;
                    case 27:
                        Element = "Co";
                        AtWgt = 58.93320;
                        break;
                    case 28:
                        Element = "Ni";
                        AtWgt = 58.7;//1C
                        break;
                    case 29:
                        Element = "Cu";
                        AtWgt = 63.546;//1L, 1C, 1V
                        break;
                    case 30:
                        Element = "Zn";
                        AtWgt = 65.38;//1C
                        break;
                    case 31:
                        Element = "Ga";
                        AtWgt = 69.72;
                        break;
                    case 32:
                        Element = "Ge";
                        AtWgt = 72.59;//1V
                        break;
                    case 33:
                        Element = "As";
                        AtWgt = 74.92160;
                        break;
                    case 34:
                        Element = "Se";
                        AtWgt = 78.96;//1B,1L, 1U
                        break;
                    case 35:
                        Element = "Br";
                        AtWgt = 79.904;//1B
                        break;
                    case 36:
                        Element = "Kr";
                        AtWgt = 83.8;//1B, 1L, 1U, 1V
                        break;

                    case 37:
                        Element = "Rb";
                        AtWgt = 85.4678;//1b, 1L
                        break;
                    case 38:
                        Element = "Sr";
                        AtWgt = 87.62;//1V (re87.59-87.63)
                        break;
                    case 39:
                        Element = "Y";
                        AtWgt = 88.9059;
                        break;
                    case 40:
                        Element = "Zr";
                        AtWgt = 91.22;//1V
                        break;
                    case 41:
                        Element = "Nb";
                        AtWgt = 92.9064;
                        break;
                    case 42:
                        Element = "Mo";
                        AtWgt = 95.94;//1C
                        break;
                    case 43:
                        Element = "Tc";
                        AtWgt = 98.0;
                        break;
                    case 44:
                        Element = "Ru";
                        AtWgt = 101.07;//1U, 1V
                        break;
                    case 45:
                        Element = "Rh";
                        AtWgt = 102.9055;
                        break;
                    case 46:
                        Element = "Pd";
                        AtWgt = 106.4;//1V (re106.40-106.42)
                        break;
                    case 47:
                        Element = "Ag";
                        AtWgt = 107.868;//1C
                        break;
                    case 48:
                        Element = "Cd";
                        AtWgt = 112.41;//1C
                        break;
                    case 49:
                        Element = "In";
                        AtWgt = 114.82;//1V
                        break;
                    case 50:
                        Element = "Sn";
                        AtWgt = 118.69;
                        break;
                    case 51:
                        Element = "Sb";
                        AtWgt = 121.75;//1V
                        break;
                    case 52:
                        Element = "Te";
                        AtWgt = 127.60;//1C
                        break;
                    case 53:
                        Element = "I";
                        AtWgt = 126.9045;//1U, 1V
                        break;
                    case 54:
                        Element = "Xe";
                        AtWgt = 131.3;//1B, 1L, 1U
                        break;

                    case 55:
                        Element = "Cs";
                        AtWgt = 132.9054;
                        break;
                    case 56:
                        Element = "Ba";
                        AtWgt = 137.33;
                        break;
                    case 57:
                        Element = "La";
                        AtWgt = 138.9055;
                        break;
                    case 58:
                        Element = "Ce";
                        AtWgt = 140.12;
                        break;
                    case 59:
                        Element = "Pr";
                        AtWgt = 140.9077;
                        break;
                    case 60:
                        Element = "Nd";
                        AtWgt = 144.24;//1V
                        break;
                    case 61:
                        Element = "Pm";
                        AtWgt = 145.0;
                        break;
                    case 62:
                        Element = "Sm";
                        AtWgt = 150.4;
                        break;
                    case 63:
                        Element = "Eu";
                        AtWgt = 151.96;//1V
                        break;
                    case 64:
                        Element = "Gd";
                        AtWgt = 157.25;
                        break;
                    case 65:
                        Element = "Tb";
                        AtWgt = 158.9254;
                        break;
                    case 66:
                        Element = "Dy";
                        AtWgt = 162.50;
                        break;
                    case 67:
                        Element = "Ho";
                        AtWgt = 164.9304;
                        break;
                    case 68:
                        Element = "Er";
                        AtWgt = 167.26;
                        break;
                    case 69:
                        Element = "Tm";
                        AtWgt = 168.9342;
                        break;
                    case 70:
                        Element = "Yb";
                        AtWgt = 173.04;
                        break;
                    case 71:
                        Element = "Lu";
                        AtWgt = 174.967;
                        break;
                    case 72:
                        Element = "Hf";
                        AtWgt = 178.49;//1C
                        break;
                    case 73:
                        Element = "Ta";
                        AtWgt = 180.9479;
                        break;
                    case 74:
                        Element = "W";
                        AtWgt = 183.85;//1V
                        break;
                    case 75:
                        Element = "Re";
                        AtWgt = 186.207;//1C
                        break;
                    case 76:
                        Element = "Os";
                        AtWgt = 190.2;
                        break;
                    case 77:
                        Element = "Ir";
                        AtWgt = 192.22;//1V
                        break;
                    case 78:
                        Element = "Pt";
                        AtWgt = 195.09;
                        break;
                    case 79:
                        Element = "Au";
                        AtWgt = 196.9665;
                        break;
                    case 80:
                        Element = "Hg";
                        AtWgt = 200.59;
                        break;
                    case 81:
                        Element = "Tl";
                        AtWgt = 204.37;//1K, 1V
                        break;
                    case 82:
                        Element = "Pb";
                        AtWgt = 207.2;//1VB
                        break;
                    case 83:
                        Element = "Bi";
                        AtWgt = 208.9804;
                        break;
                    case 84:
                        Element = "Po";
                        AtWgt = 209.0;
                        break;
                    case 85:
                        Element = "At";
                        AtWgt = 210.0;
                        break;
                    case 86:
                        Element = "Rn";
                        AtWgt = 222.0;
                        break;

                    case 87:
                        Element = "Fr";
                        AtWgt = 223.0;
                        break;
                    case 88:
                        Element = "Ra";
                        AtWgt = 226.0254;
                        break;
                    case 89:
                        Element = "Ac";
                        AtWgt = 227.0278;
                        break;
                    case 90:
                        Element = "Th";
                        AtWgt = 232.0381;//1U, 1L
                        break;
                    case 91:
                        Element = "Pa";
                        AtWgt = 231.0359;
                        break;
                    case 92:
                        Element = "U";
                        AtWgt = 238.029;
                        break;
                    case 93:
                        Element = "Np";
                        AtWgt = 237.0482;
                        break;
                    case 94:
                        Element = "Pu";
                        AtWgt = 244.0;
                        break;
                    case 95:
                        Element = "Am";
                        AtWgt = 243.0;
                        break;
                    case 96:
                        Element = "Cm";
                        AtWgt = 247.0;
                        break;

                    case 97:
                        Element = "Bk";
                        AtWgt = 247.0;
                        break;
                    case 98:
                        Element = "Cf";
                        AtWgt = 251.0;
                        break;
                    case 99:
                        Element = "Es";
                        AtWgt = 252.0;
                        break;
                    case 100:
                        Element = "Fm";
                        AtWgt = 257.0;
                        break;
                    case 101:
                        Element = "Md";
                        AtWgt = 258.0;
                        break;
                    case 102:
                        Element = "No";
                        AtWgt = 259.0;
                        break;
                    case 103:
                        Element = "Lr";
                        AtWgt = 260.0;
                        break;
                    case 104:
                        Element = "Rf";
                        AtWgt = 261.0;
                        break;
                    case 105:
                        Element = "Db";
                        AtWgt = 262.0;
                        break;
                    case 106:
                        Element = "Sg";
                        AtWgt = 263.0;
                        break;

                    case 107:
                        Element = "Bh";
                        AtWgt = 264.0;
                        break;
                    case 108:
                        Element = "Hs";
                        AtWgt = 265.0;
                        break;
                    case 109:
                        Element = "Mt";
                        AtWgt = 267.0;//268??
                        break;
                    case 110:
                        Element = "Ds";
                        AtWgt = 268.0;//271??
                        break;
                    case 111:
                        Element = "Rg";
                        AtWgt = 272.0;
                        break;
                    case 112:
                        Element = "Cn";
                        AtWgt = 285.0;//277??
                        break;
                    case 113:
                        Element = "Ut";
                        AtWgt = 284.0;//273??
                        break;
                    case 114:
                        Element = "Fl";
                        AtWgt = 289.0;
                        break;
                    case 115:
                        Element = "Up";
                        AtWgt = 288.0;//287??
                        break;
                    case 116:
                        Element = "Lv";
                        AtWgt = 293.0;//292??
                        break;
                    case 117:
                        Element = "Us";
                        AtWgt = 292.0;
                        break;
                    case 118:
                        Element = "Uo";
                        AtWgt = 294.0;//291??
                        break;
                    // Returns a fixed label and skips the mass and state entirely. TextToiZA maps
                    // "sp-fiss" to 6660000.
                    case 666:
                        return "Sp-Fiss";
                    // Any other Z, including negative values and values above 118, falls back to
                    // hydrogen with mass 1. The state letter computed above is still appended, so
                    // such a code carrying one MetaOffset reads "H-1m".
                    default:
                        Element = "H";
                        StateOffset = 1;
                        AtWgt = 1.0079;
                        break;
                }

                // The mass shown is the remainder left after the state bands were removed. For
                // example, Z = 26 with remainder 56 and no state gives "Fe-56".
                return Element + "-" + StateOffset.ToString() + state;
            }
            catch (Exception lexc)
            {
                // Any exception is reported, and the label falls back to the hydrogen-1 text.
                SegreChart.Err.HandleException(" ", lexc);
                return "H-1";
            }
        }

        /// <summary>
        /// Parses nuclide text such as "Co-60", "co60m", "U 235" or "n1" into an iZA. It returns 0
        /// for empty text and -1 for anything it rejects, in most cases after showing a warning
        /// box. When no usable mass number is given, it uses ACalc's estimated mass instead.
        /// </summary>
        public static int TextToiZA(string strText) {
            try  // return -1 to indicate error
            {
                // A null strText throws here, and the outer catch reports it and returns -1.
                int len = strText.Length;
                if (Convert.IsDBNull(len) || len <= 0
                    )
                    return 0;
                // This special name is checked before parsing because the scan would ignore the
                // hyphen and then reject "SPFISS" as a symbol longer than two letters.
                if (strText.ToLower() == "sp-fiss"
                    )
                    return 6660000;

                int iZnum, iZ, iAdd;
                string sZ = "";
                string sState = "";
                string sAdd = "";
                // len is reused as the character index for the scan.
                len = 0;
                // Single pass over the text. Letters before the first digit form the symbol (sZ),
                // every digit joins the mass (sState), and letters after the first digit form the
                // state suffix (sAdd). Each character is upper-cased first, so case in the input
                // does not matter.
                while (len < strText.Length)
                {
                    string temp = strText.Substring(len, 1).ToUpper();
                    if (char.IsLetter(temp, 0))
                    {
                        // Once a digit has been seen, sState is non-empty and any further letters
                        // go to sAdd instead of sZ.
                        if (sState == "")
                            sZ += temp;
                        else
                            sAdd += temp;
                    }
                    else if (char.IsDigit(temp, 0))
                    {
                        // Text that starts with a digit, such as "60Co", is rejected here without
                        // a warning box.
                        if (len == 0)
                        {
                            return -1;
                        }
                        sState += temp;
                    }
                    else
                    {
                        // ignore space, apostrophe, etc
                    }
                    len += 1;
                }
                try
                {
                    iAdd = (int)Convert.ToDouble(sState);
                }
                catch
                {
                    iAdd = 0;
                }
                // iZnum keeps the bare mass number, while iAdd will also pick up the state offset
                // below.
                iZnum = iAdd;
                // Three or more letters before the mass, as in "Coo60", cannot be a symbol.
                if (sZ.Length > 2)
                {
                    System.Windows.Forms.MessageBox.Show(strText + lf + lf
                                                      + "does not contain a valid nuclide symbol."
                                                       , ""
                                                       , System.Windows.Forms.MessageBoxButtons.OK
                                                       , System.Windows.Forms.MessageBoxIcon.Warning);
                    return -1;
                }
                // Normalizes two-letter symbols to the "Xx" form used by the switch cases. Single
                // letters stay upper-case, which is why the neutron needs the special case below.
                if (sZ.Length == 2)
                    sZ = sZ.Substring(0, 1) + sZ.Substring(1, 1).ToLower();
                // A mass of 0 or above MetaOffset marks the mass as unusable, and the final step
                // then uses ACalc instead. For example, "Fe" alone or "Fe0" takes this path.
                if (iZnum < 1 || iZnum > CONST.MetaOffset)
                    iZnum = -1;
                // Sums IndexOf over the five allowed letters, where each absent letter contributes
                // -1. For a one-letter sAdd, an allowed letter scores 0 + 4 × (-1) = -4, so only a
                // disallowed letter reaches -5.
                int j = sAdd.ToUpper().IndexOf("A");
                j = j + sAdd.ToUpper().IndexOf("B");
                j = j + sAdd.ToUpper().IndexOf("C");
                j = j + sAdd.ToUpper().IndexOf("M");
                j = j + sAdd.ToUpper().IndexOf("N");
                // A suffix longer than one letter, such as "MM", or a disallowed letter, as in
                // "Co60g", warns and returns -1. An empty suffix passes.
                if (sAdd.Length > 1 || (sAdd.Length == 1 && j == -5))
                {
                    System.Windows.Forms.MessageBox.Show(strText + lf + lf
                                                      + "is not a valid nuclide.  Only M, N, A, B, and C are allowed as 'state' specifiers."
                                                       , ""
                                                       , System.Windows.Forms.MessageBoxButtons.OK
                                                       , System.Windows.Forms.MessageBoxIcon.Warning);
                    return -1;
                }
                // Each state letter adds its multiple of MetaOffset to the mass, matching the
                // bands ZAtoElementName decodes. An empty suffix matches no case, so iAdd stays
                // the bare mass.
                switch (sAdd)
                {
                    case "M":
                        iAdd = iAdd + CONST.MetaOffset;
                        break;
                    case "N":
                        iAdd = iAdd + 2 * CONST.MetaOffset;
                        break;
                    case "A":
                        iAdd = iAdd + 3 * CONST.MetaOffset;
                        break;
                    case "B":
                        iAdd = iAdd + 4 * CONST.MetaOffset;
                        break;
                    case "C":
                        iAdd = iAdd + 5 * CONST.MetaOffset;
                        break;
                }
                // Since input is upper-cased, both "n1" and "N1" reach this test and are read as
                // the free neutron rather than nitrogen-1. The test runs after the state offset is
                // added, so "N1m" stays nitrogen.
                if (sZ == "N" && iAdd == 1)
                    sZ = "n";
                switch (sZ)
                {
                    case "n":
                        iZ = 0;
                        break;
                    case "H":
                        iZ = 1;
                        break;
                    case "He":
                        iZ = 2;
                        break;

                    case "Li":
                        iZ = 3;
                        break;
                    case "Be":
                        iZ = 4;
                        break;
                    case "B":
                        iZ = 5;
                        break;
                    case "C":
                        iZ = 6;
                        break;
                    case "N":
                        iZ = 7;
                        break;
                    case "O":
                        iZ = 8;
                        break;
                    case "F":
                        iZ = 9;
                        break;
                    case "Ne":
                        iZ = 10;
                        break;

                    case "Na":
                        iZ = 11;
                        break;
                    case "Mg":
                        iZ = 12;
                        break;
                    case "Al":
                        iZ = 13;
                        break;
                    case "Si":
                        iZ = 14;
                        break;
                    case "P":
                        iZ = 15;
                        break;
                    case "S":
                        iZ = 16;
                        break;
                    case "Cl":
                        iZ = 17;
                        break;
                    case "Ar":
                        iZ = 18;
                        break;

                    case "K":
                        iZ = 19;
                        break;
                    case "Ca":
                        iZ = 20;
                        break;
                    case "Sc":
                        iZ = 21;
                        break;
                    case "Ti":
                        iZ = 22;
                        break;
                    case "V":
                        iZ = 23;
                        break;
                    case "Cr":
                        iZ = 24;
                        break;
                    case "Mn":
                        iZ = 25;
                        break;
                    case "Fe":
                        iZ = 26;
                        break;
                    case "Co":
                        iZ = 27;
                        break;
                    case "Ni":
                        iZ = 28;
                        break;

                    case "Cu":
                        iZ = 29;
                        break;
                    case "Zn":
                        iZ = 30;
                        break;
                    case "Ga":
                        iZ = 31;
                        break;
                    case "Ge":
                        iZ = 32;
                        break;
                    case "As":
                        iZ = 33;
                        break;
                    case "Se":
                        iZ = 34;
                        break;
                    case "Br":
                        iZ = 35;
                        break;
                    case "Kr":
                        iZ = 36;
                        break;

                    case "Rb":
                        iZ = 37;
                        break;
                    case "Sr":
                        iZ = 38;
                        break;
                    case "Y":
                        iZ = 39;
                        break;
                    case "Zr":
                        iZ = 40;
                        break;
                    case "Nb":
                        iZ = 41;
                        break;
                    case "Mo":
                        iZ = 42;
                        break;
                    case "Tc":
                        iZ = 43;
                        break;
                    case "Ru":
                        iZ = 44;
                        break;
                    case "Rh":
                        iZ = 45;
                        break;
                    case "Pd":
                        iZ = 46;
                        break;
                    case "Ag":
                        iZ = 47;
                        break;
                    case "Cd":
                        iZ = 48;
                        break;
                    case "In":
                        iZ = 49;
                        break;
                    case "Sn":
                        iZ = 50;
                        break;
                    case "Sb":
                        iZ = 51;
                        break;
                    case "Te":
                        iZ = 52;
                        break;
                    // "J" is accepted as an alternative symbol for Z = 53.
                    case "I":
                    case "J":
                        iZ = 53;
                        break;
                    case "Xe":
                        iZ = 54;
                        break;

                    case "Cs":
                        iZ = 55;
                        break;
                    case "Ba":
                        iZ = 56;
                        break;
                    case "La":
                        iZ = 57;
                        break;
                    case "Ce":
                        iZ = 58;
                        break;
                    case "Pr":
                        iZ = 59;
                        break;
                    case "Nd":
                        iZ = 60;
                        break;
                    case "Pm":
                        iZ = 61;
                        break;
                    case "Sm":
                        iZ = 62;
                        break;
                    case "Eu":
                        iZ = 63;
                        break;
                    case "Gd":
                        iZ = 64;
                        break;
                    case "Tb":
                        iZ = 65;
                        break;
                    case "Dy":
                        iZ = 66;
                        break;
                    case "Ho":
                        iZ = 67;
                        break;
                    case "Er":
                        iZ = 68;
                        break;
                    case "Tm":
                        iZ = 69;
                        break;
                    case "Yb":
                        iZ = 70;
                        break;
                    case "Lu":
                        iZ = 71;
                        break;
                    case "Hf":
                        iZ = 72;
                        break;
                    case "Ta":
                        iZ = 73;
                        break;
                    case "W":
                        iZ = 74;
                        break;
                    case "Re":
                        iZ = 75;
                        break;
                    case "Os":
                        iZ = 76;
                        break;
                    case "Ir":
                        iZ = 77;
                        break;
                    case "Pt":
                        iZ = 78;
                        break;
                    case "Au":
                        iZ = 79;
                        break;
                    case "Hg":
                        iZ = 80;
                        break;
                    case "Tl":
                        iZ = 81;
                        break;
                    case "Pb":
                        iZ = 82;
                        break;
                    case "Bi":
                        iZ = 83;
                        break;
                    case "Po":
                        iZ = 84;
                        break;
                    case "At":
                        iZ = 85;
                        break;
                    case "Rn":
                        iZ = 86;
                        break;

                    case "Fr":
                        iZ = 87;
                        break;
                    case "Ra":
                        iZ = 88;
                        break;
                    case "Ac":
                        iZ = 89;
                        break;
                    case "Th":
                        iZ = 90;
                        break;
                    case "Pa":
                        iZ = 91;
                        break;
                    case "U":
                        iZ = 92;
                        break;
                    case "Np":
                        iZ = 93;
                        break;
                    case "Pu":
                        iZ = 94;
                        break;
                    case "Am":
                        iZ = 95;
                        break;
                    case "Cm":
                        iZ = 96;
                        break;
                    case "Bk":
                        iZ = 97;
                        break;
                    case "Cf":
                        iZ = 98;
                        break;
                    case "Es":
                        iZ = 99;
                        break;
                    case "Fm":
                        iZ = 100;
                        break;
                    case "Md":
                        iZ = 101;
                        break;
                    case "No":
                        iZ = 102;
                        break;
                    case "Lr":
                        iZ = 103;
                        break;
                    case "Rf":
                        iZ = 104;
                        break;
                    case "Db":
                    // "Ha" is accepted as an alternative for Z = 105, and "Ns" further below for Z
                    // = 107.
                    case "Ha":
                        iZ = 105;
                        break;
                    case "Sg":
                        iZ = 106;
                        break;
                    case "Bh":
                    case "Ns":
                        iZ = 107;
                        break;
                    case "Hs":
                        iZ = 108;
                        break;
                    case "Mt":
                        iZ = 109;
                        break;
                    case "Ds":
                        iZ = 110;
                        break;
                    case "Rg":
                        iZ = 111;
                        break;
                    case "Cn":
                        iZ = 112;
                        break;
                    case "Ut":
                        iZ = 113;
                        break;
                    case "Fl":
                        iZ = 114;
                        break;
                    case "Up":
                        iZ = 115;
                        break;
                    case "Lv":
                        iZ = 116;
                        break;
                    case "Us":
                        iZ = 117;
                        break;
                    case "Uo":
                        iZ = 118;
                        break;

                    // Unknown symbols warn and return -1. This includes an empty sZ, from input
                    // such as "-60" whose first character is neither a letter nor a digit.
                    default:
                        System.Windows.Forms.MessageBox.Show("Unable to recognize the chemical symbol '" + sZ + "'.  Please re-enter the nuclide."
                                                       , ""
                                                       , System.Windows.Forms.MessageBoxButtons.OK
                                                       , System.Windows.Forms.MessageBoxIcon.Warning);
                        return -1;
                }
                // With a usable mass, the result is Z*ZoffSet + mass + state offset; for example,
                // "Co-60m" gives 27*ZoffSet + 60 + MetaOffset.
                if (iZnum > 0)
                {
                    return iZ * CONST.ZoffSet + iAdd;
                }
                // Without a usable mass, any state suffix is dropped and ACalc's estimate is used.
                // For example, "Fe" gives 26*ZoffSet + 57.
                return iZ * CONST.ZoffSet + ACalc(iZ);
            }
            catch (Exception lexc)
            {
                // Exceptions, such as a null strText, are reported and mapped to the same -1 that
                // validation failures return.
                SegreChart.Err.HandleException("Function TextToiZA", lexc);
                return -1;
            } 
        }

        /// <summary>
        /// Estimates a mass number from Z with the quadratic -0.203 + 2.071Z + 0.00547Z², rounded
        /// to the nearest integer by Convert.ToInt32 (ties go to even). For Z = 26, 53.846 + 3.698
        /// - 0.203 = 57.34 gives 57. For Z = 92, 190.532 + 46.298 - 0.203 = 236.63 gives 237.
        /// </summary>
        public static int ACalc(int iZ)
        {
            try
            {
                return Convert.ToInt32(-0.203
                 + 2.071
                 * (iZ)
                 + 0.00547
                 * (iZ)
                 * (iZ)
                 );
            }
            catch (Exception lexc)
            {
                // Convert.ToInt32 overflows only when |Z| is about 630,000 or more; in that case
                // the result falls back to 2Z.
                SegreChart.Err.HandleException(" ", lexc);
                return (iZ * 2);
            }
        }

        /// <summary>
        /// Environment.NewLine; TextToiZA's warning boxes use two of them to put a blank line
        /// between the echoed input and the message text.
        /// </summary>
        static string lf = System.Environment.NewLine;
        }
}
