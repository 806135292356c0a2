// The start: does Unity's part. It builds the scene, then reads the player's commands, one a line,
// until input ends. The first argument, if any, is the player's name.
using System;

AppInfo.Instance.PlayerName = args.Length > 0 ? args[0] : "Player";
GameScene.Build();
for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
{
    GameScene.Command(line);
}
