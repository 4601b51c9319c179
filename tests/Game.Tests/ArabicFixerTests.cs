/*
 * Checks ArabicFixer.CorrectString and ArabicFixerTool.FixLine by comparing whole output strings
 * with expected Unicode presentation forms. The cases cover contextual letter shapes, lam-alef
 * ligatures, diacritic handling, left-to-right Latin and digit runs, multi-line input and
 * rich-text tags. The fixer reads its settings from static fields on ArabicFixerTool, so a value
 * set by one case stays set for later ones. xUnit builds a new instance of the class for every
 * test case, so the constructor runs again before each case.
 */
using System;
using ArabicHelp;
using Xunit;

namespace Game.Tests
{
	public class ArabicFixerTests
	{
		public ArabicFixerTests()
		{
			// Static flag that CorrectString never resets.
			ArabicFixerTool.combineTashkeel = true;
		}

		/// <summary>
		/// Expected strings put the last logical letter first, because the fixer reverses each word
		/// into left-to-right display order.
		/// </summary>
		[Theory]
		[InlineData("\u0628", "\uFE8F")] // isolated
		[InlineData("\u0643\u062A\u0628", "\uFE90\uFE98\uFEDB")] // initial, medial, final, reversed
		[InlineData("\u0628\u0640", "\u0640\uFE91")] // tatweel joins
		[InlineData("\u0628\u062F\u0628", "\uFE8F\uFEAA\uFE91")] // dal joins only to the right
		[InlineData("\u0648\u0631\u062F \u0628\u0629", "\uFE94\uFE91 \uFEA9\uFEAD\uFEED")] // waw, reh, dal, teh marbuta
		[InlineData("\u0628\u0621\u0628", "\uFE8F\uFE80\uFE8F")] // hamza joins neither side
		[InlineData("\u06AF\u067E\u0698", "\uFB8B\uFB59\uFB94")] // gaf, peh, jeh
		public void ShapesLettersInDisplayOrder(string input, string expected)
		{
			Assert.Equal(expected, ArabicFixer.CorrectString(input));
		}

		/// <summary>
		/// A lam-alef pair after dal, which does not join to its left, takes the isolated ligature
		/// form. After beh, which joins on both sides, the pair takes the final form instead.
		/// </summary>
		[Theory]
		[InlineData("\u062F\u0644\u0627", "\uFEFB\uFEA9")]
		[InlineData("\u062F\u0644\u0623", "\uFEF7\uFEA9")]
		[InlineData("\u062F\u0644\u0625", "\uFEF9\uFEA9")]
		[InlineData("\u062F\u0644\u0622", "\uFEF5\uFEA9")]
		[InlineData("\u0628\u0644\u0627", "\uFEFC\uFE91")]
		[InlineData("\u0628\u0644\u0623", "\uFEF8\uFE91")]
		[InlineData("\u0628\u0644\u0625", "\uFEFA\uFE91")]
		[InlineData("\u0628\u0644\u0622", "\uFEF6\uFE91")]
		[InlineData("\u0644\u0627\u0628", "\uFE8F\uFEFB")] // the ligature does not join to its left
		public void FusesLamAlef(string input, string expected)
		{
			Assert.Equal(expected, ArabicFixer.CorrectString(input));
		}

