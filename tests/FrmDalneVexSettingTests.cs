using System.Linq;
using System.Windows.Forms;
using Sunny.UI;
using Xunit;
using Z.ExtensionMethods;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obsalin.Tests
{
    public class FrmDalneVexSettingTests
    {
        private static readonly string Key = Module1.SERT("൞൳ഀ", 1883164269);

        private static FrmDalneVexSetting Open(AppSession session)
        {
            var form = new FrmDalneVexSetting(session);
            form.Show();
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void OpensOnTheSessionShowingItsSettings()
        {
            var cfg = new AppSettings
            {
                Username = "ann", Password = "secret".EncryptRSA(Key), PhoneFormat = "0XX XXXXXX",
                IsSaveOnlyHasPhone = true, IntervalListMin = 3, IntervalDetailMax = 9, FilterUrls = "a.test"
            };
            using (var form = Open(new AppSession("DalneVex", "DalneVex", cfg)))
            {
                CT dic = BaseConfig<CT>.Current;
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
                Assert.Equal("", Find<TextBox>(form, "Password").Text);
            }
        }
    }
}
