/*
 * A settings dialog for the session's AppSettings. On load, SetCfg copies the config into the
 * controls and then sets SdhInit, so later prefix or format edits rebuild the prefix preview. The
 * phone format, the save-only-with-phone box and the prefix text (through SetFilterPhoneInitial)
 * write to Session.Cfg as soon as they change. Username, password, intervals and URL filters are
 * copied back only when the form closes with OK. The password is held encrypted in the config and
 * shown decrypted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Sunny.UI;
using Z.ExtensionMethods;
namespace Obsalin
{
    public partial class FrmDalneVexSetting : UIEditForm
    {
        /// <summary>
        /// Its Cfg object is edited in place, so every change made here is seen by the rest of the
        /// session.
        /// </summary>
        private readonly AppSession Session;
        /// <summary>
        /// Stays false while SetCfg fills the controls on load, so the text-change events raised
        /// then don't rebuild the preview; Load sets it and builds the preview once.
        /// </summary>
        private bool SdhInit;

        private System.ComponentModel.IContainer components = null;
        private UITabControl Tab1;
        private TabPage TabOptions;
        private TabPage TabFilters;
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

        public FrmDalneVexSetting(AppSession session)
        {
            InitializeComponent();

            // Session
            Session = session;

            // สีพื้นหลัง
            TabOptions.BackColor = this.BackColor;
            TabFilters.BackColor = this.BackColor;

            // แปลภาษา
            App.TranslateForms.Add(this);
            this.TranslateForm();
        }

        private void PhoneFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Writes at once, whatever button later closes the form.
            Session.Cfg.PhoneFormat = PhoneFormat.Text;

            if (SdhInit) this.SetFilterPhoneInitial();
        }

        private void FrmDalneVexSetting_Load(object sender, EventArgs e)
        {
            // ข้อมูลตั้งค่า
            SetCfg(Session.Cfg);

            this.SdhInit = true;
            this.SetFilterPhoneInitial();
        }

        private void BtnReset_Click(object sender, EventArgs e)
        {
            // Only fills the controls from a fresh default config. Fields saved on close reach
            // Session.Cfg only with OK; the others write through as their change handlers fire.
            this.SetCfg(new AppSettings());
        }

        private void IsSaveOnlyHasPhone_CheckedChanged(object sender, EventArgs e)
        {
            Session.Cfg.IsSaveOnlyHasPhone = IsSaveOnlyHasPhone.Checked;
        }

        private void FilterPhoneInitial_TextChanged(object sender, EventArgs e)
        {
            if (SdhInit) this.SetFilterPhoneInitial();
        }


        private void FrmDalneVexSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel or any other close keeps the old login, intervals and URL filters, but
            // changes already written by the event handlers stay.
            if (this.DialogResult != DialogResult.OK) return;

            AppSettings cfg = Session.Cfg;
            cfg.Username = this.Username.Text;
            // An empty box stores "" and is not encrypted, matching the empty check that SetCfg
            // makes before decrypting.
            cfg.Password = (String.IsNullOrEmpty(this.Password.Text)) ? "" : this.Password.Text.EncryptRSA(Module1.SERT("൞൳ഀ", 1883164269));

            // Unparsable text keeps the previous value, so clearing a box or typing "abc" changes
            // nothing, while "15" stores 15.
            cfg.IntervalListMin = ToInt(this.IntervalListMin, cfg.IntervalListMin);
            cfg.IntervalListMax = ToInt(this.IntervalListMax, cfg.IntervalListMax);
            cfg.IntervalNextPageMin = ToInt(this.IntervalNextPageMin, cfg.IntervalNextPageMin);
            cfg.IntervalNextPageMax = ToInt(this.IntervalNextPageMax, cfg.IntervalNextPageMax);
            cfg.IntervalDetailMin = ToInt(this.IntervalDetailMin, cfg.IntervalDetailMin);
            cfg.IntervalDetailMax = ToInt(this.IntervalDetailMax, cfg.IntervalDetailMax);

            cfg.FilterUrls = this.FilterUrls.Text;
        }

        /// <summary>
        /// The box's whole number, or old when it holds none.
        /// </summary>
        private static int ToInt(UITextBox box, int old)
        {
            // Any failed parse, including empty or out-of-range text, falls back to old.
            return int.TryParse(box.Text, out int value) ? value : old;
        }

        public void SetCfg(AppSettings cfg)
        {
            this.Username.Text = cfg.Username;
            // The reverse of the encryption done on close, with the same key argument.
            this.Password.Text = (String.IsNullOrEmpty(cfg.Password)) ? "" : cfg.Password.DecryptRSA(Module1.SERT("൞൳ഀ", 1883164269));
            this.FilterPhoneInitial.Text = cfg.FilterPhoneInitial;
            // A format string that no item matches gives -1 from the lookup.
            this.PhoneFormat.SelectedIndex = this.PhoneFormat.FindStringExact(cfg.PhoneFormat);

            this.IsSaveOnlyHasPhone.Checked = cfg.IsSaveOnlyHasPhone;

            this.IntervalListMin.Text = cfg.IntervalListMin.ToString();
            this.IntervalListMax.Text = cfg.IntervalListMax.ToString();
            this.IntervalNextPageMin.Text = cfg.IntervalNextPageMin.ToString();
            this.IntervalNextPageMax.Text = cfg.IntervalNextPageMax.ToString();
            this.IntervalDetailMin.Text = cfg.IntervalDetailMin.ToString();
            this.IntervalDetailMax.Text = cfg.IntervalDetailMax.ToString();

            this.FilterUrls.Text = cfg.FilterUrls;
        }

        /// <summary>
        /// แปล ภาษา
        /// </summary>
        public void TranslateForm()
        {
            CT dic = BaseConfig<CT>.Current;

            // The window title and the options tab share one translated text.
            this.Text = this.TabOptions.Text = dic.Options;
            this.TabFilters.Text = dic.Filters;
            // TabOptions--------------
            LblLogin.Text = dic.Login;
            LblUsername.Text = dic.Username;
            LblPassword.Text = dic.Password;

            LblOptions.Text = dic.Options;
            IsSaveOnlyHasPhone.Text = dic.IsSaveOnlyHasPhone;

            LblInterval.Text = dic.Interval;
            LblIntervalList.Text = dic.GetList;
            LblIntervalNextPage.Text = dic.NextPage;
            LblIntervalDetail.Text = dic.GetDetail;
            LblSecond1.Text = dic.Seconds;
            LblSecond2.Text = dic.Seconds;
            LblSecond3.Text = dic.Seconds;

            // TabFilters--------------
            LblFilterUrls.Text = dic.FilterBlockedUrls;

            this.BtnReset.Text = dic.ResetDefault;
        }



        public void SetFilterPhoneInitial()
        {
            string str = "";
            try
            {
                // Strips one character from the prefix text before it is stored in the config.
                this.FilterPhoneInitial.Text = this.FilterPhoneInitial.Text.Replace(Module1.SERT("홡", 977589830), "");
                this.Session.Cfg.FilterPhoneInitial = FilterPhoneInitial.Text;

                // With no format or no prefixes, str stays empty and the label shows only its
                // trailing text.
                if (!String.IsNullOrEmpty(PhoneFormat.Text) && !String.IsNullOrEmpty(FilterPhoneInitial.Text))
                {
                    // The prefix is the part of the format text between two markers.
                    var prefix = StringHelper.GetBetween(PhoneFormat.Text, Module1.SERT("鳼", 1029610708), Module1.SERT("\uE06D", 933093444));
                    string[] filter = FilterPhoneInitial.Text.Split(Module1.SERT("孆", 1046371197), StringSplitOptions.None);
                    var list = new List<string>();
                    foreach (var item in filter)
                    {
                        // Each entry becomes prefix + entry + suffix; an empty entry between two
                        // separators still yields prefix + suffix.
                        list.Add(prefix + item + Module1.SERT("\uDF48\uDF48", 1800593200));
                    }

                    // For entries a and b this gives prefix+a+suffix and prefix+b+suffix joined by
                    // the separator.
                    str = string.Join(Module1.SERT("ᙚᙖ", 189601398), list);
                }
            }
            catch (Exception ex)
            {
                // A failure is only logged; the label is still set below, with str empty.
                App.Debug(Module1.SERT("൞൹", 181901017) + ex.Message, "");
            }
            // Runs after success or failure alike, so the label always ends with the translated
            // PhoneInitial text.
            this.FilterPhoneInitialInfo.Text = str + Module1.SERT("巇巉", 2075811305) + BaseConfig<CT>.Current.PhoneInitial;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
