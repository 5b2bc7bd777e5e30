/*
 * Checks the framework's rules directly rather than through clicks: the dialog stack, through a
 * probe dialog; the timing of ZENDENIA.DelayLoop over frames run by hand; how PPPUNITY2CPP encodes
 * messages and runs callbacks; and the value ZENDENIA.getPropertyOriginal keeps.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules of the framework: the app's messages, original property values, the dialog stack and
/// delayed loops.
/// </summary>
public class FrameworkTests
{
    /// <summary>
    /// A dialog that notes its scene data and whether it was still alive when deactivated.
    /// </summary>
    class Probe : UIDialogBase
    {
        public object[] data;
        public bool aliveWhenDeactivated;

        public override void OnSceneActivated(params object[] sceneData) => data = sceneData;

        /// <summary>
        /// Assigning this uses Object's implicit bool conversion, which is false once the object is
        /// destroyed. The flag therefore shows that deactivation came before destruction.
        /// </summary>
        public override void OnSceneDeactivated() => aliveWhenDeactivated = this;
    }

    [Fact]
    public void DialogStackClosesTheTopOneDeactivatedBeforeDestroyed()
    {
        Program.Start();
        var load = Resources.loader;
        // The loader is a static shared by every test, so only the path "probe" is redirected, to
        // a new GameObject holding a Probe. The saved loader is restored in finally, even if a
        // push throws.
        Resources.loader = path => path == "probe" ? new GameObject("probe", typeof(Probe)) : load(path);
        try
        {
            DialogMgr.instance.PushDialogImmediately("probe", "VideoJianKong", true);
            DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.ZuLinDialog");
        }
        finally
        {
            Resources.loader = load;
        }
        var probe = GameObject.Find("probe(Clone)").GetComponent<Probe>();
        Assert.Equal(new object[] { "VideoJianKong", true }, probe.data);
        // The first back pops only ZuLinDialog; the second pops the probe.
        DialogMgr.instance.OnBackPressed();
        Assert.Equal("probe(Clone)", Player.Dialogs());
        DialogMgr.instance.OnBackPressed();
        Assert.True(probe.aliveWhenDeactivated);
        Assert.False(probe);
        Assert.False(DialogMgr.instance.IsDialogActive);
    }

    [Fact]
    public void DelayLoopCallsEachIndexOneIntervalApartAndEndsWithItsScene()
    {
        Program.Start();
        var calls = new List<uint>();
        // After 0.5 s nothing has been called, by 2 s indices 0 and 1 have, and by 4 s all three.
        // The second loop is followed by Program.Start, so none of its calls arrive.
        ZENDENIA.DelayLoop(3, 1f, calls.Add);
        Engine.Frame(0.5f);
        Assert.Empty(calls);
        Engine.Frame(0.5f);
        Engine.Frame(1);
        Assert.Equal(new uint[] { 0, 1 }, calls);
        Engine.Frame(1);
        Engine.Frame(1);
        Assert.Equal(new uint[] { 0, 1, 2 }, calls);
        ZENDENIA.DelayLoop(3, 1f, calls.Add);
        Program.Start();
        Engine.Frame(2);
        Assert.Equal(3, calls.Count);
    }

    [Fact]
    public void MessagesHoldAnyTextAndCallbacksRunOnceUnderTheirType()
    {
        var sent = new List<string>();
        var calls = new List<string>();
        var saved = PPPUNITY2CPP.Instance.sendToCpp;
        PPPUNITY2CPP.Instance.sendToCpp = sent.Add;
        try
        {
            // The key and value hold & and =, and Chinese text with a space, so the sent string
            // must encode them for getMapWithString to rebuild the same map.
            var map = new Dictionary<string, string> { ["UNITY2CPP_TYPE_KEY"] = "90", ["a&b=c"] = "x=1&y=火灾 警报" };
            PPPUNITY2CPP.Instance.sendMessage(map, calls.Add);
            Assert.Equal(map, PPPUNITY2CPP.getMapWithString(Assert.Single(sent)));
            // Only a reply of the sent type, 90, reaches the callback, and only the first such
            // reply.
            PPPUNITY2CPP.Instance.receiveMessage("UNITY2CPP_TYPE_KEY=91&msg=other");
            Assert.Empty(calls);
            PPPUNITY2CPP.Instance.receiveMessage("UNITY2CPP_TYPE_KEY=90&msg=first");
            PPPUNITY2CPP.Instance.receiveMessage("UNITY2CPP_TYPE_KEY=90&msg=second");
            Assert.Equal(new[] { "UNITY2CPP_TYPE_KEY=90&msg=first" }, calls);
        }
        finally
        {
            PPPUNITY2CPP.Instance.sendToCpp = saved;
        }
    }

    [Fact]
    public void OriginalPropertyValueStaysAfterTheChange()
    {
        var transform = new GameObject("marker").transform;
        transform.localScale = new Vector3(2, 2, 2);
        // The first read records 2; the later change to 3 does not replace it.
        Assert.Equal(new Vector3(2, 2, 2), ZENDENIA.getPropertyOriginal(transform, "localScale"));
        transform.localScale = new Vector3(3, 3, 3);
        Assert.Equal(new Vector3(2, 2, 2), ZENDENIA.getPropertyOriginal(transform, "localScale"));
    }
}
