/*
 * Tests the main window and the version dialog by showing each form and checking what it displays,
 * and drive the version parser directly through reflection. The assembly attribute above makes the
 * tests run one at a time. LoadVersion builds a parser and feeds it in-memory text, and Property
 * reads the results back by name.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JalbeTix.DotNet.Tests
{
    public class VersionTests
    {
        const string VersionResource = "JalbeTix.DotNet.version.dalbevel.txt";

        /// <summary>
        /// Reads a non-public instance field by name, so a renamed field fails the test with an
        /// exception rather than an assertion.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void MainWindowOpensWithItsResources()
        {
            using (FormSolomnController form = new FormSolomnController())
            {
                form.Show();
                // Processes pending window messages so the shown form has finished loading before
                // its properties are checked.
                Application.DoEvents();
                Assert.True(form.Visible);
                Assert.NotNull(form.Icon);
                form.Close();
            }
        }

        [Fact]
        public void VersionDialogShowsTheEmbeddedFile()
        {
            string[] lines;
            using (Stream stream = typeof(FormVersion).Assembly.GetManifestResourceStream(VersionResource))
            {
                // The test reads the same embedded file as the dialog, splits it only on '\n', and
                // treats the first line as the dialog title.
                lines = new StreamReader(stream).ReadToEnd().Split('\n');
            }
            // The second line is the newest version, with its id and release date as the first two
            // tab-separated fields.
            string[] newest = lines[1].Split('\t');
            using (FormVersion dialog = new FormVersion(VersionResource))
            {
                dialog.Show();
                Application.DoEvents();
                Assert.Equal(lines[0], dialog.Text);
                Assert.Equal("Version " + newest[0], Field<Label>(dialog, "mLabelVersion").Text);
                Assert.Equal("Release Date " + newest[1], Field<Label>(dialog, "mLabelReleaseDate").Text);
                dialog.Close();
            }
        }

        [Fact]
        public void UnknownVersionResourceGivesTheDialogsMessage()
        {
            // Assert.Throws passes only when the exception's type is exactly Exception, not a
            // subclass.
            Exception e = Assert.Throws<Exception>(() => new FormVersion("JalbeTix.DotNet.version.missing.txt"));
            Assert.Equal("Software version information is not available.", e.Message);
        }

        static object LoadVersion(string text)
        {
            Type type = typeof(FormVersion).Assembly.GetType("JalbeTix.DotNet.SoftwareVersion");
            // The constructor gets the real resource name, but Load is then called on the test's
            // own text.
            object version = Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.Instance, null, new object[] { VersionResource }, null);
            type.GetMethod("Load", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(version, new object[] { new MemoryStream(Encoding.UTF8.GetBytes(text)) });
            return version;
        }

        static object Property(object owner, string name)
        {
            return owner.GetType().GetProperty(name).GetValue(owner);
        }

        [Fact]
        public void LoadKeepsEveryVersionNewestFirst()
        {
            // The blank line between the entries is skipped, and everything after the date stays
            // as one notes string, tabs included.
            object version = LoadVersion("Title\n2.0\t2026-02-01\tsecond\tnotes\n\n1.0\t2026-01-01\tfirst\n");
            Assert.Equal(new[] { "2.0", "1.0" }, (string[])Property(version, "VersionIds"));
            Assert.Equal("2026-02-01", Property(version, "ReleaseDate"));
            Assert.Equal("second\tnotes", Property(version, "ReleaseNotes"));
            Assert.Equal("Title2.0", version.ToString());
        }

        [Fact]
        public void LoadWithoutVersionsCountsNone()
        {
            object version = LoadVersion("Title only\n");
            Assert.Equal("Title only", Property(version, "Title"));
            // With no version lines, ToString returns the type's full name instead of title plus
            // newest id.
            Assert.Equal("JalbeTix.DotNet.SoftwareVersion", version.ToString());
        }
    }
}
