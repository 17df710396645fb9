/*
 * Boots the game from scene 0 and checks the loader at two points in simulated time. At 3.5
 * seconds the frame rate, Firebase log level and SDK setup are in place, the logo is mid-fade, and
 * the bar and the completion event are still pending. After 7 more seconds the logo is gone,
 * loading has finished, scene 1 is active with an App, and the scene-0 loader has been destroyed.
 */
using Facebook.Unity;
using Firebase;
using Lanlezo.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace ValdaRix.Tests
{
    public class J01_BootTests
    {
        [Fact]
        public void Scene0BootsAppAndLoaderLoadsScene1()
        {
            bool completed = false;
            // The listener is added before Game.Start, so a completion raised while booting is
            // still counted.
            Loader.OnLoadComplete.AddListener(() => completed = true);
            Game.Start();
            var loader = Object.FindObjectOfType<Loader>();
            var logo = loader.GetComponentInChildren<CanvasGroup>();

            EngineHost.Run(3.5f);
            Assert.Equal(60, Application.targetFrameRate);
            Assert.Equal(LogLevel.Error, FirebaseApp.LogLevel);
            Assert.True(FB.IsInitialized && App.IsInitialized);
            Assert.True(logo.alpha < 1f, "the logo fades");
            Assert.False(loader.transform.Find("bar").gameObject.activeSelf, "the bar shows after the logo");
            Assert.False(completed);

            EngineHost.Run(7f);
            Assert.Equal(0f, logo.alpha);
            Assert.True(Loader.IsDone && completed);
            Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
            Assert.NotNull(Object.FindObjectOfType<App>());
            // A destroyed Unity object converts to false, so this checks that the loader was
            // destroyed with its scene.
            Assert.False(loader, "scene 0's loader goes with its scene");
        }
    }
}
