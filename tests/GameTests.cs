/*
 * Drives the game through Player.Step with xUnit and checks the printed output and the live
 * objects. Each test instance sends console output to its own StringWriter and sets Player.Build
 * as the scene builder. Load then asks for a scene and steps until its ball is in play. Live is
 * cleared on each load, but Time.time and the pending invokes carry over from one test to the
 * next.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the engine stand-in is static, so these tests run one at a time.
public class GameTests
{
	readonly StringWriter printed = new StringWriter();

	public GameTests()
	{
		Console.SetOut(printed);
		SceneManager.Builder = Player.Build;
	}

	// Loads a scene and runs the frames that bring its ball in play.
	void Load(int scene)
	{
		SceneManager.LoadScene(scene);
		// The first step only builds the scene at its end, and the second gives its behaviours
		// Awake and Start. Objects those behaviours create, such as the ball copy, start in the
		// third step.
		for (int i = 0; i < 3; i++)
		{
			Player.Step("");
		}
	}

	static Rigidbody2D Ball => Player.Find("Ball").GetComponent<Rigidbody2D>();

	[Fact]
	public void ArrowsMoveThePaddleAndTheBallOnIt()
	{
		Load(1);
		Player.Step("LeftArrow");
		// The expected x is one step of speed 10 at 1/60 second to the left, checked to four
		// decimal places.
		Assert.Equal(-10 / 60f, Player.Find("Paddle").transform.position.x, 4);
		for (int i = 0; i < 100; i++)
		{
			Player.Step("RightArrow");
		}
		// A hundred steps at 1/6 unit each would reach about 16.5, so 7.93 is a limit the paddle
		// stops at; the ball, parented to the paddle, ends at the same x.
		Assert.Equal(7.93f, Player.Find("Paddle").transform.position.x);
		Assert.Equal(7.93f, Player.Find("Ball").transform.position.x);
	}

	[Fact]
	public void SpaceLaunchesTheBallOnRelease()
	{
		Load(1);
		Player.Step("Space");
		// While Space is still held the ball stays kinematic, because the launch comes on the step
		// after release.
		Assert.True(Ball.isKinematic);
		Player.Step("");
		Assert.Null(Ball.transform.parent);
		Assert.False(Ball.isKinematic);
		// The stub's AddForce adds straight to velocity, so force 3000 shows as velocity 3000.
		Assert.Equal(3000, Ball.velocity.x);
		Assert.Equal(3000, Ball.velocity.y);
		Player.Step("Space");
		Player.Step("");
		// A second press and release does not add another 3000.
		Assert.Equal(3000, Ball.velocity.y);
	}

	[Fact]
	public void OnlyAWallPushesTheBall()
	{
		Load(1);
		Player.Step("hit Ball TopWall");
		Assert.Contains("sound bleep\nsound wall", printed.ToString());
		// The expected value is 1/60 × 3000 = 50.
		Assert.Equal(Time.deltaTime * 3000, Ball.velocity.y);
		Player.Step("hit Ball Paddle");
		Assert.Equal(Time.deltaTime * 3000, Ball.velocity.y);
	}

	[Fact]
	public void OnlyTheBallBreaksABrickAndTheLastWins()
	{
		Load(1);
		Player.Step("hit Paddle Brick1");
		Assert.NotNull(Player.Find("Brick1"));
		Assert.Contains("Score: 1", Player.Step("hit Ball Brick1"));
		Assert.Null(Player.Find("Brick1"));
		Player.Step("hit Ball Brick2");
		Player.Step("hit Ball Brick3");
		// Breaking the third brick asks for scene 2, which is the last thing printed.
		Assert.EndsWith("scene 2\n", printed.ToString());
	}

	[Fact]
	public void TheKillBoxTakesALifeAndTheThirdEndsTheGame()
	{
		Load(1);
		var lost = Ball;
		Assert.Contains("Lives: 2", Player.Step("hit Ball KillBox"));
		Assert.Contains("sound bass", printed.ToString());
		Assert.DoesNotContain(lost.gameObject, GameObject.Live);
		Assert.Equal(Player.Find("Paddle").transform, Ball.transform.parent);
		Player.Step("hit Ball KillBox");
		// Two losses are not enough to end the game; the third one asks for scene 3.
		Assert.DoesNotContain("scene 3", printed.ToString());
		Player.Step("hit Ball KillBox");
		Assert.EndsWith("scene 3\n", printed.ToString());
	}

	[Fact]
	public void TShakesTheCameraForAWhile()
	{
		Load(1);
		var camera = Player.Find("Main Camera").transform;
		Player.Step("T");
		Assert.NotEqual(new Vector3(0, 0, -100), camera.position);
		for (int i = 0; i < 5; i++)
		{
			Player.Step("");
		}
		// Comparing strings rounds to two decimals, so tiny float leftovers still match after five
		// more steps.
		Assert.Equal("(0.00, 0.00, -100.00)", camera.position.ToString());
	}

	/// <summary>
	/// Each row gives the starting scene, one input line, and the text the run must print last.
	/// </summary>
	[Theory]
	[InlineData(1, "Escape", "scene 0")]
	[InlineData(4, "Escape", "scene 0")]
	[InlineData(0, "click Menu", "scene 1")]
	[InlineData(0, "click Controls", "scene 4")]
	[InlineData(4, "click MainMenu", "scene 0")]
	[InlineData(3, "click RestartGame", "scene 1")]
	[InlineData(2, "click Exit", "quit")]
	public void KeysAndButtonsChangeScenes(int from, string line, string shown)
	{
		Load(from);
		Player.Step(line);
		Assert.EndsWith(shown + "\n", printed.ToString());
	}
}
