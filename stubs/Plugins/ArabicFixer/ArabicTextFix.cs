// Stand-in for the Arabic text-shaping plug-in (not the plug-in): nothing is drawn, so text is returned as given.
namespace TortadorArabFixer
{
    public static class ArabicTextFix
    {
        public static string FixArabText(string text) { return text; }
    }
}
