using System;
using System.IO;
using System.Linq;
using System.Text;
using Comet.ServiceUtils.Resources; 
using Comet.ServiceUtils.Constants;

namespace Comet.ServiceUtils
{
    /// <summary>
    /// Appends formatted lines to a text file. When a size limit is set, the file is moved aside
    /// once it reaches the limit, and writing then starts a fresh file.
    /// </summary>
    public class FileLogger : ILogger
    {

        #region Public methods
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fileName">the file name to log to</param>
        public FileLogger(string fileName)
        {
            this.fileName = fileName;
            // With no limit the file grows without bound and is never rotated.
            isControlFileSize = false;
         }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fileName">the file name to log to</param>
        /// <param name="maxFileSizeMB">The maximum file size in MB (minimum 1)</param>
        public FileLogger(string fileName, ushort maxFileSizeMB)
        {
            this.fileName = fileName;
            isControlFileSize = true;

            // A zero limit would rotate on every write, because any length divided down is at
            // least 0, so it is raised to 1.
            if (maxFileSizeMB == 0)
            {
                this.maxFileSizeMB = 1;
            }

            else
            {
                this.maxFileSizeMB = maxFileSizeMB;
            }
        }



        public void Append(LogTypeEnum type, string msg)
        {
            // Format msg to prepend a datetime string
            StringBuilder sb = Comet.ServiceUtils.Log.FormatWithDatetime(type, msg);

            // FormatWithDatetime returns null for empty or whitespace-only text, and then nothing
            // is written.
            if (sb == null)
            {
                return;
            }


            // Control file size and create a temp (when needed)
            if (isControlFileSize)
            {

                // Check if file exists
                if (File.Exists(fileName))
                {

                    // Check if file size is greater than max
                    FileInfo fi = new FileInfo(fileName);
                    // Integer division by 1,000,000, not 1,048,576: a limit of 1 rotates at
                    // 1,000,000 bytes, and 999,999 bytes still counts as 0.
                    if (fi.Length / 1000000 >= maxFileSizeMB)
                    {
                        // Create temp file name
                        string tempFileName = Path.ChangeExtension(fileName, StrConst.FixTempFileName);

                        // Move to temp (and delete old if it already exists)
                        if (File.Exists(tempFileName))
                        {
                            File.Delete(tempFileName);
                        }
                        // Only one older generation is kept: the temp file is replaced on each
                        // rotation, so earlier content is lost.
                        File.Move(fileName, tempFileName);

                        // Delete old file
                        if (File.Exists(fileName))
                        {
                            File.Delete(fileName);
                        }
                    }
                }
            }

            // Post to file (create if not there)
            using (FileStream fs = new FileStream(fileName,
                FileMode.OpenOrCreate, FileAccess.Write))
            {

                // Append to end of file
                fs.Seek(0, SeekOrigin.End);

                // Disposing the writer flushes it and also closes the stream; the file is reopened
                // on every call.
                using (StreamWriter sw = new StreamWriter(fs))
                {

                    // Finally write the message
                    sw.Write(sb.ToString());
                }

            }
        }

        public string ToDebugString()
        {
            return StrLocal.FixServUtilsDebugFileLogger + fileName;
        }
        #endregion

        #region Private vars
        string fileName;
        bool isControlFileSize;
        ushort maxFileSizeMB;  // this stems from UInt16
        #endregion
    }
}
