/*
 * Checks the main menu in level 0: a saved-game flag in PlayerPrefs controls the load button, new
 * and loaded games fill a progress bar and load level 1, and the exit, more apps and review
 * buttons quit or open a store address.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void LoadButtonNeedsASave()
    {
        // The load button is only interactable when isSaved is 1.
        PlayerPrefs.SetInt("isSaved", 0);
        Play.Level(0);
        Assert.False(Play.Get<MainMenu>("Menu").loadButt.interactable);
        PlayerPrefs.SetInt("isSaved", 1);
        Play.Level(0);
        Assert.True(Play.Get<MainMenu>("Menu").loadButt.interactable);
    }

    [Fact]
    public void NewGameShowsTheLoadAndLoadsTheGame()
    {
        Play.Level(0);
        MainMenu menu = Play.Get<MainMenu>("Menu");
        menu.NewGame();
        Assert.True(menu.GetComponent<AudioSource>().isPlaying);
        Assert.True(menu.loadCan.enabled);
        FrameRunner.Frame(Scenes.Frame);
        // After one frame the bar mirrors the async load progress, still part way between 0.1 and
        // 0.9; within half a second level 1 is loaded with a Player.
        Assert.InRange(menu.loadBar.fillAmount, 0.1f, 0.9f);
        Assert.Equal(menu.asyncLoad.progress, menu.loadBar.fillAmount);
        FrameRunner.Run(0.5f);
        Assert.True(menu.asyncLoad.isDone);
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(GameObject.FindGameObjectWithTag("Player"));
    }

    [Fact]
    public void LoadGameSetsTheFlagAndLoadsTheGame()
    {
        // Cleared first so that reading 1 afterwards shows LoadGame set it.
        PlayerPrefs.SetInt("Load", 0);
        Play.Level(0);
        Play.Get<MainMenu>("Menu").LoadGame();
        FrameRunner.Run(0.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("Load", 0));
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void ExitMoreAppsAndReview()
    {
        Play.Level(0);
        MainMenu menu = Play.Get<MainMenu>("Menu");
        menu.ExitGame();
        // Quitting and opening addresses are recorded rather than performed, so the tests read the
        // last call.
        Assert.True(Application.quitCalled);
        menu.MoreApps();
        Assert.Equal("market://search?q=pub:ExampleStudio", Application.openedURL);
        menu.ReviewApp();
        Assert.Equal("market://details?id=com.example.survival", Application.openedURL);
    }
}
