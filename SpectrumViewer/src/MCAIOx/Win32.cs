/*
 * P/Invoke declarations into three native DLLs, each returning an Int16 status. VBSadCreateDSC2
 * gives back a handle through its ref Int32 argument, and every Sad.dll import takes an Int32
 * handle first. Several managed names bind to one native entry point (SadGetSpectrum, SadGetParam,
 * SadPutParam) with different buffer types. The caller picks the overload whose type matches the
 * data.
 */
using System;
using System.Runtime.InteropServices;

namespace MCAIOx
{
    class Win32
    {
        [DllImport("G2K_VB.dll", EntryPoint = "bG2KEnv")]
        public static extern Int16 BG2KEnv();

        [DllImport("SadVB.dll", EntryPoint = "VBSadCreateDSC2")]
        public static extern Int16 VBSadCreateDSC2(Int32 stConfig, ref Int32 hDSC, Int16 fAdv, Int32 hWin);

        /// <summary>
        /// The date, time and format arguments are byte buffers passed as pointers to their first
        /// element. The caller ASCII-encodes the text into them, for example with
        /// Utils.StringToByteArray. The result comes back through the out double.
        /// </summary>
        [DllImport("SadVB.dll", EntryPoint = "VBfUtlStrToCAM")]
        public static extern Int16 VBfUtlStrToCAM(byte[] szDate, byte[] szTime, out Double dCAMTime, byte[] szFmt);

        /// <summary>
        /// The caller allocates the byte buffers that receive the date and time text;
        /// Utils.ByteArrayToString can decode them.
        /// </summary>
        [DllImport("SadVB.dll", EntryPoint = "VBfUtlCAMToStr")]
        public static extern Int16 VBfUtlCAMToStr(Double dCAMTime, byte[] szDate, byte[] szTime);

        [DllImport("Sad.dll", EntryPoint = "SadGetStatus")]
        public static extern Int16 SadGetStatus(Int32 hDSC, out uint pulRC, out Int16 psCli, out ushort pusAct);

        /// <summary>
        /// The name and shell ID are raw IntPtr values passed unchanged, so the caller allocates
        /// and frees the unmanaged memory they point to.
        /// </summary>
        [DllImport("Sad.dll", EntryPoint = "SadOpenDataSource")]
        public static extern Int16 SadOpenDataSource(Int32 hDSC, IntPtr pszName, ushort usType, Int16 fsAccess, Int16 fVerify, IntPtr pszShellID);

        [DllImport("Sad.dll", EntryPoint = "SadCreateFile")]
        public static extern Int16 SadCreateFile(Int32 hDSC, IntPtr szFile, ushort fEvenIf, ushort usFTy, ushort usApp, ushort usChans);

        [DllImport("Sad.dll", EntryPoint = "SadFlush")]
        public static extern Int16 SadFlush(Int32 hDSC);

        [DllImport("Sad.dll", EntryPoint = "SadCloseDataSource")]
        public static extern Int16 SadCloseDataSource(Int32 hDSC);

        [DllImport("Sad.dll", EntryPoint = "SadDeleteDSC")]
        public static extern Int16 SadDeleteDSC(Int32 hDSC);

        /// <summary>
        /// Both spectrum readers share one entry point and differ only in the managed array type.
        /// usStart and usCount are ushort, so neither can exceed 65535.
        /// </summary>
        [DllImport("Sad.dll", EntryPoint = "SadGetSpectrum")]
        public static extern Int16 SadGetIntegerSpectrum(Int32 hDSC, ushort usStart, ushort usCount, Int16 bFloat, Int32[] pvData);

        [DllImport("Sad.dll", EntryPoint = "SadGetSpectrum")]
        public static extern Int16 SadGetRealSpectrum(Int32 hDSC, ushort usStart, ushort usCount, Int16 bFloat, float[] pvData);

