using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class GameFlowTests : GameTest
{
	static object F(string name) => typeof(SkaterControl).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Script<SkaterControl>());

	[Fact]
	public void ProbeRace()
	{
		Start();
		Do(File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "jobs", "13-race.txt")));
		var w = new StringWriter();
		for (int i = 0; i < 400; i++) { if (Scene == 4) { w.WriteLine("scene4 at " + i); break; } Do("wait 1"); }
		File.WriteAllText("/tmp/proberace.txt", w.ToString() + log);
	}

	[Theory]
	[InlineData(0, 1, true, 980)] [InlineData(0, 1, true, 1000)] [InlineData(0, 1, true, 1020)] [InlineData(0, 1, true, 1040)] [InlineData(0, 1, true, 1060)] [InlineData(0, 1, true, 1075)]
	[InlineData(1, 2, false, 1100)] [InlineData(1, 2, false, 1140)] [InlineData(1, 2, false, 1160)] [InlineData(1, 2, false, 1180)] [InlineData(1, 2, false, 1200)]
	public void Probe(int loc, int lvl, bool race, int tapAt)
	{
		Start(4);
		GlobalSettings.levelSelectCurrentLocationNumber = race ? 1 : loc; GlobalSettings.levelSelectCurrentLevelNumber = lvl; GlobalSettings.raceMode = race;
		GlobalSettings.SaveLevelSelectUserData();
		var w = new StringWriter();
		int prevMv = -1;
		for (int i = 0; i < 6000; i++)
		{
			if (i == tapAt) Do("tap GEN_TRICK_UP"); else Do("wait 1");
			if (Scene != 4) { w.WriteLine("scene " + Scene); break; }
			Transform s = Script<SkaterControl>().theSkater;
			int mv = (int)F("currentMoveType");
			if (mv == 4 && prevMv != 4) w.WriteLine($"SLAM {i} x={s.position.x:F1} y={s.position.y:F1} lives={GlobalSettings.levelSelectNumberOfLives}");
			prevMv = mv;
			if (i % 200 == 0) w.WriteLine($"{i} x={s.position.x:F1} y={s.position.y:F1} st={F("currentGameState")} mv={mv} lives={GlobalSettings.levelSelectNumberOfLives} t={F("timeElapsed")}");
			if ((bool)F("showEndgameMenu")) { w.WriteLine(i + " MENU\n" + Shown); break; }
		}
		File.WriteAllText($"/tmp/probe_{loc}_{lvl}_{race}_{tapAt}.txt", w.ToString() + "\n----\n" + log);
	}
}
