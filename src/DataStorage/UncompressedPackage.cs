using System;
using System.IO;

namespace FendeZo.DataStorage
{
    /// <summary>
    /// Opens its file as soon as it is constructed and holds the stream in m_FileStream until
    /// Dispose or Delete closes it. Any content already in the file is discarded.
    /// </summary>
    public class UncompressedPackage : FileSystemInfo, IDisposable
    {
        #region Fields (2)
        protected FileStream m_FileStream;
        private string m_Name;
        #endregion Fields

        #region Constructors (2)
        public UncompressedPackage(string directory, string name)
        {
            FullPath = Path.Combine(directory, name);

            m_Name = name;

            // Create truncates an existing file to zero length and CreateNew makes a missing one,
            // so the stream always starts on an empty file.
            if (Exists)
                m_FileStream = new FileStream(FullPath, FileMode.Create);
            else
                m_FileStream = new FileStream(FullPath, FileMode.CreateNew);
        }

        public UncompressedPackage(string path)
        {
            FullPath = path;
            m_Name = Path.GetFileName(FullPath);

            if (Exists)
                m_FileStream = new FileStream(FullPath, FileMode.Create);
            else
                m_FileStream = new FileStream(FullPath, FileMode.CreateNew);
        }
        #endregion Constructors

        #region Properties (2)
        /// <summary>
        /// Checked against the disk on every read, so it reflects deletes made after construction.
        /// </summary>
        public override bool Exists
        {
            get
            {
                return File.Exists(FullPath);
            }
        }

        public override string Name
        {
            get
            {
                return m_Name;
            }
        }

        #endregion Properties

        #region Methods (2)

        // Public Methods (2) 

        // The stream is closed first: it does not share delete access, so Windows refuses to
        // delete a file it holds open.
        public override void Delete()
        {
            m_FileStream.Close();
            File.Delete(FullPath);
        }

        public void Dispose()
        {
            m_FileStream.Dispose();
        }

        #endregion Methods
    }
}
