/*
 * Checks that the view model exposes the newest stored action with data type code 1. After the
 * store is emptied, it checks that SetLatestAudiogram clears the property and raises
 * PropertyChanged with its name.
 */
using System.Text;
using Privevex.Noah.BusinessAPI;
using ValvaVex.BusinessSytem;
using Xunit;
using Action = Privevex.Noah.BusinessAPI.Action;

public class AudiogramChartViewModelTests
{
    [Fact]
    public void HoldsTheNewestAudiogram()
    {
        // The store is static and shared, so it is emptied first to start with no audiogram.
        ActionStore.Actions.Clear();
        Assert.Null(new AudiogramChartViewModel().LatestAudiogramActionTAudioSession200);
        Save(1, "older");
        Save(2, "other");
        // Of the two code-1 saves, this one is last, so it must win over "older".
        Save(1, "newer");
        Save(3, "other");
        var model = new AudiogramChartViewModel();
        Assert.Equal("newer", Encoding.UTF8.GetString(model.LatestAudiogramActionTAudioSession200.PublicData));
        string changed = null;
        model.PropertyChanged += (sender, e) => changed = e.PropertyName;
        ActionStore.Actions.Clear();
        model.SetLatestAudiogram();
        Assert.Null(model.LatestAudiogramActionTAudioSession200);
        Assert.Equal(nameof(model.LatestAudiogramActionTAudioSession200), changed);
    }

    private static void Save(int code, string data)
    {
        ActionStore.Actions.Add(new Action { DataType = new DataType { Code = code }, PublicData = Encoding.UTF8.GetBytes(data) });
    }
}
