/*
 * Defines an exception whose message always says an IniFileReader was not initialized.
 */
using System;

namespace IniFile {
	public class IniFileReaderNotInitializedException : ApplicationException {
		/// <summary>
		/// The override makes this text fixed for every instance.
		/// </summary>
		public override string Message {
			get {
				return "The IniFileReader instance has not been properly "
					+ "initialized.";
			}
		}
	}
}
