/*
 * Turns a text file of diagnosis records into rows of the NANDA table. Main reads testN.txt line
 * by line. A line holding five digits starts a new record. The heading lines Definisjon,
 * Kjennetegn, Risikofaktorer and Relaterte faktorer choose which field the following lines are
 * appended to. Each record is handed to writeToDatabase when the next code line appears, and the
 * last one after the file ends. writeToDatabase prints every stored row and then inserts the
 * record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;

namespace NandaToDatabase
{
    /// <summary>
    /// States of the line parser. code is only the starting state; no switch case handles it, so
    /// lines read in that state are dropped.
    /// </summary>
    public enum field {code,diagnosis,definition,definingCharacteristics,riskFactors,relatedFactors};
    class Program
    {
        private void writeToDatabase(string code, string diagnosis, string definition, string definingCharacteristics,string riskFactors,string relatedFactors)
        {
            var sb = new SqlConnectionStringBuilder();

            sb.ConnectionString = @"Data Source=.\SQLEXPRESS;Integrated Security=True;Connect Timeout=30;User Instance=True";
            sb.AttachDBFilename = @"C:\Program Files\Microsoft SQL Server\MSSQL.1\MSSQL\Data\NyKode.mdf";

            SqlConnection cn = new SqlConnection(sb.ConnectionString);
            // The code is converted before the connection opens, so an empty or non-numeric code
            // throws FormatException and nothing is inserted.
            int codeNumber = System.Convert.ToInt32(code);
            cn.Open();
            SqlCommand selectCmd = new SqlCommand("select * from NANDA order by Kode", cn);
            SqlDataReader reader = selectCmd.ExecuteReader();
            SqlCommand cmd;

            // Prints the rows stored so far, then inserts the new record.
            if (reader.HasRows)
            {
                // Each row is printed as its first six columns, one per line.
                while (reader.Read())
                {
                    Console.WriteLine(reader[0].ToString());
                    Console.WriteLine(reader[1].ToString());
                    Console.WriteLine(reader[2].ToString());
                    Console.WriteLine(reader[3].ToString());
                    Console.WriteLine(reader[4].ToString());
                    Console.WriteLine(reader[5].ToString());
                }
            }
            // The reader must be closed before the insert runs on the same connection, because an
            // open reader blocks any other command on it.
            reader.Close();
            cmd = new SqlCommand();
            // Parameters carry the text unchanged into the six columns, including the newlines
            // appended while parsing.
            cmd.CommandText = @"INSERT INTO NANDA (Kode, Diagnose, Definisjon, Kjennetegn,Risikofaktorer, Relatertefaktorer) VALUES (@kode, @diagnose, @definisjon, @kjennetegn, @risikofaktorer, @relatertefaktorer)";
            cmd.Parameters.AddWithValue("@kode", codeNumber);
            cmd.Parameters.AddWithValue("@diagnose", diagnosis);
            cmd.Parameters.AddWithValue("@definisjon", definition);
            cmd.Parameters.AddWithValue("@kjennetegn", definingCharacteristics);
            cmd.Parameters.AddWithValue("@risikofaktorer", riskFactors);
            cmd.Parameters.AddWithValue("@relatertefaktorer", relatedFactors);
            cmd.CommandType = CommandType.Text;

            cmd.Connection = cn;
            cmd.ExecuteNonQuery();
            cn.Close();
        }
        static void Main(string[] args)
        {
            using (StreamReader sr = new StreamReader("testN.txt",Encoding.UTF7))
            {
                string code="";
                string diagnosis="";
                string definition="";
                string definingCharacteristics="";
                string riskFactors="";
                string relatedFactors="";
                field currentField=field.code;
                // Keeps the first code line from writing the still-empty starting record.
                bool first=true;
                string s = "";
                while ((s = sr.ReadLine()) != null)
                {
                    bool next = false;
                    // Matches the first run of five digits anywhere in the line, so a longer
                    // number still starts a record and yields only its first five digits.
                    Regex r = new Regex(@"\d\d\d\d\d");
                    Match m = r.Match(s);
                    //Kode
                    if (m.Success)
                    {
                        //Setter inn i databasen
                        next=true;
                        if (!first)
                        {
                            Program p = new Program();
                            p.writeToDatabase(code, diagnosis, definition, definingCharacteristics, riskFactors, relatedFactors);
                        }
                        first = false;
                        code = "";
                        diagnosis = "";
                        definition = "";
                        definingCharacteristics = "";
                        riskFactors = "";
                        relatedFactors = "";
                        code = m.ToString();
                        // Drops the last six characters, for example "Angst 00146" (length 11)
                        // keeps "Angst". A line of exactly five characters makes Remove throw.
                        diagnosis = s.Remove(s.Length - 6);


                    }

                    //Definisjon
                    if (s.Equals("Definisjon")) { next=true; currentField = field.definition; }

                    //Kjennetegn
                    if (s.Equals("Kjennetegn")) { next=true; currentField = field.definingCharacteristics; }

                    //Risikofaktorer
                    if (s.Equals("Risikofaktorer")) { next=true; currentField = field.riskFactors; }

                    //Relaterte faktorer
                    if (s.Equals("Relaterte faktorer")) { next=true; currentField = field.relatedFactors; }

                    // Heading and code lines are never stored as content. currentField is not
                    // reset on a new code, so body lines before the first heading of a record go
                    // to the previous record's last field.
                    if (!next)
                    {
                        switch (currentField)
                        {
                            case field.definition:
                                // Every content line gets a trailing "\n", so a field of two lines
                                // ends up as "a\nb\n".
                                definition = definition + s + "\n";
                                break;
                            case field.definingCharacteristics:
                                definingCharacteristics = definingCharacteristics + s + "\n";
                                break;
                            case field.riskFactors:
                                riskFactors = riskFactors + s + "\n";
                                break;
                            case field.relatedFactors:
                                relatedFactors = relatedFactors + s + "\n";
                                break;
                        }
                    }


                }
                // Writes the last record, which no following code line triggers. For an empty file
                // this passes the empty code and throws.
                Program program=new Program();
                program.writeToDatabase(code, diagnosis, definition, definingCharacteristics, riskFactors, relatedFactors);
            }
        }
    }
}
