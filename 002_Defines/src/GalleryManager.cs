using System.Collections.Generic;

/// <summary>
/// Static access to the gallery table.
/// </summary>
public class GalleryManager
{
	public static GalleryByteData galleryData;

	/// <summary>
	/// Each call reloads the table.
	/// </summary>
	public static void Init()
	{
		galleryData = new GalleryByteData();
	}
}
