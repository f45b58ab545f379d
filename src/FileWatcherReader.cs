/*
 * Reads a text file in steps. Each Read call returns only the text added since the last call,
 * because it keeps the stream position where the previous read ended. When the file is missing,
 * Read raises the FileNotFound event instead of throwing.
 */
namespace app_FileWatcher
{
    using System.IO;

    internal class FileWatcherReader
    {
        private string filepath = "";
        /// <summary>
        /// Starts at 0, so the first Read returns the whole file. The value stays the same when
        /// Filepath changes.
        /// </summary>
        private long lastPosition;
        public string new_text;

        public event FileNotAvailableEventHandler FileNotFound;

        public FileWatcherReader()
        {
        }

        public FileWatcherReader(string pfad) : this()
        {
            this.filepath = pfad;
        }

        public string Filepath
        {
            get
            {
                return this.filepath;
            }
            set
            {
                this.filepath = value;
            }
        }

        public string Read()
        {
            if (this.filepath == "")
            {
                return "Filepath is empty";
            }
            if (File.Exists(this.filepath))
            {
                // FileShare.ReadWrite lets the file be opened while another process still has it
                // open for writing.
                FileStream stream = new FileStream(this.filepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                using (StreamReader reader = new StreamReader(stream))
                {
                    reader.BaseStream.Seek(this.lastPosition, SeekOrigin.Begin);
                    this.new_text = reader.ReadToEnd();
                    // After ReadToEnd this is the end of the data read. For example, seeking to
                    // 100 and reading 40 bytes leaves 140 for the next call.
                    this.lastPosition = reader.BaseStream.Position;
                }
                stream.Close();
                stream.Dispose();
                return this.new_text;
            }
            // Raised only when a handler is attached; without one the missing file just gives "".
            if (this.FileNotFound != null)
            {
                this.FileNotFound(this.filepath);
            }
            return "";
        }

        public delegate void FileNotAvailableEventHandler(string filepath);
    }
}
