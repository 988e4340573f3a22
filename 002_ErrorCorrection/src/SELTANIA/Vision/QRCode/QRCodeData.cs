using System;
using TextResources;

namespace SELTANIA.Vision.QRCode
{
	/// <summary>Class holding all QR Code data that is relevant after detection in the image.</summary>
	public class QRCodeData
	{
		/// <summary>
		/// All fields keep these defaults until a setter runs. No setter checks ranges, so corners
		/// and level accept any int.
		/// </summary>
		protected bool DecodingSuccessful = false;
		protected int[] Value = null;
		protected int X1 = 0;
		protected int Y1 = 0;
		protected int X2 = 0;
		protected int Y2 = 0;
		protected int X3 = 0;
		protected int Y3 = 0;
		protected int EcLevel = 0;

		public QRCodeData()
		{
		}

		/// <summary>Returns the error correction level.</summary>
		/// <returns>Error correction level</returns>
		public int getEClevel()
		{
			return this.EcLevel;
		}

		/// <summary>Returns the raw values of the QR code</summary>
		/// <returns>raw values</returns>
		public int[] getValue()
		{
			// Returns the stored array itself, so changes made through it show in this object.
			return this.Value;
		}

		/// <summary>Returns the x value of corner 1 of the QR code</summary>
		/// <returns>x value of corner1</returns>
		public int getX1()
		{
			return this.X1;
		}

		/// <summary>Returns the y value of corner 1 of the QR code</summary>
		/// <returns>y value of corner1</returns>
		public int getY1()
		{
			return this.Y1;
		}

		/// <summary>Returns the x value of corner 2 of the QR code</summary>
		/// <returns>x value of corner2</returns>
		public int getX2()
		{
			return this.X2;
		}

		/// <summary>Returns the y value of corner 2 of the QR code</summary>
		/// <returns>y value of corner2</returns>
		public int getY2()
		{
			return this.Y2;
		}

		/// <summary>Returns the x value of corner 3 of the QR code</summary>
		/// <returns>x value of corner3</returns>
		public int getX3()
		{
			return this.X3;
		}

		/// <summary>Returns the y value of corner 3 of the QR code</summary>
		/// <returns>y value of corner3</returns>
		public int getY3()
		{
			return this.Y3;
		}

		/// <summary>
		/// Returns the value of the decoded QR code as an ASCII charcode string.
		/// </summary>
		/// <returns>decoded chars</returns>
		public string getValueAsString()
		{
			// A null Value and an empty array give the same result. Each int is cast to a char,
			// which in an unchecked context keeps only its low 16 bits.
			string text;
			int index;

			if (this.Value == null)
			{
				return StringTable.GetString32();
			}

			text = StringTable.GetString32();

			for (index = 0; index < this.Value.Length; index++)
			{
				text += (char) this.Value[index];
			}

			return text;
		}

		/// <summary>Returns a string containing all information this object provides.</summary>
		/// <returns>string containing all information</returns>
		public string toString()
		{
			// The value section appears only when Value is non-null. The corners, success flag and
			// level are always appended, with the level last and no closing text. Lower-case
			// toString does not override object.ToString, so converting this object to a string
			// does not call it.
			string text = StringTable.GetString32();
			int index;

			if (this.Value != null)
			{
				text = StringTable.GetString117();

				for (index = 0; index < this.Value.Length; index++)
				{
					text += StringTable.GetString47() + this.Value[index];
				}

				text = text + StringTable.GetString118() + this.getValueAsString() + StringTable.GetString119();
			}

			text = text + StringTable.GetString120() + this.X1 + StringTable.GetString119();
			text = text + StringTable.GetString121() + this.Y1 + StringTable.GetString119();
			text = text + StringTable.GetString122() + this.X2 + StringTable.GetString119();
			text = text + StringTable.GetString123() + this.Y2 + StringTable.GetString119();
			text = text + StringTable.GetString124() + this.X3 + StringTable.GetString119();
			text = text + StringTable.GetString125() + this.Y3 + StringTable.GetString119();
			text = text + StringTable.GetString126() + this.isDecodingSuccessfull() + StringTable.GetString119();
			text = text + StringTable.GetString127() + this.EcLevel;

			return text;
		}

		/// <summary>Sets the value.</summary>
		/// <param name="value">raw data</param>
		public void setValue(int[] value)
		{
			// Stores the reference, not a copy, so later changes to the caller's array show here.
			this.Value = value;
		}

		/// <summary>Sets the x value of corner 1 of the QR code</summary>
		/// <param name="x">The x value of corner 1 of the QR code</param>
		public void setX1(int x)
		{
			this.X1 = x;
		}

		/// <summary>Sets the y value of corner 1 of the QR code</summary>
		/// <param name="y">The y value of corner 1 of the QR code</param>
		public void setY1(int y)
		{
			this.Y1 = y;
		}

		/// <summary>Sets the x value of corner 2 of the QR code</summary>
		/// <param name="x">The x value of corner 2 of the QR code</param>
		public void setX2(int x)
		{
			this.X2 = x;
		}

		/// <summary>Sets the y value of corner 2 of the QR code</summary>
		/// <param name="y">The y value of corner 2 of the QR code</param>
		public void setY2(int y)
		{
			this.Y2 = y;
		}

		/// <summary>Sets the x value of corner 3 of the QR code</summary>
		/// <param name="x">The x value of corner 3 of the QR code</param>
		public void setX3(int x)
		{
			this.X3 = x;
		}

		/// <summary>Sets the y value of corner 3 of the QR code</summary>
		/// <param name="y">The y value of corner 3 of the QR code</param>
		public void setY3(int y)
		{
			this.Y3 = y;
		}

		/// <summary>Sets the error correction level</summary>
		/// <param name="ecLevel">The error correction level</param>
		public void setEcLevel(int ecLevel)
		{
			this.EcLevel = ecLevel;
		}

		/// <summary>Check if the decoding was successful</summary>
		/// <returns>Boolean if successful</returns>
		public bool isDecodingSuccessfull()
		{
			return this.DecodingSuccessful;
		}

		/// <summary>Sets whether the decoding was successful.</summary>
		/// <param name="decodingSuccessfull">Boolean of success</param>
		public void setDecodingSuccessfull(bool decodingSuccessfull)
		{
			this.DecodingSuccessful = decodingSuccessfull;
		}
	}
}
