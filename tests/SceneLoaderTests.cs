/*
 * Checks loading scenes by name or build index, that additive loads are logged but leave the
 * reported level unchanged, and that an async load switches the level only after enough host time
 * has run.
 */
using UnityEngine;
using Xunit;

public class SceneLoaderTests : SceneTest {
    [Fact]
    public void LoadsScenesByNameAndIndexSingleAndAdditiveAndAsync() {
        SceneLoader loader = new SceneLoader();
        Assert.Equal(4, loader.LevelCount());

        loader.LoadScene("Level1", LoadMode.Single);
        Assert.Equal("Level1", loader.LoadedLevelName());
        loader.LoadScene(1, LoadMode.Additive);
        // Index 1 is Home, loaded additively, so the reported index stays at 2, which is Level1.
        Assert.Equal(2, loader.LoadedLevelIndex());
        loader.LoadScene(3, LoadMode.Single);
        Assert.Equal("Level2", loader.LoadedLevelName());
        loader.LoadScene("Splash", LoadMode.Additive);
        Assert.Equal(3, loader.LoadedLevelIndex());
        Assert.Contains("Loaded scene Home (Additive)", Log);
        Assert.Contains("Loaded scene Splash (Additive)", Log);

        AsyncOperation operation = loader.LoadSceneAsync("Home", LoadMode.Single);
        // The load is only part done, so Level2 stays loaded until the operation completes.
        Host.Run(0.5f);
        Assert.False(operation.isDone);
        Assert.InRange(operation.progress, 0.4f, 0.6f);
        Assert.Equal("Level2", loader.LoadedLevelName());
        Host.Run(0.6f);
        Assert.True(operation.isDone);
        Assert.Equal("Home", loader.LoadedLevelName());
    }
}
