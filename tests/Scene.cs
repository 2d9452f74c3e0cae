using System;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds a small scene of its own on the stand-in and runs its frames.
public abstract class Scene : IDisposable
{
    protected Scene() => Host.Reset();
    public void Dispose() => Host.Reset();

    protected static void Run(float seconds, float deltaTime = 0.02f)
    {
        for (float time = 0; time < seconds - 1e-4f; time += deltaTime) Host.RunFrame(deltaTime);
    }

    // An object tagged for the game's FindGameObjectWithTag(...).GetComponent<AudioSource>().Play().
    protected static AudioSource Sound(string tag)
    {
        var sound = new GameObject(tag) { tag = tag };
        return sound.AddComponent<AudioSource>();
    }

    // A UnityEvent wired to one call, as a scene wires it in the Inspector.
    protected static UnityEvent Event(UnityAction call)
    {
        var unityEvent = new UnityEvent();
        unityEvent.AddListener(call);
        return unityEvent;
    }

    protected static T Make<T>(string name, Vector3 position = default) where T : Component, new()
    {
        var gameObject = new GameObject(name);
        gameObject.transform.position = position;
        return gameObject.AddComponent<T>();
    }
}
