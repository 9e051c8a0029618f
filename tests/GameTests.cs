using UnityEngine;
using Xunit;
using static Play;

/// <summary>Game-wide parts (G1 to G4) and the components no scene places (C1 to C3).</summary>
public class GameTests
{
	[Fact]
	public void SoundsPlayOnTwoSourcesAndStop()
	{
		Start("FirstLevel", "wait 0.05");
		GameObject sounds = GameObject.FindGameObjectWithTag("Sonidos");
		AudioSource[] sources = sounds.GetComponents<AudioSource>();
		// Sources are read by index: the first must get the clip named button and the second
		// rueda. StopSoundBack then stops only the second, and StopAllSounds stops both.
		sounds.SendMessage("PlayButton");
		sounds.SendMessage("PlayRueda");
		Assert.Equal("button", sources[0].clip.name);
		Assert.Equal("rueda", sources[1].clip.name);
		Assert.True(sources[0].isPlaying && sources[1].isPlaying);
		sounds.SendMessage("StopSoundBack");
		Assert.True(sources[0].isPlaying && !sources[1].isPlaying);
		sounds.SendMessage("PlayRueda");
		sounds.SendMessage("StopAllSounds");
		Assert.False(sources[0].isPlaying || sources[1].isPlaying);
	}

	[Fact]
	public void AdsLoadAtStartAndAnInterstitialShowsOnce()
	{
		Start("FirstLevel", "wait 0.05");
		Assert.Contains("ad: SmartBanner banner at the Top loaded", Lines);
		Assert.Contains("HandleAdLoaded event received.", Lines);
		Assert.Contains("HandleInterstitialLoaded event received.", Lines);
		GameObject admob = GameObject.FindGameObjectWithTag("Admob");
		// Clearing first leaves only the lines these four messages produce, so the list is exact
		// and ordered, with the second ShowInterstitial giving the not-ready line.
		Lines.Clear();
		admob.SendMessage("ShowInterstitial");
		admob.SendMessage("ShowInterstitial");
		admob.SendMessage("ShowBanner");
		admob.SendMessage("HideBanner");
		Assert.Equal(new[] { "ad: interstitial shown", "HandleInterstitialOpened event received", "Interstitial is not ready yet.",
			"ad: SmartBanner banner at the Top shown", "ad: SmartBanner banner at the Top hidden" }, Lines);
	}

	[Fact]
	public void LaunchCountersFlagEveryFifthLaunch()
	{
		// Closing first zeroes the count, so the flag is expected true only at launches 5 and 10,
		// and CloseApp takes the count from 10 back to 0.
		Utils.CloseApp();
		for (int launch = 1; launch <= 10; launch++)
		{
			Utils.StartApp();
			Assert.Equal(launch % 5 == 0, Utils.GetShowIntersticial());
		}
		Assert.Equal(10, Utils.GetStartAppCount());
		Utils.CloseApp();
		Assert.Equal(0, Utils.GetStartAppCount());
		Utils.RestartPromoAppIndex();
		Utils.ShowPromoAppIndex();
		Assert.Equal(1, Utils.GetPromoAppIndex());
		Utils.RestartPromoAppIndex();
		Assert.Equal(0, Utils.GetPromoAppIndex());
	}

	[Fact]
	public void LevelCountersTellWhenEveryObjectIsPlaced()
	{
		// Readiness is expected whenever placed equals added: 0 of 0 is ready, 1 of 2 is not, 2 of
		// 2 is, and 1 of 1 is after removing one of each. The points add up to 40 + 60 = 100.
		GameUtils.RestartLevel();
		Assert.True(GameUtils.isReadyToBeginGame());
		GameUtils.addObject();
		GameUtils.addObject();
		GameUtils.sumRequiredTotalLevelPoints(40);
		GameUtils.sumRequiredTotalLevelPoints(60);
		GameUtils.addObjectPositioned();
		Assert.False(GameUtils.isReadyToBeginGame());
		GameUtils.addObjectPositioned();
		Assert.True(GameUtils.isReadyToBeginGame());
		GameUtils.removeObjectPositioned();
		GameUtils.removeObject();
		Assert.True(GameUtils.isReadyToBeginGame());
		Assert.Equal(100, GameUtils.getRequiredTotalLevelPoints());
		GameUtils.RestartLevel();
		Assert.Equal(0, GameUtils.getRequiredTotalLevelPoints() + GameUtils.GetObjectCount() + GameUtils.getObjectsPositionedCount());
		GameUtils.setPressBackButton(true);
		GameUtils.setAlreadyStartedGame(true);
		GameUtils.setActiveMainMenuCamera(2);
		Assert.True(GameUtils.getPressBackButton() && GameUtils.getAlreadyStartedGame());
		Assert.Equal(2, GameUtils.getActiveMainMenuCamera());
	}

	[Fact]
	public void AnimateTestMovesFiveUnitsRightInFiveSeconds()
	{
		Start("empty");
		GameObject g = new GameObject("Animated");
		g.transform.position = new Vector3(1, 2, 0);
		g.AddComponent<Animation>();
		g.AddComponent<AnimateTest>();
		Do("wait 2.5");
		Assert.Equal(3.5f, g.transform.position.x, 1);
		Do("wait 2.6");
		// At 2.5 s, x has gone from 1 to 3.5, one unit per second. After 5.1 s in all it is
		// exactly 6 = 1 + 5, so the move stops after five units.
		Assert.Equal(new Vector3(6, 2, 0), g.transform.position);
	}

	[Fact]
	public void TouchMoveDragsTheGrabbedObjectAlongYOnly()
	{
		Start("empty");
		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<TouchMove>();
		GameObject box = new GameObject("Box");
		box.transform.position = new Vector3(1, 1, 0);
		box.AddComponent<BoxCollider>();
		Frame(new Vector3(1.2f, 1.3f, 0), true);
		Frame(new Vector3(3, 2.3f, 0), true);
		// The text is compared because ToString rounds to two decimals and hides float error. The
		// pointer went from y 1.3 to 2.3, so the box moves from 1 to 2, keeping its 0.3 offset,
		// while the pointer's x is ignored.
		Assert.Equal(new Vector3(1, 2, 0).ToString(), box.transform.position.ToString());
		Frame(new Vector3(3, 3, 0), false);
		Frame(new Vector3(3, 0, 0), false);
		Assert.Equal(new Vector3(1, 2, 0).ToString(), box.transform.position.ToString());
	}

	[Fact]
	public void ExitListenerEscapeTogglesTime()
	{
		Start("empty");
		GameObject menu = new GameObject("Menu");
		menu.AddComponent<Animation>();
		new GameObject("Listener").AddComponent<ExitListener>().menu = menu.transform;
		Do("key Escape");
		Assert.Equal(0, Time.timeScale);
		Do("key Escape");
		Assert.Equal(1, Time.timeScale);

		// Holding Escape must toggle once only. GetKeyDown holds just in the first frame, because
		// World.Frame copies the held keys to keysBefore each frame, so time stays at 0.
		Input.keysHeld.Add(KeyCode.Escape);
		Do("wait 0.1");
		Input.keysHeld.Clear();
		Assert.Equal(0, Time.timeScale);
	}
}
