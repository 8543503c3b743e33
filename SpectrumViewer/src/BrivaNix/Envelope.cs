/*
 * Splits text at carriage returns and tracks a line position.
 */
namespace BrivaNix {
internal class Envelope {
	
	internal string [] linesToPrint;
	internal int lineCounter;
	
	internal Envelope (string text)
	{
		// Line feeds are kept inside the lines.
		this.linesToPrint = text.Split (new char[] { '\r' });
			
		this.lineCounter = 0;
	}
	
	
}
}
