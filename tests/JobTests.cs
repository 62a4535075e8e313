/*
 * Each test restarts the program through Run, which loads "menuscene" with a temporary data folder
 * unless it is given one, and then steps one second. The test then feeds clicks, keys and waits,
 * and checks the engine's listing of what is shown, with alpha and screen position, along with
 * console output and saved files. Run.Wait rounds to whole 1/60 s frames, so 0.6 s is 36 frames
 * and 0.02 s is one.
 */
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, through Game as the level "menuscene" builds the program.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Levels 0, 1 and 3 are open and levels 2 and 4 are locked; the file is written as
	/// game_progress.xml before a restart so that the new run reads it.
	/// </summary>
	const string PROGRESS = "<Progress><level locked=\"false\"/><level locked=\"false\"/><level locked=\"true\"/><level locked=\"false\"/><level locked=\"true\"/></Progress>";

	/// <summary>
	/// Start has already run one second, so the tap ring appears 2.3 s after that, is gone one
	/// second later, and is back within seven more.
	/// </summary>
	[Fact]
	public void TitleScreenFadesInPlaysMusicAndPulsesTheTapHint()
	{
		Run.Start();
		Assert.Equal(1f, Run.Alpha("\"Link\""));
		Assert.Equal(1f, Run.Alpha("\"start\""));
		Assert.Equal(1f, Run.Alpha("\"settings\""));
		Assert.True(Run.Shows("audio menu_music"));
		Assert.False(Run.Shows("sprite ring"));
		Run.Wait(2.3f);
		Assert.True(Run.Shows("tap: sprite ring"));
		Run.Wait(1f);
		Assert.False(Run.Shows("sprite ring"));
		Run.Wait(7f);
		Assert.True(Run.Shows("tap: sprite ring"));
	}

	[Fact]
	public void MenuOptionRunsItsActionOnlyInsideItsBoxAndFades()
	{
		Run.Start();
		Vector2 settings = Run.Middle("\"settings\"");
		// A point 40 pixels off the middle lies outside the settings box, so the title screen must
		// stay.
		Run.Click(settings.x, settings.y + 40f);
		Run.Wait(0.6f);
		Assert.True(Run.Shows("\"start\""));
		// The settings menu is not listed right after the hit and is fully opaque half a second
		// later.
		Run.Click(settings.x, settings.y);
		Assert.False(Run.Shows("\"sound on\""));
		Run.Wait(0.5f);
		Assert.False(Run.Shows("\"start\""));
		Assert.Equal(1f, Run.Alpha("\"sound on\""));
	}

	[Fact]
	public void LevelPickerDrawsTheOpenLevelsOfTheFile()
	{
		Run.Start();
		File.WriteAllText(Run.dataPath + "/game_progress.xml", PROGRESS);
		Run.Start(Run.dataPath);
		Run.Click("\"start\"");
		Run.Wait(0.6f);
		Assert.Contains("level_0: sprite ring", Run.Line("level_0"));
		Assert.Contains("level_1: sprite ring", Run.Line("level_1"));
		Assert.Contains("level_3: sprite circle", Run.Line("level_3"));
		// Locked levels have no listing line, but level_2 still exists as an object, so its world
		// position is projected to screen pixels for a click that must start no loading.
		Assert.False(Run.Shows("level_2"));
		Assert.False(Run.Shows("level_4"));
		Vector3 locked = MainCamera.mainCamera.WorldToScreenPoint(GameObject.Find("level_2").transform.position);
		Run.Click(locked.x, locked.y);
		Run.Click("\"back\"");
		Run.Wait(0.6f);
		Assert.False(Run.Shows("LoadingFader"));
		Assert.True(Run.Shows("\"start\""));

		// Back before the title screen's deactivation is due keeps it shown.
		Run.Click("\"start\"");
		// Six frames is short of the 36 that the other clicks wait for the title screen to go.
		Run.Wait(0.1f);
		Run.Click("\"back\"");
		Run.Wait(1f);
		Assert.True(Run.Shows("\"Link\""));
		Assert.True(Run.Shows("\"start\""));
	}

	[Fact]
	public void PlayingALevelCoversTheScreenAndSwitchesTheMusic()
	{
		Run.Start();
		Run.Click("\"start\"");
		Run.Wait(0.6f);
		Run.Click("level_0");
		Run.Wait(0.5f);
		Assert.Equal(1f, Run.Alpha("LoadingFader: sprite blank"));
		Run.Wait(1.6f);
		Assert.True(Run.Shows("pause_btn: sprite pause alpha 1.00 at (1244, 684)"));
		Assert.True(Run.Shows("audio game_music"));
		Assert.False(Run.Shows("audio menu_music"));
		Assert.False(Run.Shows("LoadingFader"));
		// Inside a level, Escape must not open the quit dialog, whose buttons are listed as gui
		// button.
		Run.Key(KeyCode.Escape);
		Assert.False(Run.Shows("gui button"));
	}

	[Fact]
	public void PauseOpensTheMenuAndResumeBringsTheButtonBack()
	{
		Run.Start();
		Run.PlayLevel();
		Run.Click("pause_btn");
		Assert.Contains("sound button", Run.output.ToString());
		Run.Wait(1f);
		// The backdrop settles at alpha 0.56, checked to two decimals.
		Assert.Equal(0.56f, Run.Alpha("fader: sprite blank"), 2);
		Assert.True(Run.Shows("\"resume\""));
		Assert.True(Run.Shows("\"quit\""));
		// While paused, the button's y of 828 is 144 above its playing 684 and beyond the
		// 720-pixel screen height.
		Assert.True(Run.Shows("pause_btn: sprite pause alpha 1.00 at (1244, 828)"));
		Run.Click("\"resume\"");
		Run.Wait(1f);
		Assert.True(Run.Shows("pause_btn: sprite pause alpha 1.00 at (1244, 684)"));
		Assert.False(Run.Shows("fader:"));
		Assert.False(Run.Shows("\"resume\""));
	}

	[Fact]
	public void QuitBuildsTheMenuSceneAnew()
	{
		Run.Start();
		GameObject game = GameObject.Find("Game");
		Run.PlayLevel();
		Run.Click("pause_btn");
		Run.Wait(1f);
		Run.Click("\"quit\"");
		Run.Wait(0.5f);
		Assert.Equal(1f, Run.Alpha("LoadingFader: sprite blank"));
		Run.Wait(2f);
		Assert.NotSame(game, GameObject.Find("Game"));
		// Unity's == reports the destroyed first Game as null.
		Assert.True(game == null);
		Assert.Equal(1f, Run.Alpha("\"start\""));
		Assert.True(Run.Shows("audio menu_music"));
		Assert.False(Run.Shows("LoadingFader"));
	}

	[Fact]
	public void SettingsToggleSaveAndSilence()
	{
		Run.Start();
		Run.Click("\"settings\"");
		Run.Wait(0.6f);
		Run.Click("\"sound on\"");
		Assert.True(Run.Shows("\"sound off\""));
		Assert.Contains("sound=\"false\"", File.ReadAllText(Run.dataPath + "/settings.xml"));
		// Clearing the output leaves only what the Play call below writes, so a muted button sound
		// shows as an absence.
		Run.output.GetStringBuilder().Clear();
		SoundEffects.Button.Play();
		Assert.DoesNotContain("sound button", Run.output.ToString());

		Run.Click("\"music on\"");
		Assert.Contains("music=\"false\"", File.ReadAllText(Run.dataPath + "/settings.xml"));
		Assert.False(Run.Shows("audio "));
		Run.Click("\"music off\"");
		Assert.True(Run.Shows("audio menu_music"));

		Run.Click("\"back\"");
		Run.Wait(0.6f);
		Assert.True(Run.Shows("\"start\""));
		// Restarting on the same folder reads settings.xml back: sound stays off and music is on
		// again.
		Run.Start(Run.dataPath);
		Assert.False(Settings.Sound);
		Assert.True(Settings.Music);
	}

	[Fact]
	public void BackKeyAsksToQuit()
	{
		Run.Start();
		Run.Key(KeyCode.Escape);
		Run.Wait(0.6f);
		Assert.True(Run.Shows("gui button \"V\" (532, 324, 72, 72)"));
		Assert.False(Run.Shows("\"start\""));
		// The V button is 72 pixels square at (532, 324), so its centre is (568, 360); (712, 360)
		// lies 144 pixels to the right and is expected to cancel.
		Run.Click(712f, 360f);
		Run.Wait(0.6f);
		Assert.True(Run.Shows("\"start\""));
		Assert.False(Run.Shows("gui button"));
		Run.Key(KeyCode.Escape);
		Run.Click(568f, 360f);
		Assert.True(Engine.quitCalled);
	}

	[Fact]
	public void FrameCounterShowsAtTheTopLeft()
	{
		Run.Start();
		Run.Wait(1f);
		// Start's first second is followed by 60 more frames, so the label fixed at (10, 10, 50,
		// 50) must read 55 to 62.
		Match counter = Regex.Match(Run.Line("gui label"), "label \"(\\d+)\" \\(10, 10, 50, 50\\)");
		Assert.InRange(int.Parse(counter.Groups[1].Value), 55, 62);
	}

	[Fact]
	public void PauseButtonFollowsTheScreenSize()
	{
		Run.Start();
		Run.PlayLevel();
		Engine.SetScreen(1000, 1000);
		Run.Wait(0.1f);
		// At 1280×720 the button sits 36 pixels in from the right and top edges, which is 5% of
		// the height; at 1000×1000 that becomes 50, giving (950, 950).
		Assert.True(Run.Shows("pause_btn: sprite pause alpha 1.00 at (950, 950)"));
		Assert.Equal(6f, InterfaceCamera.instance.FindCoords(new Vector2(1000f, 1000f)).y, 3);
	}

	[Fact]
	public void MusicStartsAgainAfterItsEndUnlessStopped()
	{
		Run.Start();
		Run.Wait(10f);
		// Two starts within ten seconds show that the music began again after it ended.
		Assert.Equal(2, Regex.Matches(Run.output.ToString(), "sound menu_music").Count);
		Assert.True(Run.Shows("audio menu_music"));
		Music.menu.Stop();
		Run.Wait(10.5f);
		Assert.False(Run.Shows("audio menu_music"));
	}

	[Fact]
	public void TextEffectFadesInRisesAndGoes()
	{
		Run.Start();
		TextEffect.Show(Vector3.zero, "+10", Color.white);
		Run.Wait(0.1f);
		float first = Run.Alpha("\"+10\"");
		Assert.InRange(first, 0.01f, 0.9f);
		Run.Wait(0.5f);
		Assert.Equal(1f, Run.Alpha("\"+10\""));
		// (640, 360) is the centre of a 1280×720 screen; by 0.6 s the text must be listed
		// elsewhere, and by 1.9 s it must be gone.
		Assert.DoesNotContain("(640, 360)", Run.Line("\"+10\""));
		Run.Wait(1.3f);
		Assert.False(Run.Shows("\"+10\""));
	}

	class FirstInterface : GUIInterface { }

	class SecondInterface : GUIInterface { }

	[Fact]
	public void GUIInterfaceKeepsOneOfAType()
	{
		Run.Start();
		FirstInterface first = GUIInterface.Create<FirstInterface>();
		Assert.Same(first, GUIInterface.Create<FirstInterface>());
		SecondInterface second = GUIInterface.Create<SecondInterface>();
		Run.Wait(0.1f);
		// The wait gives the first interface frames to be removed after the second type is
		// created.
		Assert.True(first == null);
		Assert.Same(second, GUIInterface.currentInterface);
	}

	[Fact]
	public void ControlTurnsMouseAndCtrlIntoTouches()
	{
		Run.Start();
		Engine.SetMouse(640f, 360f, true);
		Run.Wait(0.02f);
		Assert.Equal(TouchState.Begin, Control.activeTouches[0].state);
		Engine.SetMouse(1280f, 720f, true);
		Run.Wait(0.02f);
		Assert.Equal(TouchState.Touch, Control.activeTouches[0].state);
		// The asserts imply 60 pixels per unit about the centre: (1280 − 640) / 60 ≈ 10.67 and
		// (720 − 360) / 60 = 6. The previous position keeps the centre's 0.
		Assert.Equal(10.67f, Control.activeTouches[0].position.x, 2);
		Assert.Equal(6f, Control.activeTouches[0].position.y, 3);
		Assert.Equal(0f, Control.activeTouches[0].previosPosition.x, 3);
		Engine.SetMouse(1280f, 720f, false);
		Run.Wait(0.02f);
		Assert.Equal(TouchState.End, Control.activeTouches[0].state);

		Engine.SetKey(KeyCode.LeftControl, true);
		Run.Wait(0.02f);
		// Left Ctrl alone makes a single touch with id 1 at x 0, not at the mouse, and that touch
		// ends on release.
		Assert.Equal(1, Control.activeTouchCount);
		Assert.Equal(1, Control.activeTouches[0].id);
		Assert.Equal(0f, Control.activeTouches[0].position.x, 3);
		Run.Wait(0.02f);
		Engine.SetKey(KeyCode.LeftControl, false);
		Run.Wait(0.02f);
		Assert.Equal(TouchState.End, Control.activeTouches[0].state);
	}
}
