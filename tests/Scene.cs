using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the program's scene and drives it with the program's own commands.
/// </summary>
public abstract class Scene
{
    protected Scene()
    {
        UnityEngine.Random.InitState(7);
        GameScene.Build();
        Play("wait 0.02");
    }// Scene()

    protected static void Play(params string[] commands)
    {
        Array.ForEach(commands, GameScene.Command);
    }// Play()

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }// Find()
}// class Scene
