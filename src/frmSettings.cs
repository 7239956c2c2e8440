/*
 * Lets the user edit the three startup options held in a shared startup object. The constructor
 * copies the object's values into the controls; Save copies them back, serializes the object to
 * JSON, encrypts it and overwrites access.dat before closing.
 */
using ncSystem;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Windows.Forms;

namespace AccessPROcloud
{
    /// <summary>
    /// Startup options dialog. Save writes them, encrypted, to access.dat in the program's folder,
    /// where Form1.loadDAT reads them.
    /// </summary>
    public partial class frmSettings : System.Windows.Forms.Form
    {
        startup jstartup;

        public frmSettings(startup lstartup)
        {
            InitializeComponent();
            jstartup = lstartup;
            chkLoadPhotos.Checked = jstartup.loadphotos;
            chkAddTemp.Checked = jstartup.addtemp;
            txtRlocation.Text = jstartup.rlocation;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            jstartup.loadphotos = chkLoadPhotos.Checked;
            jstartup.addtemp = chkAddTemp.Checked;
            jstartup.rlocation = txtRlocation.Text;
            // The key is used unhashed (false), so whatever reads access.dat must decrypt with
            // useHashing false as well.
            string fcloud = Gen.EncryptString(JsonConvert.SerializeObject(jstartup), false);
            File.WriteAllText(Gen.GetCurrDir() + "access.dat", fcloud);
            Close();
        }
    }
}
