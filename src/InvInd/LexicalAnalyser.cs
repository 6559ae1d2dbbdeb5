using System.Text.RegularExpressions;

namespace InvInd
{
    /// <summary>
    /// Hands out the words of a text one at a time, lower-cased. Letters (æ, ø and å among them) and
    /// digits make words; everything else separates them.
    /// </summary>
    public class LexicalAnalyser
    {
        private Match match;

        public LexicalAnalyser(string text)
        {
            match = Regex.Match(text, @"[\p{L}\p{Nd}]+");
        }

        public bool GetTerm(out string term)
        {
            term = match.Value.ToLower();
            if (!match.Success)
                return false;
            match = match.NextMatch();
            return true;
        }
    }
}
