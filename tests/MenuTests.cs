/*
 * Drives the generalMenu scene through Play's helpers, covering loading, the promo, the menu
 * buttons and links, level-select dragging, the sensor and sub-level unlocking. Each test first
 * calls Start, which resets game-wide state, points persistence at a new temporary folder, loads
 * the scene and clears Lines before running the test's commands. Assertions read the active camera
 * from the first entry of allCameras and read reported sounds, links and quits from the shared
 * Lines log. Press and release are separate Frame calls, each running one frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The main menu scene, generalMenu: jobs M1 to M8.</summary>
public class MenuTests
{
	[Fact]
	public void LoadingPlaysThenAFirstLaunchShowsTheMenu()
	{
		// Loading lasts between 1 and 2.1 seconds. After 1 second the loading camera is still
		// active, and 1.1 seconds later the menu shows and the started flag is set.
		Start("generalMenu", "wait 1");
		Assert.Equal("LoadingCamera", Camera());
		Assert.True(Find("LoadingCarrito").animation.isPlaying);
		Assert.False(GameUtils.getAlreadyStartedGame());
		Do("wait 1.1");
		Assert.True(GameUtils.getAlreadyStartedGame());
		Assert.Equal("MainMenuCamera", Camera());
		Assert.Contains("Valla!!", Lines);
	}

	[Fact]
	public void ThePromoShowsInFrontOfTheMenuAndCloses()
	{
		// Waiting 2.1 seconds gets past loading, so most tests below begin with it.
		Start("generalMenu", "wait 2.1");
		AssertNear(At("MainMenuCamera"), At("PromoSprite"));
		Do("click ClosePromo");
		// The vectors are compared as text, so only the formatted digits have to match.
		Assert.Equal(new Vector3(-50, -8, -5.2f).ToString(), At("PromoSprite").ToString());
		Assert.Contains("Close", Lines);
	}

	[Fact]
	public void PlayGrowsForAFrameAndOpensLevelSelect()
	{
		Start("generalMenu", "wait 2.1");
		// Lines is cleared so that the exact list checked below holds only what pressing Play
		// reports.
		Lines.Clear();
		Frame("Play", true);
		// The pressed frame adds 0.08 to the scale, taking it from 0.7084398 to 0.7884398, and the
		// release frame restores it. Both are checked to 4 decimals.
		Assert.Equal(0.7084398f + 0.08f, Find("Play").transform.localScale.x, 4);
		Frame("Play", false);
		Assert.Equal(0.7084398f, Find("Play").transform.localScale.x, 4);
		Assert.Equal(new[] { "sound: button" }, Lines);
		Assert.Equal("LevelSelectCamera", Camera());
		// The camera stays on level select after half a second, so no timed step switches it back.
		Do("wait 0.5");
		Assert.Equal("LevelSelectCamera", Camera());
	}

	[Theory]
	[InlineData("Exit")]
	[InlineData("ExitNoPress")]
	public void ExitButtonsQuit(string button)
	{
		Start("generalMenu", "wait 2.1", "click " + button);
		Assert.True(World.quit);
		Assert.Contains("quit", Lines);
	}

	[Fact]
	public void PlayNoPressShowsItsPressedSpriteAndLoadsTheFirstLevel()
	{
		Start("generalMenu", "wait 2.1");
		// The renderers are taken before the frame, since that same frame loads FirstLevel.
		Renderer pressed = Find("PlayPress").renderer, notPressed = Find("PlayNoPress").renderer;
		Frame("PlayNoPress", true);
		Assert.True(pressed.enabled && !notPressed.enabled);
		Assert.Equal("FirstLevel", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeGoesBackToTheMenuOnlyOnceLoadingHasEnded()
	{
		// Escape pressed during loading is ignored.
		Start("generalMenu", "key Escape");
		Assert.Equal("LoadingCamera", Camera());
		Do("wait 2.1", "click Play", "key Escape");
		Assert.Equal("MainMenuCamera", Camera());
	}

	[Fact]
	public void LinksOpenTheirUrls()
	{
		Start("generalMenu", "wait 2.1", "click LogoObdeRo", "click Compartir");
		Assert.Contains("open URL: http://obdero.com", Lines);
		Assert.Contains(Lines, l => l.StartsWith("open URL: http://www.facebook.com/sharer/"));
	}

	[Fact]
	public void LevelSelectDragsTheContainerAndATapOpensSubLevels()
	{
		Start("generalMenu", "wait 2.1", "click Play");
		Vector3 buttons = At("LevelButtons");
		// Pressing, moving 50 pixels right and releasing holds timeScale at 0 during the drag. The
		// container, Sensor and LevelButtons each move 0.5 world units.
		Frame("FirstLevel", true);
		Input.mousePosition = Input.mousePosition + new Vector3(50, 0, 0);
		World.Frame();
		Assert.Equal(0, Time.timeScale);
		Frame("FirstLevel", false);
		// One button sound comes from click Play and one from this tap.
		Assert.Equal(2, Lines.Count(l => l == "sound: button"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.5f, At("LevelsContainer").x, 3);
		Assert.Equal(0.5f, At("Sensor").x, 3);
		Assert.Equal(buttons.x + 0.5f, At("LevelButtons").x, 3);
		Do("wait 0.3");
		Assert.Equal("LevelSelectCamera", Camera());

		// Dragged left past the limit, the container stops inside it and still drags.
		foreach (float x in new[] { 0.5f, -0.5f, -1.5f, -2.5f, -2.5f, -2f })
			Frame(new Vector3(x, At("FirstLevel").y), x != -2f);
		// From 0.5 the pointer goes out to -2.5 and releases at -2, leaving the container at -1.5.
		Assert.Equal(-1.5f, At("LevelsContainer").x, 3);
		Frame("FirstLevel", true);
		Input.mousePosition = Input.mousePosition + new Vector3(50, 0, 0);
		World.Frame();
		Frame("FirstLevel", false);
		// The same 50-pixel drag moves it 0.5 further, from -1.5 to -1.
		Assert.Equal(-1f, At("LevelsContainer").x, 3);

		Do("click SecondLevel", "wait 0.3");
		Assert.Equal("SubLevelsCamera", Camera());
		Do("click Back1");
		Assert.Equal("LevelSelectCamera", Camera());
		Do("click Back");
		Assert.Equal("MainMenuCamera", Camera());
	}

	[Fact]
	public void TheSensorSnapsToWhatItTouches()
	{
		// Within 0.1 seconds the sensor snaps to Primero from x -5.5, to Tercero from 5.5 and to
		// SecondLevel from 0.8.
		Start("generalMenu", "move Sensor -5.5 0.5", "wait 0.1");
		Assert.Equal(At("Primero").x, At("Sensor").x);
		Do("move Sensor 5.5 0.5", "wait 0.1");
		Assert.Equal(At("Tercero").x, At("Sensor").x);
		Do("move Sensor 0.8 0.5", "wait 0.1");
		Assert.Equal(At("SecondLevel").x, At("Sensor").x);
	}

	[Fact]
	public void TheSecondSubLevelOpensOnlyOnceUnlocked()
	{
		Start("generalMenu", "wait 2.1", "click Play", "click FirstLevel", "wait 0.3", "click SegundoSubNivel");
		// In a fresh data folder the saved value is 0, so the lock sprite shows and the click
		// stays in the menu.
		Assert.Contains("<yes>0</yes>", System.IO.File.ReadAllText(Application.persistentDataPath + "/secondLevel.xml"));
		Assert.Equal("Candado", Find("SegundoSubNivel").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("generalMenu", Application.loadedLevelName);

		Find("SegundoSubNivel").GetComponent<SubNivelsButon>().saveSecondLevel(1);
		// The scene is reloaded without Start, so the data folder and the saved 1 are kept.
		World.Load("generalMenu");
		Do("wait 2.1", "click Play", "click FirstLevel", "wait 0.3", "click SegundoSubNivel");
		Assert.Equal("SecondLevel", Application.loadedLevelName);
	}

	[Fact]
	public void TheFirstSubLevelLoads()
	{
		Start("generalMenu", "wait 2.1", "click Play", "click FirstLevel", "wait 0.3", "click PrimerSubNivel");
		Assert.Equal("FirstLevel", Application.loadedLevelName);
	}

	[Fact]
	public void ExactlyOneCameraIsOnAndTheMenuOpensAtTheRememberedOne()
	{
		Start("generalMenu", "wait 0.1");
		Assert.Single(UnityEngine.Camera.allCameras);
		// With -1, as Start sets it, one camera is active; 3 makes the menu open at
		// SubLevelsCamera.
		GameUtils.setActiveMainMenuCamera(3);
		World.Load("generalMenu");
		Do("wait 2.1");
		Assert.Equal(new[] { "SubLevelsCamera" }, UnityEngine.Camera.allCameras.Select(c => c.name));
	}
}
