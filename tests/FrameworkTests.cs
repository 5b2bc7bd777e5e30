using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules of the framework that need no scene: the app's messages and original property values.
/// </summary>
public class FrameworkTests
{
    [Fact]
    public void MessagesHoldAnyTextAndCallbacksRunOnceUnderTheirType()
    {
        var sent = new List<string>();
        var calls = new List<string>();
        var saved = PPPUNITY2CPP.Instance.sendToCpp;
        PPPUNITY2CPP.Instance.sendToCpp = sent.Add;
        try
        {
            var map = new Dictionary<string, string> { ["UNITY2CPP_TYPE_KEY"] = "90", ["a&b=c"] = "x=1&y=火灾 警报" };
            PPPUNITY2CPP.Instance.sendMessage(map, calls.Add);
            Assert.Equal(map, PPPUNITY2CPP.getMapWithString(Assert.Single(sent)));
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
        Assert.Equal(new Vector3(2, 2, 2), ZENDENIA.getPropertyOriginal(transform, "localScale"));
        transform.localScale = new Vector3(3, 3, 3);
        Assert.Equal(new Vector3(2, 2, 2), ZENDENIA.getPropertyOriginal(transform, "localScale"));
    }
}
