using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void LevelDefaultsAreWrittenUnlessTheLevelIsConfigured()
	{
		PlayerPrefs.SetInt("Configured_Lev_2", 1);
		PlayerPrefs.SetInt("MaxNumMunizioni_2", 7);
		setUpLevelsData data = new GameObject("levels").AddComponent<setUpLevelsData>();
		data.isADVGame = true;
		Engine.Frame();
		Assert.Equal(new[] { 100, 35, 12 }, new[] { PlayerPrefs.GetInt("MaxNumMunizioni_L"), PlayerPrefs.GetInt("BersagliDaColpire_L"), PlayerPrefs.GetInt("TempoDisponibile_L") });
		Assert.Equal(240, PlayerPrefs.GetInt("TempoDisponibile_4"));
		Assert.Equal(7, PlayerPrefs.GetInt("MaxNumMunizioni_2"));
		Assert.Equal(1, PlayerPrefs.GetInt("isADVGame"));
	}
}
