/*
 * Appends log lines to the text file at mFilePath, optionally echoing them to the console. The
 * bool overloads open the file for appending, pass the writer to the TextWriter overloads, close
 * it, then echo; LogStart and LogEnd write timestamped markers to the file only.
 */
using PRIVEMEX.Data.Libs;

namespace PRIVEMEX.Libs
{
    public class FileLog
    {
        public string mFilePath;

        public FileLog(string filePath)
        {
            mFilePath = filePath;
        }

        public void Log(string logString, bool writeToConsole)
        {
            // File.AppendText creates a missing file, and closing per call keeps the file unheld
            // between entries.
            using (StreamWriter w = File.AppendText(mFilePath))
            {
                this.Log(logString, w);
            }
            if (writeToConsole) { Console.WriteLine(logString); }
        }

        public void Log(List<string> logStringList, bool writeToConsole)
        {
            using (StreamWriter w = File.AppendText(mFilePath))
            {
                this.Log(logStringList, w);
            }
            if (writeToConsole)
            { 
                foreach (string s in logStringList)
                { 
                    Console.WriteLine(s); 
                } 
            }
        }

        /// <summary>
        /// The caller owns this writer; it is neither flushed nor closed here.
        /// </summary>
        public void Log(string logString, TextWriter w)
        {
            w.WriteLine(logString);
        }

        public void Log(List<string> logStringList, TextWriter w)
        {
            foreach (string s in logStringList) 
            {
                w.WriteLine(s);
            }
        }

        public void LogStart()
        {
            this.Log("--- " + DateTimeUtil.CTNow().ToString() + " Application Started ----------------------------------------------", false);
        }
        public void LogEnd()
        {
            this.Log(DateTimeUtil.CTNow().ToString() + " Application Ended", false);
        }
    }
}
