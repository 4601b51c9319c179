using System.Collections.Generic;
namespace ArabicHelp
{
	/// <summary>
	/// ExtractStrings' buffers are static and reused between calls. The list it returns is
	/// overwritten by the next call, so CorrectString corrects a copy of it.
	/// </summary>
	public class ArabicFixer
	{
		private static string[] startTags = new string[] {
			"<i>", "<b>", "<color=", "<size="
		};

		private static string[] endTags = new string[] {
			"</i>", "</b>", "</color>", "</size>"
		};

		private static List<string> extractedStrings = new List<string>(10);
		private static System.Text.StringBuilder esStringBuilder = new System.Text.StringBuilder(300);

		private static string Fix(string str)
		{
			// Defaults are no diacritics and native digits.
			return Fix(str, false, true);
		}

		/// <summary>
		/// Words whose middle character is a cased letter are copied unchanged. Runs of other words
		/// are reshaped together and placed before that word. Every word is followed by a space.
		/// </summary>
		private static string Fix(string str, bool rtl)
		{
			if (rtl)
				return Fix(str);
			string[] arr = str.Split(' ');
			string output = string.Empty;
			string englishPart = string.Empty;

			foreach (string s in arr)
			{
				if (char.IsLower(s.ToLower()[s.Length / 2]))
				{

					output = output + Fix(englishPart) + s + " ";
					englishPart = string.Empty;
				}
				else
					englishPart = englishPart + s + " ";
			}
			if (englishPart != string.Empty)
				output = output + Fix(englishPart);

			return output;
		}
		/// <summary>
		/// These flags are written to static fields of ArabicFixerTool, so they stay in effect for
		/// later calls that don't set them.
		/// </summary>
		private static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			ArabicFixerTool.showTashkeel = showTashkeel;
			ArabicFixerTool.useHinduNumbers = useHinduNumbers;
			#region Multi-line support
			// CR+LF and LF both become Environment.NewLine, so one separator splits them. Each line
			// is reshaped on its own and rejoined in order.
			if (str.Contains("\n"))
				str = str.Replace("\r\n", "\n").Replace("\n", System.Environment.NewLine);
			if (str.Contains(System.Environment.NewLine))
			{
				string[] stringSeparators = new string[] { System.Environment.NewLine };
				string[] lines = str.Split(stringSeparators,
					System.StringSplitOptions.None);
				if (lines.Length == 0)
					return ArabicFixerTool.FixLine(str);

				if (lines.Length == 1)
					return ArabicFixerTool.FixLine(str);
				else
				{
					string results = ArabicFixerTool.FixLine(lines[0]);
					for (int i = 1; i < lines.Length; i++)
						results = results + System.Environment.NewLine + ArabicFixerTool.FixLine(lines[i]);
					return results;
				}
			}
			#endregion
			return ArabicFixerTool.FixLine(str);
		}
		private static string Fix(string str, bool showTashkeel, bool combineTashkeel, bool useHinduNumbers)
		{
			// Persists after this call, like the other flags.
			ArabicFixerTool.combineTashkeel = combineTashkeel;
			return Fix(str, showTashkeel, useHinduNumbers);
		}


