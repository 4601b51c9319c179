/*
 * Builds, once, the static lookup tables for reshaping Arabic text and offers per-character
 * helpers over caller-owned char arrays: letter-to-presentation-form mapping, pair merging after ﻝ
 * and after ﺎ, ASCII-to-Arabic-Indic digits, and recording or combining tashkeel marks with their
 * positions. Merged pairs mark the consumed slot with char 65535.
 */
using System;
using System.Collections.Generic;
namespace ArabicHelp
{
	class ArabicTable
	{
		/// <summary>
		/// Only ArabicMapper calls this, and it fills the static dictionaries the helpers read, so
		/// use the helpers through that instance.
		/// </summary>
		private ArabicTable()
		{
			InitMapDic();
			InitConnectDic();
			InitNumberDic();
			InitTashkeelDic();
			InitConnectDic2();
		}

		/// <summary>
		/// Dictionary.Add throws on a repeated key, so a duplicate letter here fails construction;
		/// ى and ی share one value.
		/// </summary>
		void InitMapDic()
		{
			#region mapDic,
			mapDic = new Dictionary<char, char>();

			mapDic.Add('ء', 'ﺀ');
			mapDic.Add('ا', 'ﺍ');
			mapDic.Add('أ', 'ﺃ');
			mapDic.Add('ؤ', 'ﺅ');
			mapDic.Add('إ', 'ﺇ');
			mapDic.Add('ى', 'ﯼ');
			mapDic.Add('ئ', 'ﺉ');
			mapDic.Add('ب', 'ﺏ');
			mapDic.Add('ت', 'ﺕ');
			mapDic.Add('ث', 'ﺙ');
			mapDic.Add('ج', 'ﺝ');
			mapDic.Add('ح', 'ﺡ');
			mapDic.Add('خ', 'ﺥ');
			mapDic.Add('د', 'ﺩ');
			mapDic.Add('ذ', 'ﺫ');
			mapDic.Add('ر', 'ﺭ');
			mapDic.Add('ز', 'ﺯ');
			mapDic.Add('س', 'ﺱ');
			mapDic.Add('ش', 'ﺵ');
			mapDic.Add('ص', 'ﺹ');
			mapDic.Add('ض', 'ﺽ');
			mapDic.Add('ط', 'ﻁ');
			mapDic.Add('ظ', 'ﻅ');
			mapDic.Add('ع', 'ﻉ');
			mapDic.Add('غ', 'ﻍ');
			mapDic.Add('ف', 'ﻑ');
			mapDic.Add('ق', 'ﻕ');
			mapDic.Add('ك', 'ﻙ');
			mapDic.Add('ل', 'ﻝ');
			mapDic.Add('م', 'ﻡ');
			mapDic.Add('ن', 'ﻥ');
			mapDic.Add('ه', 'ﻩ');
			mapDic.Add('و', 'ﻭ');
			mapDic.Add('ي', 'ﻱ');
			mapDic.Add('آ', 'ﺁ');
			mapDic.Add('ة', 'ﺓ');
			mapDic.Add('پ', 'ﭖ');
			mapDic.Add('چ', 'ﭺ');
			mapDic.Add('ژ', 'ﮊ');
			mapDic.Add('گ', 'ﮒ');
			mapDic.Add('ک', 'ﮎ');
			mapDic.Add('ی', 'ﯼ');
			#endregion
		}
		void InitConnectDic()
		{
			connectDic = new Dictionary<char, Dictionary<char, char>>();
			Dictionary<char, char> list = new Dictionary<char, char>();

			connectDic.Add('ﻝ', list);//ل وال

			list.Add('ﺇ', 'ﻷ');
			list.Add('ﺍ', 'ﻹ');
			list.Add('ﺃ', 'ﻵ');
			list.Add('ﺁ', 'ﻳ');
		}

		void InitNumberDic()
		{
			numDic = new Dictionary<char, char>();
			numDic.Add('0', '٠');
			numDic.Add('1', '١');
			numDic.Add('2', '٢');
			numDic.Add('3', '٣');
			numDic.Add('4', '٤');
			numDic.Add('5', '٥');
			numDic.Add('6', '٦');
			numDic.Add('7', '٧');
			numDic.Add('8', '٨');
			numDic.Add('9', '٩');
		}

		void InitTashkeelDic()
		{
			// Every mark is a key, even with an empty inner dictionary, since RemoveTashkeel
			// records any key; inner entries give the glyph a mark forms with the previously
			// recorded one.
			tashkeelDic = new Dictionary<char, Dictionary<char, char>>();
			Dictionary<char, char> list = null;

			//ً
			list = new Dictionary<char, char>();
			tashkeelDic.Add('ً', list);


			//ٌ
			list = new Dictionary<char, char>();
			tashkeelDic.Add('ٌ', list);

			//ٍ
			list = new Dictionary<char, char>();
			tashkeelDic.Add('ٍ', list);


			//َ
			list = new Dictionary<char, char>();
			tashkeelDic.Add('َ', list);
			list.Add('ّ', 'ﱠ');

			//ُ
			list = new Dictionary<char, char>();
			tashkeelDic.Add('ُ', list);
			list.Add('ّ', 'ﱡ');

			//ِ
			list = new Dictionary<char, char>();
			tashkeelDic.Add('ِ', list);
			list.Add('ّ', 'ﱢ');

			//ّ
			list = new Dictionary<char, char>();
			tashkeelDic.Add('ّ', list);
			list.Add('َ', 'ﱠ');
			list.Add('ُ', 'ﱡ');
			list.Add('ِ', 'ﱢ');

			//ْ
			list = new Dictionary<char, char>();
			tashkeelDic.Add('ْ', list);

			//ٓ
			list = new Dictionary<char, char>();
			tashkeelDic.Add('ٓ', list);
		}

