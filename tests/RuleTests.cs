/*
 * Checks the rules the feature tests depend on: which interfaces hide when another is shown, when
 * a touch counts as a button press, how saved files fall back to defaults, and the loading fader's
 * timing.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests
{
	[Fact]
	public void ShowingAnInterfaceHidesItsLevelAndThoseAbove()
	{
		Run.Start();
		Interface.Show<SettingsMenu>();
		Run.Wait(0.6f);
		Assert.True(Run.Shows("\"Link\""));
		Assert.False(Run.Shows("\"start\""));
		// The settings menu hides the start button but keeps the "Link" title; the level picker
		// hides both and leaves its back button.
		Interface.Show<LevelInterface>();
		Run.Wait(0.7f);
		Assert.False(Run.Shows("\"Link\""));
		Assert.False(Run.Shows("\"sound on\""));
		Assert.True(Run.Shows("\"back\""));
		Interface.Show<Interface>();
		Assert.Contains("warning: Interace does not Exist", Run.output.ToString());
	}

	[Fact]
	public void TouchFiresOnlyWhenTheSameFingerBeganAndEndedOnTheButton()
	{
		Run.Start();
		Vector2 on = Run.Middle("\"settings\""), beside = on + new Vector2(0f, 200f);
		Touch(1, beside, TouchPhase.Began);
		Touch(1, on, TouchPhase.Ended);
		Touch(1, on, TouchPhase.Began);
		Touch(2, on, TouchPhase.Ended);
		// Neither a press begun beside the button nor one ended by another finger opens the
		// settings menu.
		Assert.Null(GameObject.Find("SettingsMenu"));
		Touch(1, on, TouchPhase.Began);
		Touch(1, on, TouchPhase.Ended);
		Assert.NotNull(GameObject.Find("SettingsMenu"));
	}

	/// <summary>
	/// Each phase lasts one frame, because 0.02 s rounds to one 1/60 s frame; the touch list is
	/// then emptied so the next frame sees no touch.
	/// </summary>
	static void Touch(int finger, Vector2 position, TouchPhase phase)
	{
		Engine.SetTouches(new Touch { fingerId = finger, position = position, phase = phase });
		Run.Wait(0.02f);
		Engine.SetTouches();
	}

	[Fact]
	public void SavedFilesAreReadOrDefaulted()
	{
		Run.Start();
		// Sound is turned off first so that reading a missing file shows the default of on, not
		// the previous value.
		Settings.Sound = false;
		Settings.Load("missing.xml");
		Assert.True(Settings.Sound);
		Assert.True(Settings.Music);

		Progress.Load("missing.xml");
		Assert.Equal(Progress.LEVEL_COUNT, Progress.Levels.Length);
		Assert.False(Progress.Levels[0].locked);
		Assert.All(Progress.Levels[1..], level => Assert.True(level.locked));

		File.WriteAllText(Run.dataPath + "/progress.xml", "<Progress><level locked=\"false\"/><level locked=\"true\"/><level locked=\"false\"/></Progress>");
		Progress.Load("progress.xml");
		// A file with three entries gives exactly three levels, not LEVEL_COUNT.
		Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(Progress.Levels, level => level.locked));

		File.WriteAllText(Run.dataPath + "/settings.xml", "<Settings sound=\"fa");
		// Cut-off XML falls back to the defaults, just as a missing file does.
		Settings.Load();
		Assert.True(Settings.Sound);
		File.WriteAllText(Run.dataPath + "/progress.xml", "<Progress><lev");
		Progress.Load("progress.xml");
		Assert.Equal(Progress.LEVEL_COUNT, Progress.Levels.Length);
	}

	[Fact]
	public void LoadingFaderCoversThenActsAfterASecondAndClears()
	{
		Run.Start();
		bool done = false;
		LoadingFader.Show(() => done = true);
		// After 21 frames the fader covers the screen fully; at 57 frames the action has not run,
		// and at 63 it has. After Hide it stays opaque for 36 frames and is gone 27 frames later.
		Run.Wait(0.35f);
		Assert.Equal(1f, Run.Alpha("LoadingFader: sprite blank"));
		Run.Wait(0.6f);
		Assert.False(done);
		Run.Wait(0.1f);
		Assert.True(done);
		LoadingFader.Hide();
		Run.Wait(0.6f);
		Assert.Equal(1f, Run.Alpha("LoadingFader: sprite blank"));
		Run.Wait(0.45f);
		Assert.False(Run.Shows("LoadingFader"));
	}
}
