using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The levels, FirstLevel and SecondLevel: jobs L1 to L9.</summary>
public class LevelTests
{
	static readonly string[] loadAll = { "drag Plank RotateColliderV", "drag Box1 ObjectCollider", "drag Box2 ObjectCollider" };

	static void StartDriving(string level = "FirstLevel")
	{
		Start(level, loadAll);
		Do("click Go");
	}

	[Fact]
	public void ALevelStartsCountingItsFreight()
	{
		Start("FirstLevel", "wait 0.1");
		Assert.Contains("sound: progresoInicio", Lines);
		Assert.Equal("MainCamera", Camera());
		Assert.Equal(3, GameUtils.GetObjectCount());
		Assert.Equal(140, GameUtils.getRequiredTotalLevelPoints());
		AssertNear(new Vector3(12.19f, -6.95f, 0), At("OK"));
	}

	[Fact]
	public void FreightSnapsOntoFreeSlotsOfItsLength()
	{
		Start("FirstLevel", "drag Plank RotateColliderH");
		AssertNear(new Vector3(3.4f, 1.9f, 0), At("Plank"));
		// Rotations are compared as text rounded to two decimals, so float error below that
		// doesn't fail the test.
		Assert.Equal(Quaternion.Euler(0, 0, 90).ToString(), Find("Plank").transform.rotation.ToString());
		Do("drag Plank RotateColliderV");
		AssertNear(new Vector3(1.9f, 2.2f, 0), At("Plank"));
		Assert.Equal(Quaternion.identity.ToString(), Find("Plank").transform.rotation.ToString());
		Assert.Equal(1, GameUtils.getObjectsPositionedCount());
		Assert.Null(Find("Indicator"));

		Vector3 slot = At("ObjectCollider");
		// Box1 is dragged by hand: press over it, then hold over the slot, where OK moves to mark
		// it. On release the box lands on the slot and the placed count reaches 2. Picking it up
		// again lowers the count to 1.
		Frame("Box1", true);
		Frame(slot, true);
		Frame(slot, true);
		AssertNear(new Vector3(2.19f, 3.05f, 0), At("OK"));
		Frame(slot, false);
		AssertNear(slot, At("Box1"));
		Assert.Equal(2, GameUtils.getObjectsPositionedCount());
		Frame("Box1", true);
		Assert.Equal(1, GameUtils.getObjectsPositionedCount());
		Frame("Box1", false);

		Lines.Clear();
		Do("drag Box2 Go");
		AssertNear(new Vector3(7, 1.5f, 0), At("Box2"));
		Assert.Equal(2, GameUtils.getObjectsPositionedCount());
		Assert.Contains("sound: agarraSuelta", Lines);
	}

	[Fact]
	public void GoStartsTheDriveOnlyWithEveryPiecePlaced()
	{
		Start("FirstLevel", loadAll.Take(2).ToArray());
		Do("click Go");
		AssertNear(new Vector3(6.8f, 4.3f, 0), At("Go"));
		Assert.False(Find("CarBody").rigidbody.useGravity);
		Vector3 car = At("CarBody");
		Do("hold CtrlRight 1");
		Assert.Equal(car, At("CarBody"));

		// With the third piece placed, Go moves off to (100, 0), gravity comes on, and the freight
		// stops being a trigger and can no longer be dragged.
		Do(loadAll[2], "click Go");
		AssertNear(new Vector3(100, 0, 0), At("Go"));
		Assert.True(Find("CarBody").rigidbody.useGravity);
		Assert.Equal(102.5f, At("ObjectsGrid").x, 3);
		Assert.False(Find("Box1").collider.isTrigger);
		Vector3 box = At("Box1");
		Do("drag Box1 MainCamera");
		Assert.Equal(box, At("Box1"));
	}