		void InitConnectDic2()
		{
			connectDic2 = new Dictionary<char, Dictionary<char, char>>();
			Dictionary<char, char> list = null;

			//ﺎ
			list = new Dictionary<char, char>();
			connectDic2.Add('ﺎ', list); // ﺎ
			list.Add('ً', 'ﴼ'); // Seperate Alif With Fatha
		}


		private static ArabicTable arabicMapper;
		private static Dictionary<char, char> mapDic;
		private static Dictionary<char, Dictionary<char, char>> connectDic;
		private static Dictionary<char, char> numDic;
		private static Dictionary<char, Dictionary<char, char>> tashkeelDic;
		private static Dictionary<char, Dictionary<char, char>> connectDic2;

		/// <summary>
		/// Builds the table on first access and returns that same instance afterwards.
		/// </summary>
		internal static ArabicTable ArabicMapper
		{
			get
			{
				if (arabicMapper == null)
					arabicMapper = new ArabicTable();
				return arabicMapper;
			}
		}

		/// <summary>
		/// Characters without an entry, such as digits, Latin letters or spaces, come back
		/// unchanged.
		/// </summary>
		internal char Convert(char toBeConverted)
		{
			if (mapDic.ContainsKey(toBeConverted))
				return mapDic[toBeConverted];
			return toBeConverted;
		}

		internal bool Connect(char[] lettersOrigin, char[] lettersFinal, int i)
		{
			// Returns true whenever lettersOrigin[i] is ﻝ, paired or not, and then reads index i +
			// 1, which the caller must keep in range. A pair puts the merged glyph in
			// lettersOrigin[i] and char 65535 in lettersFinal[i + 1]: ﻝ then ﺍ gives ﻹ.
			Dictionary<char, char> list = null;
			if (connectDic.TryGetValue(lettersOrigin[i], out list))
			{
				char result = (char)65535;
				if (list.TryGetValue(lettersOrigin[i + 1], out result))
				{
					lettersOrigin[i] = result;
					lettersFinal[i + 1] = (char)65535;
				}
				return true;
			}
			return false;
		}

		internal void ReplaceHinduNum(char[] lettersOrigin, char[] lettersFinal, int i)
		{
			// Only '0' to '9' change lettersFinal[i]; other characters leave it as it was.
			char result = (char)65535;
			if (numDic.TryGetValue(lettersOrigin[i], out result))
			{
				lettersFinal[i] = result;
			}
		}

		internal void RemoveTashkeel(char[] letters, List<TashkeelLocation> tashkeelLocation, int i)
		{
			// letters is only read. A mark is compared with the last recorded mark, whatever its
			// position: if they combine, that entry takes the combined glyph and keeps its
			// position, so َ at 3 then ّ at 4 leave one entry ﱠ at 3; otherwise a new entry at i
			// is appended.
			int size = tashkeelLocation.Count;
			Dictionary<char, char> list = null;
			if (tashkeelDic.TryGetValue(letters[i], out list))
			{

				if (size > 0)
				{
					char result = (char)65535;
					if (list.TryGetValue(tashkeelLocation[size - 1].tashkeel, out result))
					{
						tashkeelLocation[size - 1].tashkeel = result;
						return;
					}
				}

				tashkeelLocation.Add(new TashkeelLocation(letters[i], i));
				return;
			}
		}
		/// <summary>
		/// Return true and change the letter at the index i in lettersFinal if connected
		/// </summary>
		internal bool Connect2(char[] lettersFinal, int i)
		{
			// Same contract as Connect but on lettersFinal only; ﺎ followed by ً becomes ﴼ.
			Dictionary<char, char> list = null;
			if (connectDic2.TryGetValue(lettersFinal[i], out list))
			{
				char result = (char)65535;
				if (list.TryGetValue(lettersFinal[i + 1], out result))
				{
					lettersFinal[i] = result;
					lettersFinal[i + 1] = (char)65535;
				}
				return true;
			}
			return false;
		}
	}

	class ArabicMapping
	{
		public int from;
		public int to;

		public ArabicMapping(int from, int to)
		{
			this.from = from;
			this.to = to;
		}
	}
}
namespace ArabicHelp
{
	class TashkeelLocation
	{
		/// <summary>
		/// Left mutable so RemoveTashkeel can swap in a combined mark without moving position.
		/// </summary>
		public char tashkeel;
		public int position;
		public TashkeelLocation(char tashkeel, int position)
		{
			this.tashkeel = tashkeel;
			this.position = position;
		}
	}
}
