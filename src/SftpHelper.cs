/*
 * Wraps the SSH.NET SftpClient for one-shot SFTP jobs: listing a remote folder, uploading,
 * downloading and deleting a file. Each job opens its own connection from host, port, user and
 * password, and disposes it when done. Every client registers checkHostKey before connecting, so
 * all jobs share the known_hosts file and its first-key rule. Errors raised while connected are
 * shown in a message box and returned as null or false, not thrown. getversion and
 * isversiongreater read a local file's version and compare dotted versions, apart from the SFTP
 * code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Renci.SshNet;
using Renci.SshNet.Common;
using ncSystem;


namespace AccessPROcloud
{
    public class SftpHelper
    {

        /// <summary>
        /// One entry of a remote listing as filled by getFileList: the entry name, its size from
        /// the SFTP attributes and its last write time.
        /// </summary>
        public class cfile
        {
            public string filename { get; set; }
            public long filesize { get; set; }
            public DateTime filedate { get; set; }
        }

        // The first key a server shows is kept in known_hosts beside the program; a later
        // connection to the same host and port is refused when the server shows another key.
        static void checkHostKey(object sender, HostKeyEventArgs e)
        {
            ConnectionInfo server = ((BaseClient)sender).ConnectionInfo;
            string hostport = server.Host + ":" + server.Port + " ";
            string entry = hostport + Convert.ToBase64String(e.HostKey);
            string knownfile = Gen.GetCurrDir() + "known_hosts";
            // Only the first line starting with "host:port " counts; the trailing space keeps
            // "example:22 " from matching a line for "example:2222 ".
            string kept = File.Exists(knownfile) ? Array.Find(File.ReadAllLines(knownfile), l => l.StartsWith(hostport)) : null;
            if (kept == null)
                File.AppendAllText(knownfile, entry + Environment.NewLine);
            // With no stored line, the key just appended is trusted. Otherwise the base64 key text
            // must match the stored line exactly.
            e.CanTrust = kept == null || kept == entry;
        }

        /// <summary>
        /// Returns the entries of cloudfolder without "." and "..", so an empty folder gives an
        /// empty list. Any error gives null after a message box, so callers must test for null as
        /// well as for an empty list.
        /// </summary>
        public static List<cfile> getFileList(string host, int iPort, string un, string pw, string cloudfolder)
        {
            using (SftpClient sftp = new SftpClient(host, iPort, un, pw))
            {
                sftp.HostKeyReceived += checkHostKey;
                try
                {
                    sftp.Connect();
                    var files = sftp.ListDirectory(cloudfolder);

                    List<cfile> filelist = new List<cfile>();
                    cfile filedetail;
                    foreach (var file in files)
                    {
                        if ((file.Name != ".") && (file.Name != "..")) {
                            filedetail = new cfile();
                            filedetail.filename = file.Name;
                            filedetail.filesize = file.Attributes.Size;
                            filedetail.filedate = file.Attributes.LastWriteTime;
                            filelist.Add(filedetail);
                        }
                    }
                    // The using block disposes the client on both the success and the error path.
                    sftp.Disconnect();

                    return filelist;
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "File Download Error");
                    return null;
                }
            }

        }

        /// <summary>
        /// The remote file takes the local file's bare name and is written into destinationpath
        /// after ChangeDirectory. Note that port comes last here, unlike in getFileList. Failure to
        /// connect, change directory, open or send returns false.
        /// </summary>
        public static bool uploadSFTPFile(string host, string username, string password, string lsourcefile, string destinationpath, int port)
        {
            bool bRetval = true;

            string filename = Path.GetFileName(lsourcefile);

            using (SftpClient sftp = new SftpClient(host, port, username, password))
            {
                sftp.HostKeyReceived += checkHostKey;
                try
                {
                    sftp.Connect();
                    sftp.ChangeDirectory(destinationpath);
                    // Set after connecting and before the transfer, so it applies to the upload.
                    sftp.BufferSize = 4 * 1024; // bypass Payload error large files

                    // FileMode.Open requires the local file to exist; if it does not, the
                    // exception is caught and false is returned.
                    using (var fileStream = new FileStream(lsourcefile, FileMode.Open))
                    {
                        sftp.UploadFile(fileStream, filename);
                    }


                    sftp.Disconnect();

                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Error uploading file");
                    bRetval = false;
                }

            }
            return bRetval;

        }

        /// <summary>
        /// Unless Gen.Right already yields the separator, "/" is added to the remote folder and a
        /// backslash to the local one, so each joins its file name as folder/name or folder\name.
        /// </summary>
        public static bool downloadSFTPFile(string host, string lun, string lpw, string cloudfolder, string cloudfilename, string localfolder,int iport)
        {
            if (Gen.Right(cloudfolder,1) !="/")
                cloudfolder += "/";

            if (Gen.Right(localfolder, 1) != @"\")
                localfolder += @"\";


            string localfilename = localfolder + cloudfilename;
            string cloudImagePath = cloudfolder + cloudfilename;

            using (SftpClient sftp = new SftpClient(host, iport, lun, lpw))
            {
                sftp.HostKeyReceived += checkHostKey;
                try
                {
                    sftp.Connect();
                    // File.Create truncates any local file of the same name before the transfer
                    // starts.
                    using (Stream fileStream = File.Create(localfilename))
                    {
                        sftp.DownloadFile(cloudImagePath, fileStream);
                    }
                    sftp.Disconnect();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Download error");
                    return false;
                }
            }

            // check if file exists on local drive
            if (File.Exists(localfilename))
                return true;
            else
                return false;

        }

        /// <summary>
        /// Joins the remote path as downloadSFTPFile does. Any error while connecting or deleting
        /// returns false after a message box.
        /// </summary>
        public static bool deleteSFTPFile(string host, string lun, string lpw, string cloudfolder, string cloudfilename,int iport)
        {
            if (Gen.Right(cloudfolder, 1) != "/")
                cloudfolder += "/";


            string cloudImagePath = cloudfolder + cloudfilename;

            using (SftpClient sftp = new SftpClient(host, iport, lun, lpw))
            {
                sftp.HostKeyReceived += checkHostKey;
                try
                {
                    sftp.Connect();
                    sftp.DeleteFile(cloudImagePath);
                    sftp.Disconnect();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Delete error");
                    return false;
                }
            }

            return true;

        }


        public static string getversion(string lfilename)
        {
            // "0" is returned when the file is absent. FileVersion can also be null for a file
            // with no version resource; isversiongreater takes both.
            string retval = "0";
            if (File.Exists(lfilename))
            {
                FileVersionInfo lfile = FileVersionInfo.GetVersionInfo(lfilename);
                retval = lfile.FileVersion;
            }
            return retval;
        }




        /// <summary>
        /// True only when v1 is strictly greater than v2, so equal versions give false. The four
        /// parts are compared left to right, and the first that differs decides.
        /// </summary>
        public static bool isversiongreater(string v1, string v2)
        {
            bool bRetval = false;
            int iA, iB, iC, iD, iE, iF, iG, iH;
            // A missing or non-numeric part counts as 0, and a null version as all 0.
            string[] vers = (v1 ?? "").Split('.');
            Array.Resize(ref vers, 4);
            if (! int.TryParse(vers[0],out iA))
                iA = 0;
            if (!int.TryParse(vers[1], out iB))
                iB = 0;
            if (!int.TryParse(vers[2], out iC))
                iC = 0;
            if (!int.TryParse(vers[3], out iD))
                iD = 0;

            vers = (v2 ?? "").Split('.');
            Array.Resize(ref vers, 4);
            if (!int.TryParse(vers[0], out iE))
                iE = 0;
            if (!int.TryParse(vers[1], out iF))
                iF = 0;
            if (!int.TryParse(vers[2], out iG))
                iG = 0;
            if (!int.TryParse(vers[3], out iH))
                iH = 0;

            if (iA != iE)
                bRetval = iA > iE;
            else if (iB != iF)
                bRetval = iB > iF;
            else if (iC != iG)
                bRetval = iC > iG;
            else
                bRetval = iD > iH;



            return bRetval;

        }

    }
}