	[Fact]
	public void TheButtonsDriveAndBrakeAndTheCameraFollows()
	{
		StartDriving();
		CarController car = Find("CarBody").GetComponent<CarController>();
		for (int i = 0; i < 90; i++)
			Frame("CtrlRight", true);
		// After 90 frames of the right button, accel is expected between 0.3 and 0.41, with torque
		// above 7, emission on and the body moving right. One left frame sets accel to -0.7 at
		// once.
		Assert.InRange(car.accel, 0.3f, 0.41f);
		Assert.True(car.WColBack[0].motorTorque > 7);
		Assert.True(car.emiterBack.enableEmission);
		Assert.True(Find("CarBody").rigidbody.velocity.x > 1);
		Frame("CtrlLeft", true);
		Assert.Equal(-0.7f, car.accel);

		Vector3 background = At("SegundoPlano");
		Find("CarBody").transform.position = new Vector3(8, 1, 0);
		Frame("CtrlLeft", false);
		Do("wait 0.1");
		Assert.Equal(At("CarBody").x, At("MainCamera").x, 3);
		// The body moved by hand to x = 8 is matched by the camera's x after 0.1 s. The background
		// must move at least 1 but stay under a bound taken from the camera's x.
		Assert.InRange(At("SegundoPlano").x - background.x, 1, At("MainCamera").x - 4.57905f - 0.01f);
	}

	[Fact]
	public void FreightOnTheGroundIsLostWithAPuffAndItsPoints()
	{
		StartDriving();
		GameObject box = Find("Box1");
		Do("move Box1 10 -0.5", "wait 0.05");
		// The implicit bool is false once an object is destroyed, so this checks that Box1 went
		// when it reached the ground.
		Assert.False(box);
		Assert.Contains("sound: caidaObjetos", Lines);
		Assert.True(Find("Puff(Clone)").transform.localScale.x > 1);
		ShowNumber points = Find("LostPoints(Clone)").GetComponent<ShowNumber>();
		Assert.Equal("40", points.figuresToShow[0].sprite.name + points.figuresToShow[1].sprite.name);
		Assert.True(At("LostPoints(Clone)").y > 0.5f);
		// The puff is gone 0.3 s later, and the lost-points number after a further 0.7 s.
		Do("wait 0.3");
		Assert.Null(Find("Puff(Clone)"));
		Do("wait 0.7");
		Assert.Null(Find("LostPoints(Clone)"));

		Do("move CarBody 12 1", "wait 0.05");
		Assert.Contains("sound: madera", Lines);
	}

	[Fact]
	public void AtTheEndTheCraneLiftsTheTruckAndTheResultsShow()
	{
		StartDriving();
		Do("move CarBody 20.5 1", "wait 0.7");
		Assert.False(Find("CtrlLeft").renderer.enabled || Find("CtrlRight").renderer.enabled || Find("Pause").renderer.enabled);
		Assert.Null(GameObject.FindWithTag("Pendulo"));
		Assert.Null(GameObject.FindWithTag("PuenteDeslizanteSimple"));
		Assert.InRange(At("Grua").y - At("CarBody").y, 1.55f, 1.7f);
		Assert.Equal(At("CarBody").x, At("Grua").x);
		Vector3 hook = At("GruaPiece");
		// With the body placed 0.45 below the hook, the crane is expected 4 s later at y 5 or
		// higher, with the body hanging 1.85 below it and three stars earned.
		Find("CarBody").transform.position = new Vector3(hook.x, hook.y - 0.45f, 0);
		Do("wait 4");
		Assert.True(At("Grua").y >= 5);
		Assert.Equal(At("Grua").y - 1.85f, At("CarBody").y, 3);
		Assert.Contains("sound: finalOK", Lines);
		Assert.DoesNotContain("sound: levelFailed", Lines);
		Assert.Contains("Star count: 3", Lines);
		Assert.True(Find("NextLevel").renderer.enabled);
		Assert.Equal("CompleteLevel", Find("LevelCompleted").GetComponent<SpriteRenderer>().sprite.name);
		AssertNear(At("MainCamera"), At("GameResults"));

		Do("click NextLevel");
		Assert.Equal("SecondLevel", Application.loadedLevelName);
		Assert.Contains("<yes>1</yes>", System.IO.File.ReadAllText(Application.persistentDataPath + "/secondLevel.xml"));
	}

	[Fact]
	public void WithNoFreightLeftTheLevelFails()
	{
		StartDriving();
		// All freight is dropped before a short drive, so the body ends stopped, the crane rises,
		// the failure menu comes to the camera, results move to x = -50, and the failure sound
		// plays exactly once.
		Do("move Box1 10 -0.5", "move Box2 11 -0.5", "move Plank 12 -0.5", "hold CtrlRight 0.5", "move CarBody 4 1", "wait 4.5");
		Assert.Equal(0, Find("CarBody").rigidbody.velocity.x);
		Assert.True(At("Grua").y >= 5);
		Assert.Equal(5.5f, At("GruaBarra").x, 3);
		AssertNear(At("MainCamera"), At("FailedLevelMenu"));
		Assert.Equal(-50, At("GameResults").x);
		Assert.Single(Lines, "sound: levelFailed");
	}

