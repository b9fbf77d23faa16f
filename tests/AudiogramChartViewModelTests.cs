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
        ActionStore.Actions.Clear();
        Assert.Null(new AudiogramChartViewModel().LatestAudiogramActionTAudioSession200);
        Save(1, "older");
        Save(2, "other");
        Save(1, "newer");
        Save(3, "other");
        Assert.Equal("newer", Encoding.UTF8.GetString(new AudiogramChartViewModel().LatestAudiogramActionTAudioSession200.PublicData));
    }

    private static void Save(int code, string data)
    {
        ActionStore.Actions.Add(new Action { DataType = new DataType { Code = code }, PublicData = Encoding.UTF8.GetBytes(data) });
    }
}
