using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashFillsTheBarThenLoadsTheMenu()
    {
        Game.Start();
        Game.Run("wait 3");
        Image bar = Game.Get<Image>("LoadingBar");
        Assert.True(bar.fillAmount > 0 && bar.fillAmount < 1);
        Game.Run("wait 4");
        Assert.Equal("MainMenu", Host.Scene);
        Assert.Equal(0, Host.Errors);
    }
}
