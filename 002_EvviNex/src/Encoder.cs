/*
 * Holds position, parameter and table state for encoding; Calculate returns 0 and EncodeArray
 * returns null whatever it is given.
 */
using System.Collections;

namespace EvviNex
{
	public class Encoder
	{
		private int paramCount;
		private int yPos;

		private int xPos;
		private int paramNum;
		private double value;
		private Hashtable table;
		private double result;

		public Encoder()
		{
		}

		private double Calculate() { return 0; }

		public ArrayList EncodeArray(ArrayList arr) { return null; }
		
	}
}
