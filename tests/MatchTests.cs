using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests : Scene
{
    [Fact]
    public void MatchStartShowsBothNamesThenStartsTheAI()
    {
        AppInfo.Instance.PlayerName = "Alice";
        GameScene.Build();
        Play("wait 3.1");
        Assert.Equal("VS", Find<Text>("FindText").text);
        Assert.Equal("Alice", Find<Text>("PlayerName").text);
        Assert.Contains(Find<Text>("EnemyName").text, new[] { "Ironclad", "Viper", "Nova", "Kestrel", "Bastion", "Rook" });
        Assert.False(Find<AIController>("AIController").startGame);
        Play("wait 4");
        Assert.Null(GameObject.Find("FindPlayers"));
        Assert.True(Find<AIController>("AIController").startGame);
        AppInfo.Instance.PlayerName = "Player";
    }
}