		/// <summary>
		/// With combine set, a shadda followed by another mark on the same letter fuses into a
		/// single ligature character. The last three rows show a mark that is kept next to a letter
		/// or a lam-alef ligature that absorbs it.
		/// </summary>
		[Theory]
		[InlineData("\u0628\u064E\u062A", true, "\uFE96\uFE91\u064E")] // letters join across a mark
		[InlineData("\u0628\u0651\u064E", true, "\uFE8F\uFC60")]
		[InlineData("\u0628\u064F\u0651", true, "\uFE8F\uFC61")]
		[InlineData("\u0628\u0651\u0650", true, "\uFE8F\uFC62")]
		[InlineData("\u0628\u0651\u064E", false, "\uFE8F\u0651\u064E")]
		[InlineData("\u0628\u064E\u062A\u0651", true, "\uFE96\u0651\uFE91\u064E")] // marks on different letters
		[InlineData("\u0628\u0651\u0670", true, "\uFE8F\u0651\u0670")] // no ligature in the table
		[InlineData("\u0628\u0627\u064B", true, "\uFD3C\uFE91")]
		[InlineData("\u0644\u064E\u0627", true, "\uFEFB\u064E")]
		public void KeepsDiacritics(string input, bool combine, string expected)
		{
			// This overwrites the value the constructor set, but only for this case.
			ArabicFixerTool.combineTashkeel = combine;
			Assert.Equal(expected, ArabicFixer.CorrectString(input));
		}

		// CorrectString always shows diacritics and keeps Latin digits, so the other settings are
		// reached through FixLine.
		[Theory]
		[InlineData(false, false, "\u0628\u064E\u0651\u062A", "\uFE96\uFE91")]
		[InlineData(true, true, "\u0628 12", "\u0661\u0662 \uFE8F")]
		public void FixLineHonoursFlags(bool showTashkeel, bool hinduNumbers, string input, string expected)
		{
			// These flags are static and the constructor does not restore them, so the values set
			// here stay in effect after this case.
			ArabicFixerTool.showTashkeel = showTashkeel;
			ArabicFixerTool.useHinduNumbers = hinduNumbers;
			Assert.Equal(expected, ArabicFixerTool.FixLine(input));
		}

		/// <summary>
		/// Word order reverses while each Latin word or number keeps its own order. "12.5" stays
		/// one run, dot included.
		/// </summary>
		[Theory]
		[InlineData("\u0628 abc \u062A", "\uFE95 abc \uFE8F")]
		[InlineData("\u0628 12.5 \u062A", "\uFE95 12.5 \uFE8F")]
		[InlineData("\u0628\u062A abc 12", "abc 12 \uFE96\uFE91")]
		public void KeepsLatinAndDigitsLeftToRight(string input, string expected)
		{
			Assert.Equal(expected, ArabicFixer.CorrectString(input));
		}

		[Fact]
		public void FixesEachLineInPlace()
		{
			// Lines are split on "\n" and each is shaped on its own. They are joined again with
			// Environment.NewLine and keep their top-to-bottom order.
			Assert.Equal("\uFE96\uFE91" + Environment.NewLine + "\uFE90\uFE98\uFEDB",
				ArabicFixer.CorrectString("\u0628\u062A\n\u0643\u062A\u0628"));
		}

		[Theory]
		[InlineData("<b>", "</b>")]
		[InlineData("<i>", "</i>")]
		[InlineData("<color=#FF0000>", "</color>")]
		[InlineData("<size=20>", "</size>")]
		[InlineData("<b><color=red>", "</color></b>")]
		public void ShapesTextInsideTags(string open, string close)
		{
			// Tags stay where they were and only the text between them is reversed and shaped.
			Assert.Equal(open + "\uFE96\uFE91" + close, ArabicFixer.CorrectString(open + "\u0628\u062A" + close));
		}

		[Fact]
		public void ShapesTextBesideANestedTag()
		{
			// Each text run between tags is shaped on its own, so the letters inside <i> do not
			// join the run before it.
			Assert.Equal("<b>\uFE96\uFE91<i>\uFE90\uFE98\uFEDB</i></b>",
				ArabicFixer.CorrectString("<b>\u0628\u062A<i>\u0643\u062A\u0628</i></b>"));
		}

		[Theory]
		[InlineData("x<5")]
		[InlineData("abcd<b>e")] // a tag never closed is text
		public void KeepsLoneLessThan(string text)
		{
			// A '<' that starts no complete tag passes through unchanged, Latin order included.
			Assert.Equal(text, ArabicFixer.CorrectString(text));
		}
	}
}
