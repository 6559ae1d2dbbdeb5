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
        public System.Collections.ArrayList indexTermsNIC = new System.Collections.ArrayList();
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

            LexicalAnalyser l = new LexicalAnalyser(query);
            InvInd.IndexTerm queryIndexTerm;

            queryTerms = new System.Collections.ArrayList();

            Stemmer s = new Stemmer();

            // Query tokens are stemmed but not checked against stop words, so a stop word in the
            // query only matches if it was indexed, which extractTerms prevents.
            while (l.GetTerm(out token))
            {
                s.add(token);
                s.stem();
                token = s.ToString();

                queryIndexTerm = new InvInd.IndexTerm();
                queryIndexTerm.word = token;
                queryIndexTerm.code = 0;
                queryIndexTerm.weight = 0.0;
                queryTerms.Add(queryIndexTerm);
            }

            InvInd.IndTermComp indTermComp = new IndTermComp();
            System.Collections.ArrayList searchResult = new System.Collections.ArrayList();
            Dictionary<int, double> docCount = new Dictionary<int, double>();

            int result;

            foreach (InvInd.IndexTerm term in queryTerms)
            {
                // BinarySearch needs indexTerms to be sorted by the same ordering IndTermComp
                // uses, so extractTerms must run first and its sort must agree with this comparer.
                // A negative result means the stemmed query word is not in the index.
                result = indexTerms.BinarySearch(term, indTermComp);
                searchResult.Add(result);
            }

            InvInd.IndexTerm searchedTerm;
            LinkedList<Posting> searchedList;
            double temp;
            double docCountTerm;
            double docCountTermUpdate;
            double newCount;

            foreach (int index in searchResult)
            {
                if (index >= 0)
                {
                    searchedTerm = (InvInd.IndexTerm)indexTerms[index];
                    searchedList = new LinkedList<Posting>();
                    searchedList = searchedTerm.list;

                    // Inverse document frequency, ln(155 / docFreq), assumes 155 documents in
                    // total. Example: a term found in 5 diagnoses gets ln(31) ≈ 3.43; a term found
                    // in all 155 gets 0 and adds nothing to any score.
                    temp = Math.Log((155.0 / searchedTerm.docFreq));

                    foreach (Posting posting in searchedList)
                    {
                        if (!docCount.ContainsKey(posting.code))
                        {
                            // Score contribution is weighted tf times idf divided by the document
                            // length. Example: tf 5 (one hit in the diagnosis field), idf 3.43,
                            // length sqrt(16) = 4 gives 4.29.
                            docCountTerm = (posting.tf * temp);
                            docCountTerm /= docLengths[posting.code];
                            docCount.Add(posting.code, docCountTerm);
                        }
                        else
                        {
                            docCountTermUpdate = docCount[posting.code];
                            // A document matched by several query terms sums their contributions;
                            // a query word repeated twice counts twice.
                            newCount = posting.tf * temp / docLengths[posting.code] + docCountTermUpdate;
                            docCount[posting.code] = newCount;
                        }
                    }
                }
            }

            List<KeyValuePair<int, double>> myList = new List<KeyValuePair<int, double>>(docCount);
            // Sorts descending by score; documents with equal scores keep no guaranteed order
            // because List.Sort is unstable.
            myList.Sort(delegate(KeyValuePair<int, double> obj1, KeyValuePair<int, double> obj2) { return obj2.Value.CompareTo(obj1.Value); });

            return myList;
        }


        //Search function for NIC
        public Object searchNIC(string query)
        {
            System.Collections.ArrayList queryTerms;
            String token;

            LexicalAnalyser l = new LexicalAnalyser(query);
            InvInd.IndexTerm queryIndexTerm;

            queryTerms = new System.Collections.ArrayList();

            Stemmer s = new Stemmer();

            while (l.GetTerm(out token))
            {
                s.add(token);
                s.stem();
                token = s.ToString();

                queryIndexTerm = new InvInd.IndexTerm();
                queryIndexTerm.word = token;
                queryIndexTerm.code = 0;
                queryIndexTerm.weight = 0.0;
                queryTerms.Add(queryIndexTerm);
            }

            InvInd.IndTermComp indTermComp = new IndTermComp();
            System.Collections.ArrayList searchResult = new System.Collections.ArrayList();
            Dictionary<int, double> docCount = new Dictionary<int, double>();

            int result;

            foreach (InvInd.IndexTerm term in queryTerms)
            {
                result = indexTermsNIC.BinarySearch(term, indTermComp);
                searchResult.Add(result);
            }

            InvInd.IndexTerm searchedTerm;
            LinkedList<Posting> searchedList;
            double temp;
            double docCountTerm;
            double docCountTermUpdate;

            foreach (int index in searchResult)
            {
                if (index >= 0)
                {
                    searchedTerm = (InvInd.IndexTerm)indexTermsNIC[index];
                    searchedList = new LinkedList<Posting>();
                    searchedList = searchedTerm.list;

                    // The idf is computed here but the scores below do not use it: a matched NIC
                    // document scores 1 for each query word that it holds.
                    temp = Math.Log((155.0 / searchedTerm.docFreq));

                    foreach (Posting posting in searchedList)
                    {
                        if (!docCount.ContainsKey(posting.code))
                        {
                            docCountTerm = 1;
                            docCount.Add(posting.code, docCountTerm);
                        }
                        else
                        {
                            docCountTermUpdate = docCount[posting.code];
                            temp = docCountTermUpdate + 1;
                            docCount[posting.code] = temp;
                        }
                    }
                }
            }

            List<KeyValuePair<int, double>> myList = new List<KeyValuePair<int, double>>(docCount);
            myList.Sort(delegate(KeyValuePair<int, double> obj1, KeyValuePair<int, double> obj2) { return obj2.Value.CompareTo(obj1.Value); });

            return myList;
        }

        public void extractTerms()
        {
            System.Collections.ArrayList indTerms = new System.Collections.ArrayList();
            Stopwords s = new Stopwords("..\\..\\..\\stopwords.txt");
            
            System.Collections.ArrayList temp = new System.Collections.ArrayList();
            Stemmer stemmer = new Stemmer();

            System.Data.SqlClient.SqlConnectionStringBuilder cnnSB = new System.Data.SqlClient.SqlConnectionStringBuilder();
            cnnSB.ConnectionString = "Data Source=.\\SQLEXPRESS;Integrated Security=True;Connect Timeout=30;User Instance=True";
            cnnSB.AttachDBFilename = "C:\\Program Files\\Microsoft SQL Server\\MSSQL.1\\MSSQL\\Data\\NyKode.mdf";

            System.Data.SqlClient.SqlConnection DBConnection = new System.Data.SqlClient.SqlConnection(cnnSB.ConnectionString);

            DBConnection.Open();
            
            try
            {
                System.Data.SqlClient.SqlDataReader rdr = null;
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("select * from NANDA order by Kode", DBConnection);
                rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    int code = rdr.GetInt32(0);

                    double docLength = 0;
                    double sum = 0;

                    // Reads columns 1 to 7 of NANDA by position, so the index depends on the
                    // column order of "select *"; column 0 must be the integer code.
                    for (int i = 1; i <= 7; i++)
                    {
                        string search = rdr[i].ToString();
                        
                        LexicalAnalyser l = new LexicalAnalyser(search);

                        double factor;
                        // Field weights: a term in the diagnosis column counts 5, in the
                        // description 2, elsewhere 1. These weights are summed into the posting tf
                        // when the index is built.
                        if (i == 1) factor = 5.0;       //Diagnosis
                        else if (i == 2) factor = 2.0;  //Description
                        else factor = 1.0;              //All the rest
                        
                        while (l.GetTerm(out search))
                        {
                            if (!(s.isStopWord(search)))
                            {
                                stemmer.add(search);
                                stemmer.stem();
                                search = stemmer.ToString();
                                InvInd.IndexTerm term = new InvInd.IndexTerm();
                                term.word = search;
                                term.code = code;
                                term.weight = factor;
                                temp.Add(term);
                                // sum counts terms that are not stop words, whatever their field
                                // weight, so the document length is sqrt(term count), not the norm
                                // of the weighted vector. A row with no terms gets length 0 and
                                // would divide by zero during search.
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
            temp.Sort();

            //Making clean terms (1 term per list for each word)
            System.Collections.ArrayList temp2 = new System.Collections.ArrayList();
            int first = 0;
            int counter2 = 0;
            // The do/while runs once before checking Count, so an empty result from the database
            // is checked for here and gives an empty index.
            do
            {
                int next = 1;
                if (first < temp.Count && temp[first] != null)
                {
                    LinkedList<Posting> list = new LinkedList<Posting>();
                    Posting p = new Posting();
                    p.tf = ((InvInd.IndexTerm)temp[first]).weight;
                    p.code = ((InvInd.IndexTerm)temp[first]).code;
                    list.AddLast(p);

                    // Collects every entry for the same word. A document that has the word several
                    // times, or in several fields, has its weights added into one posting, so
                    // docFreq counts distinct documents.
                    while (first + next < temp.Count && ((InvInd.IndexTerm)temp[first]).word.Equals(((InvInd.IndexTerm)temp[first + next]).word))
                    {
                        Posting p2 = new Posting();
                        Boolean dup = false;
                        foreach (Posting p1 in list)
                        {
                            if (p1.code == ((InvInd.IndexTerm)temp[first + next]).code)
                            {
                                dup = true;
                                p1.tf += ((InvInd.IndexTerm)temp[first + next]).weight;
                            }
                        }

                        if (!dup)
                        {
                            p2.tf = ((InvInd.IndexTerm)temp[first + next]).weight;
                            p2.code = ((InvInd.IndexTerm)temp[first + next]).code;
                            list.AddLast(p2);
                        }
                        next++;
                    }
                    InvInd.IndexTerm tempTerm = new InvInd.IndexTerm();
                    tempTerm.word = ((InvInd.IndexTerm)temp[first]).word;
                    tempTerm.list = list;
                    tempTerm.docFreq = list.Count;
                    temp2.Add(tempTerm);
                    counter2++;
                }
                first = first + next;
            }
            while (first < temp.Count);
            
            //Cloning the array to our class attribute
            indexTerms = (System.Collections.ArrayList)temp2.Clone();
        }

//*****************NIC*******************

        public void extractTermsNIC()
        {
            System.Collections.ArrayList temp = new System.Collections.ArrayList();
            Stemmer stemmer = new Stemmer();

            System.Data.SqlClient.SqlConnectionStringBuilder cnnSB = new System.Data.SqlClient.SqlConnectionStringBuilder();
            cnnSB.ConnectionString = "Data Source=.\\SQLEXPRESS;Integrated Security=True;Connect Timeout=30;User Instance=True";
            cnnSB.AttachDBFilename = "C:\\Program Files\\Microsoft SQL Server\\MSSQL.1\\MSSQL\\Data\\NyKode.mdf";

            System.Data.SqlClient.SqlConnection DBConnection = new System.Data.SqlClient.SqlConnection(cnnSB.ConnectionString);

            DBConnection.Open();

            try
            {
                System.Data.SqlClient.SqlDataReader rdr = null;
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("select * from NIC order by Kode", DBConnection);
                rdr = cmd.ExecuteReader();

                while (rdr.Read())
                {
                    int code = rdr.GetInt32(0);

                    // Only column 1 of NIC is indexed, every term with weight 1, and stop words
                    // are not removed here, unlike in the NANDA index.
                    for (int i = 1; i < 2; i++)
                    {
                        string search = rdr[i].ToString();

                        LexicalAnalyser l = new LexicalAnalyser(search);

                        int factor = 1;

                        while (l.GetTerm(out search))
                        {
                            stemmer.add(search);
                            stemmer.stem();
                            search = stemmer.ToString();
                            InvInd.IndexTerm term = new InvInd.IndexTerm();
                            term.word = search;
                            term.code = code;
                            term.weight = factor;
                            temp.Add(term);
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
            temp.Sort();

            //Making clean terms (1 term per list for each word)
            System.Collections.ArrayList temp2 = new System.Collections.ArrayList();
            int first = 0;
            int counter2 = 0;
            do
            {
                int next = 1;
                if (first < temp.Count && temp[first] != null)
                {
                    LinkedList<Posting> list = new LinkedList<Posting>();
                    Posting p = new Posting();
                    p.tf = ((InvInd.IndexTerm)temp[first]).weight;
                    p.code = ((InvInd.IndexTerm)temp[first]).code;
                    list.AddLast(p);

                    while (first + next < temp.Count && ((InvInd.IndexTerm)temp[first]).word.Equals(((InvInd.IndexTerm)temp[first + next]).word))
                    {
                        Posting p2 = new Posting();
                        Boolean dup = false;
                        foreach (Posting p1 in list)
                        {
                            if (p1.code == ((InvInd.IndexTerm)temp[first + next]).code)
                            {
                                dup = true;
                                p1.tf += ((InvInd.IndexTerm)temp[first + next]).weight;
                            }
                        }

                        if (!dup)
                        {
                            p2.tf = ((InvInd.IndexTerm)temp[first + next]).weight;
                            p2.code = ((InvInd.IndexTerm)temp[first + next]).code;
                            list.AddLast(p2);
                        }
                        next++;
                    }
                    InvInd.IndexTerm tempTerm = new InvInd.IndexTerm();
                    tempTerm.word = ((InvInd.IndexTerm)temp[first]).word;
                    tempTerm.list = list;
                    tempTerm.docFreq = list.Count;
                    temp2.Add(tempTerm);
                    counter2++;
                }
                first = first + next;
            }
            while (first < temp.Count);

            //Cloning the array to our class attribute
            indexTermsNIC = (System.Collections.ArrayList)temp2.Clone();
        }
    }
}
