/*
 * Appends a plain-text report about one exception to the file at filePath and creates the file
 * when it is missing. A new file first gets a header line. Each report is framed by start and end
 * lines that carry local time, UTC time and time-zone names, and in between it holds the source,
 * message, stack trace and full ToString text. An exception thrown while writing is not caught
 * here and goes back to the caller.
 */
using System;
using System.IO;

namespace SocietyAid
{
    class errorLogging
    {
        /// <summary>
        /// Takes the file path and the exception; errorLogFile is the path passed in by every
        /// caller in PluginCore.
        /// </summary>
        public static void LogError(string filePath, Exception ex)
        {
            bool newFile;
            // Existence is checked before opening, because StreamWriter in append mode creates the
            // file and any later check would always find it.
            if (File.Exists(filePath))
                newFile = false;
            else
                newFile = true;

            // append true keeps earlier reports, and the using block disposes the writer even when
            // a write throws.
            using (StreamWriter output = new StreamWriter(filePath, true))
            {

                // The header goes only into a newly created file, so it appears once at the top.
                if (newFile)
                    output.Write("\r\n\r\n====Error Log====\r\n");

                // The fourth field holds the daylight-time name only when local time is in
                // daylight saving; otherwise it is empty.
                output.Write("==Error Start {0} :: {1} {2} {3} ==\r\n", DateTime.Now, DateTime.UtcNow, TimeZone.CurrentTimeZone.StandardName, TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now) ? TimeZone.CurrentTimeZone.DaylightName : "");

                output.Write("\r\n--EXCEPTION SOURCE--\r\n{0}", ex.Source);
                output.Write("\r\n------------------\r\n");
                output.Write("\r\n--EXCEPTION MESSAGE--\r\n{0}", ex.Message);
                output.Write("\r\n------------------\r\n");
                output.Write("\r\n--EXCEPTION STACK TRACE--\r\n{0}", ex.StackTrace);
                output.Write("\r\n------------------\r\n");
                output.Write("\r\n--EXCEPTION EXTRA TO STRING--\r\n{0}", ex.ToString());
                output.Write("\r\n------------------\r\n");

                output.Write("==Error End {0} :: {1} {2} {3} ==\r\n", DateTime.Now, DateTime.UtcNow, TimeZone.CurrentTimeZone.StandardName, TimeZone.CurrentTimeZone.IsDaylightSavingTime(DateTime.Now) ? TimeZone.CurrentTimeZone.DaylightName : "");


                output.Close();
            };
        }
    }
}
