/*
 * Starts the activity server stub as its own dotnet process, points http_proxy at the address it
 * prints first, then starts the game and drives ActivityOnlineCtl and HttpRequestManager calls
 * against it. Each test fires a request with a callback and runs game frames through WaitFor until
 * the callback has set its result. It then checks the game-side fields and the request lines that
 * a background thread collects from the server's output. One test kills the server first to see
 * the failure values, and Dispose stops the server and clears http_proxy before the base teardown
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

/// <summary>
/// The activity server's stand-in (stubs/ActivityServer) runs on a free loopback port, reached through http_proxy.
/// </summary>
public class ActivityServerTests : GameTest, IDisposable
{
    const string StatusUrl = "http://app.activity-server.example:9448/act/award.php?act=status";

    readonly Process server;
    readonly List<string> served = new List<string>();

    public ActivityServerTests()
    {
        // Finds the server's build output by swapping the tests/Game.Tests part of this test's
        // output path for stubs/ActivityServer, so both projects must build into parallel folder
        // layouts.
        string dll = AppContext.BaseDirectory.Replace(Path.Combine("tests", "Game.Tests"), Path.Combine("stubs", "ActivityServer")) + "ActivityServer.dll";
        ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
        info.ArgumentList.Add(dll);
        info.ArgumentList.Add("0");
        server = Process.Start(info);
        string first = server.StandardOutput.ReadLine();
        Environment.SetEnvironmentVariable("http_proxy", first.Substring(first.IndexOf("http://")));
        // Every later output line is a request the server logged. They are gathered under the
        // served lock because this thread and the test thread both use the list.
        new Thread(() => { for (string line; (line = server.StandardOutput.ReadLine()) != null;) lock (served) served.Add(line); }) { IsBackground = true }.Start();
        // The game starts only after http_proxy is set, so its first requests already go to the
        // stub.
        StartGame();
    }

    void StopServer()
    {
        // The HasExited check lets StopServer run twice, once in the stopped-server test and again
        // in Dispose.
        if (!server.HasExited)
        {
            server.Kill();
            server.WaitForExit();
        }
    }

    /// <summary>Run frames in real time until the answer is in.</summary>
    void WaitFor(Func<bool> done)
    {
        // This tries up to 500 rounds, each running game frames for 0.05 s and sleeping 10 ms for
        // the HTTP thread. The final assert fails the test if the answer never arrives.
        for (int i = 0; i < 500 && !done(); i++)
        {
            Do("wait 0.05");
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    string Served(string path)
    {
        // Find gives the first matching line, or null when no request hit that path, and
        // Assert.Contains then fails.
        lock (served) { return served.Find(line => line.Contains(path)); }
    }

    [Fact]
    public void ComplaintReachesTheServerAndCallsBackTrue()
    {
        bool? result = null;
        ActivityOnlineCtl.Instance.TouShuContextInfo("13800000000", "小明", "游戏太难");
        ActivityOnlineCtl.Instance.TouShuAction(ok => result = ok);
        WaitFor(() => result != null);
        Assert.True(result);
        Assert.Contains("\"phone\":\"13800000000\"", Served("/complain/index.php"));
        Assert.Contains("游戏太难", Served("/complain/index.php"));
    }

    [Fact]
    public void RouletteAwardIsExchangedWithAddressAndARedeemCodeComesBack()
    {
        ActivityOnlineCtl ctl = ActivityOnlineCtl.Instance;
        bool? won = null, exchanged = null, coded = null;
        ctl.ZhuanPanAwardID(3, ok => won = ok);
        WaitFor(() => won != null);
        Assert.True(ctl.b_SaveSuccessful);

        ctl.ServerContextInfo("13800000000", "小明", "北京市");
        ctl.ServerAction(ctl.RoundZhuanPan, ok => exchanged = ok);
        WaitFor(() => exchanged != null);
        Assert.True(ctl.b_Successful);
        Assert.Equal("ZhuanPan prize 3", ctl.s_AwardPrize);
        Assert.Contains("\"Address\":\"北京市\"", Served("act=exchange"));

        ctl.ExchangeContextInfo("GIFT2016");
        ctl.ExchangeAction(ok => coded = ok);
        WaitFor(() => coded != null);
        Assert.Equal("1", ctl.s_status);
        Assert.StartsWith("SEH", ctl.s_code);
    }

    [Fact]
    public void RouletteOddsRequestPostsThePowerJsonAndKeepsTheWeights()
    {
        ActivityOnlineCtl ctl = ActivityOnlineCtl.Instance;
        bool? asked = null;
        ctl.ZhuanPanProbabilityPowerState(ok => asked = ok);
        WaitFor(() => asked != null);
        Assert.True(asked);
        Assert.Equal(new List<int> { 13, 13, 13, 13, 12, 12, 12, 12 }, ctl.l_Probability);
        Assert.Contains("\"ActivityType\":\"ZhuanPan\"", Served("act=click"));
        Assert.DoesNotContain("userType", Served("act=click"));
    }

    [Fact]
    public void WithTheServerStoppedEachCallEndsOnItsErrorPath()
    {
        // Killing the server leaves http_proxy pointing at a closed port, so every request below
        // fails in the network layer.
        StopServer();
        ActivityOnlineCtl ctl = ActivityOnlineCtl.Instance;
        bool? complained = null, exchanged = null, coded = null;
        ctl.TouShuAction(ok => complained = ok);
        WaitFor(() => complained != null);
        ctl.ServerAction(ctl.RoundZhuanPan, ok => exchanged = ok);
        WaitFor(() => exchanged != null);
        ctl.ExchangeContextInfo("GIFT2016");
        ctl.ExchangeAction(ok => coded = ok);
        WaitFor(() => coded != null);

        Assert.False(complained);
        Assert.False(ctl.b_Successful);
        Assert.Equal("", ctl.s_AwardPrize);
        Assert.Equal("0", ctl.s_status);
        Assert.Equal("", ctl.s_code);
    }

    [Fact]
    public void HttpRequestManagerPostAnswersItsListenerBehindTheBlock()
    {
        string answer = null;
        Dictionary<string, string> headers = new Dictionary<string, string> { { "Content-Type", "application/json" } };
        HttpRequestManager.Instance.CreatePostRequest(StatusUrl, "{\"ActivityType\":\"ZhuanPan\"}", headers, r => answer = r.pText);
        // The block page is shown as soon as the request is queued and is checked again after the
        // answer arrives, when it must be hidden.
        Assert.True(Page<UipBlock>().pIsShow);

        WaitFor(() => answer != null);
        Assert.Equal("{\"ActivityEnabled\":true}", answer);
        Assert.False(Page<UipBlock>().pIsShow);
    }

    public new void Dispose()
    {
        StopServer();
        server.Dispose();
        // Clearing http_proxy keeps later tests from sending requests through the dead server's
        // address.
        Environment.SetEnvironmentVariable("http_proxy", null);
        base.Dispose();
    }
}
