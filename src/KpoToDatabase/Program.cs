/*
 * Reads a text file of domains, intervention classes and interventions line by line and inserts
 * each one into a SQL Server database. Main sorts each trimmed line by its content. A "Domene:"
 * line goes into Domene. An "Intervensjoner:" line goes into Klasse under the latest domain
 * number. Any other non-empty line goes into NIC under the latest class name. Because domainNr and
 * className carry over between lines, a domain must come before its classes and a class before its
 * interventions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace KpoToDatabase
{
    class Program
    {
        /// <summary>
        /// Runs one parameterized non-query on its own new connection and closes it in finally. A
        /// SqlException is printed and swallowed, so a failed insert does not stop the import, but
        /// Open sits outside the try and its failure propagates.
        /// </summary>
        void writeToDatabase(string SQLcmd, params SqlParameter[] parameters)
        {
            //adding database connection and sql commands
            SqlConnectionStringBuilder conString = new SqlConnectionStringBuilder();
            // User Instance with AttachDBFilename attaches the given .mdf file to a per-user SQL
            // Express instance.
            conString.ConnectionString = @"Data Source=.\SQLEXPRESS;Integrated Security=True;Connect Timeout=30;User Instance=True";
            conString.AttachDBFilename = @"C:\Program Files\Microsoft SQL Server\MSSQL.1\MSSQL\Data\NyKode.mdf";

            SqlConnection conn = new SqlConnection(conString.ConnectionString);
            conn.Open();

            SqlCommand cmd = new SqlCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandText = SQLcmd;
            cmd.Parameters.AddRange(parameters);

            try
            {
                cmd.Connection = conn;
                cmd.ExecuteNonQuery();

            }
            catch (SqlException e)
            {
                Console.WriteLine(e);
            }

            finally
            {
                conn.Close();
            }



        }

        static void Main(string[] args)
        {

            Program p = new Program();
            //reading Kpo file
            StreamReader sr = new StreamReader(@"..\..\..\KpoInterventions.txt", Encoding.UTF7);

            try
            {
                string domainName = "";
                string domainNr = "";
                string className = "";
                string intKode = "";
                string intName = "";
                string domainDescription = "";
                string sqlInsertCmd = "";
                string inputLine;

                while ((inputLine = sr.ReadLine()) != null)
                {
                    inputLine = inputLine.Trim();
                    if (inputLine.Contains("Domene:"))
                    {
                        // Only the first single digit is taken. For "Domene: 3 Fysiologisk",
                        // domainNr is "3", index is 8, and the name becomes "Fysiologisk" once the
                        // digit is skipped.
                        Regex reg = new Regex(@"\d");
                        Match match = reg.Match(inputLine);
                        domainNr = match.Value;

                        int index = inputLine.IndexOf(domainNr);
                        string sub = inputLine.Substring(index + 1);
                        domainName = sub.Trim();
                        domainDescription = sr.ReadLine();

                        //DB insert statements
                        int d_number = int.Parse(domainNr);

                        sqlInsertCmd = "INSERT INTO Domene (Nr, Navn, Beskrivelse) VALUES (@Nr, @Navn, @Beskrivelse)";
                        p.writeToDatabase(sqlInsertCmd, new SqlParameter("@Nr", d_number), new SqlParameter("@Navn", domainName), new SqlParameter("@Beskrivelse", domainDescription ?? ""));
                    }
                    else if (inputLine.Contains("Intervensjoner:"))
                    {
                        int index = inputLine.IndexOf(':');
                        string sub = inputLine.Substring(index + 1);
                        className = sub.Trim();

                        // DB insert statements
                        int d_number = int.Parse(domainNr);
                        // The domain number comes from the last "Domene:" line; before any such
                        // line, domainNr is empty and int.Parse throws.
                        sqlInsertCmd = "INSERT INTO Klasse (Navn, DomeneNr) VALUES (@Navn, @DomeneNr)";
                        p.writeToDatabase(sqlInsertCmd, new SqlParameter("@Navn", className), new SqlParameter("@DomeneNr", d_number));

                    }
                    else if (inputLine.Length != 0)
                    {
                        // The code is the first run of four digits. If there is none, int.Parse
                        // throws and the whole import ends.
                        Regex reg = new Regex(@"\d\d\d\d");
                        Match match = reg.Match(inputLine);
                        intKode = match.Value;

                        int i_number = int.Parse(intKode);


                        // The name is the text before the first "(". For "Smertebehandling (1400)"
                        // this gives code 1400 and name "Smertebehandling"; a line with no "("
                        // makes Substring throw.
                        int index = inputLine.IndexOf("(");
                        string sub = inputLine.Substring(0, index);
                        intName = sub.Trim();

                         //DB insert statements

                       sqlInsertCmd = "INSERT INTO NIC (Kode, Intervensjon, KlasseNavn) VALUES (@Kode, @Intervensjon, @KlasseNavn)";
                       p.writeToDatabase(sqlInsertCmd, new SqlParameter("@Kode", i_number), new SqlParameter("@Intervensjon", intName), new SqlParameter("@KlasseNavn", className));
                    }
                   
                }

            }

            finally
            {
                // The reader is disposed even when parsing throws partway through the file.
                if (sr != null) sr.Dispose();

            }
      
             
           
        }
        
       
       
    }


}
