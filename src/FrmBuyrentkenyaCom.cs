using AngleSharp.Dom;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using Serenity;
using System;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace Obsalin
{
    public partial class FrmBuyrentkenyaCom : FrmWithCallBack
    {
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
                var str = Session.Cfg.FilterUrls;
                var sep = Module1.SERT("﹉", 880016949);
                var so = StringSplitOptions.None;
                var e = str.Split(sep, so);
                Browser.InitFilterUrl(e, CoreWebView2WebResourceContext.All);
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
            SaveSession(false);
        }

        private void StepProgress()
        {
            int n = Progres.Value + 1;
            Progres.Value = n;
        }
    }
}
