/*
 * Drives the settings dialog through its named controls and checks what reaches session.Cfg and
 * settings.json. PressWhenShown must be armed before Start or ShowDialog, because both block until
 * its timer fills in and closes the dialog; Open shows a form without blocking. The tests run one
 * at a time because they share settings.json, Application.OpenForms and App.TranslateForms.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sunny.UI;
using Xunit;
using Z.ExtensionMethods;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    public class FrmDalneVexSettingTests
    {
        /// <summary>
        /// This is the key container name used to encrypt the setup passwords and to decrypt the
        /// stored ones. SERT returns its first argument unchanged, so the key is that literal.
        /// </summary>
        private static readonly string Key = Module1.SERT("൞൳ഀ", 1883164269);

        private static FrmDalneVexSetting Open(AppSession session)
        {
            var form = new FrmDalneVexSetting(session);
            // Show, unlike ShowDialog, returns at once and raises Load, so the form has filled its
            // controls before the test reads them.
            form.Show();
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Passing true makes Controls.Find search nested panels and tab pages. Single throws
            // when no control, or more than one, has the name, so a renamed control fails the
            // test.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Once a settings dialog shows, act fills it in and the named button is pressed.</summary>
        private static void PressWhenShown(string button, Action<Form> act)
        {
            // A WinForms Timer ticks on the UI thread only while a message loop runs, and the
            // modal dialog supplies one. The timer polls every 50 ms until the dialog is open.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.OfType<FrmDalneVexSetting>().FirstOrDefault();
                if (form == null) return;
                // Disposing the timer before acting stops further ticks, so the edits and the
                // click happen once even though the dialog keeps pumping messages.
                timer.Dispose();
                act(form);
                // The btnOK and btnCancel buttons carry a DialogResult, so the click closes the
                // modal dialog and lets ShowDialog return.
                Find<Button>(form, button).PerformClick();
            };
            timer.Start();
        }

        private static void Start()
        {
            // Runs Program.Main through the assembly entry point. Null arguments fit because Main
            // takes none, and the call returns only when the dialog closes.
            typeof(FrmDalneVexSetting).Assembly.EntryPoint.Invoke(null, null);
        }

        [Fact]
        public void StartReadsSettingsJsonAndOkWritesItBack()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.json");
            // File.Delete ignores a missing file, so the first run starts from a new AppSettings.
            File.Delete(path);
            string shown = null;
            PressWhenShown("btnOK", form => Find<TextBox>(form, "Username").Text = "ann");
            Start();
            // On the second run the dialog loads what the first OK wrote and records the shown
            // name. It then types over the name and cancels, so the file must still say ann.
            PressWhenShown("btnCancel", form => { shown = Find<TextBox>(form, "Username").Text; Find<TextBox>(form, "Username").Text = "bob"; });
            Start();

            AppSettings cfg = JsonConvert.DeserializeObject<AppSettings>(File.ReadAllText(path));
            Assert.Equal("ann", shown);
            Assert.Equal("ann", cfg.Username);
            // The untouched password box is expected to be saved as an empty string, not as
            // ciphertext.
            Assert.Equal("", cfg.Password);
            Assert.Equal(new AppSettings().FilterUrls, cfg.FilterUrls);
        }

        [Fact]
        public void OpensOnTheSessionShowingItsSettings()
        {
            // Password holds ciphertext made under Key, which the form is expected to show as
            // plain text. IntervalListMax keeps its default, so the three boxes read 3, 5 and 9.
            var cfg = new AppSettings
            {
                Username = "ann", Password = "secret".EncryptRSA(Key), PhoneFormat = "0XX XXXXXX",
                IsSaveOnlyHasPhone = true, IntervalListMin = 3, IntervalDetailMax = 9, FilterUrls = "a.test"
            };
            using (var form = Open(new AppSession("DalneVex", "DalneVex", cfg)))
            {
                CT dic = BaseConfig<CT>.Current;
                // The form adds itself to App.TranslateForms while it is built.
                Assert.Contains(form, App.TranslateForms);
                Assert.Equal(new[] { dic.Options, dic.Filters }, Find<TabControl>(form, "Tab1").TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal(dic.Login, Find<Label>(form, "LblLogin").Text);
                Assert.Equal(dic.FilterBlockedUrls, Find<Label>(form, "LblFilterUrls").Text);
                Assert.Equal("ann", Find<TextBox>(form, "Username").Text);
                Assert.Equal("secret", Find<TextBox>(form, "Password").Text);
                Assert.Equal("0XX XXXXXX", Find<ComboBox>(form, "PhoneFormat").Text);
                Assert.True(Find<CheckBox>(form, "IsSaveOnlyHasPhone").Checked);
                Assert.Equal(new[] { "3", "5", "9" }, new[] { "IntervalListMin", "IntervalListMax", "IntervalDetailMax" }.Select(n => Find<TextBox>(form, n).Text));
                Assert.Equal("a.test", Find<TextBox>(form, "FilterUrls").Text);
            }
            using (var form = Open(new AppSession("DalneVex", "DalneVex", new AppSettings())))
            {
                // A new AppSettings has an empty Password, which must show as an empty box.
                Assert.Equal("", Find<TextBox>(form, "Password").Text);
            }
        }

        [Fact]
        public void ChoosingAPhoneFormatStoresItAndRebuildsTheInitialLine()
        {
            var session = new AppSession("DalneVex", "DalneVex", new AppSettings { FilterPhoneInitial = "77" });
            using (var form = Open(session))
            {
                Label info = Find<Label>(form, "FilterPhoneInitialInfo");
                // Clearing the label first proves that the text checked below was rebuilt by the
                // index change and not left over from Load.
                info.Text = "";
                // Index 1 is expected to hold the 0XX XXXXXX format, and choosing it stores the
                // format in session.Cfg at once.
                Find<ComboBox>(form, "PhoneFormat").SelectedIndex = 1;

                Assert.Equal("0XX XXXXXX", session.Cfg.PhoneFormat);
                Assert.Equal(InitialLine("0XX XXXXXX", "77"), info.Text);
            }
        }

        /// <summary>The line SetFilterPhoneInitial builds for the format and initials.</summary>
        private static string InitialLine(string format, params string[] initials)
        {
            // Each initial is wrapped as prefix, initial, suffix, where the prefix is the format
            // text between two markers. The wrapped initials are joined, then the closing text and
            // caption follow. With no initials, Join gives an empty string and only the closing
            // text and caption remain.
            string prefix = StringHelper.GetBetween(format, Module1.SERT("鳼", 1029610708), Module1.SERT("\uE06D", 933093444));
            return string.Join(Module1.SERT("ᙚᙖ", 189601398), initials.Select(i => prefix + i + Module1.SERT("\uDF48\uDF48", 1800593200)))
                + Module1.SERT("巇巉", 2075811305) + BaseConfig<CT>.Current.PhoneInitial;
        }

        [Fact]
        public void TypingPhoneInitialsCleansStoresAndListsThem()
        {
            var session = new AppSession("DalneVex", "DalneVex", new AppSettings());
            using (var form = Open(session))
            {
                TextBox box = Find<TextBox>(form, "FilterPhoneInitial");
                Label info = Find<Label>(form, "FilterPhoneInitialInfo");
                // The middle character is expected to be stripped while the separator after it
                // stays, so both the box and the config end as 77, separator, 91.
                box.Text = "77" + Module1.SERT("홡", 977589830) + Module1.SERT("孆", 1046371197) + "91";

                Assert.Equal("77" + Module1.SERT("孆", 1046371197) + "91", box.Text);
                Assert.Equal(box.Text, session.Cfg.FilterPhoneInitial);
                Assert.Equal(InitialLine(session.Cfg.PhoneFormat, "77", "91"), info.Text);

                // An empty box is expected to clear the stored initials and leave a line with no
                // initials, only the closing text and caption.
                box.Text = "";
                Assert.Equal("", session.Cfg.FilterPhoneInitial);
                Assert.Equal(Module1.SERT("巇巉", 2075811305) + BaseConfig<CT>.Current.PhoneInitial, info.Text);
            }
        }

        [Fact]
        public void TickingSaveOnlyHasPhoneSetsAndClearsIt()
        {
            var session = new AppSession("DalneVex", "DalneVex", new AppSettings());
            using (var form = Open(session))
            {
                CheckBox box = Find<CheckBox>(form, "IsSaveOnlyHasPhone");
                // Each change of the check box is expected to write session.Cfg at once, without
                // pressing OK.
                box.Checked = true;
                Assert.True(session.Cfg.IsSaveOnlyHasPhone);
                box.Checked = false;
                Assert.False(session.Cfg.IsSaveOnlyHasPhone);
            }
        }

        [Fact]
        public void ResetDefaultShowsNewAppSettings()
        {
            // Every value here differs from a new AppSettings, so each assertion after the reset
            // shows a box that changed.
            var cfg = new AppSettings { Username = "ann", Password = "pw".EncryptRSA(Key), IntervalNextPageMax = 8, FilterUrls = "a.test", IsSaveOnlyHasPhone = true };
            using (var form = Open(new AppSession("DalneVex", "DalneVex", cfg)))
            {
                Find<Button>(form, "BtnReset").PerformClick();

                var defaults = new AppSettings();
                Assert.Equal("", Find<TextBox>(form, "Username").Text);
                Assert.Equal("", Find<TextBox>(form, "Password").Text);
                Assert.Equal(defaults.IntervalNextPageMax.ToString(), Find<TextBox>(form, "IntervalNextPageMax").Text);
                Assert.Equal(defaults.FilterUrls, Find<TextBox>(form, "FilterUrls").Text);
                Assert.False(Find<CheckBox>(form, "IsSaveOnlyHasPhone").Checked);
                Assert.Equal(defaults.PhoneFormat, Find<ComboBox>(form, "PhoneFormat").Text);
            }
        }

        [Fact]
        public void OkStoresTheBoxesAndCancelDoesNot()
        {
            string[] intervals = { "IntervalListMin", "IntervalListMax", "IntervalNextPageMin", "IntervalNextPageMax", "IntervalDetailMin", "IntervalDetailMax" };
            foreach (string button in new[] { "btnOK", "btnCancel" })
            {
                var session = new AppSession("DalneVex", "DalneVex", new AppSettings());
                // The form is built with new instead of Open because ShowDialog throws on a form
                // that is already visible.
                using (var form = new FrmDalneVexSetting(session))
                {
                    PressWhenShown(button, f =>
                    {
                        Find<TextBox>(form, "Username").Text = "bob";
                        Find<TextBox>(form, "Password").Text = "pw";
                        for (int i = 0; i < 6; i++) Find<TextBox>(form, intervals[i]).Text = (i + 2).ToString();
                        // A non-number is expected to be stored as 1 on OK. The loop fills the
                        // boxes with 2 through 7, so the stored values read 1, 3, 4, 5, 6, 7.
                        Find<TextBox>(form, "IntervalListMin").Text = "x";
                        Find<TextBox>(form, "FilterUrls").Text = "b.test";
                    });
                    form.ShowDialog();
                }

                AppSettings cfg = session.Cfg;
                if (button == "btnOK")
                {
                    Assert.Equal("bob", cfg.Username);
                    // OK is expected to store the password encrypted under Key, so decrypting it
                    // gives back what was typed.
                    Assert.Equal("pw", cfg.Password.DecryptRSA(Key));
                    Assert.Equal(new[] { 1, 3, 4, 5, 6, 7 }, new[] { cfg.IntervalListMin, cfg.IntervalListMax, cfg.IntervalNextPageMin, cfg.IntervalNextPageMax, cfg.IntervalDetailMin, cfg.IntervalDetailMax });
                    Assert.Equal("b.test", cfg.FilterUrls);
                }
                else
                {
                    // Cancel keeps every box edit out of session.Cfg, which keeps the new
                    // AppSettings values, such as IntervalListMax 5.
                    Assert.Equal("", cfg.Username);
                    Assert.Equal("", cfg.Password);
                    Assert.Equal(5, cfg.IntervalListMax);
                    Assert.Equal(new AppSettings().FilterUrls, cfg.FilterUrls);
                }
            }
        }
    }
}
