/*
 * Scrapes phone numbers for collected listings one page at a time, pausing a random interval
 * between requests. RestoreLastProcess starts the run, and GetDetail and TimerWaiting_Tick then
 * call each other in a loop. Each pass takes the first entry whose Phone is still null and loads
 * its page through the browser. The loop ends in ResetToIdle, either when no entry is left or when
 * the stop flag is set. The session is saved to disk with a marker in LastProcess, so an
 * interrupted run can be resumed through the Continue button.
 */
using AngleSharp.Dom;
using AngleSharp.Html.Parser;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace Obsalin
{
    public partial class FrmBuyrentkenyaCom : FrmWithCallBack
    {
        AppSession Session;
        AppResult Result => Session.Result;

        public FrmBuyrentkenyaCom(AppSession session)
        {
            InitializeComponent();

            Session = session;
        }

        private void FrmBuyrentkenyaCom_Load(object sender, EventArgs e)
        {
            InitFilterUrls();
            // A non-null LastProcess means a run was saved but not finished.
            BtnContinue.Visible = Session.LastProcess != null;
        }

        private void BtnContinue_Click(object sender, EventArgs e)
        {
            RestoreLastProcess();
        }

        private void BtnProses_Click(object sender, EventArgs e)
        {
            if (Session.IsProcessing)
            {
                // This does not stop the run at once; it only sets a flag that the next GetDetail
                // checks.
                Session.IsStopScroll = true;
                return;
            }
            SaveSession(true);
            RestoreLastProcess();
        }

        private void BtnOtherOptions_Click(object sender, EventArgs e)
        {
            using (var frm = new FrmIndonetworkCoIdSetting(Session))
            {
                if (frm.ShowDialog(this) != DialogResult.OK) return;
            }
            InitFilterUrls();
            // Passing the Continue button's visibility keeps a pending resume marker instead of
            // clearing it.
            SaveSession(BtnContinue.Visible);
        }

        private void SaveSession(bool isProcessing)
        {
            // RestoreLastProcess only starts a run when LastProcess equals this same marker, so
            // both calls must use the same arguments.
            Session.LastProcess = isProcessing ? Module1.SERT("", 1745925958) : null;
            File.WriteAllText(App.SessionFile, JsonConvert.SerializeObject(Session));
        }

        private async void GetDetail()
        {
            var data = Result.Datas.FirstOrDefault(d => d.Phone == null);
            if (Session.IsStopScroll || data == null)
            {
                ResetToIdle();
                return;
            }

            Progres.Maximum = Result.Datas.Count;
            // Setting an empty string before the request marks the entry as visited, so a failed
            // page is skipped next time instead of being retried forever.
            data.Phone = "";
            try
            {
                var doc = new HtmlParser().ParseDocument(await Browser.GetHtmlAsync(data.Url));
                var tel = doc.QuerySelector("a[href^='tel:']");
                // Substring(4) removes the "tel:" prefix, so "tel:0712345678" gives "0712345678".
                if (tel != null) data.Phone = tel.GetAttribute("href").Substring(4);
            }
            catch (Exception ex)
            {
                App.Debug("GetDetail: " + ex.Message);
            }
            StepProgress();

            Waiting.Visible = true;
            // The upper bound is exclusive, so +1 makes the range inclusive: a minimum of 3 and a
            // maximum of 5 gives 3, 4 or 5 seconds.
            var sec = new Random().Next(Session.Cfg.IntervalDetailMin, Session.Cfg.IntervalDetailMax + 1);
            // Math.Max keeps the interval at least 1 ms when the random value is 0, because a
            // timer needs a positive interval.
            TimerWaiting.Interval = Math.Max(1, sec * 1000);
            TimerWaiting.Start();
        }

        private void TimerWaiting_Tick(object sender, EventArgs e)
        {
            // The timer is stopped first, so it ticks only once per wait and the next GetDetail
            // call restarts it.
            WaitingDone();
            GetDetail();
        }

        private void RestoreLastProcess()
        {
            BtnContinue.Visible = false;
            if (Session.LastProcess == Module1.SERT("", 1745925958))
            {
                Category.Enabled = false;
                LimitResults.Enabled = false;
                SaveToList.Enabled = false;
                BtnOtherOptions.Enabled = false;
                BtnActions.Enabled = false;
                Progres.Visible = true;
                BtnExportToExcel.Visible = false;
                Session.IsProcessing = true;
                Session.IsStopScroll = false;
                BtnProses.Text = CT.Current.Stop;
                BtnProses.Enabled = true;

                timerSaveSetting.Enabled = true;
                timerSaveToDb.Enabled = true;
                GetDetail();
            }
        }
        private void WaitingDone()
        {
            TimerWaiting.Stop();
            Waiting.Visible = false;
        }
        private void InitFilterUrls()
        {
            if (!string.IsNullOrEmpty(Session.Cfg.FilterUrls))
            {
                Browser.InitFilterUrl(Session.Cfg.FilterUrls.Split(Module1.SERT("﹉", 880016949), StringSplitOptions.None), CoreWebView2WebResourceContext.All);
            }
        }
        private void ResetToIdle()
        {
            Session.IsStopScroll = true;
            Session.IsProcessing = false;
            Category.Enabled = true;
            LimitResults.Enabled = true;
            SaveToList.Enabled = true;
            BtnAddList.Enabled = true;
            BtnRefreshList.Enabled = true;
            BtnOtherOptions.Enabled = true;
            BtnActions.Enabled = true;
            BtnProses.Text = CT.Current.Start;
            BtnProses.Enabled = true;
            Progres.Visible = false;
            BtnExportToExcel.Visible = Result.Datas.Count > 0;

            timerSaveSetting.Enabled = false;
            timerSaveToDb.Enabled = false;
            Session.LastUpdate = DateTime.Now;
            // Passing false clears LastProcess, so the Continue button stays hidden after a
            // finished or stopped run.
            SaveSession(false);
        }

        private void StepProgress()
        {
            Progres.Value++;
        }
    }
}
