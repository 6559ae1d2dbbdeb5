/*
 * Builds an inverted index over small hand-written NANDA and NIC tables and checks, in order, the
 * codes that search and searchNIC return. Each result is a list of code and score pairs, and Codes
 * keeps only the codes.
 */
using System.Collections.Generic;
using System.Linq;
using InvInd;
using Xunit;

namespace NyKode.Tests
{
    public class InvertedIndexTests
    {
        // Nine, seven and five indexed words: without the field weights, the shorter diagnosis would
        // rank first.
        const string Rows = @"
            INSERT INTO NANDA (Kode, Diagnose, Definisjon, Kjennetegn, Risikofaktorer, Relatertefaktorer) VALUES
            (1, 'Akutt smerte', 'Ubehagelig opplevelse ved vevsskade', 'Gråt og uro', '', 'Skade etter fall'),
            (2, 'Nedsatt søvn', 'Smerte som hindrer hvile', 'Tretthet', '', 'Uro'),
            (3, 'Risiko for fall', 'Økt fare', '', 'Smerter', '');
            INSERT INTO NIC VALUES (1400, 'Smertelindring', 'K'), (6490, 'Fallforebygging', 'K'),
            (3660, 'Sårstell ved trykksår', 'K'), (3540, 'Forebygging av trykksår', 'K');";

        static InvertedIndex Index()
        {
            // Every test starts from a fresh database, so only the rows below are indexed.
            Data.NewDatabase();
            Data.Query(Rows);
            return Data.Index();
        }

        static int[] Codes(object result)
        {
            return ((List<KeyValuePair<int, double>>)result).Select(pair => pair.Key).ToArray();
        }

        [Fact]
        public void search_returns_the_diagnoses_that_hold_the_query_words_best_first()
        {
            // Diagnosis 3 has fall in its name, 2 has hvile in its definition, and 1 has fall only
            // in its related factors. So name hits must outrank definition hits, and those must
            // outrank the remaining fields.
            Assert.Equal(new[] { 3, 2, 1 }, Codes(Index().search("hvile fall")));
        }

        [Fact]
        public void searchNIC_returns_the_interventions_that_hold_the_query_words()
        {
            InvertedIndex index = Index();
            // Both trykksår interventions match, and the test sorts the codes because their rank
            // order is left open.
            Assert.Equal(new[] { 3540, 3660 }, Codes(index.searchNIC("trykksår")).OrderBy(code => code));
            // The query is lower case and the stored name is capitalised, so matching must ignore
            // case.
            Assert.Equal(new[] { 6490 }, Codes(index.searchNIC("fallforebygging")));
        }

        [Fact]
        public void Another_inflection_finds_the_word_and_the_name_outranks_the_definition_and_the_rest()
        {
            // smertene appears in no row, yet it must match 1 through its name, 2 through its
            // definition and 3 through Smerter in its risk factors, in that order.
            Assert.Equal(new[] { 1, 2, 3 }, Codes(Index().search("smertene")));
        }

        [Fact]
        public void A_stop_word_or_an_unknown_word_finds_nothing()
        {
            InvertedIndex index = Index();
            // for occurs in Risiko for fall yet must find nothing, and gips occurs in no row at
            // all.
            Assert.Empty(Codes(index.search("for")));
            Assert.Empty(Codes(index.search("gips")));
        }
    }
}
