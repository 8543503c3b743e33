/*
 * Loads a nuclide library from a database into static arrays that the rest of the program can
 * read: NucData holds one record per row of the Nuclides table in ZA order, ZnMap maps a Z and a
 * derived second index to the first record at that position, and zMinMax_A keeps a per-Z range.
 * LoadNuclideDataArray first resets the maps, then reads the metastable offset from the Header
 * table, because that offset is needed to split each ZA. It then queries the Nuclides table with
 * column names that depend on whether the database reports itself as master, and decodes each row
 * into NucData. Records that fall in the same map cell are chained through MetaStablePtr, and a
 * final pass over the loaded records fills the per-Z ranges.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SegreChart;
using Microsoft.Win32;

namespace SegreChart
{
    public static class Gbl
    {
        /// <summary>
        /// Records are stored in ZA order from index 0. The slot just after the last loaded record
        /// gets iZA 0 to mark the end, since slots beyond it may still hold records from an earlier
        /// load.
        /// </summary>
        public static Nuclide[] NucData = new Nuclide[CONST.MAXNUCS];
        /// <summary>
        /// Indexed by Z. After a load, a Z with no records keeps Lo 999 and Hi 0, so Lo greater
        /// than Hi means that Z is empty.
        /// </summary>
        public static MinMax[] zMinMax_A = new MinMax[CONST.ZMAX];
        /// <summary>
        /// Indexed by Z and by the value the loader calls iA. A value of -1 means no record; any
        /// other value is the NucData index of the first record for that cell, and further records
        /// are reached through MetaStablePtr.
        /// </summary>
        public static int[,] ZnMap = new int[CONST.ZMAX, CONST.NMAX];
        public static int[,] S4nMap = new int[CONST.ZMAX, CONST.NMAX];

        /// <summary>
        /// Inclusive low and high bounds that the loader accumulates for one Z.
        /// </summary>
        public struct MinMax
        {
            public int Lo;
            public int Hi;
        }

        /// <summary>
        /// One library entry. The loader fills a different set of fields for master and non-master
        /// databases, and leaves the other fields at whatever they already held.
        /// </summary>
        public struct Nuclide
        {
            public string Isotope;
            public int iZA;
            /// <summary>
            /// Stored in seconds by the loader, whichever form of database supplies it.
            /// </summary>
            public float Hlife;
            public float Abund;
            public double IsotopeMass;
            /// <summary>
            /// Read from the D1, D2 and D3 columns, with an "i" prefix in a master database; a null
            /// becomes 0. Each one pairs with the Br field of the same number.
            /// </summary>
            public int iD1, iD2, iD3;
            public float Br1, Br2, Br3;
            /// <summary>
            /// Read from the P1 to P3 columns under the same prefix rule. iP3 falls back to 0 when
            /// its column cannot be read.
            /// </summary>
            public int iP1, iP2, iP3;
            public float Th_meta, Th_Ground;
            public float Res_meta, Res_Ground;

            public float U233_ThermalFissionYield;
            public float U233_FastFissionYield;
            public float U235_ThermalFissionYield;
            public float U235_FastFissionYield;
            public float Pu239_ThermalFissionYield;
            public float Pu239_FastFissionYield;

            public float U233_ThermalFissionCumYield;
            public float U233_FastFissionCumYield;
            public float U235_ThermalFissionCumYield;
            public float U235_FastFissionCumYield;
            public float Pu239_ThermalFissionCumYield;
            public float Pu239_FastFissionCumYield;

            public string Gen;
            /// <summary>
            /// Holds the integer in the GenMap column cast to CONST.GenMode, or 0 when that column
            /// is null.
            /// </summary>
            public CONST.GenMode GenMap;

            public string Jpi;
            public string DecayMode;
            public float Q;
            /// <summary>
            /// NucData index of the next record in the same ZnMap cell, or -1 at the end of the
            /// chain.
            /// </summary>
            public int MetaStablePtr;
            /// <summary>
            /// Set only for non-master databases. Bit k, with value 2 to the power k, is set when
            /// column f(k+1) is true, so true values in f1 and f3 give 5.
            /// </summary>
            public ushort NuclideFlags;
        }

        /// <summary>
        /// Returns false when the connection cannot be created or the Nuclides query throws.
        /// Otherwise it returns true, even when an exception in the row loop was passed to
        /// Err.HandleException and left the arrays partly filled.
        /// </summary>
        public static bool LoadNuclideDataArray(string strFileName)
        {
            string
                strSQL = @"SELECT * FROM [Nuclides] ORDER BY iZA ;",
                Isotope;
            
            int
                iZA,
                iZ, iN, iA,
                iPtr,  LastValidPtr;

            double Temp;
            short Temp2;

            int idx = 0;
            Cursor.Current = Cursors.WaitCursor;
            int I, K;

            try
            {

                // Clears both maps before any row is read, so links from an earlier load cannot
                // survive in ZnMap. NucData itself is not cleared.
                for (I = 0; I < CONST.ZMAX; I++)
                {
                    for (K = 0; K < CONST.NMAX; K++)
                    {
                        ZnMap[I, K] = -1;
                    }
                    // Starting values of 999 and 0 let the first value seen for a Z replace both
                    // bounds.
                    zMinMax_A[I].Lo = 999;
                    zMinMax_A[I].Hi = 0;
                }
            }
            catch (Exception ex)
            {
                Err.HandleException(" ", ex);
            }

            DataRow Row;
            DataTable dt;
            Database d = new Database();
           
            if (!d.CreateConnection(strFileName))
            {
                MessageBox.Show("Unable to open a connection to the specified database",
                    "Database Error");
                return (false);
            }

            //
            // Set the metastable zero-adjusted offset
            //
            d.OpenConnection(); 
            dt = d.ExecuteDataReader(@"SELECT * FROM [Header] ;");
            DataColumnCollection dc = dt.Columns;
            // The Header table may name the column either "metaOffset" or "meta Offset"; the code
            // checks which one exists.
            string Adjustment = "meta Offset";
            if (dc.Contains("metaOffset")) Adjustment = "metaOffset";
            // Only the first Header row is used, because the loop breaks after it. If Header is
            // empty, CONST.MetaOffset keeps its previous value.
            foreach (object R1 in (InternalDataCollectionBase)dt.Rows)
            {
                Row = (DataRow)R1;
                try
                {
                    int Offset = Convert.ToInt32(Row[Adjustment]);
                    CONST.MetaOffset = Offset;
                }catch(Exception excp)
                {
                    Console.WriteLine(excp.Message);
                    // A missing column or a value that cannot be converted throws inside the try,
                    // and the offset then falls back to 300.
                    CONST.MetaOffset = 300; 
                }
                break;
            }
            
            try
            {
                string SQL = string.Empty;
                // In a master database the key column is named iZA. Otherwise the same query runs
                // against ZA. Frm_Source.IsMaster records this choice and is checked again
                // throughout the row loop.
                if(d.IsMaster()) 
                {
                    Frm_Source.IsMaster = true;
                    SQL = strSQL;
                }
                else
                {
                    Frm_Source.IsMaster = false;
                    SQL = strSQL.Replace("iZA", "ZA");
                }
                dt = d.ExecuteDataReader(SQL);
                
            }
            catch (Exception excp)
            {
                DialogResult result = MessageBox.Show(excp.Message);
                return (false);
            }
            

            try
            {
                // dt is an in-memory DataTable that ExecuteDataReader has already filled, so its
                // rows stay usable after the connection closes.
                d.CloseConnection(true);
            }
            catch (Exception excp)
            {
                Err.HandleException(" ", excp);
            }

            int n = dt.Rows.Count;
            
            Frm_Progress pbar = new Frm_Progress();
            try
            {
                pbar.Text = "Reading Library (" + StrUtils.RemovePath(strFileName).ToLower() +")";
                // The bar is set to idx before each row is processed, so it ends at n - 1.
                pbar.ProgressBar.Maximum = n;
                ScreenUtils.SetScreen(pbar);
                pbar.Show();

                string pre = string.Empty;
                // The prefix is added only to the ZA, D1 to D3 and P1 to P3 column names. Br,
                // Abund and the other columns have the same name in both forms.
                if(Frm_Source.IsMaster)
                    pre ="i";
                //
                //  Do this of each isotope in the library
                //  Key are the names of the source fields in the
                //  database so obtaining the proper names is critical to importing
                //  the data successfully.
                //
                foreach (object R1 in (InternalDataCollectionBase)dt.Rows)
                {
                    Row = (DataRow)R1;                                  // get the Row data 
                    pbar.ProgressBar.Value = idx;

                    //
                    //  ZA and  the individual Z, N, and A parts are needed from the ZA.
                    //
                    iZA = Convert.ToInt32(Row[pre + "ZA"]);
                    // iZ is iZA divided by ZoffSet, and iN is what remains of iZA after removing
                    // iZ times ZoffSet.
                    iZ = Convert.ToInt32(iZA / CONST.ZoffSet);
                    iN = (int)(iZA - (iZ * CONST.ZoffSet));                    // get the ZAA
                                                                       // must convert ZAA to neutron count.


                    // Need to adjust the "N" number as some metastable states
                    // do not have the proper number of neutrons.

                    while (iN >= CONST.MetaOffset) iN -= CONST.MetaOffset;

                    //
                    // Neutron count for the Z, N map. A second entry at the same
                    // Z, N position (a metastable state) is appended to the end of
                    // the chain that starts at that position.
                    //
                    iA = iN - iZ;
                    // Before this point, iN has had CONST.MetaOffset subtracted until it falls
                    // below the offset. With the fallback offset of 300, remainders of 395 and 695
                    // both become 95, so a metastable state lands in the same cell as its ground
                    // state. The first record for a cell is stored directly in ZnMap; later
                    // records go to the end of that cell's chain.
                    if (ZnMap[iZ, iA] == -1)
                        ZnMap[iZ, iA] = idx;
                    else
                    {
                        // Walks the chain to the record whose MetaStablePtr is -1 and links the
                        // new index there. Example: if record 40 holds the cell, record 41 sets
                        // NucData[40].MetaStablePtr to 41, and record 42 then walks 40 to 41 and
                        // sets NucData[41].MetaStablePtr to 42. The walk works because each record
                        // resets its own pointer to -1 at the end of its row.
                        iPtr = ZnMap[iZ, iA];
                        LastValidPtr = -1;
                        while (iPtr != -1)
                        {
                            LastValidPtr = iPtr;
                            iPtr = NucData[iPtr].MetaStablePtr;
                        }
                        NucData[LastValidPtr].MetaStablePtr = idx;
                    }

                    //
                    //  Fill the NucData record
                    //
                    NucData[idx].iZA = Convert.ToInt32(Row[pre + "ZA"]);
                    // The element name is built from the full iZA, and its hyphens are replaced
                    // with spaces.
                    Isotope = Utils.ZAtoElementName(NucData[idx].iZA);
                    NucData[idx].Isotope = Isotope.Replace("-", " ");
                    if (Frm_Source.IsMaster)
                    {
                        NucData[idx].Hlife = Convert.IsDBNull(Row["Hlife"])? 0: Convert.ToSingle(Row["Hlife"]); //Units are consistently going to be seconds 
                    }
                    else
                    {
                        // Non-master half-lives come with a unit code. Code 1 or a null means
                        // seconds, 2 multiplies by 60, 3 by 3600, 4 by 86400 and 5 by 31556944;
                        // any other code leaves the value unscaled. For example, 2.5 with code 3
                        // gives 9000 seconds.
                        NucData[idx].Hlife = Convert.IsDBNull(Row["Halflife"]) ? 0 :Convert.ToSingle(Row["Halflife"]); 
                        int u = 1;
                        float mult = 1.0f;
                        u = Convert.IsDBNull(Row["HalflifeUnits"]) ? 1 : Convert.ToInt32(Row["HalflifeUnits"]);			//	 source in seconds
                        switch (u)
                        {
                            case (1):
                                mult = 1.0f;
                                break;
                            case (2):
                                mult = 60.0f;
                                break;
                            case (3):
                                mult = 3600.0f;
                                break;
                            case (4):
                                mult = 24.0f * 3600.0f;
                                break;
                            case (5):
                                mult = 31556944.0f;
                                break;
                        }
                        
                        NucData[idx].Hlife *= mult;
                    }

                    // Any exception in this block, such as a missing column, is swallowed. The
                    // remaining decay and parent fields of this record then keep their earlier
                    // values.
                    try
                    {
                        NucData[idx].iD1 = Convert.IsDBNull(Row[pre + "D1"])? 0 :Convert.ToInt32(Row[pre + "D1"]);
                        NucData[idx].Br1 = Convert.IsDBNull(Row["Br1"]) ? 0 : Convert.ToSingle(Row["Br1"]);
                        NucData[idx].iD2 = Convert.IsDBNull(Row[pre+"D2"])? 0 :Convert.ToInt32(Row[pre + "D2"]);
                        NucData[idx].Br2 = Convert.IsDBNull(Row["Br2"]) ? 0 : Convert.ToSingle(Row["Br2"]);
                        NucData[idx].iD3 = Convert.IsDBNull(Row[pre+"D3"])? 0 :Convert.ToInt32(Row[pre + "D3"]);
                        NucData[idx].Br3 = Convert.IsDBNull(Row["Br3"])? 0: Convert.ToSingle(Row["Br3"]);

                        NucData[idx].iP1 = Convert.IsDBNull(Row[pre + "P1"]) ? 0 : Convert.ToInt32(Row[pre + "P1"]);
                        
                        NucData[idx].iP2 = Convert.IsDBNull(Row[pre + "P2"]) ? 0 : Convert.ToInt32(Row[pre + "P2"]);
                        #region For Backward Compliency code 
                        // A library without a P3 column throws on the lookup. The exception is
                        // caught here, so the outer block does not abandon the fields it has
                        // already read.
                        try
                        {
                            NucData[idx].iP3 = Convert.IsDBNull(Row[pre+"P3"])? 0 :Convert.ToInt32(Row[pre+"P3"]);
                        }
                        catch
                        {
                            NucData[idx].iP3 = 0;
                        }
                        #endregion 

                    }
                    catch
                    {
                    }
                    if (Frm_Source.IsMaster)
                    {
                        NucData[idx].Abund = Convert.IsDBNull(Row["Abund"]) ? 0 : Convert.ToSingle(Row["Abund"]);
                        if (Convert.IsDBNull(Row["Th_Ground"]))
                            NucData[idx].Th_Ground = 0;
                        else
                        {
                            // When ToSingle throws, the value is converted to a double first and
                            // then converted again.
                            try
                            {
                                NucData[idx].Th_Ground = Convert.ToSingle(Row["Th_Ground"]);
                            }
                            catch
                            {
                                Temp = Convert.ToDouble(Row["Th_Ground"]);
                                NucData[idx].Th_Ground = Convert.ToSingle(Temp);
                            }
                        }    

                        NucData[idx].Th_meta = Convert.IsDBNull(Row["Th_Meta"]) ? 0 : Convert.ToSingle(Row["Th_Meta"]);

                        NucData[idx].Res_Ground = Convert.IsDBNull(Row["Res_Ground"]) ? 0 : Convert.ToSingle(Row["Res_Ground"]);
                        NucData[idx].Res_meta = Convert.IsDBNull(Row["Res_Meta"]) ? 0 : Convert.ToSingle(Row["Res_Meta"]);

                        NucData[idx].Gen = Convert.IsDBNull(Row["Gen"])? "" : (string)Row["Gen"];
                        if (Convert.IsDBNull(Row["GenMap"]))
                            NucData[idx].GenMap = (CONST.GenMode)0;
                        else
                        {
                            // When ToInt32 throws, the value is read as an Int16 first and then
                            // widened.
                            try
                            {
                                NucData[idx].GenMap = (CONST.GenMode)Convert.ToInt32(Row["GenMap"]);
                            }
                            catch
                            {
                                Temp2 = Convert.ToInt16(Row["GenMap"]);
                                NucData[idx].GenMap = (CONST.GenMode)Convert.ToInt32(Temp2);
                            }
                        }
                        // Each of these optional master columns has its own try. An absent or
                        // unconvertible column therefore gives an empty string or 0 for that field
                        // only.
                        try
                        {
                            NucData[idx].Jpi = Convert.IsDBNull(Row["Jpi"])? "" : (string)Row["Jpi"];
                        }
                        catch
                        {
                            NucData[idx].Jpi = "";
                        }
                        try
                        {
                            NucData[idx].IsotopeMass = Convert.IsDBNull(Row["Isotopic_Mass"])? 0:Convert.ToDouble(Row["Isotopic_Mass"]);
                        }
                        catch
                        {
                            NucData[idx].IsotopeMass = 0;
                        }
                        try
                        {
                            NucData[idx].Q = Convert.IsDBNull(Row["Q"])?0:Convert.ToSingle(Row["Q"]);
                        }
                        catch
                        {
                            NucData[idx].Q = 0;
                        }
                        try
                        {
                            NucData[idx].DecayMode = Convert.IsDBNull(Row["Decay_Mode"])? "" : (string)Row["Decay_Mode"];
                        }
                        catch
                        {
                            NucData[idx].DecayMode = "";
                        }
                    }
                    else
                    {
                        // A failing flag column shows a message for this row and keeps only the
                        // bits set before it; the row loop then carries on.
                        try
                        {
                            NucData[idx].Jpi = "";
                            NucData[idx].NuclideFlags = 0;
                            if (Convert.ToBoolean(Row["f1"])) NucData[idx].NuclideFlags += 1;
                            if (Convert.ToBoolean(Row["f2"])) NucData[idx].NuclideFlags += 2;
                            if (Convert.ToBoolean(Row["f3"])) NucData[idx].NuclideFlags += 4;
                            if (Convert.ToBoolean(Row["f4"])) NucData[idx].NuclideFlags += 8;
                            if (Convert.ToBoolean(Row["f5"])) NucData[idx].NuclideFlags += 16;
                            if (Convert.ToBoolean(Row["f6"])) NucData[idx].NuclideFlags += 32;
                            if (Convert.ToBoolean(Row["f7"])) NucData[idx].NuclideFlags += 64;
                            if (Convert.ToBoolean(Row["f8"])) NucData[idx].NuclideFlags += 128;
                        }
                        catch(Exception excp)
                        {
                            MessageBox.Show(excp.Message, "LoadNuclideData");
                        }
                    }
                    // Prepare for the next pass
                    NucData[idx].MetaStablePtr = -1;           // Ptr to the next element in this Z,N column
                    
                    // MetaStablePtr was reset just above, after linking, so this record ends its
                    // chain. idx then advances, and the next slot gets iZA 0 as the end marker,
                    // which the next row overwrites if one follows.
                    idx++;
                    NucData[idx].iZA = 0;                          // Set a flag in the next table

                    // End of data fill
                }

                // construct the ZN map table
                for (I = 0; I <= idx; I++)
                {
                    // This pass runs up to and including idx, so the zero end marker is also
                    // parsed, as ZA 0. The bounds use the iN returned by Utils.ParseZA, not the
                    // split made in the row loop.
                    iZA = NucData[I].iZA;
                    Utils.ParseZA(iZA, out iZ, out iN, out iA);
                    if (iN > zMinMax_A[iZ].Hi) zMinMax_A[iZ].Hi = iN;
                    if (iN < zMinMax_A[iZ].Lo) zMinMax_A[iZ].Lo = iN;
                }
            }
            catch (Exception ex)
            {
                Err.HandleException(" ", ex);
            }

            try
            {
                // Runs after the loop's try, so the progress form is disposed whether or not the
                // loop completed.
                pbar.Dispose();
            }
            catch (Exception ex)
            {
                Err.HandleException(" ", ex);
            }
            Cursor.Current = Cursors.Default;

            return (true);
        }
    }
}
