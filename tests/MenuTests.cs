using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    [Fact]
    public void StartLeavesOnlyTheMenuCameraOn()
    {
        Engine.NewScene();
        GameObject menu = new GameObject("Menu camera");
        Camera menuCamera = menu.AddComponent<Camera>();
        AudioListener menuListener = menu.AddComponent<AudioListener>();
        GameObject other = new GameObject("Main Camera");
        Camera otherCamera = other.AddComponent<Camera>();
        AudioListener otherListener = other.AddComponent<AudioListener>();
        new GameObject("Cameras").AddComponent<SetUpCameras>();

        Engine.Frame();

        Assert.True(menuCamera.enabled && menuListener.enabled);
        Assert.False(otherCamera.enabled || otherListener.enabled);
    }
}
