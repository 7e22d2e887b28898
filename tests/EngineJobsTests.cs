using System;
using System.Diagnostics;
using System.Reflection;
using FootBallnN;
using GameServer;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.PostProcessing;
using Xunit;

// Tests that use the engine stand-in share its static state: they run one at a time in this collection.
[CollectionDefinition("Engine", DisableParallelization = true)]
public class EngineCollection { }

[Collection("Engine")]
public class EngineJobsTests
{
    [Fact]
    public void MaterialFactoryKeepsOneMaterialPerShaderUntilDisposed()
    {
        EngineLoop.Reset();
        Shader.Register("Hidden/Post FX/Bloom");
        var factory = new MaterialFactory();

        Material bloom = factory.Get("Hidden/Post FX/Bloom");
        Assert.Same(bloom, factory.Get("Hidden/Post FX/Bloom"));
        Assert.Equal("PostFX - Bloom", bloom.name);
        Assert.Equal(HideFlags.DontSave, bloom.hideFlags);
        Assert.Throws<ArgumentException>(() => factory.Get("Hidden/Post FX/Missing"));
        // Once registered, the shader is found, so the earlier failed lookup is not remembered by
        // the factory.
        Shader.Register("Hidden/Post FX/Missing");
        Assert.Equal("PostFX - Missing", factory.Get("Hidden/Post FX/Missing").name);

        factory.Dispose();
        // Dispose destroys the kept materials (a destroyed Object compares equal to null), and a
        // later Get builds a new one.
        Assert.True(bloom == null);
        Assert.NotSame(bloom, factory.Get("Hidden/Post FX/Bloom"));
    }

    [Fact]
    public void WheelSpinsWhileUpArrowIsHeldAndItsMotionAmountIsClamped()
    {
        EngineLoop.Reset();
        var wheel = new GameObject("wheel");
        Rigidbody body = wheel.AddComponent<Rigidbody>();
        MeshRenderer renderer = wheel.AddComponent<MeshRenderer>();
        ExampleWheelController controller = wheel.AddComponent<ExampleWheelController>();
        controller.acceleration = 300f;
        controller.motionVectorRenderer = renderer;
        int motionAmount = Shader.PropertyToID("_MotionAmount");

        Input.SetKey(KeyCode.UpArrow, true);
        EngineLoop.Frame(0.02f);
        EngineLoop.Frame(0.02f);
        // Each 0.02 s frame adds 300 × 0.02 = 6 rad/s through the stub's AddRelativeTorque, so two
        // frames give -12 and a motion amount of 0.12.
        Assert.Equal(-12f, body.angularVelocity.x, 3);
        Assert.Equal(0.12f, renderer.material.GetFloat(motionAmount), 3);

        for (int i = 0; i < 8; i++) EngineLoop.Frame(0.02f);
        // Ten frames reach -60, above Rigidbody's default cap of 7; the motion amount stops at
        // 0.25 where the 0.01 ratio would give 0.6.
        Assert.Equal(-60f, body.angularVelocity.x, 3);
        Assert.Equal(0.25f, renderer.material.GetFloat(motionAmount), 3);
    }

    [Fact]
    public void MyNetmanSendsOnConnectAndTheTimeServersReplyReachesOnGetMsgN()
    {
        EngineLoop.Reset();
        Environment.SetEnvironmentVariable("FOOTBALL_TIME_SERVER", "127.0.0.1");
        Environment.SetEnvironmentVariable("FOOTBALL_TIME_SERVER_PORT", TimeServer.Start(0).ToString());
        var netman = new MyNetman();

        netman.SetupClient();
        // The client is private, read by reflection; handler 48 is wrapped to note the reply while
        // still running the original.
        var client = (NetworkClient)typeof(MyNetman).GetField("myClientn", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(netman);
        NetworkMessageDelegate onGetMsgN = client.handlers[48];
        bool replied = false;
        client.handlers[48] = msg => { onGetMsgN(msg); replied = true; };
        var clock = Stopwatch.StartNew();
        while (!replied && clock.Elapsed < TimeSpan.FromSeconds(10)) EngineLoop.Frame(0.016f);

        Assert.True(replied);
        Assert.Equal("OnGetMsgN", onGetMsgN.Method.Name);
    }
}
