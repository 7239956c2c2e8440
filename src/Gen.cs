using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace ncSystem
{
    /// <summary>
    /// General helpers shared by the forms: strings, the program's folder, encryption of
    /// access.dat and of the values sent to the cloud, and the FTP photo download.
    /// </summary>
    public static class Gen
    {
        // Key for EncryptString and DecryptString: 24 bytes, so it serves TripleDES as it is, or
        // through MD5 when hashing is asked for.
        const string cryptkey = "ncSys-AccessPRO-cloud-24";

        public static string Right(string s, int n)
        {
            return s.Length <= n ? s : s.Substring(s.Length - n);
        }

        /// <summary>
        /// The folder the program runs from, ending in its separator.
        /// </summary>
        public static string GetCurrDir()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            if (Right(dir, 1) != Path.DirectorySeparatorChar.ToString())
                dir += Path.DirectorySeparatorChar;
            return dir;
        }

        static TripleDESCryptoServiceProvider crypter(bool useHashing)
        {
            byte[] key = Encoding.UTF8.GetBytes(cryptkey);
            if (useHashing)
                using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
                    key = md5.ComputeHash(key);
            return new TripleDESCryptoServiceProvider { Key = key, Mode = CipherMode.ECB, Padding = PaddingMode.PKCS7 };
        }

        public static string EncryptString(string text, bool useHashing)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            using (TripleDESCryptoServiceProvider tdes = crypter(useHashing))
                return Convert.ToBase64String(tdes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
        }

        public static string DecryptString(string text, bool useHashing)
        {
            byte[] data = Convert.FromBase64String(text);
            using (TripleDESCryptoServiceProvider tdes = crypter(useHashing))
                return Encoding.UTF8.GetString(tdes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
        }

        /// <summary>
        /// Rotates each printable character by half the printable range, so a second pass gives
        /// the text back.
        /// </summary>
        public static string Text2Encrypt(string text)
        {
            return new string(text.Select(c => c >= '!' && c <= '~' ? (char)('!' + (c - '!' + 47) % 94) : c).ToArray());
        }

        public static bool DownloadFTPFileFromWEB(string file, string remoteFolder, string localFolder, string user, string password)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Credentials = new NetworkCredential(user, password);
                    wc.DownloadFile(remoteFolder + file, localFolder + file);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Shows the picture from a copy in memory, so the file is not kept locked.
        /// </summary>
        public static void loadpictureFile(string path, PictureBox pic)
        {
            pic.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(path)));
        }
    }
}
