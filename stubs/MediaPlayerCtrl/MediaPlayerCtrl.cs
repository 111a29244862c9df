// Stand-in for MediaPlayerCtrl (the EasyMovieTexture video plugin): plays nothing; the movie, having no
// frames, ends on the first frame it runs, and its end handler is called once.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
	public delegate void VideoEnd();

	public VideoEnd OnEnd;
	private bool m_bEnded;
	private bool m_bStopped;

	public void Stop()
	{
		m_bStopped = true;
	}

	private void Update()
	{
		if (m_bEnded || m_bStopped || OnEnd == null)
			return;
		m_bEnded = true;
		OnEnd();
	}
}
