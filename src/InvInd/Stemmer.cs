using Lucene.Net.Tartarus.Snowball.Ext;

namespace InvInd
{
    /// <summary>
    /// Norwegian stemmer: the Snowball algorithm for Norwegian, as Lucene.Net serves it. ToString gives
    /// the stem of the word added last, once stem() has run.
    /// </summary>
    public class Stemmer
    {
        private readonly NorwegianStemmer stemmer = new NorwegianStemmer();

        public void add(string word)
        {
            stemmer.SetCurrent(word);
        }

        public void stem()
        {
            stemmer.Stem();
        }

        public override string ToString()
        {
            return stemmer.Current;
        }
    }
}
