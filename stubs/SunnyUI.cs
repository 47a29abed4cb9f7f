// Stand-in for the SunnyUI control library (Sunny.UI), which the package registry here doesn't serve:
// only the controls this project uses, each a plain Windows Forms control.
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UIForm : Form { }

    public class UIEditForm : UIForm
    {
        protected Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
        protected Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public UIEditForm()
        {
            var bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            bar.Controls.AddRange(new Control[] { btnCancel, btnOK });
            Controls.Add(bar);
        }
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }
}
