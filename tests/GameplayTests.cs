using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests : SceneTest
{
	[Theory]
	[InlineData(4, 0.15f, 7, "fire4")]
	public void Robber_hits_drain_the_bar_then_the_wreck_busted_and_win(int level, float step, int hits, string fire)
	{
		MainScript main = Level(level);
		Gameplay play = Car<Gameplay>(main);
		GameObject robber = Robber();
		Engine.Frame(0.02f);
		Hit(play, robber);
		Assert.Equal(1f - step, play.thiefhealthbaar.fillAmount, 4);
		Assert.Equal(0.3f, Time.timeScale);
		int n = 1;
		for (; play.thiefhealthbaar.fillAmount > 0f; n++) Hit(play, robber);
		Assert.Equal(hits, n);
		Engine.Frame(0.02f);
		Assert.False(robber.GetComponent<AIDriverController>().enabled || robber.GetComponent<AIDriverMotor>().enabled || robber.GetComponent<AIRespawnController>().enabled);
		Assert.True(((GameObject)typeof(Gameplay).GetField(fire).GetValue(play)).activeSelf);
		Assert.True(Until(() => play.busted.activeSelf, 10f));
		Assert.False(main.WinScreen.activeSelf);
		Assert.True(Until(() => main.WinScreen.activeSelf, 3f));
		Assert.Equal(100000f / 300f, robber.GetComponent<Rigidbody>().velocity.y, 2);
	}
}
