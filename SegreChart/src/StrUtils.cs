using System;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Security.Cryptography;

/// <summary>
/// Utilitiies that are used by AL
/// </summary>
namespace SegreChart
{
	/// <summary>
	/// String and misc. utilitiies
	/// </summary>
	public static class StrUtils
	{
		/// <summary>
		/// Adds a directory separator to a path that does not end with one
		/// </summary>
		/// <param name="strPathname">String</param>
		/// <returns>String</returns>
		public static string AddBackSlash(string strPathname)
		{
			try
			{
				char chDS = System.IO.Path.DirectorySeparatorChar;
				if (strPathname.EndsWith(chDS.ToString()))
					return strPathname;
				else
				{
					strPathname += chDS;
					return strPathname;
				}
			}
			catch (Exception eAll)
			{
				// Passing a null path ends up here and returns null.
				Err.HandleException(" ", eAll);
				return strPathname;
			}
		}

		/// <summary>
		/// Return the result of was or were dependin on the number
		/// </summary>
		/// <param name="num">number</param>
		/// <returns>string</returns>
		public static string Was(int num)
		{
			try
			{
				if (num == 1)
					return " was";
				else
					return " were";
			}
			catch (Exception eAll)
			{
				Err.HandleException(" ", eAll);
				return " was";
			}
		}

		/// <summary>
		/// Adds an s if the number of items is more than one
		/// </summary>
		/// <param name="Num">Number</param>
		/// <returns>string</returns>
		public static string AddAnS(int Num)
		{
			try
			{
				if (Num == 1)
					return "";
				else
					return "s";
			}
			catch (Exception eAll)
			{
				Err.HandleException(" ", eAll);
				return "";
			}
		}

		/// <summary>
		/// Removes the path from a full path
		/// </summary>
		/// <param name="strFullFileName">string</param>
		/// <returns>string</returns>
		public static string RemovePath(string strFullFileName)
		{
			try
			{
				// With no separator present LastIndexOf gives -1, so the whole string is returned.
				int lastSlashPos = strFullFileName.LastIndexOf(Path.DirectorySeparatorChar);
				return strFullFileName.Substring(lastSlashPos + 1);
			}
			catch (Exception eAll)
			{
				Err.HandleException(" ", eAll);
				return strFullFileName;
			}
		}

		/// <summary>
		/// Returns the selected deliminator
		/// </summary>
		/// <returns>string</returns>
		public static string SelectDelim()
		{
			// This probes the current culture: where 12.34 prints with a point, a comma is free to
			// act as list delimiter; otherwise a semicolon is used.
			double value = 12.34;
			string strValue = value.ToString();
			if (strValue.IndexOf(".") > 0)
				return ", ";
			else
				return "; ";
		}

		/// <summary>
		/// Spaces n times
		/// </summary>
		/// <param name="n">Number of spaces</param>
		/// <returns>string</returns>
		public static string Space(int n)
		{
			string returnString = "";
			for (int i = 0; i < n; i++)
				returnString += " ";
			return returnString;
		}

		/// <summary>
		/// Gets the next entry in a clipboard-formatted string.
		/// </summary>
		/// <param name="s">Source string; whitespace-terminated entries.</param>
		/// <returns>Next entry in the string s. s is "minused" by this value</returns>
		public static string GetEnt(ref string s)
		{
			// The trailing space makes sure the last entry is followed by whitespace, so the
			// pattern also matches it.
			s = s.Trim() + " ";		// By definition white-space is a terminator
			Regex r = new Regex(@"(\S+)\s");
			// Split keeps captured groups, so ss[1] is the first entry and ss[3] the second; for
			// an empty input ss[1] is absent and the catch returns "".
			string[] ss = r.Split(s);
			
			// Remove this item from the string.
			
			s="";
			// The rest is joined back with single spaces, which stand in for the original
			// whitespace.
			for(int i=3;i<ss.GetUpperBound(0);i++)
				s += ss[i]+" ";

			try
			{
				// Handle some things that are not just a number

				if ( ss[1].EndsWith( "," ) )
					return ss[1].Substring(0, ss[1].IndexOf(",") );
						
				return ss[1];
			}
			catch
			{
				return "";
			}
		}
		/// <summary>
		/// Determines if a string can be parsed as a date.
		/// </summary>
		/// <param name="anyString">String to test</param>
		/// <returns>true if the string is a date</returns>
		public static bool IsDate(string anyString)
		{
			if ( anyString == null )
			{
				anyString = "";
			}
			// A null or blank string is never a date.
			if ( anyString.Trim().Length == 0 )
			{
				return false;
			}
			else
			{
				DateTime myDT = new DateTime();
				if ( DateTime.TryParse(anyString, out myDT) )
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		public static string ByteArrayToString(byte[] b)
		{
			// Zero bytes are turned into spaces so that fixed-width fields keep their length when
			// shown as text.
			return System.Text.Encoding.GetEncoding("iso-8859-1").GetString(b).Replace((char)0, ' ');
		}

		/// <summary>
		/// The result is always maxBytes long: longer input is cut off and shorter input is padded
		/// with zeros. Convert.ToByte throws for a character above 255.
		/// </summary>
		public static byte[] StringToByteArray(string s, int maxBytes)
		{
			char[] chars = s.ToCharArray();
			byte[] bytes = new byte[maxBytes];
			for (int i = 0; i < Math.Min(maxBytes, chars.Length); i++)
				bytes[i] = Convert.ToByte(chars[i]);
			return bytes;
		}

		/// <summary>
		/// Returns the string with its characters in reverse order, e.g. "1A2B" gives "B2A1".
		/// </summary>
		public static string Inverse(string s)
		{
			char[] chars = s.ToCharArray();
			Array.Reverse(chars);
			return new string(chars);
		}

		/// <summary>
		/// AES encryption of a text with a shared secret.
		/// </summary>
		public static class Crypto
		{
			/// <summary>
			/// The key is derived from the shared secret with a random salt (PBKDF2, 1000 rounds); the
			/// result is Base64 of salt, IV and cipher text, so a reader with the same secret can
			/// decrypt it.
			/// </summary>
			public static string EncryptStringAES(string plainText, string sharedSecret)
			{
				byte[] salt = new byte[16];
				using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
					rng.GetBytes(salt);
				using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, salt, 1000))
				using (Aes aes = Aes.Create())
				{
					aes.Key = key.GetBytes(aes.KeySize / 8);
					aes.GenerateIV();
					using (MemoryStream ms = new MemoryStream())
					{
						ms.Write(salt, 0, salt.Length);
						ms.Write(aes.IV, 0, aes.IV.Length);
						using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
						{
							byte[] plain = System.Text.Encoding.UTF8.GetBytes(plainText);
							cs.Write(plain, 0, plain.Length);
						}
						return Convert.ToBase64String(ms.ToArray());
					}
				}
			}
		}
	}
}
