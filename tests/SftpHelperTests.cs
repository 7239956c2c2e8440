using ncSystem;
using System.IO;
using System.Linq;
using Xunit;

namespace AccessPROcloud.Tests
{
    /// <summary>
    /// Runs against the SFTP server that stubs/servers.sh starts.
    /// </summary>
    public class SftpHelperTests
    {
        const string host = "127.0.0.1", user = "sftpuser", password = "sftppass1", work = "/home/sftpuser/work";
        const int port = 2222;

        static string localFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Writes text to a new local file, asserts that the upload to the work folder succeeds,
        /// and returns the local path.
        /// </summary>
        static string uploaded(string name, string text)
        {
            string file = Path.Combine(localFolder(), name);
            File.WriteAllText(file, text);
            Assert.True(SftpHelper.uploadSFTPFile(host, user, password, file, work, port));
            return file;
        }

        static string[] listed(string folder)
        {
            // Flattens the listing into name:size strings so results compare as plain arrays. For
            // example, "uploaded" is listed with size 8.
            return SftpHelper.getFileList(host, port, user, password, folder).Select(f => f.filename + ":" + f.filesize).ToArray();
        }

        [Fact]
        public void ListsAFolder()
        {
            // Sorted here so the assertion does not rest on the order in which the server lists
            // files.
            Assert.Equal(new[] { "a.txt:4", "b.txt:8" }, listed("/home/sftpuser/list").OrderBy(n => n));
        }

        [Fact]
        public void UploadedFileIsListed()
        {
            uploaded("up.txt", "uploaded");
            Assert.Contains("up.txt:8", listed(work));
        }

        [Fact]
        public void DownloadReplacesALongerLocalFile()
        {
            uploaded("down.txt", "short");
            // The helper joins folder and name with a backslash, as on Windows.
            string folder = localFolder() + @"\";
            // The old local text is longer than the new one, so a download that did not truncate
            // the file would leave its tail after "short".
            File.WriteAllText(folder + "down.txt", "a much longer old text");
            Assert.True(SftpHelper.downloadSFTPFile(host, user, password, work, "down.txt", folder, port));
            Assert.Equal("short", File.ReadAllText(folder + "down.txt"));
        }

        [Fact]
        public void DeletedFileIsGone()
        {
            uploaded("gone.txt", "x");
            Assert.True(SftpHelper.deleteSFTPFile(host, user, password, work, "gone.txt", port));
            Assert.DoesNotContain("gone.txt:1", listed(work));
        }

        [Fact]
        public void WrongPasswordFailsWithAMessageForEachCall()
        {
            string file = Path.Combine(localFolder(), "a.txt");
            File.WriteAllText(file, "a");
            // Captions must come in the order of the four calls. getFileList reports failure with
            // null, the other three with false.
            Assert.Equal(new[] { "File Download Error", "Error uploading file", "Download error", "Delete error" }, Dialogs.Answering(() =>
            {
                Assert.Null(SftpHelper.getFileList(host, port, user, "wrong", work));
                Assert.False(SftpHelper.uploadSFTPFile(host, user, "wrong", file, work, port));
                Assert.False(SftpHelper.downloadSFTPFile(host, user, "wrong", work, "a.txt", localFolder(), port));
                Assert.False(SftpHelper.deleteSFTPFile(host, user, "wrong", work, "a.txt", port));
            }));
        }

        [Fact]
        public void ServerShowingAnotherKeyThanTheKeptOneIsRefused()
        {
            string known = Gen.GetCurrDir() + "known_hosts";
            // Writes a known_hosts entry for this host and port with a key other than the
            // server's. Deleting it afterwards lets the same call succeed, which shows that the
            // refusal came from the kept key alone.
            File.WriteAllText(known, host + ":" + port + " AAAA\n");
            try
            {
                Assert.Equal(new[] { "File Download Error" }, Dialogs.Answering(() => Assert.Null(SftpHelper.getFileList(host, port, user, password, work))));
            }
            finally
            {
                File.Delete(known);
            }
            Assert.NotNull(SftpHelper.getFileList(host, port, user, password, work));
        }

        [Fact]
        public void BuiltProgramVersionIsGreaterThanAMissingFile()
        {
            // getversion gives "0" for a file that does not exist, which must rank below the real
            // built version.
            string built = SftpHelper.getversion(typeof(Form1).Assembly.Location);
            string missing = SftpHelper.getversion("no such file.exe");
            Assert.Equal("0", missing);
            Assert.True(SftpHelper.isversiongreater(built, missing));
            Assert.False(SftpHelper.isversiongreater(missing, built));
        }

        [Fact]
        public void VersionPartsThatAreMissingOrNullCountAsZero()
        {
            Assert.True(SftpHelper.isversiongreater("1.2", "1.1.9.9"));
            Assert.False(SftpHelper.isversiongreater("1.2", "1.2.0.0"));
            Assert.False(SftpHelper.isversiongreater(null, "0.0.0.1"));
            Assert.True(SftpHelper.isversiongreater("0.0.0.1", null));
        }
    }
}
