using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmBuyrentkenyaCom
    {
        private UIComboBox Category, SaveToList;
        private UITextBox LimitResults;
        private UISymbolButton BtnAddList, BtnRefreshList, BtnOtherOptions, BtnActions, BtnProses, BtnContinue, BtnExportToExcel;
        private ProgressBar Progres, Waiting;
        private Browser Browser;
        private Timer timerSaveSetting, timerSaveToDb, TimerWaiting;

        private void InitializeComponent()
        {
            Category = new UIComboBox();
            SaveToList = new UIComboBox();
            LimitResults = new UITextBox();
            BtnAddList = new UISymbolButton { Text = "Add list" };
            BtnRefreshList = new UISymbolButton { Text = "Refresh" };
            BtnOtherOptions = new UISymbolButton { Text = CT.Current.Options };
            BtnActions = new UISymbolButton { Text = "Actions" };
            BtnProses = new UISymbolButton { Text = CT.Current.Start };
            BtnContinue = new UISymbolButton { Text = "Continue", Visible = false };
            BtnExportToExcel = new UISymbolButton { Text = "Export", Visible = false };
            Progres = new ProgressBar { Visible = false };
            Waiting = new ProgressBar { Style = ProgressBarStyle.Marquee, Visible = false };
            Browser = new Browser { Dock = DockStyle.Fill };
            timerSaveSetting = new Timer { Interval = 5000 };
            timerSaveToDb = new Timer();
            TimerWaiting = new Timer();

            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[] { Category, SaveToList, LimitResults, BtnAddList, BtnRefreshList, BtnOtherOptions,
                BtnActions, BtnProses, BtnContinue, BtnExportToExcel, Progres, Waiting });
            Controls.Add(Browser);
            Controls.Add(top);
            ClientSize = new System.Drawing.Size(900, 560);
            Text = "Obsalin";

            Load += FrmBuyrentkenyaCom_Load;
            BtnContinue.Click += BtnContinue_Click;
            BtnProses.Click += BtnProses_Click;
            BtnOtherOptions.Click += BtnOtherOptions_Click;
            TimerWaiting.Tick += TimerWaiting_Tick;
        }
    }
}
