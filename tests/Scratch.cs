using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class Scratch : GameTest
{
	readonly ITestOutputHelper o;
	public Scratch(ITestOutputHelper o) { this.o = o; }
	static object F(string n) => typeof(SkaterControl).GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Script<SkaterControl>());

	void Map(int loc, string map)
	{
		Start(4);
		GlobalSettings.levelSelectCurrentLocationNumber = loc;
		o.WriteLine("unl " + (GlobalSettings.numberOfLevelsUnlocked == null) + " comp " + (GlobalSettings.numberOfLevelsCompleted == null) + " ti " + (typeof(GlobalSettings).TypeInitializer != null));
		GlobalSettings.SaveLevelSelectUserData();
		if (map != null) PlayerPrefs.SetString("customGrind", map);
	}

	void Trace(int frames, int every, params string[] cmdsAt)
	{
		for (int i = 0; i < frames; i++)
		{
			foreach (string c in cmdsAt) { var p = c.Split(':'); if (int.Parse(p[0]) == i) Do(p[1]); }
			Do("wait 1");
			if (i % every == 0)
			{
				Transform r = Obj("theSkater");
				o.WriteLine($"{i}: pos {r.position.x:F2},{r.position.y:F2} rot {r.rotation.eulerAngles.z:F1} move {F("currentMoveType")} trick {F("currentTrick")} mv {F("moveVector")} score {Text("GUI_score3DText")} lives {Text("GUI_lives3DText")} tricks [{Text("GUI_tricks3DText").Replace("\n","/")}]");
			}
		}
	}

	static string Row(int n, params (int at, string ids)[] parts)
	{
		var r = Enumerable.Repeat("0", n).ToArray();
		foreach (var (at, ids) in parts) { var a = ids.Split(','); for (int i = 0; i < a.Length; i++) r[at + i] = a[i]; }
		return string.Join(",", r);
	}
	static string Rep(string id, int n) => string.Join(",", Enumerable.Repeat(id, n));

	// A track from rows of ids: "id*n" repeats, "." is an empty cell.
	static string Track(params string[] rows)
	{
		var cells = rows.Select(r => r.Split(' ', StringSplitOptions.RemoveEmptyEntries).SelectMany(t => t.Contains('*') ? Enumerable.Repeat(t.Split('*')[0], int.Parse(t.Split('*')[1])) : new[] { t }).Select(t => t == "." ? "0" : t).ToList()).ToList();
		int w = cells.Max(c => c.Count);
		return string.Join("\n", cells.Select(c => string.Join(",", c.Concat(Enumerable.Repeat("0", w - c.Count))))) + "\n";
	}

	[Fact]
	public void Level11()
	{
		Map(1, null);
		Trace(3600, 30, "150:tap GEN_TRICK_UP", "400:tap GEN_TRICK_UP", "900:tap GEN_TRICK_UP");
		o.WriteLine(string.Join(" | ", GlobalSettings.boulderList.Cast<Transform>().Select(t => t.name + t.position)));
		o.WriteLine(log.ToString());
	}

	[Fact]
	public void Manual()
	{
		Map(1, Track("", "1*40", "15*40"));
		GlobalSettings.levelSelectAutoMode = false; GlobalSettings.SaveLevelSelectUserData();
		Trace(260, 5, "150:touch 700 300", "151:touch 730 330", "152:release");
	}

	[Fact]
	public void Combo()
	{
		Map(1, Track("", "1*8 73 70*10 72 1*10", "15*31"));
		Trace(330, 5, "180:tap GEN_TRICK_UP", "240:tap GEN_TRICK_UP");
	}

	[Theory]
	[InlineData(1, "1*20 103 1*20", "")]
	[InlineData(2, "1*20 103 1*20", "")]
	[InlineData(3, "1*20 102 1*20", "")]
	[InlineData(2, "1*20 104 1*20", "")]
	[InlineData(3, "1*20 104 1*20", "")]
	[InlineData(2, "1*41", ".*19 105")]
	[InlineData(4, "1*41", ".*19 106")]
	[InlineData(4, "1*41", ".*19 107")]
	[InlineData(4, "1*20 110 1*20", "")]
	public void Hazard(int loc, string ground, string above)
	{
		Map(loc, Track(above, ground, "15*41"));
		var list = GlobalSettings.boulderList;
		for (int i = 0; i < 600; i++)
		{
			Do("wait 1");
			if (i % 20 == 0)
			{
				var hz = GlobalSettings.boulderList.Cast<Transform>().Concat(GlobalSettings.ghoulList.Cast<Transform>()).Concat(GlobalSettings.pitchForkList.Cast<Transform>()).Concat(GlobalSettings.flamingBarrelList.Cast<Transform>());
				Transform r = Obj("theSkater");
				o.WriteLine($"{i}: rider {r.position.x:F1},{r.position.y:F1} lives {Text("GUI_lives3DText")} hz " + string.Join(" ", hz.Select(t => t.name + t.position + " " + t.tag)) + " wheels " + GlobalSettings.lhsWheelList[0]?.position + GlobalSettings.rhsWheelList[0]?.position);
			}
		}
	}

	[Fact]
	public void Grind()
	{
		Map(1, Track("", "1*8 73 70*3 72 1*10", "15*21"));
		Trace(330, 5, "200:tap GEN_TRICK_UP");
	}

	[Fact]
	public void Slam()
	{
		Map(1, Track(". . . . . . 99 . 100", "1*10 46 1*4 15 1*5", "15*21"));
		Trace(500, 10);
		o.WriteLine("cp " + GlobalSettings.levelSelectCurrentCheckpointXPos + "," + GlobalSettings.levelSelectCurrentCheckpointYPos + " tokens " + Text("GUI_tokens3DText"));
	}

	[Fact]
	public void Slopes()
	{
		Map(1, string.Join("\n", Row(60), Row(60, (0, Rep("1", 12)), (12, "29")), Row(60, (0, Rep("15", 12)), (12, "40,31," + Rep("1", 10) + ",30")), Row(60, (0, Rep("15", 25)), (25, Rep("1", 35))), Row(60, (0, Rep("15", 60)))) + "\n");
		Trace(500, 5);
	}

	[Fact]
	public void Flat()
	{
		string row0 = string.Join(",", Enumerable.Repeat("0", 40));
		string row1 = string.Join(",", Enumerable.Repeat("1", 40));
		string row2 = string.Join(",", Enumerable.Repeat("15", 40));
		Map(1, row0 + "\n" + row1 + "\n" + row2 + "\n" + row2 + "\n");
		Trace(300, 10);
		o.WriteLine(log.ToString());
	}
}
