/*
 * Opens software version information embedded as a manifest resource in the executing assembly and
 * hands the stream to Load. The parameterless constructor tries two fixed resource names in turn
 * and throws if neither exists. The other constructor throws if its given name is missing. The
 * single-value properties return element 0 of their arrays, while VersionIds returns the whole
 * array.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace JalbeTix.DotNet
{
    internal partial class SoftwareVersion
    {
        private string mTitle;
        private string[] mVersionId;
        private string[] mReleaseDate;
        private string[] mReleaseNotes;
        private int mVersionCount;

        public SoftwareVersion()
        {
            Assembly thisInstance = Assembly.GetExecutingAssembly();
            Stream stream = thisInstance.GetManifestResourceStream("JalbeTix.DotNet.version.fft_decoder.txt");
            if (null == stream)
            {
                // Tried only when the first name is not found; GetManifestResourceStream returns
                // null rather than throwing for an unknown name, which the null checks rely on.
                stream = thisInstance.GetManifestResourceStream("JalbeTix.DotNet.BarcodeSimulator.version.fft_decoder.txt");
            }
            if (null == stream)
            {
                throw new Exception("Can't open the version file of FFT Decoder.");
            }
            Load(stream);
        }
        /// <summary>
        /// fileNameVersion must be a full manifest resource name such as
        /// "JalbeTix.DotNet.version.fft_decoder.txt", not a file path.
        /// </summary>
        public SoftwareVersion(string fileNameVersion)
        {
            Assembly thisInstance = Assembly.GetExecutingAssembly();
            Stream stream = thisInstance.GetManifestResourceStream(fileNameVersion);
            if (null == stream)
            {
                throw new Exception("Can't open the version file of FFT Decoder.");
            }            
            Load(stream);
        }
        public string[] VersionIds
        {
            get
            {
                return mVersionId;
            }
        }
        public string VersionId
        {
            get
            {
                return mVersionId[0];
            }
        }
        public string Title
        {
            get
            {
                return mTitle;
            }
        }
        public string ReleaseDate
        {
            get
            {
                return mReleaseDate[0];
            }
        }
        public string ReleaseNotes
        {
            get
            {
                return mReleaseNotes[0];
            }
        }
        public override string ToString()
        {
            // With no versions counted, it falls back to the type name from object.ToString;
            // otherwise title and first version are joined with no separator, so Decoder and 1.2
            // give Decoder1.2.
            if (0 >= mVersionCount)
            {
                return base.ToString();
            }
            return mTitle + mVersionId[0];
        }
    }    
}
