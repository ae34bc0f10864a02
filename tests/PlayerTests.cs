/*
 * Runs the example player's Main in-process with scripted console input, then checks the printed
 * screens and analytics lines. Run points Console's input and output at strings and invokes the
 * entry point of the assembly that holds GameController. Screens drops the "event:" lines, so an
 * index counts only screens, and Percent reads the number from a loading screen.
 */
using System;
using System.IO;
using Xunit;

public class PlayerTests
{
    static string Run(string input, params string[] args)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        typeof(GameController).Assembly.EntryPoint.Invoke(null, new object[] { args });
        return output.ToString();
    }

    static string[] Screens(string output) =>
        Array.FindAll(output.Split('\n', StringSplitOptions.RemoveEmptyEntries), l => !l.StartsWith("event:"));

    /// <summary>
    /// "load: Loading 37%" gives 37; a menu or Connecting line makes int.Parse throw
    /// FormatException.
    /// </summary>
    static int Percent(string screen) => int.Parse(screen.Replace("load: Loading ", "").TrimEnd('%'));

    [Fact]
    public void StartShowsMenu() => Assert.Equal("event: Start\nmenu\n", Run(""));

    [Fact]
    public void PlayLoadsForCrushDelaySeconds()
    {
        var output = Run("play\n1\n1\n1\n", "LOADING", "3");
        var screens = Screens(output);
        Assert.Contains("event: Load", output);
        // screens[0] is the menu printed after Start, so screens[1] is the first screen after
        // "play", before any time passes.
        Assert.InRange(Percent(screens[1]), 0, 8);
        Assert.StartsWith("load: Loading", screens[3]);
        // With a delay of 3, the screen after two one-second steps is still loading, and the
        // screen after the third step is the menu.
        Assert.Equal("menu", screens[4]);
    }

    [Fact]
    public void LongLoadStopsBelow99AndReplayStartsAgain()
    {
        var screens = Screens(Run("play\n399\n1\nplay\n", "LOADING", "400"));
        // After 399 one-second steps of a 400-second load, the percentage stays between 91 and 98;
        // the next step returns to the menu, and the second "play" starts again near zero.
        Assert.InRange(Percent(screens[2]), 91, 98);
        Assert.Equal("menu", screens[3]);
        Assert.InRange(Percent(screens[4]), 0, 8);
    }

    [Fact]
    public void ConnectingRepeatsDots()
    {
        var screens = Screens(Run("play\n1\n1\n1\n", "CONNECTING", "9"));
        Assert.Equal(new[] { "load: Connecting.", "load: Connecting..", "load: Connecting...", "load: Connecting." }, screens[1..]);
    }

    [Fact]
    public void AdsOnlyWhenEnabledAndLoading()
    {
        Assert.DoesNotContain("event: ADS", Run("play\n6\n"));
        // Splitting on "ADS" gives 2 or 3 pieces, which means one or two occurrences in the
        // output.
        Assert.InRange(Run("play\n99\n", "LOADING", "3", "ads").Split("ADS").Length, 2, 3);
    }

    [Fact]
    public void QuitEndsPlayer() => Assert.Equal("event: Start\nmenu\nmenu\n", Run("quit\nplay\n"));
}
