/*
 * Run sets the font and localized texts, then blocks in ShowDialog. Accept (or Enter) gives OK,
 * and Decline (or Escape) gives Cancel.
 */
using System.Windows.Forms;

namespace TALLEVIO
{
    public partial class FormLicenseAgreement : Form
    {
        public FormLicenseAgreement()
        {
            InitializeComponent();
        }

        /// <summary>Shows the licence agreement modally; DialogResult is OK when it was accepted.</summary>
        public void Run()
        {
            Function.SetDefaultFont(this);

            lblQuestion.Text = Settings.Msg.doYouWantToDownloadDC;
            txtLicenseAgreement.Text = Settings.Msg.licenseAgreement;
            btnAccept.Text = Settings.Msg.accept;
            btnDecline.Text = Settings.Msg.decline;

            ShowDialog();
        }
    }
}
