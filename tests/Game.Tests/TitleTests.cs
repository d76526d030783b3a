/*
 * Checks that the start sequence loads Choose at stage 0, with the tank present and placed at y =
 * −26 in the tutorial room.
 */
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void StartButtonLoadsTheRunWithTheTankInTheTutorialRoom()
    {
        string printed = Run.Play(0, 0, Run.IntoRun);

        Assert.Contains("scene Choose", printed);
        Assert.Equal("Choose", Engine.SceneName);
        Assert.Equal(0f, MainManager.CurrentStage);
        Assert.NotNull(GameObject.Find("tank"));
        Assert.Equal(-26f, GameObject.Find("tank").transform.position.y, 0);
    }
}
