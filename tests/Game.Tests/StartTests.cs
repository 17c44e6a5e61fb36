using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void PreloaderShowsLogoAndProgressThenTheMainMenu()
    {
        Engine.LoadScene("Preloader");
        Assert.Contains("Logo: <Logo>", Program.Show());
        var progress = new List<string>();
        for (int frame = 0; frame < 60; frame++)
        {
            Engine.Frame();
            progress.AddRange(GameObject.FindObjectsOfType<Text>().Where(t => t.name == "ProgressText").Select(t => t.text));
        }
        Assert.Contains("Loading 0%", progress);
        Assert.Equal("MainMenu", UIServer.main.currentVisiblePage);
        Assert.Contains("[PlayButton]", Program.Show());
        Assert.Empty(Engine.exceptions);
    }
}
