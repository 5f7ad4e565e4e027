/*
 * Checks that a UIViewport sets its camera's rect and orthographic size from two corner markers
 * and a source camera, and turns its camera off once a marker is inactive.
 */
using UnityEngine;
using Xunit;

public class ViewportTests
{
    [Fact]
    public void TheViewportFollowsItsCornerMarkers()
    {
        Play.Start();
        GameObject source = new GameObject("Source");
        source.AddComponent<Camera>();
        GameObject go = new GameObject("Viewport");
        Camera camera = go.AddComponent<Camera>();
        UIViewport viewport = go.AddComponent<UIViewport>();
        viewport.sourceCamera = source.GetComponent<Camera>();
        viewport.topLeft = new GameObject("TopLeft").transform;
        // BottomRight stays at the origin, so the markers span from (-5, 5) to (0, 0).
        viewport.bottomRight = new GameObject("BottomRight").transform;
        viewport.topLeft.position = new Vector3(-5f, 5f, 0f);
        viewport.fullSize = 2f;
        Play.Frames(1);

        Assert.Equal(0.125f, camera.rect.x, 4);
        Assert.Equal(0.5f, camera.rect.y, 4);
        Assert.Equal(0.375f, camera.rect.width, 4);
        Assert.Equal(0.5f, camera.rect.height, 4);
        Assert.Equal(1f, camera.orthographicSize, 4);
        // Deactivating one corner marker is enough for the next frame to disable the camera.
        viewport.topLeft.gameObject.SetActive(false);
        Play.Frames(1);
        Assert.False(camera.enabled);
    }
}
