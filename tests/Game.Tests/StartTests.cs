/*
 * Runs the launcher end to end against a local version server on a free port, with one test per
 * server answer. When nothing is newer, the launcher hands over to SceneLogin, where the Lua game
 * starts once and keeps updating. A minimum version above the installed one shows a reinstall
 * prompt and the launcher stays put. Listed patches show an upgrade prompt with their summed size,
 * and an unreachable server shows a network prompt whose OK retries. Each test calls Reset, then
 * records the install against the port before loading SceneLaunch.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The start: SceneLaunch asks the version server, then SceneLogin's GameMain boots the Lua game.
public class StartTests
{
    // A fresh player whose stored language is English, as the launcher's strings below are.
    static void Reset()
    {
        GameWorld.Reset();
        GameLanguage.SetCurrentLanguage((int)LanguageType.ELanguageEnglish);
    }

    static string Status()
    {
        // The active scene's name is the launcher's outcome: it stays in SceneLaunch on a blocking
        // prompt and moves to SceneLogin once the Lua game boots.
        return SceneManager.GetActiveScene().name;
    }

    [Fact]
    public void LauncherFindsNothingNewerAndGameMainBootsLua()
    {
        Reset();
        int port = GameWorld.FreePort();
        using (GameWorld.VersionServer(port))
        {
            GameWorld.Installed(port);
            GameWorld.LoadScene("SceneLaunch");
            // Both waits run while the version server is still up, because the boot only follows a
            // successful status request.
            Assert.True(GameWorld.RunUntil(() => GameWorld.Text("Canvas/txtVersion") == "1.0.1"));
            Assert.True(GameWorld.RunUntil(() => GameWorld.Logged("GameApp.Start")));
        }

        Assert.Equal("SceneLogin", Status());
        Assert.True(GameWorld.Logged("Booter.lua loaded"));
        // The count is read before extra frames so the next assertion can show that updates keep
        // arriving after the start.
        int updates = Convert.ToInt32(GameWorld.Lua("return GameApp.updateCount")[0]);
        // A predicate that never holds makes RunUntil simply spend its 0.2 second limit running
        // frames.
        GameWorld.RunUntil(() => false, 0.2);
        object[] state = GameWorld.Lua("return GameApp.startCount, GameApp.updateCount, GameApp.lastUpdateTime");
        Assert.Equal(1, Convert.ToInt32(state[0]));
        Assert.True(Convert.ToInt32(state[1]) > updates);
        // The stamp is compared with Unix seconds within a minute either way, so Lua must record
        // wall-clock seconds, not game time.
        Assert.InRange(Convert.ToDouble(state[2]), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 60, DateTimeOffset.UtcNow.ToUnixTimeSeconds() + 60);

        Assert.True(Player.PlayerInput.Execute("pause", TextWriter.Null));
        Assert.True(GameWorld.Logged("GameApp.OnApplicationPause true"));
        // The quit command returns false, so the quit hook is reached through
        // PlayerLoop.ApplicationQuit instead.
        Assert.False(Player.PlayerInput.Execute("quit", TextWriter.Null));
        PlayerLoop.ApplicationQuit();
        Assert.True(GameWorld.Logged("GameApp.OnApplicationQuit"));
    }

    static bool DialogShows(string text)
    {
        return GameWorld.Text("Canvas/goDialog/txtContent") == text;
    }

    [Fact]
    public void FailStatusPromptsReinstallAndStays()
    {
        Reset();
        int port = GameWorld.FreePort();
        using (GameWorld.VersionServer(port, minVersion: 5))
        {
            GameWorld.Installed(port);
            GameWorld.LoadScene("SceneLaunch");
            Assert.True(GameWorld.RunUntil(() => DialogShows("We've published new version. Please download and install!")));
            // The extra 0.2 seconds of frames show the prompt holds the launcher in SceneLaunch
            // rather than moving on later.
            GameWorld.RunUntil(() => false, 0.2);
        }
        Assert.Equal("SceneLaunch", Status());
    }

    [Fact]
    public void UpgradeStatusPromptsWithTotalPatchSize()
    {
        Reset();
        int port = GameWorld.FreePort();
        // The two patch sizes sum to 8000, and the prompt shows 7K, which matches 8000 / 1024 =
        // 7.8 with the fraction dropped.
        using (GameWorld.VersionServer(port, 0, (2, 3000), (3, 5000)))
        {
            GameWorld.Installed(port);
            GameWorld.LoadScene("SceneLaunch");
            Assert.True(GameWorld.RunUntil(() => DialogShows("New update is available.\n Download it now? (total size is <color=green>7K</color>)")));
        }
        Assert.Equal("OK", GameWorld.Text("Canvas/goDialog/btnOk/txtOk"));
    }

    [Fact]
    public void NoAnswerPromptsAndOkAsksAgain()
    {
        Reset();
        int port = GameWorld.FreePort();
        // Nothing listens on the port yet, so the first status request fails and the network
        // prompt appears.
        GameWorld.Installed(port);
        GameWorld.LoadScene("SceneLaunch");
        Assert.True(GameWorld.RunUntil(() => DialogShows("Failed to get server status. Please check your network setting and retry!")));

        using (GameWorld.VersionServer(port))
        {
            // The server only starts after the failure, so the retry behind OK is what succeeds;
            // the dialog is gone before any further frame runs.
            Player.PlayerInput.Execute("click Canvas/goDialog/btnOk", TextWriter.Null);
            Assert.Null(GameObject.Find("Canvas/goDialog"));
            Assert.True(GameWorld.RunUntil(() => Status() == "SceneLogin"));
        }
    }
}
