/*
 * Runs the two loader programs on a new, empty database and reads back the rows they store. Each
 * test starts from NewDatabase, so the counts and lists reflect a single loader run. Query results
 * come back as one string per row, with the columns joined by "|".
 */
using Xunit;

namespace NyKode.Tests
{
    public class LoaderTests
    {
        [Fact]
        public void KpoToDatabase_stores_every_domain_class_and_intervention()
        {
            Data.NewDatabase();
            Data.RunMain("KpoToDatabase", "src/KpoToDatabase");

            // The domain numbers are 1, 2 and 4, so numbers are not consecutive and cannot be
            // taken as positions.
            Assert.Equal(new[] { "1|Fysiologisk: grunnleggende|Omsorg som støtter fysisk funksjon og egenomsorg",
                "2|Fysiologisk: kompleks|Omsorg som støtter homeostatisk regulering", "4|Sikkerhet|Omsorg som verner mot skade" },
                Data.Query("select * from Domene order by Nr"));
            // Each class row keeps the number of its domain, which links it to a Domene row.
            Assert.Equal(new[] { "Aktivitet og trening|1", "Ernæring|1", "Fysisk velvære|1", "Hud og sår|2", "Risikohåndtering|4" },
                Data.Query("select * from Klasse order by rowid"));
            Assert.Equal(new[] { "12" }, Data.Query("select count(*) from NIC"));
            // A NIC row holds the code, the name and the name of its class, not the class number.
            Assert.Equal(new[] { "180|Energiøkonomisering|Aktivitet og trening", "6486|Miljøtilrettelegging: sikkerhet|Risikohåndtering" },
                Data.Query("select * from NIC where Kode in (180, 6486) order by Kode"));
        }

        [Fact]
        public void NandaToDatabase_stores_every_diagnosis_of_the_file()
        {
            Data.NewDatabase();
            Data.RunMain("NandaToDatabase", "src/NandaToDatabase");

            Assert.Equal(new[] { "2|Ubalansert ernæring: mindre enn kroppens behov", "132|Akutt smerte", "155|Risiko for fall", "198|Søvnforstyrrelse" },
                Data.Query("select Kode, Diagnose from NANDA order by Kode"));
            // Multi-line fields keep one entry per line, each ending in a newline, and fields with
            // no entries come back empty.
            Assert.Equal(new[] { "Økt mottakelighet for fall som kan føre til fysisk skade.\n||Alder over 65 år\nSvimmelhet og nedsatt balanse\nUrolig omgivelse med mange hindringer\n|" },
                Data.Query("select Definisjon, Kjennetegn, Risikofaktorer, Relatertefaktorer from NANDA where Kode = 155"));
            Assert.Equal(new[] { "Klager over å våkne ofte\n||Støy og lys i omgivelsene\nSmerter om natten\n" },
                Data.Query("select Kjennetegn, Risikofaktorer, Relatertefaktorer from NANDA where Kode = 198"));
        }
    }
}
