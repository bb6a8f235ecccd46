using UnityEngine;
using Xunit;

public class LevelFlowTests : Scene
{
	[Fact]
	public void J21_HigherCheckpointLightsSavesAndLowerIsIgnored ()
	{
		GameObject player = Spawn();
		Checkpoint second = Level.Checkpoint(2, new Vector3(0, 0, 20));
		Checkpoint first = Level.Checkpoint(1, new Vector3(0, 0, 10));
		MoveTo(player, new Vector3(0, 0, 20));
		Assert.True(second.candle1_lit.activeSelf);
		Assert.Equal("Progress saved!", Message(player));
		Assert.Equal(2, PlayerPrefs.GetInt("StartGame_Checkpoint"));
		MoveTo(player, new Vector3(0, 0, 10));
		Assert.False(first.candle1_lit.activeSelf);
		Assert.Equal(2, StartGame.Checkpoint);
	}
}
