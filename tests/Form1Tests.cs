/*
 * Drives Form1 through its private controls, found by reflection: it types a card, clicks Check,
 * and reads the result label and picture box. Dialogs.Answering closes or answers every modal
 * window and records its caption. Each test needs an access.dat in the program folder. started()
 * writes an empty encrypted one when none exists, so the form opens without the Settings dialog.
 * The expected texts depend on the students file, photo folder and logins that the servers were
 * started with.
 */
using ncSystem;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static AccessPROcloud.Tests.Dialogs;

namespace AccessPROcloud.Tests
{
    /// <summary>
    /// Runs Form1 as the program does, against the cloud and FTP servers that stubs/servers.sh starts.
    /// </summary>
    public class Form1Tests
    {
        static readonly string accessDat = Gen.GetCurrDir() + "access.dat";

        static Form1 started()
        {
            // An encrypted "{}" gives a startup object holding default values. As the second half
            // of the first test shows, a present file means no dialog opens.
            if (!File.Exists(accessDat))
                File.WriteAllText(accessDat, Gen.EncryptString("{}", false));
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        /// <summary>
        /// Asserts the exact captions of the modal windows that the click opened, in order. An
        /// empty captions list means none may open.
        /// </summary>
        static string check(Form1 form, string card, params string[] captions)
        {
            Field<TextBox>(form, "txtCard").Text = card;
            Assert.Equal(captions, Answering(() => Field<Button>(form, "btnCheck").PerformClick()));
            return Field<Label>(form, "lblResult").Text;
        }

        static PictureBox photo(Form1 form)
        {
            return Field<PictureBox>(form, "picStudent");
        }

        [Fact]
        public void FirstStartSavesSettingsThatTheNextStartLoads()
        {
            // With no access.dat, the constructor itself opens Settings. The answer ticks load
            // photos, sets the location and saves, leaving add temp unticked, and the form is
            // disposed at once.
            File.Delete(accessDat);
            Assert.Equal(new[] { "Settings" }, Answering(() => new Form1().Dispose(), dialog =>
            {
                Field<CheckBox>(dialog, "chkLoadPhotos").Checked = true;
                Field<TextBox>(dialog, "txtRlocation").Text = "north gate";
                Field<Button>(dialog, "btnSave").PerformClick();
            }));
            // Runs the window messages still queued from the closed dialog before the second form
            // is built.
            Application.DoEvents();

            Form1 form = null;
            Assert.Empty(Answering(() => form = new Form1()));
            using (form)
            {
                startup saved = Field<startup>(form, "jstartup");
                Assert.True(saved.loadphotos);
                Assert.False(saved.addtemp);
                Assert.Equal("north gate", saved.rlocation);
                Assert.Equal(Gen.GetCurrDir(), Field<Label>(form, "lblSource").Text);
                // label1 holds the loaded settings as JSON. The checks prove the url appears in it
                // while neither password does.
                JObject shown = JObject.Parse(Field<Label>(form, "label1").Text);
                Assert.Equal("http://127.0.0.1:8086/", (string)shown["url"]);
                Assert.Null(shown["dbpw"]);
                Assert.Null(shown["ftppwd"]);
            }
        }

        [Fact]
        public void KnownCardShowsTheStudentAndPhoto()
        {
            using (Form1 form = started())
            {
                Assert.Equal("1001 = Student: Mokoena TJ (9805125123081)" + Environment.NewLine + "Photo pic exists", check(form, "0001494527"));
                Assert.Equal(new System.Drawing.Size(120, 150), photo(form).Image.Size);
            }
        }

        [Fact]
        public void UnknownCardWrongLoginOrNoServerShowNoData()
        {
            using (Form1 form = started())
            {
                // The cases go from unknown card to empty card to wrong database password, and
                // then to a port with no server. Only that last case raises an ERROR box.
                Assert.Equal("No data from cloud", check(form, "9999999999"));
                Assert.Equal("No data from cloud", check(form, ""));
                settings jsettings = Field<settings>(form, "jsettings");
                jsettings.DbPassword = "wrong";
                Assert.Equal("No data from cloud", check(form, "0001494527"));
                jsettings.url = "http://127.0.0.1:1/";
                Assert.Equal("No data from cloud", check(form, "0001494527", "ERROR"));
            }
        }

        [Fact]
        public void NoEarlierPhotoStaysAfterACheck()
        {
            using (Form1 form = started())
            {
                // 0001494528 has a photo and 0001494529 has none. Both sequences check that the
                // picture box is emptied rather than left showing the previous student's image.
                check(form, "0001494528");
                Assert.NotNull(photo(form).Image);
                Assert.Equal("No data from cloud", check(form, "9999999999"));
                Assert.Null(photo(form).Image);

                check(form, "0001494528");
                Assert.EndsWith("Photo pic do not exist", check(form, "0001494529"));
                Assert.Null(photo(form).Image);
            }
        }

        [Fact]
        public void FailedPhotoDownloadSaysSoAndShowsNone()
        {
            using (Form1 form = started())
            {
                // With a wrong FTP password the cloud still returns the student line, but the
                // photo download fails with an ERROR box and no image is shown.
                Field<settings>(form, "jsettings").FtpPassword = "wrong";
                Assert.StartsWith("1001 = Student", check(form, "0001494527", "ERROR"));
                Assert.Null(photo(form).Image);
            }
        }
    }
}
