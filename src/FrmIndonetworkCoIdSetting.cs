/*
 * A settings dialog that copies the session's configuration into its controls, lets the user edit
 * it, and writes the values back into Session.Cfg. On load, SetCfg fills the controls. Only after
 * that does SdhInit become true, so the phone-initial handlers stay quiet during the initial fill.
 * Phone format, save-only-with-phone and phone initials are written to Session.Cfg as soon as they
 * change. The remaining fields reach Session.Cfg only when OK is clicked, where the interval boxes
 * are parsed as integers and LastUpdate is stamped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    public partial class FrmIndonetworkCoIdSetting : UIEditForm
    {
        /// <summary>
        /// Shared session whose Cfg object is changed in place by the handlers and by OK; nothing
        /// here copies it first.
        /// </summary>
        AppSession Session;
        /// <summary>
        /// Stays false until Load has filled the controls, so TextChanged and SelectedIndexChanged
        /// events raised by SetCfg do not rebuild the phone info early; after that, BtnReset's
        /// SetCfg does trigger them.
        /// </summary>
        bool SdhInit = false;

        private IContainer components = null;
        private UITabControl Tab1;
        private System.Windows.Forms.TabPage TabOptions;
        private System.Windows.Forms.TabPage TabFilters;
        private UITextBox FilterUrls;
        private UILabel LblFilterUrls;
        private UILabel LblSecond1;
        private UITextBox IntervalListMin;
        private UILabel LblIntervalList;
        private UILabel uiLabel11;
        private UITextBox IntervalListMax;
        private UILabel uiLabel7;
        private UITextBox IntervalNextPageMax;
        private UILabel LblSecond2;
        private UITextBox IntervalNextPageMin;
        private UILabel LblIntervalNextPage;
        private UILabel uiLabel1;
        private UITextBox IntervalDetailMax;
        private UILabel LblSecond3;
        private UITextBox IntervalDetailMin;
        private UILabel LblIntervalDetail;
        private UISymbolButton BtnReset;
        private UITextBox Password;
        private UILabel LblPassword;
        private UITextBox Username;
        private UILabel LblUsername;
        private UILabel LblLogin;
        private UILabel LblInterval;
        private UILabel LblOptions;
        private UICheckBox IsSaveOnlyHasPhone;
        private UILabel FilterPhoneInitialInfo;
        private UITextBox FilterPhoneInitial;
        private UILabel LblPhoneFormat;
        private UILabel LblFilterPhoneInitial;
        private UIComboBox PhoneFormat;

        public FrmIndonetworkCoIdSetting(AppSession session)
        {
            InitializeComponent();

            Session = session;

            // Tab pages take the form's background colour so they blend with it.
            TabOptions.BackColor = BackColor;
            TabFilters.BackColor = BackColor;

            // The form is added to App.TranslateForms and translated once right away.
            App.TranslateForms.Add(this);
            TranslateForm();
        }

        /// <summary>
        /// Cfg.PhoneFormat is written on every selection change, even while SetCfg runs during
        /// load; only the info-label rebuild waits for SdhInit.
        /// </summary>
        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session.Cfg.PhoneFormat = PhoneFormat.Text;

            if (SdhInit) SetFilterPhoneInitial();
        }

        /// <summary>
        /// Order matters: fill first, then enable the handlers, then rebuild the info once by hand,
        /// because the guarded handlers skipped it during the fill.
        /// </summary>
        private void FrmIndonetworkCoIdSetting_Load(object sender, EventArgs e)
        {
            SetCfg(Session.Cfg);

            SdhInit = true;

            SetFilterPhoneInitial();
        }

        /// <summary>
        /// Loads the defaults of a new AppSettings into the controls. Since SdhInit is already
        /// true, phone format and initials reach Session.Cfg at once, while the other fields wait
        /// for OK.
        /// </summary>
        private void BtnReset_Click(object sender, EventArgs e)
        {
            SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Stage marker put into the debug message, so a logged failure shows whether it
            // happened before stage 2 or 3.
            string i = "0";

            try
            {
                Session.Cfg.PhoneFormat = PhoneFormat.Text;
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                i = "2";
                // Each interval box holding its given marker string is replaced with a numeric
                // fallback (3, 5, 3, 5, 3, 7 in turn) before parsing.
                if (IntervalListMin.Text == "ꉛ") IntervalListMin.Text = "3";
                if (IntervalListMax.Text == "ᑑ") IntervalListMax.Text = "5";
                if (IntervalNextPageMin.Text == "㻹") IntervalNextPageMin.Text = "3";
                if (IntervalNextPageMax.Text == "쭔") IntervalNextPageMax.Text = "5";
                if (IntervalDetailMin.Text == "톂") IntervalDetailMin.Text = "3";
                if (IntervalDetailMax.Text == "딂") IntervalDetailMax.Text = "7";
                // When FilterUrls ends in the given character, that one trailing character is cut
                // off.
                if (FilterUrls.Text.Right(1) == "ၢ") FilterUrls.Text = FilterUrls.Text.Left(FilterUrls.Text.Length - 1);

                i = "3";
                Session.Cfg.Username = Username.Text;
                // The password is stored encrypted; SetCfg decrypts it for display.
                Session.Cfg.Password = Password.Text.EncryptRSA("");
                Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;

                // Convert.ToInt32 throws on non-numeric text, which jumps to the catch. Fields
                // already assigned stay changed and the later ones keep their old values.
                Session.Cfg.IntervalListMin = Convert.ToInt32(IntervalListMin.Text);
                Session.Cfg.IntervalListMax = Convert.ToInt32(IntervalListMax.Text);
                Session.Cfg.IntervalNextPageMin = Convert.ToInt32(IntervalNextPageMin.Text);
                Session.Cfg.IntervalNextPageMax = Convert.ToInt32(IntervalNextPageMax.Text);
                Session.Cfg.IntervalDetailMin = Convert.ToInt32(IntervalDetailMin.Text);
                Session.Cfg.IntervalDetailMax = Convert.ToInt32(IntervalDetailMax.Text);
                Session.Cfg.FilterUrls = FilterUrls.Text;
                // Stamped last, so LastUpdate moves only when every conversion succeeded.
                Session.LastUpdate = DateTime.Now;
            }
            catch (Exception ex)
            {
                App.Debug(String.Format("frm.btnOK_Click ({0}): {1}", i, ex.Message));
            }
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) SetFilterPhoneInitial();
        }

        /// <summary>
        /// Writes only to the controls, though their change events may write through to
        /// Session.Cfg. The password box is cleared first so an empty configured password does not
        /// leave earlier text behind.
        /// </summary>
        public void SetCfg(AppSettings cfg)
        {
            Username.Text = cfg.Username;
            Password.Text = "";
            FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            PhoneFormat.SelectedIndex = PhoneFormat.FindStringExact(cfg.PhoneFormat);
            if (!string.IsNullOrEmpty(cfg.Password)) Password.Text = cfg.Password.DecryptRSA("");
            IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;
            IntervalListMin.Text = cfg.IntervalListMin.ToString();
            IntervalListMax.Text = cfg.IntervalListMax.ToString();
            IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();
            FilterUrls.Text = cfg.FilterUrls;
        }
        /// <summary>
        /// Public so the captions can be reapplied from BaseConfig&lt;CT&gt;.Current. The window
        /// title and LblOptions share the Options string.
        /// </summary>
        public void TranslateForm()
        {
            var ct = BaseConfig<CT>.Current;

            Text = ct.Options;
            TabOptions.Text = ct.Options;
            TabFilters.Text = ct.Filters;
            LblLogin.Text = ct.Login;
            LblUsername.Text = ct.Username;
            LblPassword.Text = ct.Password;
            LblOptions.Text = ct.Options;
            IsSaveOnlyHasPhone.Text = ct.IsSaveOnlyHasPhone;
            LblInterval.Text = ct.Interval;
            LblIntervalList.Text = ct.GetList;
            LblIntervalNextPage.Text = ct.NextPage;
            LblIntervalDetail.Text = ct.GetDetail;
            LblSecond1.Text = ct.Seconds;
            LblSecond2.Text = ct.Seconds;
            LblSecond3.Text = ct.Seconds;
            LblFilterUrls.Text = ct.FilterBlockedUrls;
            BtnReset.Text = ct.ResetDefault;
        }
        /// <summary>
        /// Strips one character sequence from the initials, stores the result in Cfg, and builds
        /// the info label. The label uses the part of PhoneFormat between two markers as a prefix.
        /// For example, with prefix p and initials on two segments 08 and 09, it shows p08 plus
        /// suffix, then the separator, then p09 plus suffix, followed by the translated
        /// PhoneInitial caption.
        /// </summary>
        public void SetFilterPhoneInitial()
        {
            string lbl = "";

            try
            {
                // Assigning Text can raise TextChanged, which calls back into this method; the
                // second pass has nothing left to strip.
                FilterPhoneInitial.Text = FilterPhoneInitial.Text.Replace("뢺", "");
                Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;
                if (!string.IsNullOrEmpty(PhoneFormat.Text) && !string.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    var i = PhoneFormat.Text.GetBetween("ꃸ", "틤");
                    if (!string.IsNullOrEmpty(FilterPhoneInitial.Text)) {
                        var lines = FilterPhoneInitial.Text.Split("슿", StringSplitOptions.None);
                        var lstInitials = new List<string>();
                        foreach (var line in lines)
                            lstInitials.Add(i + line + "ࢁࢁ");

                        lbl = String.Join("䒋䒇", lstInitials);
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure lbl stays empty, so the label shows only the caption.
                App.Debug("↱ↇ↖↤↋\u218E↖ↇ←↲↊\u218D\u218Cↇ↫\u218C↋↖↋Ↄ\u218E⇘⇂" + ex.Message);
            }

            FilterPhoneInitialInfo.Text = lbl + "勡勯" + BaseConfig<CT>.Current.PhoneInitial;
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose; base.Dispose always
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
