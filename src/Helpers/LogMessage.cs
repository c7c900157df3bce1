/*
 * Appends timestamped lines to one text file in the app's local folder, filtered by a numeric
 * level kept in local settings. The folder and level are read once, when the class is first used,
 * and default values are written back to settings if they are missing. SaveLogMessage packs its
 * arguments into a list and hands them to a new BackgroundWorker, whose logbw_DoWork applies the
 * level filter and writes the line. logbw_JsutWrite writes at once with no filter. Both paths take
 * the same static writer lock, so lines from concurrent callers are not interleaved in the file.
 * Callers reach the logger through the static Instance.
 */
using System;
using System.Collections.Generic;
using Windows.Storage;
using XAct;
using System.IO;

using System.Threading;
using System.ComponentModel;


namespace winreg.Helpers
{
   internal class LogMessage
    {
        /// <summary>
        /// The two static setters below both read this field, so it must stay above them: static
        /// initializers run from top to bottom.
        /// </summary>
        static ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;
        /// <summary>
        /// One lock is shared by the whole process. Both write paths hold it as a writer for one
        /// open-append-close of the file.
        /// </summary>
        static ReaderWriterLock locker = new ReaderWriterLock();
        static String loogingFileName = "WinReglog.txt";  
        /// <summary>
        /// These values are computed once at type initialization, so a later change to the logDir
        /// or logLevel setting is not seen by this class while it stays loaded.
        /// </summary>
        static String logDir = setLogDir();
        static int logLevel = setLogLevel();

        private static String setLogDir()
        {
            // A missing setting falls back to the app's local data folder. That path is passed to
            // Utils.AddOrUpdateAppSettings under the same key.
            if (localSettings.Values["logDir"] == null)
            {
                String path;
              
                path = ApplicationData.Current.LocalFolder.Path;
                Utils.AddOrUpdateAppSettings("logDir", path.ToString());
                return path.ToString();
                  
            }
            else { return localSettings.Values["logDir"] as String; }
        }

        private static int setLogLevel()
        {
            if(localSettings.Values["logLevel"] == null)
            {
                // Level 0 lets nothing through the filter in logbw_DoWork. By default, queued
                // messages are therefore dropped and only logbw_JsutWrite reaches the file.
                Utils.AddOrUpdateAppSettings("logLevel", "0");
                return 0;
            }
            // The level is kept as a string in settings and converted with XAct's ToInt16.
            return (localSettings.Values["logLevel"] as String).ToInt16();

        }

        public void SaveLogMessage(String level, String message,String stackTrace = null)
        {
            BackgroundWorker logbw;
            // A new worker is created on every call, so the IsBusy check below passes and each
            // call queues its own background write. The order between calls is not fixed; the lock
            // only keeps each line whole.
            logbw = new BackgroundWorker();
          
            logbw.DoWork += new DoWorkEventHandler(logbw_DoWork);
            // The order level, message, stackTrace is the contract with logbw_DoWork, which reads
            // the values back by index 0 to 2.
            List<String> messages = new List<String>();
            messages.Add(level);
            messages.Add(message);
            messages.Add(stackTrace);
          
            if (!logbw.IsBusy)
            {
                logbw.RunWorkerAsync(messages);
            }
            return;
            
            
        }

        void logbw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Writes synchronously without the level filter, taking the same writer lock as
        /// background writes to the same file.
        /// </summary>
        public void logbw_JsutWrite(String level, String message, String stackTrace)
        {
            // Waits up to int.MaxValue milliseconds, so in practice the call blocks until any
            // background write finishes.
            locker.AcquireWriterLock(int.MaxValue);
            try
            {
            // The true argument opens the file for appending and creates it if absent. The writer
            // is disposed, which flushes the line, before the lock is released.
            using (StreamWriter streamWriter = new StreamWriter(fullpath, true))
            {
                String line ="";
              
                if (!String.IsNullOrEmpty(stackTrace))
                {
                    // The timestamp uses the current culture's default DateTime format, followed
                    // by the level, then "OUT:" and the message, then "E:" and the trace.
                    line = String.Format("{0} {1} OUT:{2} E:{3}", DateTime.Now.ToString(), level, message, stackTrace);
                }
                else
                {
                    line = String.Format("{0} {1} OUT:{2}", DateTime.Now.ToString(), level, message);
                }
                if(!String.IsNullOrEmpty(line))
                    streamWriter.WriteLine(line);
            }
            }
            finally
            {
                locker.ReleaseWriterLock();
            }
        }

        void logbw_DoWork(object sender, DoWorkEventArgs e)
        {
           
            List<String> messages = (List<String>)e.Argument;
            String level = messages[0].ToString();
            String message = messages[1].ToString();
            String stackTrace;
            
            // The stack trace slot may be null, and calling ToString on null would throw, so null
            // is kept as null.
            if( messages[2]== null)
                stackTrace = null;
            else
                stackTrace = messages[2].ToString();
            try
            {
                locker.AcquireWriterLock(int.MaxValue);

                    using (StreamWriter streamWriter = new StreamWriter(fullpath, true))
                    {
                        String line = "";
                        // The filter works out as follows. With logLevel 0 or 1, nothing is
                        // written. With 2, only level "Error" is written. With 3 or more, every
                        // level is written, because this first block builds a line for any level
                        // and the later blocks only rebuild the same text. Level names are
                        // compared case-sensitively.
                        if (logLevel >= 3)
                        {
                            if (!String.IsNullOrEmpty(stackTrace))
                            {
                                line = String.Format("{0} {1} OUT:{2} E:{3}", DateTime.Now.ToString(), level, message, stackTrace);
                            }
                            else
                            {
                                line = String.Format("{0} {1} OUT:{2}", DateTime.Now.ToString(), level, message);
                            }
                        }
                        if (logLevel > 2)
                        {
                            if (level == "Error" || level == "Warning")
                            {
                                if (!String.IsNullOrEmpty(stackTrace))
                                {
                                    line = String.Format("{0} {1} OUT:{2} E:{3}", DateTime.Now.ToString(), level, message, stackTrace);
                                }
                                else
                                {
                                    line = String.Format("{0} {1} OUT:{2}", DateTime.Now.ToString(), level, message);
                                }
                            }
                        }

                        if (logLevel > 1)
                        {
                            if (level == "Error")
                            {
                                if (!String.IsNullOrEmpty(stackTrace))
                                {
                                    line = String.Format("{0} {1} OUT:{2} E:{3}", DateTime.Now.ToString(), level, message, stackTrace);
                                }
                                else
                                {
                                    line = String.Format("{0} {1} OUT:{2}", DateTime.Now.ToString(), level, message);
                                }
                            }
                        }
                        // An empty line means the level was filtered out. The file has still been
                        // opened, and created if absent, but nothing is appended.
                        if (!String.IsNullOrEmpty(line))
                            streamWriter.WriteLine(line);
                }
            }
            finally
            {
                locker.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// This must stay after logDir so that logDir already holds its value when the
        /// concatenation runs. The separator is a Windows-style backslash.
        /// </summary>
        private static String fullpath = logDir + "\\" + loogingFileName;

        /// <summary>
        /// A single shared instance. The lock and settings are static, so any other instance would
        /// share them anyway.
        /// </summary>
        private static readonly LogMessage instance = new LogMessage();
        public static LogMessage Instance
        {
            get { return instance; }
        }
    }
}
