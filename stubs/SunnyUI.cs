// Stand-in for the SunnyUI controls library (not served by NuGet here): thin WinForms subclasses,
// an edit dialog with OK and Cancel, and the shared-config base.
using System.Text;
using System.Windows.Forms;

namespace Sunny.UI
{
    /// <summary>An edit dialog: OK and Cancel at the bottom close it with DialogResult.OK or Cancel.</summary>
    public class UIEditForm : Form
    {
        public UIEditForm()
        {
            Panel pnlBtm = new Panel { Name = "pnlBtm", Dock = DockStyle.Bottom, Height = 45 };
            Button btnOK = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(230, 10), Width = 110 };
            Button btnCancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(350, 10), Width = 110 };
            pnlBtm.Controls.AddRange(new Control[] { btnOK, btnCancel });
            Controls.Add(pnlBtm);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }

    public class UITabControl : TabControl { }

    public class UITextBox : TextBox { }

    /// <summary>
    /// Keeps its exact text; Mono's X11 driver, which refuses a window text with a lone surrogate (the
    /// hidden strings hold some while Module1.SERT returns them unchanged), gets a UTF-8-safe copy.
    /// </summary>
    public class UILabel : Label
    {
        private string text = "";

        public override string Text
        {
            get { return text; }
            set
            {
                text = value ?? "";
                base.Text = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(text));
            }
        }
    }

    public class UISymbolButton : Button { }

    public class UICheckBox : CheckBox { }

    public class UIComboBox : ComboBox { }

    /// <summary>The one shared instance of TConfig, made on first use.</summary>
    public class BaseConfig<TConfig> where TConfig : BaseConfig<TConfig>, new()
    {
        private static TConfig current;

        public static TConfig Current
        {
            get { return current ?? (current = new TConfig()); }
        }
    }
}
