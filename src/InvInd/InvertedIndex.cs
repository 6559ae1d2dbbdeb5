/*
 * Builds two word indexes from database tables and ranks their row codes against a free-text
 * query. extractTerms reads every NANDA row, splits and stems its text columns, drops stopwords
 * and weights words by column. It then merges them into one IndexTerm per word holding a postings
 * list of (code, tf), and stores a per-code length in docLengths; extractTermsNIC does the same
 * for NIC with plain counts. search and searchNIC split and stem the query, binary-search the
 * matching index, and return the codes sorted by score, highest first. Each extract method must
 * run before its search method, because on the initial empty lists every lookup misses and the
 * result is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace InvInd
{
    //Description of a posting.
    public class Posting
    {
        public int code;  //ID of the index term
        public double tf; //Term frequency  := termw * tf_idf
    }

    
    class Score
    {
        public int docid;
        public double totWeight;
    }


    public class InvertedIndex
    {
        //Description of the inverted index itself.
        public System.Collections.ArrayList indexTerms = new System.Collections.ArrayList(); //An index term (Containing all the postings etc.)
        /// <summary>
        /// Same layout as indexTerms, but filled by extractTermsNIC from the NIC table and read
        /// only by searchNIC.
        /// </summary>
        public System.Collections.ArrayList indexTermsNIC = new System.Collections.ArrayList();
        /// <summary>
        /// Maps a NANDA code to the square root of its count of kept words; search looks up this
        /// value for every posting it scores.
        /// </summary>
        public Dictionary<int, double> docLengths = new Dictionary<int, double>(); //Contains all length data on the documents

        //Constructor for class
        public InvertedIndex()
        {
        }

        //Search function
        public Object search(string query)
        {
            System.Collections.ArrayList queryTerms;
            String token;

            LexicalAnalyser analyser = new LexicalAnalyser(query);
            IndexTerm queryIndexTerm;

            queryTerms = new System.Collections.ArrayList();

            Stemmer stemmer = new Stemmer();

            // Query tokens go through the same stemming as indexed words so that they can match,
            // but stopwords are not removed here.
            while (analyser.GetTerm(out token))
            {
                stemmer.add(token);
                stemmer.stem();
                token = stemmer.ToString();

                queryIndexTerm = new IndexTerm();
                queryIndexTerm.word = token;
                queryIndexTerm.code = 0;
                queryIndexTerm.weight = 0.0;
                queryTerms.Add(queryIndexTerm);
            }

            IndTermComp indTermComp = new IndTermComp();
            System.Collections.ArrayList searchResult = new System.Collections.ArrayList();
            Dictionary<int, double> docScores = new Dictionary<int, double>();

            int result;

            foreach (IndexTerm term in queryTerms)
            {
                // BinarySearch relies on indexTerms being in the order IndTermComp expects, and
                // returns a negative number when the word is absent. A word repeated in the query
                // is looked up and scored once per repeat.
                result = indexTerms.BinarySearch(term, indTermComp);
                searchResult.Add(result);
            }

            IndexTerm searchedTerm;
            LinkedList<Posting> searchedList;
            double idf;
            double termScore;
            double oldScore;
            double newScore;

            foreach (int index in searchResult)
            {
                if (index >= 0)
                {
                    searchedTerm = (IndexTerm)indexTerms[index];
                    searchedList = searchedTerm.list;

                    // For example, a word found in 5 documents gives ln(155 / 5) = ln 31 ≈ 3.43,
                    // and a word found in 155 documents gives 0 and adds nothing.
                    idf = Math.Log((155.0 / searchedTerm.docFreq));

                    foreach (Posting posting in searchedList)
                    {
                        // Each posting adds tf × idf / docLength to its code's score. For example,
                        // tf 5, idf 3.43 and a length of sqrt(16) = 4 give about 4.29, and a
                        // second query word adds its own share to the same entry.
                        if (!docScores.ContainsKey(posting.code))
                        {
                            termScore = (posting.tf * idf);
                            termScore /= docLengths[posting.code];
                            docScores.Add(posting.code, termScore);
                        }
                        else
                        {
                            oldScore = docScores[posting.code];
                            newScore = posting.tf * idf / docLengths[posting.code] + oldScore;
                            docScores[posting.code] = newScore;
                        }
                    }
                }
            }

            List<KeyValuePair<int, double>> ranking = new List<KeyValuePair<int, double>>(docScores);
            // The comparison is swapped (obj2 against obj1) so the highest score comes first. The
            // list of code/score pairs is returned as Object, so callers must cast it back.
            ranking.Sort(delegate(KeyValuePair<int, double> obj1, KeyValuePair<int, double> obj2) { return obj2.Value.CompareTo(obj1.Value); });

            return ranking;
        }


        //Search function for NIC
        public Object searchNIC(string query)
        {
            // Parses and looks up the query exactly as search does, but against indexTermsNIC and
            // with no idf or length weighting.
            System.Collections.ArrayList queryTerms;
            String token;

            LexicalAnalyser analyser = new LexicalAnalyser(query);
            IndexTerm queryIndexTerm;

            queryTerms = new System.Collections.ArrayList();

            Stemmer stemmer = new Stemmer();

            while (analyser.GetTerm(out token))
            {
                stemmer.add(token);
                stemmer.stem();
                token = stemmer.ToString();

                queryIndexTerm = new IndexTerm();
                queryIndexTerm.word = token;
                queryIndexTerm.code = 0;
                queryIndexTerm.weight = 0.0;
                queryTerms.Add(queryIndexTerm);
            }

            IndTermComp indTermComp = new IndTermComp();
            System.Collections.ArrayList searchResult = new System.Collections.ArrayList();
            Dictionary<int, double> docCount = new Dictionary<int, double>();

            int result;

            foreach (IndexTerm term in queryTerms)
            {
                result = indexTermsNIC.BinarySearch(term, indTermComp);
                searchResult.Add(result);
            }

            IndexTerm searchedTerm;
            LinkedList<Posting> searchedList;
            double docCountTermUpdate;

            foreach (int index in searchResult)
            {
                if (index >= 0)
                {
                    searchedTerm = (IndexTerm)indexTermsNIC[index];
                    searchedList = searchedTerm.list;

                    // A matched NIC document scores 1 for each query word that it holds.
                    foreach (Posting posting in searchedList)
                    {
                        if (!docCount.ContainsKey(posting.code))
                        {
                            docCount.Add(posting.code, 1);
                        }
                        else
                        {
                            docCountTermUpdate = docCount[posting.code];
                            docCount[posting.code] = docCountTermUpdate + 1;
                        }
                    }
                }
            }

            // Codes matching more query words rank first; for example, a code holding two of three
            // query words scores 2.
            List<KeyValuePair<int, double>> ranking = new List<KeyValuePair<int, double>>(docCount);
            ranking.Sort(delegate(KeyValuePair<int, double> obj1, KeyValuePair<int, double> obj2) { return obj2.Value.CompareTo(obj1.Value); });

            return ranking;
        }

        public void extractTerms()
        {
            Stopwords stopwords = new Stopwords("..\\..\\..\\stopwords.txt");
            
            System.Collections.ArrayList terms = new System.Collections.ArrayList();
            Stemmer stemmer = new Stemmer();

            System.Data.SqlClient.SqlConnectionStringBuilder cnnSB = new System.Data.SqlClient.SqlConnectionStringBuilder();
            cnnSB.ConnectionString = "Data Source=.\\SQLEXPRESS;Integrated Security=True;Connect Timeout=30;User Instance=True";
            cnnSB.AttachDBFilename = "C:\\Program Files\\Microsoft SQL Server\\MSSQL.1\\MSSQL\\Data\\NyKode.mdf";

            System.Data.SqlClient.SqlConnection DBConnection = new System.Data.SqlClient.SqlConnection(cnnSB.ConnectionString);

            // The connection is opened before the try, so an Open failure is not printed by the
            // catch below.
            DBConnection.Open();
            
            try
            {
                // Rows arrive in Kode order; column 0 is the code, and columns 1 to 7 are the text
                // fields indexed below.
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("select * from NANDA order by Kode", DBConnection);
                System.Data.SqlClient.SqlDataReader rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    int code = rdr.GetInt32(0);

                    double sum = 0;

                    // Words from column 1 weigh 5, from column 2 weigh 2 and from the others 1. A
                    // word found once in column 1 and once in column 3 of the same row therefore
                    // ends with tf 6 after merging.
                    for (int i = 1; i <= 7; i++)
                    {
                        // A DBNull column turns into an empty string here.
                        string search = rdr[i].ToString();
                        
                        LexicalAnalyser analyser = new LexicalAnalyser(search);

                        double factor;
                        if (i == 1) factor = 5.0;       //Diagnosis
                        else if (i == 2) factor = 2.0;  //Description
                        else factor = 1.0;              //All the rest
                        
                        while (analyser.GetTerm(out search))
                        {
                            if (!(stopwords.isStopWord(search)))
                            {
                                stemmer.add(search);
                                stemmer.stem();
                                search = stemmer.ToString();
                                IndexTerm term = new IndexTerm();
                                term.word = search;
                                term.code = code;
                                term.weight = factor;
                                terms.Add(term);
                                // sum counts kept words, not their weights, so a row with 16 kept
                                // words gets a length of sqrt(16) = 4.
                                sum++;
                            }
                        }
                    }

                    // Add throws on a repeated code; the catch below then prints and rethrows it.
                    docLengths.Add(code, Math.Sqrt(sum));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                throw;
            }

            DBConnection.Close();

            //Sorting an array list of terms
            terms.Sort();

            //Making clean terms (1 term per list for each word)
            System.Collections.ArrayList cleanTerms = new System.Collections.ArrayList();
            // The merge below depends on the sort placing equal words next to each other, because
            // it collapses each run of equal words into one term.
            int first = 0;
            // The do/while runs once before checking Count, so an empty result from the database
            // is checked for here and gives an empty index.
            do
            {
                int next = 1;
                // Each pass handles one run of equal words that starts at first; next ends as the
                // run length, so first then jumps to the next distinct word.
                if (first < terms.Count && terms[first] != null)
                {
                    LinkedList<Posting> list = new LinkedList<Posting>();
                    Posting p = new Posting();
                    p.tf = ((IndexTerm)terms[first]).weight;
                    p.code = ((IndexTerm)terms[first]).code;
                    list.AddLast(p);

                    // For example, the sorted entries (care, code 3, weight 5), (care, 3, 1) and
                    // (care, 8, 1) become the term care with postings code 3 tf 6 and code 8 tf 1,
                    // and docFreq 2.
                    while (first + next < terms.Count && ((IndexTerm)terms[first]).word.Equals(((IndexTerm)terms[first + next]).word))
                    {
                        Posting p2 = new Posting();
                        Boolean dup = false;
                        // Scanning the whole postings list keeps one posting per code for each
                        // word, adding weights instead of appending a repeat.
                        foreach (Posting p1 in list)
                        {
                            if (p1.code == ((IndexTerm)terms[first + next]).code)
                            {
                                dup = true;
                                p1.tf += ((IndexTerm)terms[first + next]).weight;
                            }
                        }

                        if (!dup)
                        {
                            p2.tf = ((IndexTerm)terms[first + next]).weight;
                            p2.code = ((IndexTerm)terms[first + next]).code;
                            list.AddLast(p2);
                        }
                        next++;
                    }
                    IndexTerm cleanTerm = new IndexTerm();
                    cleanTerm.word = ((IndexTerm)terms[first]).word;
                    cleanTerm.list = list;
                    // docFreq counts distinct codes, not occurrences, and it feeds the idf in
                    // search.
                    cleanTerm.docFreq = list.Count;
                    cleanTerms.Add(cleanTerm);
                }
                first = first + next;
            }
            while (first < terms.Count);
            
            //Storing the clean terms in our class attribute
            indexTerms = cleanTerms;
        }

//*****************NIC*******************

        public void extractTermsNIC()
        {
            // Follows the same pipeline as extractTerms but over the NIC table. It reads only
            // column 1, gives every word weight 1, keeps stopwords and records no document
            // lengths.
            System.Collections.ArrayList terms = new System.Collections.ArrayList();
            Stemmer stemmer = new Stemmer();

            System.Data.SqlClient.SqlConnectionStringBuilder cnnSB = new System.Data.SqlClient.SqlConnectionStringBuilder();
            cnnSB.ConnectionString = "Data Source=.\\SQLEXPRESS;Integrated Security=True;Connect Timeout=30;User Instance=True";
            cnnSB.AttachDBFilename = "C:\\Program Files\\Microsoft SQL Server\\MSSQL.1\\MSSQL\\Data\\NyKode.mdf";

            System.Data.SqlClient.SqlConnection DBConnection = new System.Data.SqlClient.SqlConnection(cnnSB.ConnectionString);

            DBConnection.Open();

            try
            {
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("select * from NIC order by Kode", DBConnection);
                System.Data.SqlClient.SqlDataReader rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    int code = rdr.GetInt32(0);

                    for (int i = 1; i < 2; i++)
                    {
                        string search = rdr[i].ToString();

                        LexicalAnalyser analyser = new LexicalAnalyser(search);

                        int factor = 1;

                        while (analyser.GetTerm(out search))
                        {
                            stemmer.add(search);
                            stemmer.stem();
                            search = stemmer.ToString();
                            IndexTerm term = new IndexTerm();
                            term.word = search;
                            term.code = code;
                            // With every weight at 1, a merged posting's tf is the number of times
                            // the word occurs in that row, although searchNIC never reads tf.
                            term.weight = factor;
                            terms.Add(term);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                throw;
            }

            DBConnection.Close();

            //Sorting an array list of terms
            terms.Sort();

            //Making clean terms (1 term per list for each word)
            System.Collections.ArrayList cleanTerms = new System.Collections.ArrayList();
            int first = 0;
            do
            {
                int next = 1;
                if (first < terms.Count && terms[first] != null)
                {
                    LinkedList<Posting> list = new LinkedList<Posting>();
                    Posting p = new Posting();
                    p.tf = ((IndexTerm)terms[first]).weight;
                    p.code = ((IndexTerm)terms[first]).code;
                    list.AddLast(p);

                    while (first + next < terms.Count && ((IndexTerm)terms[first]).word.Equals(((IndexTerm)terms[first + next]).word))
                    {
                        Posting p2 = new Posting();
                        Boolean dup = false;
                        foreach (Posting p1 in list)
                        {
                            if (p1.code == ((IndexTerm)terms[first + next]).code)
                            {
                                dup = true;
                                p1.tf += ((IndexTerm)terms[first + next]).weight;
                            }
                        }

                        if (!dup)
                        {
                            p2.tf = ((IndexTerm)terms[first + next]).weight;
                            p2.code = ((IndexTerm)terms[first + next]).code;
                            list.AddLast(p2);
                        }
                        next++;
                    }
                    IndexTerm cleanTerm = new IndexTerm();
                    cleanTerm.word = ((IndexTerm)terms[first]).word;
                    cleanTerm.list = list;
                    cleanTerm.docFreq = list.Count;
                    cleanTerms.Add(cleanTerm);
                }
                first = first + next;
            }
            while (first < terms.Count);

            //Storing the clean terms in our class attribute
            indexTermsNIC = cleanTerms;
        }
    }
}
