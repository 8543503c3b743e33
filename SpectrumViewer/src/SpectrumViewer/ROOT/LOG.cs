using System;

namespace SpectrumViewer.ROOT
{
    /// <summary>
    /// Console-only logger; each level prefixes its message with a fixed tag so fatal, error,
    /// warning and info lines can be told apart in the output.
    /// </summary>
    static internal class LOG
    {
        static internal void fatal(string message)
        {
            System.Console.WriteLine("TSpectrum-F- " + message);
        }
        static internal void error(string message)
        {
            System.Console.WriteLine("TSpectrum-E- " + message);
        }
        static internal void warn(string message)
        {
            System.Console.WriteLine("TSpectrum-W- " + message);
        }
        static internal void info(string message)
        {
            System.Console.WriteLine("TSpectrum-I- " + message);
        }
    }

}
