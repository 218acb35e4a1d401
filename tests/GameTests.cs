/*
 * Checks the scene built by Game.LayRoom by playing commands through Game.Command and reading the
 * console text along with corecontroller's public arrays and flags. xUnit creates a new class
 * instance per test, so the constructor gives each test a fresh room at clock 0. Play points the
 * console at a new writer, so each return holds only what those commands printed.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {

	corecontroller core;

	public GameTests() {
		Game.LayRoom();
		core = Game.core;
	}

	static string Play(params string[] commands) {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		foreach (string command in commands) {
			Game.Command(command);
		}
		return output.ToString();
	}

	[Fact]
	public void RodsRiseFromTenSecondsOneEveryTen() {
		Play("wait 9.9");
		Assert.Equal(0, core.up.Count(f => f));
		// The clock reaches 11.5, so the rod raised at 10 is between its rest height 4.75 and 8.5;
		// at 13.0 it has arrived, and at 20.0 a second rod is up.
		Play("wait 1.6");
		Transform rod = core.rods[Array.IndexOf(core.up, true)].transform;
		Assert.InRange(rod.position.y, 4.76f, 8.49f);
		Play("wait 1.5");
		Assert.Equal(8.5f, rod.position.y);
		Play("wait 7");
		Assert.Equal(2, core.up.Count(f => f));
	}

	[Fact]
	public void AlarmRunsFromTenRodsUpAndStopsUnderTen() {
		Assert.DoesNotContain("siren", Play("wait 99.9"));
		Assert.Contains("sound: siren", Play("wait 2.5"));
		Assert.NotEqual(System.Numerics.Quaternion.Identity, core.rot.rotatingObject.transform.rotation);
		Assert.All(core.rot.lights, l => Assert.Equal(8, l.intensity));
		Play(Enumerable.Range(1, 24).Select(i => "click button" + i).ToArray());
		Assert.DoesNotContain("siren", Play("wait 5"));
		Assert.All(core.rot.lights, l => Assert.Equal(0, l.intensity));
	}

	[Fact]
	public void ButtonsLowerTheirRodsUnlessBroken() {
		int[] rodOf = { 5, 0, 7, -1, 4, 9, 3, 2, -1, 6, 8, 1, 10, 12, -1, 18, 11, 13, 19, 14, 17, -1, 16, 15 };
		Play("wait 10");
		int rod = Array.IndexOf(core.up, true);
		int broken = (rod + 1) % 20;
		core.broken[broken] = true;
		for (int i = 0; i < 24; i++) {
			// With every rod raised before each click, the only false entry afterwards is the rod
			// that click lowered, or -1 if it lowered none.
			Array.Fill(core.up, true);
			Play("click button" + (i + 1));
			Assert.Equal(rodOf[i] == broken ? -1 : rodOf[i], Array.IndexOf(core.up, false));
		}
		Play("wait 3");
		Assert.Equal(4.75f, core.rods[rod].transform.position.y);
	}

	[Fact]
	public void ButtonsBreakFromSixtySecondsOneEveryTwenty() {
		Play("wait 59.9");
		Assert.Equal(0, core.broken.Count(f => f));
		Play("wait 20");
		Assert.Equal(1, core.broken.Count(f => f));
		// The clock runs from 79.9 to 440.1, spanning breaks at 80, 100, ..., 440: nineteen
		// distinct broken lines.
		Assert.Equal(19, Play("wait 360.2").Split('\n').Where(l => l.EndsWith("broken")).Distinct().Count());
	}

	[Fact]
	public void MeltdownCopiesExplosionsAtTheCoreAndEveryRod() {
		Play("wait 200.1", "click button1", "wait 14.4");
		GameObject[] copies = Engine.objects.Where(o => o.name == "explosion").ToArray();
		// The original explosion object plus eight copies at each of 21 spots, the core and the 20
		// rods, gives 169.
		Assert.Equal(1 + 8 * 21, copies.Length);
		Assert.All(core.rods, r => Assert.Contains(copies, c => c.transform.position.Equals(r.transform.position)));
	}

	[Fact]
	public void StoryEndsInCompleteShutdown() {
		Play("wait 30");
		string output = Play("click phone", "click theend", "click manualdoor");
		Assert.DoesNotContain("sound: goat", output);
		Assert.Contains("manualdoor plays ManualDoor", output);
		output = Play(Enumerable.Repeat("click phone", 9).Append("click easteregg").Append("f phone").ToArray());
		Assert.Equal(11, output.Split("sound: goat").Length);
		Assert.DoesNotContain("MessageEgg", output);
		Assert.False(core.shutdown);
		Assert.Contains("MessageEgg", Play("click easteregg", "click theend", "wait 20"));
		Assert.Equal(0, core.up.Count(f => f));
	}

	[Fact]
	public void CrosshairDrawnAtTheCentreWhileOriginalOnAndCursorLocked() {
		Screen.lockCursor = false;
		// Two pieces means one print across the eleven frames, since GUI.DrawTexture skips
		// unchanged draws; 375,275 is (800 - 50) / 2, (600 - 50) / 2 from the stub's screen size.
		Assert.Equal(2, Play("wait 1").Split("draw crosshair at 375,275 50x50").Length);
		Assert.True(Screen.lockCursor);
		GUICrosshair.OriginalOn = false;
		Play("wait 1");
		GUICrosshair.OriginalOn = true;
		Assert.Contains("draw crosshair", Play("wait 1"));
	}

	[Fact]
	public void BackgroundPlaysFromTheStart() {
		Assert.StartsWith("sound: background", Play("wait 0.1"));
	}

	[Fact]
	public void StartPlaysTypedCommandsAndAnswersWrongOnes() {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Console.SetIn(new StringReader("wait 2\nclick button1\njump\nclick nothing\nwait\n"));
		Game.Main();
		Assert.Contains("button1 plays buttonPress", output.ToString());
		// Four pieces, because jump, the missing tag and the bare wait each print the help line.
		Assert.Equal(4, output.ToString().Split("commands:").Length);
	}
}
