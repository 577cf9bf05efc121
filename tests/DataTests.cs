/*
 * Checks level data on cleared PlayerPrefs: level 1 starts at its defaults, nowStars is stored at
 * once and reloads while money is not stored, and Reset_nowStars clears one field while ResetAll
 * restores Time both in memory and in storage.
 */
using GameDataEditor;
using UnityEngine;
using Xunit;

public class DataTests
{
	[Fact]
	public void LevelDataSavesChangesLoadsOverDefaultsResets()
	{
		PlayerPrefs.DeleteAll();
		GDELevelDataData d = Main.Sington().GetNowLevelData(1);
		Assert.Equal(120f, d.Time);
		d.money = 50;
		d.nowStars = 2;
		Assert.False(PlayerPrefs.HasKey("level1_money"));
		Assert.Equal(2, PlayerPrefs.GetInt("level1_nowStars"));
		d = Main.Sington().GetNowLevelData(1);
		Assert.Equal(2, d.nowStars);
		Assert.Equal(30f, d.g2st);
		d.Time = 90;
		d.Reset_nowStars();
		Assert.Equal(0, d.nowStars);
		Assert.Equal(90f, Main.Sington().GetNowLevelData(1).Time);
		d.nowStars = 3;
		d.ResetAll();
		Assert.Equal(0, d.nowStars);
		Assert.Equal(120f, d.Time);
		Assert.Equal(120f, Main.Sington().GetNowLevelData(1).Time);
	}
}
