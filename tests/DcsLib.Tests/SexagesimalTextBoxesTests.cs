/*
 * Tests both sexagesimal boxes from two sides: setting Text to decimal hours or degrees and
 * reading the formatted display through Lines, and pasting typed sexagesimal text and reading Text
 * back as a decimal. The cases cover decimal places, signs, separators, rounding carries, and
 * empty and unreadable input.
 */
namespace ALRINO.Scheduler.Tests
{
	using System;
	using System.Windows.Forms;
	using Xunit;

	public class SexagesimalTextBoxesTests
	{
		/// <summary>
		/// What the box shows, read past the Text override.
		/// </summary>
		private static string Shown(TextBox box)
		{
			// An empty box has no lines, so that case returns "" instead of indexing.
			return box.Lines.Length == 0 ? "" : box.Lines[0];
		}

		/// <summary>
		/// Puts text into the box as the user's typing does, past the Text override.
		/// </summary>
		private static string Typed(TextBox box, string text)
		{
			// Selecting everything first makes the paste replace the whole content rather than
			// insert at the caret.
			box.SelectAll();
			box.Paste(text);
			return box.Text;
		}

		[Fact]
		public void HmsShowsDecimalHours()
		{
			Assert.Equal("12:30:45", Shown(new HmsTextBox { Text = "12.5125" }));
			Assert.Equal("12:30:45.00", Shown(new HmsTextBox { Decimals = 2, Text = "12.5125" }));
			Assert.Equal("-00:30:00", Shown(new HmsTextBox { Text = "-0.5" }));
		}

		[Fact]
		public void HmsReadsTypedHoursMinutesSeconds()
		{
			Assert.Equal("12.5125", Typed(new HmsTextBox(), "12:30:45"));
			// 3 + 15/60 + 30/3600 repeats, so only nine places are compared.
			Assert.Equal(-3.2583333333, double.Parse(Typed(new HmsTextBox(), " -3 15 30")), 9);
			Assert.Equal("1.5", Typed(new HmsTextBox(), "1h 30m"));
		}

		[Fact]
		public void DmsShowsDecimalDegrees()
		{
			Assert.Equal("12d 30m 45s", Shown(new DmsTextBox { Text = "12.5125" }));
			Assert.Equal("-33d 45m 00.00s", Shown(new DmsTextBox { Decimals = 2, Text = "-33.75" }));
		}

		[Fact]
		public void DmsReadsTypedDegreesMinutesSeconds()
		{
			Assert.Equal("12.5125", Typed(new DmsTextBox(), "12d 30m 45s"));
			Assert.Equal("-12.5125", Typed(new DmsTextBox(), "-12 30 45"));
			Assert.Equal("12.5", Typed(new DmsTextBox(), "12 30"));
			Assert.Equal("12.5", Typed(new DmsTextBox(), "12d 30m"));
		}

		[Fact]
		public void SecondsRoundedTo60CarryIntoMinutesAndHours()
		{
			// For 1h 29m 59.8s with no decimals, 59.8 s rounds to 60 and carries to 01:30:00; for
			// 59.998 s at two places, it rounds to 60.00 and carries through 60 minutes to 02.
			string nearHalf = (1 + 29 / 60.0 + 59.8 / 3600).ToString();
			string nearTwo = (1 + 59 / 60.0 + 59.998 / 3600).ToString();
			Assert.Equal("01:30:00", Shown(new HmsTextBox { Text = nearHalf }));
			Assert.Equal("01:29:59.8", Shown(new HmsTextBox { Decimals = 1, Text = nearHalf }));
			Assert.Equal("02:00:00.00", Shown(new HmsTextBox { Decimals = 2, Text = nearTwo }));
			Assert.Equal("01d 30m 00s", Shown(new DmsTextBox { Text = nearHalf }));
			Assert.Equal("02d 00m 00.00s", Shown(new DmsTextBox { Decimals = 2, Text = nearTwo }));
		}

		[Fact]
		public void EmptyClearsAndUnreadableGivesTheConversionsMessage()
		{
			string message = Record.Exception(() => Convert.ToDouble("abc")).Message;
			foreach (TextBox box in new TextBox[] { new HmsTextBox(), new DmsTextBox() })
			{
				box.Text = "abc";
				Assert.Equal(message, Shown(box));
				Assert.Equal(message, Typed(box, "1.2.3"));
				box.Text = "";
				Assert.Equal("", Shown(box));
				Assert.Equal("", Typed(box, "  "));
			}
		}
	}
}
