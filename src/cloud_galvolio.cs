/*
 * Looks up a card number against a web endpoint and shows the returned student record and photo.
 * The constructor first loads access.dat (decrypted into startup) and then galvolio.dat (plain
 * JSON into settings). A button click passes the card text to checkCloud, which builds an
 * accesslogin.php query from encrypted settings values and splits the comma-separated reply into
 * the shared s-fields and picexists. When the reply marks a photo as present, loadPic downloads
 * that student's jpg by FTP into c:\temp and shows it in the picture box.
 */
using ncSystem;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace AccessPROcloud
{
    public class startup
    {
        public bool addtemp { get; set; }
        public bool loadphotos { get; set; }
        public string rlocation { get; set; }
        public bool autologin { get; set; }
        public bool soundon { get; set; }
        public string college { get; set; }
        public bool showdue { get; set; }
        public int lastbbf { get; set; }

        public startup()
        {
        }
    }

    /// <summary>
    /// Connection and account settings read from galvolio.dat. The JsonProperty names map the short
    /// keys in that file onto the longer property names here.
    /// </summary>
    public class settings
    {
        public string url { get; set; }
        [JsonProperty("dbun")]
        public string DbUserName { get; set; }
        [JsonProperty("dbpw")]
        public string DbPassword { get; set; }
        public string macadr { get; set; }
        [JsonProperty("db")]
        public string DbName { get; set; }
        public string smskey { get; set; }
        [JsonProperty("smspwd")]
        public string SmsPassword { get; set; }
        public string smstoken { get; set; }
        public DateTime smstokenvalid { get; set; }
        public string ftpfolder { get; set; }
        public string ftpun { get; set; }
        [JsonProperty("ftppwd")]
        public string FtpPassword { get; set; }

        public string crights { get; set; }
        [JsonProperty("cref")]
        public string CardReference { get; set; }

        public string username { get; set; }
        public string uname { get; set; }
        public string urights { get; set; }
        public string adminpwd { get; set; }
        public string campuses { get; set; }
        public bool lecturer { get; set; }

        public settings()
        {
        }
    }

    /// <summary>
    /// The JsonProperty attributes map the short keys init, idno and acc onto the longer property
    /// names.
    /// </summary>
    public class students
    {
        public string surname { get; set; }
        [JsonProperty("init")]
        public string Initials { get; set; }
        [JsonProperty("idno")]
        public string IdNumber { get; set; }
        [JsonProperty("acc")]
        public string AccountNumber { get; set; }

        public students()
        {
        }
    }

    public partial class Form1 : System.Windows.Forms.Form
    {


        public Form1()
        {
            InitializeComponent();



            // access.dat must exist before anything else runs. On first start, the settings dialog
            // is shown so it can be created, and then the application is asked to exit instead of
            // loading galvolio.dat. Exit has no effect before the message loop starts, so the
            // form also closes itself as soon as it loads.
            if (loadDAT())
                loadSettings();
            else
            {
                System.Windows.Forms.Application.Exit();
                Load += delegate { Close(); };
            }
           
        }

        /// <summary>
        /// These fields are filled by checkCloud and then read by btnCheck_Click and loadPic, so
        /// they hold the result of the most recent successful lookup; picexists and the picture
        /// are cleared at each check.
        /// </summary>
        string sSurname, sInit, sIDNo, sSID;
        /// <summary>
        /// Holds the text of access.dat, first as read from disk and then after decryption.
        /// </summary>
        string fcloud = "";
        /// <summary>
        /// Starts as an empty instance and is replaced by loadSettings; checkCloud and loadPic read
        /// their credentials and paths from it.
        /// </summary>
        settings jsettings = new settings();
        startup jstartup = new startup();
        bool picexists = false;



        /// <summary>
        /// Returns false on first run, after the settings dialog closes, so the constructor skips
        /// galvolio.dat; returns true once access.dat has been decrypted and parsed.
        /// </summary>
        private bool loadDAT()
        {
            string fileapath = Gen.GetCurrDir() + "access.dat";
            if (!File.Exists(fileapath))
            {
                startup jstart = new startup();
                jstart.loadphotos = false;
                jstart.addtemp = false;
                jstart.rlocation = "";
                frmSettings fset = new frmSettings(jstart);
                fset.ShowDialog();
                return false;
            }
            else
            {
                fcloud = File.ReadAllText(fileapath);
                // access.dat is stored encrypted and must be decrypted before parsing.
                // galvolio.dat, read in loadSettings, is parsed as plain JSON.
                fcloud = Gen.DecryptString(fcloud, false);
                jstartup = JsonConvert.DeserializeObject<startup>(fcloud);
                // Shows the folder that both data files are read from.
                lblSource.Text = Gen.GetCurrDir();
                return true;
            }
        }

        /// <summary>
        /// galvolio.dat is parsed twice: once into the typed settings used for lookups, and once as
        /// a JObject only for display.
        /// </summary>
        private void loadSettings()
        {
            string fileapath;
            fileapath = Gen.GetCurrDir() + "galvolio.dat";
            string jsonapi = File.ReadAllText(fileapath);
            jsettings = JsonConvert.DeserializeObject<settings>(jsonapi);
            // The settings are shown without their passwords.
            JObject shown = JObject.Parse(jsonapi);
            // These are the keys as written in the file, not the property names, so a new secret
            // field needs its file key added here.
            foreach (string secret in new[] { "dbpw", "smspwd", "ftppwd", "adminpwd" })
                shown.Remove(secret);
            label1.Text = shown.ToString();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            // Both resets must come before the lookup, because checkCloud returns false without
            // touching picexists when the reply is short or the request fails; without them a
            // previous student's photo would be shown again.
            picexists = false;
            picStudent.Image = null;
            if (checkCloud(txtCard.Text))
            {
                lblResult.Text = sSID+" = Student: " + sSurname + " " + sInit + " (" + sIDNo + ")";
                if (picexists)
                    lblResult.Text = lblResult.Text + Environment.NewLine + "Photo pic exists";
                else
                    lblResult.Text = lblResult.Text + Environment.NewLine + "Photo pic do not exist";
            }
            else
            {
                lblResult.Text = "No data from cloud";

            }
            // The photo is fetched only after the text result is set, so the text appears even
            // when the download fails.
            if (picexists)
            {
                loadPic();
            }
        }

        /// <summary>
        /// Database name, user, password and card number each go through Gen.EncryptString before
        /// becoming query parameters a to d. For example, the reply "123,Smith,J,800101,yes" sets
        /// sSID to 123, sSurname to Smith, sInit to J and sIDNo to 800101, sets picexists to true
        /// and returns true.
        /// </summary>
        private bool checkCloud(string lcardno)
        {
            var URL = "";
            string result;
            string db = Gen.EncryptString(jsettings.DbName, true);
            string unme = Gen.EncryptString(jsettings.DbUserName, true);
            string pwrd = Gen.EncryptString(jsettings.DbPassword, true);
            string cno = Gen.EncryptString(lcardno, true);

            string[] addresu;
            try
            {
                using (WebClient wc = new System.Net.WebClient())
                {
                    URL = jsettings.url + "accesslogin.php?a=" + unme + "&b=" + pwrd + "&c=" + db +"&d=" +cno;
                    result = wc.DownloadString(URL);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ERROR");
                return false;
            }
            addresu = result.Split(',');
            // With fewer than five fields, false is returned and the previous lookup's fields are
            // left as they were; fields after the fifth are ignored.
            if (addresu.Length < 5)
                return false;
            sSID = addresu[0];
            sSurname = addresu[1];
            sInit = addresu[2];
            sIDNo = addresu[3];
            // Only the exact, case-sensitive text "yes" counts; any other value, such as "Yes",
            // means there is no photo.
            if(addresu[4] == "yes")
                picexists = true;
            else
                picexists = false;

            return true;
        }

        void loadPic()
        {
            string picname = sSID +".jpg";
            // The SID becomes both the remote file name and part of the local path, so it must be
            // non-empty and form a bare file name with no folder parts.
            if (string.IsNullOrEmpty(sSID) || picname.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || Path.GetFileName(picname) != picname)
            {
                MessageBox.Show("Cannot download file: " + picname, "ERROR");
                return;
            }
            // The FTP credentials go through Gen.Text2Encrypt, not the EncryptString call used for
            // the web query.
            string un = Gen.Text2Encrypt(jsettings.ftpun);
            string pw = Gen.Text2Encrypt(jsettings.FtpPassword);
            if (Gen.DownloadFTPFileFromWEB(picname, jsettings.ftpfolder+"photos/", "c:\\temp\\", un, pw)==false)
            {
                MessageBox.Show("Cannot download file: " + picname, "ERROR");
            }
            else
            {
                // This rebuilds the local path from the same folder the download targeted, and the
                // picture is loaded only if the file is there.
                picname = "c:\\temp\\"+ picname;
                if (File.Exists(picname))
                {
                    Gen.loadpictureFile(picname, picStudent);
                }

            }
        }
    }

}
