using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void MenuIntroThenPlayLoadsTheLevelMap()
	{
		Game.Start();
		string intro = Game.Run("wait 6");
		Assert.Contains("shown Menu/ACH BT", intro);
		Assert.Equal(-0.0233f, Game.Find("Menu_Play").transform.position.x, 3);
		string play = Game.Run("click Menu_Play", "wait 3");
		Assert.Contains("shown gameConfigs/asyncLoader", play);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingSceneShowsATipAndProgressThenTheMap()
	{
		Game.Start();
		Game.Run("scene Loading", "wait 0.5");
		Assert.Contains(Game.Text("Loadingtxt"), new[] { "Baking the pastries...", "Filling the icing...", "Boxing the treats...", "Tasting the dough...", "Glazing the donuts..." });
		int progress = int.Parse(Game.Text("ProgressStatus").TrimEnd('%'));
		Assert.InRange(progress, 1, 99);
		Game.Run("wait 3");
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}
}
