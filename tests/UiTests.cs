using UnityEngine;
using Xunit;

public class UiTests
{
	// Battle objects stop while a cut-in pauses the 3D world: BaseMonoBehaviour holds _Update back
	// while PauseManager has the object paused, and lets it go on after the resume.
	[Fact]
	public void APausedBattleObjectStopsUpdatingUntilResumed()
	{
		GameObject go = new GameObject("uv");
		go.AddComponent<MeshRenderer>();
		DsUVAnimation uv = go.AddComponent<DsUVAnimation>();   // 4x4 tiles at 60 fps: done after about 0.27 s
		uv.PauseFlag = PauseManager.E_PAUSE.OBJECT_3D;

		PauseManager.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, true);
		try
		{
			PlayerLoop.Run(1f);
			Assert.True(uv.IsPause);
			Assert.True(go.activeSelf);
		}
		finally
		{
			PauseManager.instance.SetPause(PauseManager.E_PAUSE.OBJECT_3D, false);
		}

		PlayerLoop.Run(1f);
		Assert.False(go.activeSelf);
		Object.Destroy(go);
	}
}