        [DllImport("Sad.dll", EntryPoint = "SadPutSpectrum")]
        public static extern Int16 SadPutSpectrum(Int32 hDSC, ushort usStart, ushort usCount, Int32[] pvData);

        /// <summary>
        /// The SadGetParam bindings differ only in how the value is received: an out Int32, float
        /// or double, a raw IntPtr, or a byte array.
        /// </summary>
        [DllImport("Sad.dll", EntryPoint = "SadGetParam")]
        public static extern Int16 SadGetParamInt32(Int32 hDSC, uint ulParam, ushort usRecord, ushort usEntry, out Int32 pvData, ushort usExpect);

        [DllImport("Sad.dll", EntryPoint = "SadGetParam")]
        public static extern Int16 SadGetParamSingle(Int32 hDSC, uint ulParam, ushort usRecord, ushort usEntry, out float pvData, ushort usExpect);

        [DllImport("Sad.dll", EntryPoint = "SadGetParam")]
        public static extern Int16 SadGetParamDouble(Int32 hDSC, uint ulParam, ushort usRecord, ushort usEntry, out double pvData, ushort usExpect);

        [DllImport("Sad.dll", EntryPoint = "SadGetParam")]
        public static extern Int16 SadGetParamString(Int32 hDSC, uint ulParam, ushort usRecord, ushort usEntry, IntPtr pvData, ushort usExpect);

        [DllImport("Sad.dll", EntryPoint = "SadGetParam")]
        public static extern Int16 SadGetParamBytes(Int32 hDSC, uint ulParam, ushort usRecord, ushort usEntry, byte[] pvData, ushort usExpect);


        /// <summary>
        /// These SadPutParam bindings pass scalars by ref, so the native side receives their
        /// address.
        /// </summary>
        [DllImport("Sad.dll", EntryPoint = "SadPutParam")]
        public static extern Int16 SadPutParamInt32(Int32 hDSC, uint ulParam, ushort usRecord, ushort usEntry, ref Int32 pvData, ushort usSize);

        [DllImport("Sad.dll", EntryPoint = "SadPutParam")]
        public static extern Int16 SadPutParamSingle(Int32 hDSC, uint ulParam, ushort usRecord, ushort usEntry, ref float pvData, ushort usSize);

        [DllImport("Sad.dll", EntryPoint = "SadPutParam")]
        public static extern Int16 SadPutParamDouble(Int32 hDSC, uint ulParam, ushort usRecord, ushort usEntry, ref double pvData, ushort usSize);

        [DllImport("Sad.dll", EntryPoint = "SadPutParam")]
        public static extern Int16 SadPutParamString(Int32 hDSC, uint ulParam, ushort usRecord, ushort usEntry, IntPtr pvData, ushort usSize);

        [DllImport("Sad.dll", EntryPoint = "SadPutParam")]
        public static extern Int16 SadPutParamBytes(Int32 hDSC, uint ulParam, ushort usRecord, ushort usEntry, Byte[] pvData, ushort usSize);


        /// <summary>
        /// Struct data is exchanged as float arrays in both directions.
        /// </summary>
        [DllImport("Sad.dll", EntryPoint = "SadGetStruct")]
        public static extern Int16 SadGetStruct(Int32 hDSC, ushort usWhich, ushort usRecord, ushort usEntry, float [] pvData, ushort usSize);

        [DllImport("Sad.dll", EntryPoint = "SadPutStruct")]
        public static extern Int16 SadPutStruct(Int32 hDSC, ushort usWhich, ushort usRecord, ushort usEntry, float[] pvData, ushort usSize);

        [DllImport("Sad.dll", EntryPoint = "SadClassCount")]
        public static extern Int16 SadClassCount(Int32 hDSC, ushort usClass, out ushort pusCount);

        [DllImport("Sad.dll", EntryPoint = "SadEntryCount")]
        public static extern Int16 SadEntryCount(Int32 hDSC, uint ulParam, ushort usRecord, out ushort pusCount);
    }

}
