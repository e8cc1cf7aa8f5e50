// Stand-in for the ArabicSupport library's ArabicFixer, written from its three callers in src/
// (Fix3dTextCS, FixGUITextCS, SetArabicTextExample). Full Arabic letter shaping would outgrow
// them, so this is a plain stand-in: letters keep their base forms (no joining forms). It gives
// the text in display order: each run of right-to-left characters (Arabic, Hebrew and their
// presentation forms; spaces and punctuation between two of them belong to the run) is reversed
// in place, while left-to-right runs and digits keep their order. Tashkeel (U+064B-U+0652) is
// dropped unless showTashkeel; digits 0-9 become Arabic-Indic digits when useHinduNumbers.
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
			char[] a = sb.ToString().ToCharArray();
			for (int i = 0; i < a.Length; i++)
			{
				if (!RightToLeft(a[i])) continue;
				// The run ends at its last right-to-left character before a left-to-right letter or digit.
				int last = i;
				for (int j = i + 1; j < a.Length && !(char.IsLetterOrDigit(a[j]) && !RightToLeft(a[j])); j++)
					if (RightToLeft(a[j])) last = j;
				Array.Reverse(a, i, last - i + 1);
				i = last;
			}
			return new string(a);
		}

		// Hebrew to Arabic Extended-A and the presentation forms, but not the Arabic digits.
		static bool RightToLeft(char c)
		{
			bool digit = (c >= '\u0660' && c <= '\u0669') || (c >= '\u06F0' && c <= '\u06F9');
			return (c >= '\u0590' && c <= '\u08FF' && !digit) || (c >= '\uFB1D' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFC');
		}
	}
}
