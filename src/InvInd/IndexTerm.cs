using System;
using System.Collections;
using System.Collections.Generic;

namespace InvInd
{
    //An index term: a word with the postings of the documents that hold it.
    public class IndexTerm : IComparable
    {
        public string word;
        public int code;      //Document of a single occurrence, before the postings are gathered
        public double weight; //Field weight of a single occurrence
        public LinkedList<Posting> list;
        public int docFreq;   //Number of documents that hold the word

        // ArrayList.Sort orders terms by word in the order IndTermComp compares, so that search can
        // find a term with BinarySearch.
        public int CompareTo(object other)
        {
            return new IndTermComp().Compare(this, other);
        }
    }

    //Compares two index terms by word.
    public class IndTermComp : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.CompareOrdinal(((IndexTerm)x).word, ((IndexTerm)y).word);
        }
    }
}
