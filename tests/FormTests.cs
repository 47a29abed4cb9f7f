/*
 * Drives both forms by reading their non-public control fields through reflection, with temporary
 * HTML files as the pages. NewSession points App.SessionFile at a fresh temp folder and adds one
 * result row per page, keyed by its file URI. Pump spins the message loop until IsProcessing
 * clears or 20 seconds pass, so queued UI work can finish before the asserts run.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using Obsalin;
using Xunit;

public class FormTests
{
    /// <summary>
    /// Reads a non-public instance field by name; if the name is unknown, GetField returns null and
    /// the call throws NullReferenceException.
    /// </summary>
    static T Get<T>(Form form, string name) => (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

    static AppSession NewSession(params string[] pages)
    {
        var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        App.SessionFile = Path.Combine(dir, "session.json");
        var session = new AppSession();
        // Sets the detail delay range to zero seconds, so a run stays well inside Pump's 20-second
        // limit.
        session.Cfg.IntervalDetailMin = session.Cfg.IntervalDetailMax = 0;
        for (int i = 0; i < pages.Length; i++)
        {
            var file = Path.Combine(dir, "page" + i + ".html");
            File.WriteAllText(file, pages[i]);
            session.Result.Datas.Add(new ResultData { Url = new Uri(file).AbsoluteUri });
        }
        return session;
    }

    static void Pump(AppSession session)
    {
        var end = DateTime.Now.AddSeconds(20);
        while (session.IsProcessing && DateTime.Now < end) Application.DoEvents();
    }

    [Fact]
    public void OptionsShowAndSaveSettings()
    {
        var session = new AppSession();
        session.Cfg.Password = "old".EncryptRSA("");
        var frm = new FrmIndonetworkCoIdSetting(session);
        frm.Show();
        Assert.Equal("old", Get<TextBox>(frm, "Password").Text);
        Get<TextBox>(frm, "Password").Text = "new";
        Get<TextBox>(frm, "IntervalListMin").Text = "9";
        // A value that cannot be parsed should keep the previous setting, which is checked as 3
        // below.
        Get<TextBox>(frm, "IntervalDetailMin").Text = "x";
        Get<Button>(frm, "btnOK").PerformClick();
        // Saving stores the password encrypted, so the stored text differs but decrypts back to
        // the input.
        Assert.NotEqual("new", session.Cfg.Password);
        Assert.Equal("new", session.Cfg.Password.DecryptRSA(""));
        Assert.Equal(9, session.Cfg.IntervalListMin);
        Assert.Equal(3, session.Cfg.IntervalDetailMin);
    }

    [Fact]
    public void OptionsPhoneInitialsAndReset()
    {
        var session = new AppSession();
        session.Cfg.IntervalListMax = 20;
        var frm = new FrmIndonetworkCoIdSetting(session);
        frm.Show();
        var info = Get<Label>(frm, "FilterPhoneInitialInfo").Text;
        Get<TextBox>(frm, "FilterPhoneInitial").Text = "812";
        Assert.NotEqual(info, Get<Label>(frm, "FilterPhoneInitialInfo").Text);
        Assert.Equal("812", session.Cfg.FilterPhoneInitial);
        Get<Button>(frm, "BtnReset").PerformClick();
        Assert.Equal("5", Get<TextBox>(frm, "IntervalListMax").Text);
    }

    [Fact]
    public void StartGetsPhonesOfUnblockedPages()
    {
        var session = NewSession("<a href='tel:+254700'>call</a>", "<p>none</p>", "<a href='tel:+254711'>call</a>");
        // Matches the third page's file URI, so its phone stays empty despite its tel link; the
        // second page has no link at all.
        session.Cfg.FilterUrls = "*page2.html";
        var frm = new FrmBuyrentkenyaCom(session);
        frm.Show();
        Get<Button>(frm, "BtnProses").PerformClick();
        Pump(session);
        Assert.Equal(new[] { "+254700", "", "" }, session.Result.Datas.Select(d => d.Phone));
        Assert.Equal("Start", Get<Button>(frm, "BtnProses").Text);
        // A finished run clears LastProcess in the saved session file.
        Assert.Null(JsonConvert.DeserializeObject<AppSession>(File.ReadAllText(App.SessionFile)).LastProcess);
    }

    [Fact]
    public void ContinueThenStop()
    {
        var session = NewSession("<a href='tel:+254700'>call</a>", "<a href='tel:+254711'>call</a>");
        // Gives LastProcess a non-null value, so the form offers Continue on load.
        session.LastProcess = Module1.SERT("", 1745925958);
        var frm = new FrmBuyrentkenyaCom(session);
        frm.Show();
        Assert.True(Get<Button>(frm, "BtnContinue").Visible);
        Get<Button>(frm, "BtnContinue").PerformClick();
        // Pressing Start again during the run stops it, so the second row is never fetched and its
        // phone stays null.
        Get<Button>(frm, "BtnProses").PerformClick();
        Pump(session);
        Assert.Equal(new[] { "+254700", null }, session.Result.Datas.Select(d => d.Phone));
        Assert.True(Get<Button>(frm, "BtnOtherOptions").Enabled);
    }
}
