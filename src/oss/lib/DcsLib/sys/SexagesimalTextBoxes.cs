namespace ALRINO.Scheduler
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Shows a decimal hour as hh:mm:ss and reads it back as decimal text, so setting "12.51" shows
	/// "12:30:36".
	/// </summary>
	public class HmsTextBox : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private short m_numDecimals;

		public HmsTextBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_numDecimals = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public short Decimals
		{
			get
			{
				return m_numDecimals;
			}
			set
			{
				m_numDecimals = value;
			}
		}

		public override string Text
		{
			get
			{
				string inputText = base.Text.Trim();
				if (inputText.Length == 0)
				{
					return "";
				}
				bool isNegative = false;
				double outputValue = 0.0;
				double hour;
				double minute;
				double second;

				// First, check for being negative
				if (inputText[0] == '-')
				{
					// The sign is stripped before the split, which would treat '-' as a separator
					// and leave an empty first field. It is applied to the whole sum, so "-0:30"
					// gives -0.5.
					isNegative = true;
					inputText = inputText.Substring(1);
				}

				// Split the string into consituent parts
				string[] words = Regex.Split(Regex.Replace(inputText, @"[^0-9\.]+$", ""), @"[^0-9\.]+");
				if (words.Length < 1)
				{
					return "";
				}
				try
				{
					// An empty or non-numeric field throws, and the exception message is returned
					// as the text.
					hour = Convert.ToDouble(words[0]);
					outputValue = hour;
					if (words.Length >= 2)
					{
						minute = Convert.ToDouble(words[1]);
						outputValue += minute/60.0;
						if (words.Length >= 3)
						{
							second = Convert.ToDouble(words[2]);
							outputValue += second/3600.0;
						}
					}
				}
				catch (Exception e)
				{
					return e.Message;
				}

				// Reconstruct the negative sign
				if (isNegative)
				{
					outputValue = -outputValue;
				}

				// Finish up
				return outputValue.ToString();
			}
			set
			{
				double remainder;

				// Get out if the value is 0 length
				if (value.Length == 0)
				{
					base.Text = value;
					return;
				}

				// Convert the double to some numbers
				try
				{
					remainder = System.Convert.ToDouble(value);
				}
				catch (Exception e)
				{
					base.Text = e.Message;
					return;
				}
				bool isNegative = false;
				if (remainder < 0)
				{
					isNegative = true;
					remainder = -remainder;
				}
				// Hours and minutes are truncated, leaving the fraction in the seconds. For
				// example, 12.51 gives 12, 30 and about 35.99999 seconds, which "00" shows as 36.
				short hour = (short)Math.Floor(remainder);
				remainder = (remainder - hour)*60;
				short minute = (short)Math.Floor(remainder);
				remainder = (remainder - minute)*60;
				// Decimals gives the digits after the seconds point: 3 gives "00.000", while zero
				// or negative gives whole seconds.
				string format = "00";
				if (m_numDecimals > 0)
				{
					format += ".0";
					for (int i=1; i < m_numDecimals; i++)
					{
						format += "0";
					}
				}

				// Round seconds up to next minute if seconds is rounded to 60.0
				if (remainder.ToString(format).Substring(0, 2) == "60")
				{
					// Formatting can round seconds up to 60. For example, 59.96 with one decimal
					// shows "60.0", so a minute is carried instead. The first two characters
					// suffice because the format always has at least two integer digits.
					remainder = 0;
					minute += 1;
				}

				// Adjust minutes if above 60
				if (minute.ToString("00") == "60")
				{
					// Minutes reach 60 only through the carry above, so they carry on into the
					// hour.
					minute = 0;
					hour += 1;
				}

				// Create the string
				string output = hour.ToString("00") + ":" + minute.ToString("00") + ":" +
					remainder.ToString(format);

				// Reconstruct the negative sign
				if (isNegative)
				{
					output = "-" + output;
				}

				// Finish up
				base.Text = output;
			}
		}
	}


	/// <summary>
	/// Works like HmsTextBox for degrees, written as "12d 30m 36s".
	/// </summary>
	public class DmsTextBox : System.Windows.Forms.TextBox
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private short m_numDecimals;

		public DmsTextBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_numDecimals = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public short Decimals
		{
			get
			{
				return m_numDecimals;
			}
			set
			{
				m_numDecimals = value;
			}
		}

		public override string Text
		{
			get
			{
				string inputText = base.Text.Trim();
				if (inputText.Length == 0)
				{
					return "";
				}
				bool isNegative = false;
				double outputValue = 0;
				double deg;
				double minute;
				double second;

				// First, check for being negative
				if (inputText[0] == '-')
				{
					isNegative = true;
					inputText = inputText.Substring(1);
				}

				// Split the string into consituent parts
				string[] words = Regex.Split(Regex.Replace(inputText, @"[^0-9\.]+$", ""), @"[^0-9\.]+");
				if (words.Length < 1)
				{
					return "";
				}
				try
				{
					deg = Convert.ToDouble(words[0]);
					outputValue = deg;
					if (words.Length >= 2)
					{
						minute = Convert.ToDouble(words[1]);
						outputValue += minute/60;
						if (words.Length >= 3)
						{
							second = Convert.ToDouble(words[2]);
							outputValue += second/3600;
						}
					}
				}
				catch (Exception e)
				{
					return e.Message;
				}

				// Reconstruct the negative sign
				if (isNegative)
				{
					outputValue = -outputValue;
				}

				// Finish up
				return outputValue.ToString();
			}
			set
			{
				double remainder;

				// Get out if the value is 0 length
				if (value.Length == 0)
				{
					base.Text = value;
					return;
				}

				// Convert the double to some numbers
				try
				{
					remainder = System.Convert.ToDouble(value);
				}
				catch (Exception e)
				{
					base.Text = e.Message;
					return;
				}
				bool isNegative = false;
				if (remainder < 0)
				{
					isNegative = true;
					remainder = -remainder;
				}
				short deg = (short)Math.Floor(remainder);
				remainder = (remainder - deg)*60;
				short minute = (short)Math.Floor(remainder);
				remainder = (remainder - minute)*60;
				string format = "00";
				if (m_numDecimals > 0)
				{
					format += ".0";
					for (int i=1; i < m_numDecimals; i++)
					{
						format += "0";
					}
				}

				// Round seconds up to next minute if seconds is rounded to 60.0
				if (remainder.ToString(format).Substring(0, 2) == "60")
				{
					// The same carries as in HmsTextBox apply: seconds shown as "60" become a
					// minute, and 60 minutes become a degree.
					remainder = 0;
					minute += 1;
				}

				// Adjust minutes if above 60
				if (minute.ToString("00") == "60")
				{
					minute = 0;
					deg += 1;
				}

				// Create the string
				string output = deg.ToString("00") + "d " + minute.ToString("00") + "m " +
					remainder.ToString(format) + "s";

				// Reconstruct the negative sign
				if (isNegative)
				{
					output = "-" + output;
				}

				// Finish up
				base.Text = output;
			}
		}
	}
}
