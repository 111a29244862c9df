using UnityEngine;
using Xunit;

public class ITweenTests
{
	// RewardDetailSingle closes by sliding its frame out; only the tween's oncomplete ("OnDestroy" on the
	// scene) removes the scene, so the close must wait for the tween's time and then happen.
	[Fact]
	public void ClosingWaitsForTheSlideOutAndThenRemovesTheScene()
	{
		GameObject go = new GameObject("RewardDetailSingle");
		RewardDetailSingle scene = go.AddComponent<RewardDetailSingle>();
		scene.enabled = false; // keeps the screen's own set-up (Start) out of this
		scene._goFrame = new GameObject("frame");

		Assert.False(scene.OnPreDestroy());
		PlayerLoop.Run(NUIBaseScene.TWEEN_TIME / 2);
		Assert.True(go != null);

		PlayerLoop.Run(NUIBaseScene.TWEEN_TIME);
		Assert.Equal(853f, scene._goFrame.transform.position.x, 3);
		Assert.True(go == null);
	}
}
