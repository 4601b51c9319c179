using System.Collections.Generic;
using System.Text;
namespace ArabicHelp
{
	/// <summary>
	/// Reshapes one line of Arabic for a renderer that neither joins letters nor lays text out
	/// right to left. ArabicFixer sets the flags before each call; they persist between calls.
	/// </summary>
	public static class ArabicFixerTool
	{
		public static bool showTashkeel = false;
		public static bool useHinduNumbers = true;
		public static bool combineTashkeel = true;

		private const char Removed = (char)0xFFFF;

		/// <summary>
		/// Takes one line in logical order and returns it in display order: letters in their
		/// contextual forms, lam-alef pairs fused, the line reversed except for runs of Latin
		/// letters and digits, and each diacritic placed after its letter.
		/// </summary>
		public static string FixLine(string line)
		{
			if (string.IsNullOrEmpty(line))
				return line;
			ArabicTable table = ArabicTable.ArabicMapper;
			char[] src = line.ToCharArray();

			// Diacritics are set aside so that letters join across them. at[k] is the index in src
			// of the k-th remaining character, used to put the diacritics back between them.
			List<TashkeelLocation> marks = new List<TashkeelLocation>();
			List<int> at = new List<int>(src.Length);
			for (int i = 0; i < src.Length; i++)
			{
				char c = src[i];
				if (!IsTashkeel(c))
				{
					at.Add(i);
					continue;
				}
				// The table fuses a diacritic into the last record when they form a ligature, so it
				// only sees diacritics that follow another one on the same letter. When it neither
				// fuses nor records (a mark it does not list), the mark is recorded here.
				int count = marks.Count;
				char last = count > 0 ? marks[count - 1].tashkeel : c;
				if (combineTashkeel && i > 0 && IsTashkeel(src[i - 1]))
					table.RemoveTashkeel(src, marks, i);
				if (marks.Count == count && (count == 0 || marks[count - 1].tashkeel == last))
					marks.Add(new TashkeelLocation(c, i));
			}

			int n = at.Count;
			char[] letters = new char[n];
			char[] mapped = new char[n];
			char[] shaped = new char[n];
			for (int k = 0; k < n; k++)
			{
				letters[k] = src[at[k]];
				mapped[k] = table.Convert(letters[k]);
			}
			// A lam before an alef becomes the lam-alef base and the alef's slot is marked removed.
			for (int k = 0; k + 1 < n; k++)
				table.Connect(mapped, shaped, k);

			// Forms follow the isolated one: +1 final, +2 initial, +3 medial. A lam-alef base takes
			// the lam's offset (always initial or medial), which gives the isolated or final ligature.
			for (int k = 0; k < n; k++)
			{
				if (shaped[k] == Removed)
					continue;
				int type = JoinType(letters[k]);
				bool joinPrev = type > 0 && k > 0 && JoinType(letters[k - 1]) == 2;
				bool joinNext = type == 2 && k + 1 < n && JoinType(letters[k + 1]) > 0;
				int offset = (joinPrev ? 1 : 0) + (joinNext ? 2 : 0);
				shaped[k] = mapped[k] != letters[k] ? (char)(mapped[k] + offset) : letters[k];
				if (useHinduNumbers)
					table.ReplaceHinduNum(letters, shaped, k);
			}

			// Back to logical order with the diacritics in their places.
			char[] seq = new char[src.Length];
			for (int i = 0; i < seq.Length; i++)
				seq[i] = Removed;
			for (int k = 0; k < n; k++)
				seq[at[k]] = shaped[k];
			if (showTashkeel)
			{
				foreach (TashkeelLocation mark in marks)
					seq[mark.position] = mark.tashkeel;
				if (combineTashkeel)
					for (int i = 0; i + 1 < seq.Length; i++)
						table.Connect2(seq, i);
			}
			return Reverse(new string(seq).Replace(Removed.ToString(), string.Empty));
		}

		/// <summary>
		/// Reverses s for display, keeping each letter with the diacritics after it and each run of
		/// Latin letters and digits (with the neutral characters inside it) in its own order.
		/// </summary>
		private static string Reverse(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int end = s.Length - 1; end >= 0; )
			{
				int start = end;
				if (IsLeftToRight(s[end]))
				{
					for (int k = end - 1; k >= 0 && !IsRightToLeft(s[k]); k--)
						if (IsLeftToRight(s[k]))
							start = k;
				}
				else
				{
					while (start > 0 && IsMark(s[start]))
						start--;
				}
				sb.Append(s, start, end - start + 1);
				end = start - 1;
			}
			return sb.ToString();
		}

		/// <summary>
		/// 0 joins neither side (also any non-Arabic character), 1 joins only the letter before it,
		/// 2 joins both sides.
		/// </summary>
		private static int JoinType(char c)
		{
			switch (c)
			{
				case '\u0621': // hamza
					return 0;
				case '\u0622': case '\u0623': case '\u0624': case '\u0625': case '\u0627': // alef forms, waw with hamza
				case '\u0629': case '\u062F': case '\u0630': case '\u0631': case '\u0632': // teh marbuta, dal, thal, reh, zain
				case '\u0648': case '\u0649': case '\u0698': // waw, alef maksura, jeh
					return 1;
				case '\u0640': // tatweel
					return 2;
			}
			return ArabicTable.ArabicMapper.Convert(c) != c ? 2 : 0;
		}

		private static bool IsTashkeel(char c)
		{
			return (c >= '\u064B' && c <= '\u065F') || c == '\u0670';
		}

		private static bool IsMark(char c)
		{
			// Includes the shadda ligatures the table produces.
			return IsTashkeel(c) || (c >= '\uFC5E' && c <= '\uFC63');
		}

		private static bool IsLeftToRight(char c)
		{
			return char.IsDigit(c) || (c < '\u0590' && char.IsLetter(c));
		}

		private static bool IsRightToLeft(char c)
		{
			return char.IsLetter(c) && !IsLeftToRight(c);
		}
	}
}
