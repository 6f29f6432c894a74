// Stand-in of the ArabicSupport plug-in, plain: Arabic runs are reversed for left-to-right display,
// tashkeel marks dropped unless shown, and 0-9 become Arabic-Indic digits when asked. Letter shaping
// is not rebuilt. Written from the calls in src/, not from the plug-in's sources.
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		static bool IsArabic(char c) { return c >= '\u0600' && c <= '\u06FF' && !(c >= '\u0660' && c <= '\u0669') || c >= '\u0750' && c <= '\u077F' || c >= '\uFB50' && c <= '\uFDFF' || c >= '\uFE70' && c <= '\uFEFF'; }
		static bool IsTashkeel(char c) { return c >= '\u064B' && c <= '\u0652'; }

		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			bool arabic = false;
			foreach (char c in str) arabic |= IsArabic(c);
			// Digits keep their order; only letters are reversed.
			if (!arabic) return str;
			var text = new StringBuilder();
			foreach (char c in str)
			{
				if (IsTashkeel(c) && !showTashkeel) continue;
				text.Append(useHinduNumbers && c >= '0' && c <= '9' ? (char)('\u0660' + c - '0') : c);
			}
			var result = new StringBuilder();
			for (int i = 0; i < text.Length;)
			{
				if (!IsArabic(text[i])) { result.Append(text[i++]); continue; }
				int end = i;
				for (int j = i; j < text.Length && (IsArabic(text[j]) || text[j] == ' '); j++)
					if (IsArabic(text[j])) end = j;
				for (int j = end; j >= i; j--) result.Append(text[j]);
				i = end + 1;
			}
			return result.ToString();
		}
	}
}
