using System.Collections.Generic;
using System.IO;
using System.Text;

namespace InvInd
{
    /// <summary>
    /// The stop words of a file, one a line, read the way the project reads its other text files.
    /// </summary>
    public class Stopwords
    {
        private readonly HashSet<string> words = new HashSet<string>();

        public Stopwords(string path)
        {
            foreach (string line in File.ReadAllLines(path, Encoding.UTF7))
                words.Add(line.Trim());
        }

        public bool isStopWord(string word)
        {
            return words.Contains(word);
        }
    }
}
