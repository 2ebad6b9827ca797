/*
 * Checks two scenery scripts: the jet sound's random timer and the number keys that swap the
 * outcrop model's texture.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests
{
	[Fact]
	public void JetPlaysWhenItsTimerRunsOutThenEvery200To599Seconds()
	{
		Host host = Trip.Start("wait 99.9");
		AudioSource jet = Trip.Get<AudioSource>("Jet");
		Assert.Equal(0, jet.timesPlayed);
		host.Command("wait 0.2");
		Assert.Equal(1, jet.timesPlayed);

		RandomJet timer = Trip.Get<RandomJet>("Jet");
		List<float> waits = new List<float>();
		// Zeroing timerPeriod makes the timer expire every frame. Each frame then plays the jet
		// once, for 5001 plays counting the first, and draws a new period. Over 5000 draws, these
		// periods must span exactly 200 to 599.
		for (int i = 0; i < 5000; i++)
		{
			timer.timerPeriod = 0;
			host.Frame();
			waits.Add(timer.timerPeriod);
		}
		Assert.Equal(5001, jet.timesPlayed);
		Assert.Equal(200, waits.Min());
		Assert.Equal(599, waits.Max());
	}

	[Fact]
	public void NumberKeysPutTheirTextureOnTheModel()
	{
		// Alpha1 to Alpha9 map to indices 0 to 8, and Alpha0 maps to index 9.
		Host host = Trip.Start("key Alpha1");
		Renderer model = Trip.Get<Renderer>("OutcropModel");
		Texture[] textures = Trip.Get<TextureAnimation>("OutcropModel").textureSequence;
		Assert.Same(textures[0], model.material.mainTexture);
		host.Command("key Alpha9");
		Assert.Same(textures[8], model.material.mainTexture);
		host.Command("key Alpha0");
		Assert.Same(textures[9], model.material.mainTexture);
	}
}
