// Stand-in for the ArabicSupport library's ArabicFixer, written from its three callers in src/
// (Fix3dTextCS, FixGUITextCS, SetArabicTextExample). Full Arabic letter shaping would outgrow
// them, so this is a plain stand-in: letters keep their base forms (no joining forms). It gives
// each line of the text in display order: a line holding right-to-left characters (Arabic, Hebrew
// and their presentation forms) is reversed as a whole, while each left-to-right run in it (Latin
// letters and digits of either kind, with the spaces and punctuation between two of them) keeps
// its reading order; a line without right-to-left characters is left as it is. Tashkeel
// (U+064B-U+0652) is dropped unless showTashkeel; digits 0-9 become Arabic-Indic digits when
// useHinduNumbers.
using System;
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in str)
			{
				if (!showTashkeel && c >= '\u064B' && c <= '\u0652') continue;
				sb.Append(useHinduNumbers && c >= '0' && c <= '9' ? (char)(c - '0' + '\u0660') : c);
			}
			string[] lines = sb.ToString().Split('\n');
			for (int n = 0; n < lines.Length; n++)
			{
				char[] a = lines[n].ToCharArray();
				if (Array.FindIndex(a, RightToLeft) < 0) continue;
				Array.Reverse(a);
				for (int i = 0; i < a.Length; i++)
				{
					if (!LeftToRight(a[i])) continue;
					// The run ends at its last left-to-right character before a right-to-left one.
					int last = i;
					for (int j = i + 1; j < a.Length && !RightToLeft(a[j]); j++)
						if (LeftToRight(a[j])) last = j;
					Array.Reverse(a, i, last - i + 1);
					i = last;
				}
				lines[n] = new string(a);
			}
			return string.Join("\n", lines);
		}

		// Hebrew to Arabic Extended-A and the presentation forms, but not the Arabic digits.
		static bool RightToLeft(char c)
		{
			bool digit = (c >= '\u0660' && c <= '\u0669') || (c >= '\u06F0' && c <= '\u06F9');
			return (c >= '\u0590' && c <= '\u08FF' && !digit) || (c >= '\uFB1D' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFC');
		}

		// Latin letters and digits of either kind.
		static bool LeftToRight(char c) => char.IsLetterOrDigit(c) && !RightToLeft(c);
	}
}
