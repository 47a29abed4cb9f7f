using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmIndonetworkCoIdSetting
    {
        private void InitializeComponent()
        {
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            LblLogin = new UILabel();
            LblUsername = new UILabel();
            Username = new UITextBox();
            LblPassword = new UILabel();
            Password = new UITextBox { PasswordChar = '*' };
            LblOptions = new UILabel();
            IsSaveOnlyHasPhone = new UICheckBox { AutoSize = true };
            LblInterval = new UILabel();
            LblIntervalList = new UILabel();
            IntervalListMin = new UITextBox();
            uiLabel11 = new UILabel { Text = "-", AutoSize = true };
            IntervalListMax = new UITextBox();
            LblSecond1 = new UILabel();
            LblIntervalNextPage = new UILabel();
            IntervalNextPageMin = new UITextBox();
            uiLabel7 = new UILabel { Text = "-", AutoSize = true };
            IntervalNextPageMax = new UITextBox();
            LblSecond2 = new UILabel();
            LblIntervalDetail = new UILabel();
            IntervalDetailMin = new UITextBox();
            uiLabel1 = new UILabel { Text = "-", AutoSize = true };
            IntervalDetailMax = new UITextBox();
            LblSecond3 = new UILabel();
            BtnReset = new UISymbolButton { AutoSize = true };
            LblFilterUrls = new UILabel { AutoSize = true };
            FilterUrls = new UITextBox { Multiline = true, Width = 420, Height = 70 };
            LblPhoneFormat = new UILabel { Text = "Phone format" };
            PhoneFormat = new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            PhoneFormat.Items.AddRange(new object[] { "0812xxx (0)", "62812xxx (62)", "+62812xxx (+62)" });
            LblFilterPhoneInitial = new UILabel { Text = "Phone initials", AutoSize = true };
            FilterPhoneInitial = new UITextBox { Multiline = true, Width = 420, Height = 70 };
            FilterPhoneInitialInfo = new UILabel { AutoSize = true };

            Rows(TabOptions, new Control[] { LblLogin }, new Control[] { LblUsername, Username }, new Control[] { LblPassword, Password },
                new Control[] { LblOptions }, new Control[] { IsSaveOnlyHasPhone }, new Control[] { LblInterval },
                new Control[] { LblIntervalList, IntervalListMin, uiLabel11, IntervalListMax, LblSecond1 },
                new Control[] { LblIntervalNextPage, IntervalNextPageMin, uiLabel7, IntervalNextPageMax, LblSecond2 },
                new Control[] { LblIntervalDetail, IntervalDetailMin, uiLabel1, IntervalDetailMax, LblSecond3 }, new Control[] { BtnReset });
            Rows(TabFilters, new Control[] { LblFilterUrls }, new Control[] { FilterUrls }, new Control[] { LblPhoneFormat, PhoneFormat },
                new Control[] { LblFilterPhoneInitial }, new Control[] { FilterPhoneInitial }, new Control[] { FilterPhoneInitialInfo });
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });
            Controls.Add(Tab1);
            Tab1.BringToFront();
            ClientSize = new System.Drawing.Size(500, 400);

            Load += FrmIndonetworkCoIdSetting_Load;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            BtnReset.Click += BtnReset_Click;
            btnOK.Click += btnOK_Click;
        }

        private static void Rows(TabPage tab, params Control[][] rows)
        {
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill };
            foreach (var row in rows)
            {
                flow.Controls.AddRange(row);
                flow.SetFlowBreak(row[row.Length - 1], true);
            }
            tab.Controls.Add(flow);
        }
    }
}
