using UnityEngine;

public static class RendererExtensions
{
	// True when the renderer's bounds overlap the camera's view.
	public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
	{
		Vector3 viewMin = camera.ViewportToWorldPoint(Vector3.zero);
		Vector3 viewMax = camera.ViewportToWorldPoint(new Vector3(1, 1, 0));
		Bounds bounds = renderer.bounds;
		return bounds.max.x > viewMin.x && bounds.min.x < viewMax.x && bounds.max.y > viewMin.y && bounds.min.y < viewMax.y;
	}
}
