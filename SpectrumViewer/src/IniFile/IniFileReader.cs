using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

namespace IniFile {
	/// <summary>
	/// Reads and writes a settings file of "[Section]" headers and "key=value" lines. Section and
	/// key names match without regard to case; lines starting with ';' or '#' are comments. A
	/// missing file reads as empty. Changes stay in memory until Save.
	/// </summary>
	public class IniFileReader {
		private class Section {
			internal string Name;
			internal List<string> Lines = new List<string>();
		}

		private readonly List<Section> sections = new List<Section>();
		private readonly string fileName;

		/// <summary>
		/// Where Save writes; the file that was read when not set.
		/// </summary>
		public string OutputFilename { get; set; }

		/// <param name="fileName">The settings file.</param>
		/// <param name="loadNow">True reads the file now; false starts empty.</param>
		public IniFileReader(string fileName, bool loadNow) {
			this.fileName = fileName;
			if (!loadNow || string.IsNullOrEmpty(fileName) || !File.Exists(fileName)) return;
			Section current = null;
			foreach (string raw in File.ReadAllLines(fileName)) {
				string line = raw.Trim();
				if (line.StartsWith("[") && line.EndsWith("]")) {
					current = FindSection(line.Substring(1, line.Length - 2).Trim(), true);
				} else if (current != null && line.Length > 0 && !line.StartsWith(";") && !line.StartsWith("#")) {
					int eq = line.IndexOf('=');
					current.Lines.Add(eq < 0 ? line : line.Substring(0, eq).Trim() + "=" + line.Substring(eq + 1).Trim());
				}
			}
		}

		/// <summary>
		/// The "key=value" lines of a section in file order, or null when the section is missing.
		/// </summary>
		public StringCollection AllItemsInSection(string section) {
			Section s = FindSection(section, false);
			if (s == null) return null;
			StringCollection items = new StringCollection();
			items.AddRange(s.Lines.ToArray());
			return items;
		}

		/// <summary>
		/// Sets a key, adding the section and key where missing. A null value removes the key.
		/// </summary>
		public void SetIniValue(string section, string key, string value) {
			Section s = FindSection(section, true);
			int i = s.Lines.FindIndex(l => l.StartsWith(key + "=", StringComparison.OrdinalIgnoreCase));
			if (value == null) {
				if (i >= 0) s.Lines.RemoveAt(i);
			} else if (i >= 0) {
				s.Lines[i] = key + "=" + value;
			} else {
				s.Lines.Add(key + "=" + value);
			}
		}

		/// <summary>
		/// Writes every section to OutputFilename, or back to the file that was read.
		/// </summary>
		public void Save() {
			string target = string.IsNullOrEmpty(OutputFilename) ? fileName : OutputFilename;
			if (string.IsNullOrEmpty(target)) throw new IniFileReaderNotInitializedException();
			List<string> output = new List<string>();
			foreach (Section s in sections) {
				output.Add("[" + s.Name + "]");
				output.AddRange(s.Lines);
				output.Add(string.Empty);
			}
			File.WriteAllLines(target, output.ToArray());
		}

		private Section FindSection(string name, bool create) {
			Section s = sections.Find(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
			if (s == null && create) {
				s = new Section();
				s.Name = name;
				sections.Add(s);
			}
			return s;
		}
	}
}
