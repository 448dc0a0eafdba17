/*
 * Reads a text file line by line and can return to a given line by rewinding to the start and
 * reading forward, while keeping a count of the current line. Open must succeed before
 * ReadNextLine, MoveToLine or EOF are called, since they use the reader directly.
 */
using System;
using System.IO;

namespace DPI.DataLog
{
    class TextFileRandomAccess
    {
        private StreamReader m_File;
        private int m_Line;

        public bool Open(string filename)
        {
            try
            {
                if (m_File != null)
                {
                    m_File.Close();
                }
                m_File = new StreamReader(filename);
                m_Line = 0;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        public void Close()
        {
            if (m_File != null)
            {
                m_File.Close();
            }
        }

        /// <summary>
        /// The line count only advances when a line was actually read; at end of file data becomes
        /// null and the count is unchanged.
        /// </summary>
        public bool ReadNextLine(ref string data)
        {
            data = m_File.ReadLine();
            if (data != null)
            {
                m_Line++;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Seeking the base stream alone is not enough: DiscardBufferedData drops text the reader
        /// already buffered, without which reads would continue from the old position. m_Line is
        /// set to lineNum before skipping, so it holds the target even when the file is shorter and
        /// false is returned.
        /// </summary>
        public bool MoveToLine(int lineNum)
        {

            m_File.BaseStream.Seek(0, SeekOrigin.Begin);
            m_File.DiscardBufferedData();
            m_Line = lineNum;

            for (int i = 0; i < lineNum; i++)
            {
                if (m_File.ReadLine() == null)
                {
                    return false;
                }
            }
            return true;
        }
        internal int GetCurrentLine()
        {
            return m_Line;
        }
        internal bool EOF()
        {
            return m_File.EndOfStream;
        }
    }
}
