using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Each job run the way a player would: the scenes that the example builds, driven by the stand-in's
/// player loop, with clicks calling the public methods as a button's OnClick does.
/// </summary>
public class GameTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this runs before every one; without it,
    /// scripts, pending Invokes and prefs from an earlier test would still get frames or be read.
    /// </summary>
    public GameTests()
    {
        PlayerLoop.Clear();
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// One frame gives Start to the garage and its parts before the test looks at them.
    /// </summary>
    static Garage StartGarage()
    {
        Garage garage = Program.BuildGarage();
        PlayerLoop.Frame();
        return garage;
    }

    /// <summary>
    /// No frame follows, so anything the game does in Update shows only after the caller runs one.
    /// </summary>
    static void Click(Garage garage, string button)
    {
        typeof(Garage).GetMethod(button).Invoke(garage, null);
    }

    [Fact]
    public void GarageOpensWithTheSavedCarsAndScore()
    {
        // Each key is expected to hold its own car number once bought; car3bought holds 1, so car
        // 3 is expected to stay locked while cars 2 and 5 open.
        PlayerPrefs.SetInt("car2bought", 2);
        PlayerPrefs.SetInt("car5bought", 5);
        PlayerPrefs.SetInt("car3bought", 1);
        PlayerPrefs.SetInt("TotalScore", 4321);

        Garage garage = StartGarage();

        Assert.Equal(new[] { false, true, false, false, true, false }, Program.Selects(garage).Select(select => select.interactable));
        Assert.Equal(new[] { true, false, true, true, false, true }, Program.Buys(garage).Select(buy => buy.activeSelf));
        Assert.Equal("4321", garage.totalscore.text);
    }

    [Fact]
    public void PagingShowsOneVehicleAtATime()
    {
        Garage garage = StartGarage();
        string[] clicks = { "jeepnext", "car1next", "hummernext", "car2next", "car3next", "car4next",
            "car5pre", "car4pre", "car3pre", "car2pre", "hummerpre", "car1pre" };
        // Index into Vehicles of the one vehicle expected after each click: next moves right from
        // the jeep to car5 at 6, pre moves back to the jeep at 0.
        int[] shown = { 1, 2, 3, 4, 5, 6, 5, 4, 3, 2, 1, 0 };

        for (int i = 0; i < clicks.Length; i++)
        {
            Click(garage, clicks[i]);
            GameObject[] vehicles = Program.Vehicles(garage);
            Assert.Equal(new[] { vehicles[shown[i]] }, vehicles.Where(vehicle => vehicle.activeSelf));
        }
    }

    [Theory]
    [InlineData(1, 4000)]
    [InlineData(2, 6000)]
    [InlineData(3, 7000)]
    [InlineData(4, 8000)]
    [InlineData(5, 11000)]
    [InlineData(6, 13000)]
    public void BuyingTakesThePriceAndUnlocksTheCarForGood(int car, int price)
    {
        // One short of the price: the click is expected to show info and change nothing, leaving
        // every select locked and every buy shown.
        PlayerPrefs.SetInt("TotalScore", price - 1);
        Garage garage = StartGarage();

        Click(garage, "buy" + car);
        Assert.True(garage.info.activeSelf);
        Assert.Equal(price - 1, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(0, PlayerPrefs.GetInt("car" + car + "bought"));
        Assert.DoesNotContain(Program.Selects(garage), select => select.interactable);
        Assert.All(Program.Buys(garage), buy => Assert.True(buy.activeSelf));
        Click(garage, "cancel");
        Assert.False(garage.info.activeSelf);

        // Now the price plus 250, so for car 1 at 4000 the score is expected to go from 4250 to
        // 250.
        PlayerPrefs.SetInt("TotalScore", price + 250);
        Click(garage, "buy" + car);
        PlayerLoop.Frame();
        Assert.False(garage.info.activeSelf);
        Assert.True(Program.Selects(garage)[car - 1].interactable);
        Assert.False(Program.Buys(garage)[car - 1].activeSelf);
        Assert.Equal(car, PlayerPrefs.GetInt("car" + car + "bought"));
        Assert.Equal(250, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal("250", garage.totalscore.text);

        // Clear drops the scripts but keeps the prefs, so the second garage sees only what was
        // saved.
        PlayerLoop.Clear();
        Garage reopened = StartGarage();
        Assert.True(Program.Selects(reopened)[car - 1].interactable);
        Assert.False(Program.Buys(reopened)[car - 1].activeSelf);
    }

    [Theory]
    [InlineData("back", "Menu")]
    [InlineData("select", "LevelSelection")]
    public void LeavingShowsTheLoadingScreenThenAsksForTheScene(string button, string scene)
    {
        Garage garage = StartGarage();

        Click(garage, button);
        Assert.True(garage.load1.activeSelf);
        // The request is expected between 2.9 and 3.1 seconds after the click.
        PlayerLoop.Wait(2.9);
        Assert.Null(SceneManager.requested);
        PlayerLoop.Wait(0.2);
        Assert.Equal(scene, SceneManager.requested);
    }

    [Theory]
    [InlineData(2, 2)]
    [InlineData(null, 0)]
    public void OnlyTheSavedLevelIsShown(int? saved, int shown)
    {
        if (saved != null)
        {
            PlayerPrefs.SetInt("Levelnumber", saved.Value);
        }
        Ingamelevel game = Program.BuildLevel(out _, out _);

        PlayerLoop.Frame();

        Assert.Equal(new[] { game.levels[shown] }, game.levels.Where(level => level.activeSelf));
    }

    [Theory]
    [InlineData("Destroy_lev2", 13)]
    [InlineData("Destroy_lev3", 13)]
    [InlineData("Destroy_lev4", 26)]
    [InlineData("Destroy_lev5", 11)]
    [InlineData("Destroy_lev6", 20)]
    [InlineData("Destroy_lev7", 13)]
    [InlineData("Destroy_lev8NewBehaviourScript", 20)]
    [InlineData("Destroy_lev9", 26)]
    [InlineData("Destry10", 10)]
    [InlineData("Destroy16", 28)]
    [InlineData("Destroy17", 16)]
    [InlineData("Destroy18", 13)]
    [InlineData("Destroy19", 12)]
    [InlineData("Destroy20", 28)]
    [InlineData("Destroy21", 19)]
    [InlineData("Destroy22", 13)]
    [InlineData("Destroy23", 23)]
    [InlineData("Destroy24", 11)]
    [InlineData("Destroy25", 16)]
    [InlineData("Destroy26", 12)]
    [InlineData("Destroy27", 22)]
    [InlineData("Destroy28", 12)]
    [InlineData("Destroy29", 12)]
    [InlineData("Destroy30", 17)]
    public void IntroCameraHandsOverToTheControlsAfterItsDelay(string script, double delay)
    {
        int level = Array.IndexOf(Program.introScripts, script);
        PlayerPrefs.SetInt("Levelnumber", level);
        Program.BuildLevel(out GameObject[] cameras, out GameObject[] controls);

        // The handover is expected within half a second of the delay: the camera is still shown at
        // delay - 0.5, and gone with the controls shown at delay + 0.5. activeInHierarchy also
        // needs the saved level to be the one shown.
        PlayerLoop.Wait(delay - 0.5);
        Assert.True(cameras[level].activeInHierarchy);
        Assert.All(controls, control => Assert.False(control.activeSelf));

        PlayerLoop.Wait(1);
        Assert.False(cameras[level].activeSelf);
        Assert.All(controls, control => Assert.True(control.activeSelf));
    }
}