		/// <summary>
		/// Returns the startTags index of the tag opening at index, or -1. That index also selects
		/// the matching endTags entry. Matching is by prefix, so "&lt;color=" matches any colour
		/// value.
		/// </summary>
		private static int StartsWithTag(string s, int index)
		{
			for (int i = 0; i < startTags.Length; i++)
			{
				if (string.Compare(s, index, startTags[i], 0, startTags[i].Length) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Only the tail of s is checked, and only when it starts at or after index. Returns the
		/// endTags index or -1.
		/// </summary>
		private static int EndsWithTag(string s, int index)
		{
			for (int i = 0; i < endTags.Length; i++)
			{
				int startsAt = s.Length - endTags[i].Length;
				if (startsAt >= index)
				{
					if (string.Compare(s, startsAt, endTags[i], 0, endTags[i].Length) == 0)
					{
						return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Extract the text string and styling tags of inputStr
		/// </summary>
		private static List<string> ExtractStrings(string inputStr)
		{
			// Splits text into plain runs and whole tag blocks; "ab<b>c</b>d" gives "ab",
			// "<b>c</b>", "d". A block ends at the first matching end tag after its start.
			esStringBuilder.Length = 0;

			extractedStrings.Clear();
			for (int i = 0; i < inputStr.Length; i++)
			{

				if (inputStr[i].Equals('<'))
				{
					int tagIndex = StartsWithTag(inputStr, i);
					if (tagIndex >= 0 && inputStr.IndexOf(endTags[tagIndex], i) >= 0)
					{
						// Recover the whole tag , indexOf returns the index of the first occurrance. First occurrence of an end tag indicates the tag
						// have been ended.
						string tagString = endTags[tagIndex]; // The tag we detemined accurately to search for it.
						int tagEnd = inputStr.IndexOf(tagString, i) + tagString.Length - 1; // We add the endTag.length and then we decrease one to make the index point to the last character of the end tag.
						string tag = inputStr.Substring(i, tagEnd + 1 - i); // We add 1 to make it include our tag end, and subtract i to get the length.
						extractedStrings.Add(tag);
						i = i + tag.Length - 1; // We make i value equals to tagEnd value.
					}
					else
					{
						// A '<' that opens no known tag, or one never closed, becomes its own
						// one-character entry.
						extractedStrings.Add("<");
					}
				}
				else
				{
					char current;
					char next = ' ';
					int j;
					esStringBuilder.Length = 0;
					for (j = i; j < inputStr.Length; j++)
					{
						current = inputStr[j];
						if (j + 1 < inputStr.Length) next = inputStr[j + 1];
						if (next == '<')
						{
							esStringBuilder.Append(current);
							break;
						}
						else
						{
							esStringBuilder.Append(current);
						}
					}
					// Leaves i on the run's last character so the loop increment lands on the
					// following '<'.
					i = j;
					extractedStrings.Add(esStringBuilder.ToString());
				}


			}
			return extractedStrings;
		}

		/// <summary>
		/// Correct text that have style tags 
		/// </summary>
		private static string CorrectBetweenTags(string text)
		{
			// Splits off the first opening tag and everything from the last "</", then handles the
			// text between. "<b>y<i>x</i></b>" yields "<b>", "</b>" and "y<i>x</i>", which is
			// corrected as a whole text is.
			string res = string.Empty;

			// Get the first > in the text
			int firstTagEndsAt = text.IndexOf('>');

			// Get the last </ in the text
			int lastTagStartsAt = text.LastIndexOf("</");

			string firstTag = text.Substring(0, firstTagEndsAt + 1);
			string endTag = text.Substring(lastTagStartsAt, text.Length - lastTagStartsAt);
			string innerText = text.Substring(firstTag.Length, text.Length - firstTag.Length - endTag.Length);

			if (innerText.IndexOf('<') >= 0)
			{
				// We have a tag inside another tag
				innerText = CorrectString(innerText);
			}
			else
			{
				// Reshaped with diacritics shown and Latin digits.
				innerText = Fix(innerText, true, false);
			}

			res += innerText;
			res = res.Insert(0, firstTag);
			res = res.Insert(res.Length, endTag);

			return res;
		}
		/// <summary>
		/// Correct a list of strings we get from the inputted text.
		/// </summary>
		private static string CorrectText(List<string> inputStrings)
		{
			// Entries are rewritten in place in the list as they are appended. The builder is this
			// call's own: a tag block with nested tags corrects its inner text through CorrectString.
			System.Text.StringBuilder ctStringBuilder = new System.Text.StringBuilder(1000);
			for (int i = 0; i < inputStrings.Count; i++)
			{
				// Only an entry that both opens and closes with a known tag is treated as a block.
				// Anything else, including a lone "<", is reshaped as text.
				if (StartsWithTag(inputStrings[i], 0) >= 0 && EndsWithTag(inputStrings[i], 0) >= 0)
				{
					// We have a tag.
					inputStrings[i] = CorrectBetweenTags(inputStrings[i]);
				}
				else
				{
					inputStrings[i] = Fix(inputStrings[i], true, false);
				}
				ctStringBuilder.Append(inputStrings[i]);
			}

			return ctStringBuilder.ToString();
		}
		/// <summary>
		/// Correct text that may include styling tags like bold, italic, size or color.
		/// </summary>
		public static string CorrectString(string text)
		{
			return CorrectText(new List<string>(ExtractStrings(text)));
		}
	}
}
