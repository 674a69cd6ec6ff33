using System.Collections.Generic;
using System.IO;

namespace JalbeTix.DotNet
{
    internal partial class SoftwareVersion
    {
        /// <summary>
        /// The first line is the title. Each following non-empty line is one version, newest first:
        /// its id, release date and notes separated by tabs.
        /// </summary>
        private void Load(Stream stream)
        {
            List<string> lines = new List<string>();
            using (StreamReader reader = new StreamReader(stream))
            {
                mTitle = reader.ReadLine();
                string line;
                while (null != (line = reader.ReadLine()))
                {
                    if (0 < line.Length)
                    {
                        lines.Add(line);
                    }
                }
            }
            mVersionCount = lines.Count;
            mVersionId = new string[mVersionCount];
            mReleaseDate = new string[mVersionCount];
            mReleaseNotes = new string[mVersionCount];
            for (int i = 0; i < mVersionCount; i++)
            {
                string[] fields = lines[i].Split(new char[] { '\t' }, 3);
                mVersionId[i] = fields[0];
                mReleaseDate[i] = fields[1];
                mReleaseNotes[i] = fields[2];
            }
        }
    }
}