	[Fact]
	public void EscapeOpensThePauseMenuAndFreezesTimeWhenItHasPlayed()
	{
		Start("FirstLevel", "key Escape", "wait 0.05");
		Assert.Equal(At("MenuPosCamera0"), At("MenuPause(Clone)"));
		Assert.Equal(At("MenuPosCamera0"), At("Tapa(Clone)"));
		Assert.True(Find("MenuPause(Clone)").animation.isPlaying);
		Assert.Equal(1, Time.timeScale);
		Do("wait 0.6");
		Assert.Equal(0, Time.timeScale);
		Assert.False(Find("Pause").renderer.enabled);
		Do("key Escape");
		Assert.True(World.quit);

		Start("FirstLevel");
		// A held Escape is one press only, since GetKeyDown needs the key absent in the frame
		// before, so time pauses but no quit follows.
		Input.keysHeld.Add(KeyCode.Escape);
		Do("wait 0.6");
		Input.keysHeld.Clear();
		Assert.Equal(0, Time.timeScale);
		Assert.False(World.quit);
	}

	[Fact]
	public void ThePauseButtonPausesButNotOnceTheLevelIsOver()
	{
		Start("FirstLevel", "click Pause");
		Assert.Contains("sound: button", Lines);
		Assert.NotNull(Find("MenuPause(Clone)"));

		Start("FirstLevel", "wait 0.1");
		Find("KeyListener").SendMessage("setTerminateLevel", true);
		Do("key Escape", "click Pause");
		Assert.Null(Find("MenuPause(Clone)"));
	}

	[Theory]
	[InlineData("Resume")]
	[InlineData("Tapa")]
	public void ResumeOrTapaResumes(string button)
	{
		Start("FirstLevel", "key Escape", "wait 0.6", "click " + button, "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(Find("MenuPause(Clone)"));
		Assert.Null(Find("Tapa(Clone)"));
		Assert.False(KeyListener.GetIsPause());
	}

	[Fact]
	public void ReloadStartsTheLevelAgainAndBackMenuOpensTheSubLevels()
	{
		Start("FirstLevel", loadAll);
		Do("key Escape", "wait 0.6", "click Reload", "wait 0.1");
		Assert.Equal(1, Lines.Count(l => l == "loaded level: FirstLevel"));
		Assert.Equal(0, GameUtils.getObjectsPositionedCount());
		Assert.Equal(3, GameUtils.GetObjectCount());

		Do("key Escape", "wait 0.6", "click BackMenu", "wait 0.1");
		Assert.Equal("generalMenu", Application.loadedLevelName);
		Assert.Equal("SubLevelsCamera", Camera());
	}

	[Theory]
	[InlineData("FirstLevel", new[] { 60, 70, 100, 130 }, new[] { 0, 1, 2, 3 }, 100)]
	[InlineData("SecondLevel", new[] { 94, 95, 100, 115, 130 }, new[] { 0, 1, 2, 3, 3 }, 130)]
	public void ResultsStarsStepUpWithTheScore(string level, int[] scores, int[] stars, int passMark)
	{
		Start(level, "wait 0.1");
		GameObject results = Find("ShowFinalLevelScore");
		for (int i = 0; i < scores.Length; i++)
		{
			results.SendMessage("SetNumberToShow", scores[i]);
			Do("wait 0.05");
			// Stars are counted by yellow sprite. In FirstLevel, 60 gives none, 70 one, 100 two
			// and 130 three, and NextLevel shows from the pass mark.
			Assert.Equal(stars[i], Enumerable.Range(1, 3).Count(n => Find("Star" + n).GetComponent<SpriteRenderer>().sprite.name == "StarYellow"));
			Assert.Equal(scores[i] >= passMark, Find("NextLevel").renderer.enabled);
			Assert.Equal(scores[i] >= passMark ? "CompleteLevel" : "IncompleteLevel", Find("LevelCompleted").GetComponent<SpriteRenderer>().sprite.name);
		}
	}
}
