/*
 * Runs the outdoor scene through Program.Start, Run commands ("click", "wait", "say") and
 * Engine.Frame calls made by hand. It then checks the menus, dialogs, camera, marquee and robot.
 * Positions are compared with Near; Root and Eye give the scene's UIRootBELSALIA and the main
 * camera's transform.
 */
using System.Collections.Generic;
using BELSALIA;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

/// <summary>
/// The outdoor scene, its menus, marquee, robot and navigation, as the example runs them.
/// </summary>
public class OutdoorSceneTests
{
    static UIRootBELSALIA Root => UIRootBELSALIA.instance;

    static Transform Eye => Camera.main.transform;

    [Fact]
    public void StartShowsTheVisitorMenuOrbitsModelsAndClosesLeftDialogs()
    {
        Program.Start();
        DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.DingFangDialog");
        // A dialog pushed before the second Program.Start must be gone after it.
        Program.Start();
        Assert.False(DialogMgr.instance.IsDialogActive);
        Assert.True(Root.layYouKe.gameObject.activeSelf);
        Assert.False(Root.layGuanLi.gameObject.activeSelf);
        Assert.False(Root.lineRender.gameObject.activeSelf);
        Assert.True(Eye.GetComponent<ZENDENIACameraControl>().isAutoRotate);
        // The expected numbers are (0, 60, -40) turned 30° about the vertical axis through the
        // origin, as Transform.RotateAround computes it: x = -40·sin 30° = -20 and z = -40·cos 30°
        // = -34.64. eulerAngles.y grows by the same 30.
        Engine.Frame(2);
        Near(new Vector3(-20, 60, -34.64f), Eye.position);
        Near(new Vector3(30, 30, 0), Eye.eulerAngles);
    }

    [Theory]
    [InlineData("arrTogYouKe", "DingPiaoDialog", "FuWuDialog", "DingFangDialog", "MeiShiDialog", "DaKaDialog")]
    [InlineData("arrTogGuanLi", "ZuLinDialog", "ShuiDianDialog", "JianKongDialog", "RenLiuDialog", "YingYeEDialog")]
    public void MenuTogglesOpenOneDialogEachAndTheLastOpensThePage(string menu, params string[] dialogs)
    {
        Program.Start();
        var checks = menu == "arrTogYouKe" ? Root.arrImgCheckYouKe : Root.arrImgCheckGuanLi;
        for (int i = 0; i < dialogs.Length; i++)
        {
            Run("click UIRoot/" + menu + "/" + i);
            Assert.Equal("BELSALIA." + dialogs[i] + "(Clone)", Dialogs());
            Assert.True(checks[i].gameObject.activeSelf);
        }
        // Clicking toggle 0 again turns its check mark off. Index 5 is one past the dialogs and
        // opens the page.
        Run("click UIRoot/" + menu + "/0");
        Assert.False(checks[0].gameObject.activeSelf);
        Assert.Contains(Page, Run("click UIRoot/" + menu + "/5"));
    }

    [Fact]
    public void FireAlarmComesBackFromTheAppAsJingBaoDialog()
    {
        Program.Start();
        // The alarm goes to the app with time=60 and comes back as JingBaoDialog. After 59 s
        // nothing is open; one second later the dialog is.
        var output = Run("click UIRoot/arrTogGuanLi/5", "wait 59");
        Assert.Contains("app <- UNITY2CPP_TYPE_KEY=32, title=火灾警报, sound=jingBao.mp3, repeats=false, time=60, msg=Prefabs2D/BELSALIA.JingBaoDialog", output);
        Assert.Equal("", Dialogs());
        Run("wait 1");
        Assert.Equal("BELSALIA.JingBaoDialog(Clone)", Dialogs());
        Run("click BELSALIA.JingBaoDialog(Clone)/btnClose");
        Assert.Equal("", Dialogs());
    }

    [Fact]
    public void WuYeSwapsTheMenusAndRevertsTheCamera()
    {
        Program.Start();
        // Clicking the WuYe model swaps the visitor menu for the manager menu and restarts auto
        // rotation. One frame later the camera is back at (0, 60, -40), facing (30, 0, 0).
        Run("click UIRoot/arrTogYouKe/1", "wait 1", "click BELSALIA.FuWuDialog(Clone)/arrBtn3D/0", "click Models/gujian/WuYe");
        Assert.False(Root.layYouKe.gameObject.activeSelf);
        Assert.True(Root.layGuanLi.gameObject.activeSelf);
        Assert.True(Eye.GetComponent<ZENDENIACameraControl>().isAutoRotate);
        Engine.Frame(1);
        Near(new Vector3(0, 60, -40), Eye.position);
        Near(new Vector3(30, 0, 0), Eye.eulerAngles);
    }

    [Fact]
    public void IndoorSceneOpensAndItsBackButtonReturns()
    {
        Program.Start();
        Run("click Models/gujian/SceneShiNei");
        Assert.True(GameObject.Find("UIRoot").GetComponent<UIRootShiNei>());
        Run("click UIRoot/btnBack");
        Assert.True(GameObject.Find("UIRoot").GetComponent<UIRootBELSALIA>());
    }

    [Fact]
    public void RootBackButtonAsksTheAppForItsUrl()
    {
        Program.Start();
        Assert.Contains("app <- UNITY2CPP_TYPE_KEY=16, url=THW://", Run("click UIRoot/btnBack"));
    }

    [Fact]
    public void MarqueeSlidesEachNoticeOutLinearlyInTurn()
    {
        Program.Start();
        var text = Root.txtNotice;
        var rect = text.GetComponent<RectTransform>();
        Assert.Equal("信息发布: 根据后台设置发布告知信息, 支持新信息提示", text.text);
        Assert.Equal("(324.00, 26.00)", rect.sizeDelta.ToString());
        Assert.Equal(964, rect.anchoredPosition.x);
        // Engine.Frame advances everything by one step of the given length, so reaching 0 from 964
        // in a single 9.64 s frame means the first notice moves 100 units a second.
        Engine.Frame(964 / 100f);
        Assert.Equal(0, rect.anchoredPosition.x, 2);
        Engine.Frame(10);
        Assert.Equal("信息发布: 根据后台设置发布告知信息, 支持新信息提示2", text.text);
        // The next notice starts at 958 and is checked with a 958 / 50 s frame, after which the
        // first notice is back.
        Assert.Equal(958, rect.anchoredPosition.x);
        Engine.Frame(958 / 50f);
        Assert.Equal("信息发布: 根据后台设置发布告知信息, 支持新信息提示", text.text);
    }

    [Fact]
    public void RobotWalksToTheNextPatrolPointEveryTenSeconds()
    {
        Program.Start();
        var robot = Root.agentRobot;
        // The patrol points fix only x and z, while y stays at the robot's height. At 10 s and at
        // 50 s the destination is the same point; at 40 s it is the other one.
        var y = robot.transform.position.y;
        Run("wait 10");
        Near(new Vector3(24.67f, y, 115.81f), robot.destination);
        Run("wait 30");
        Near(new Vector3(-32.99f, y, 73.65f), robot.destination);
        Run("wait 10");
        Near(new Vector3(24.67f, y, 115.81f), robot.destination);
    }

    [Fact]
    public void RobotChatAnswersFoodAndToiletWords()
    {
        Program.Start();
        // Clicks on the robot alternate: the one that shows the bubble sends type 33, and the one
        // that hides it sends type 34.
        Assert.Contains("app <- UNITY2CPP_TYPE_KEY=33", Run("click Nav/agentRobot"));
        Assert.True(Root.objRobotWord.activeSelf);
        Run("say 你好");
        Assert.Equal("有什么我可以帮助您的吗?", Root.txtRobotWord.text);
        Assert.Equal("", Dialogs());
        Assert.Contains("app <- UNITY2CPP_TYPE_KEY=34", Run("click Nav/agentRobot"));
        Assert.False(Root.objRobotWord.activeSelf);
        var output = Run("click Nav/agentRobot", "say 附近有吃饭的地方吗");
        Assert.Contains("app <- UNITY2CPP_TYPE_KEY=35, msg=" + Root.txtRobotWord.text, output);
        Assert.StartsWith("附近有  <小玲珑菜馆>", Root.txtRobotWord.text);
        Assert.Equal("BELSALIA.MeiShiDialog(Clone)", Dialogs());
        // The two clicks close and reopen the chat. The toilet words open FuWuDialog, whose marker
        // 3 is still at scale 1 at 1.9 s and reaches 1.25 at 2 s.
        Run("click Nav/agentRobot", "click Nav/agentRobot", "say 洗手间在哪", "wait 1.9");
        Assert.Equal("BELSALIA.FuWuDialog(Clone)", Dialogs());
        Near(new Vector3(1, 1, 1), FuWuDialog.instance.arrBtn3D[3].transform.localScale);
        Run("wait 0.1");
        Near(new Vector3(1.25f, 1.25f, 1.25f), FuWuDialog.instance.arrBtn3D[3].transform.localScale);
    }

    [Fact]
    public void FuWuMovesTheCameraAndDrawsThePathToTheChosenMarker()
    {
        Program.Start();
        Run("click UIRoot/arrTogYouKe/1");
        Engine.Frame(1);
        Near(new Vector3(117, 0, 78), Eye.position);
        Near(new Vector3(34, -78, 0), Eye.eulerAngles);
        Assert.Equal(40, Camera.main.fieldOfView);
        // Choosing marker 2 after marker 1 returns marker 1 to scale 1 and enlarges only marker 2.
        // It also draws a two-point path and moves the camera to objEye; another menu toggle then
        // hides the path.
        Run("click BELSALIA.FuWuDialog(Clone)/arrBtn3D/1", "click BELSALIA.FuWuDialog(Clone)/arrBtn3D/2");
        var markers = FuWuDialog.instance.arrBtn3D;
        Near(new Vector3(1, 1, 1), markers[1].transform.localScale);
        Near(new Vector3(1.25f, 1.25f, 1.25f), markers[2].transform.localScale);
        Assert.Equal("[(0.00, -65.76, 100.00), (20.00, -65.76, 0.00)]", "[" + string.Join(", ", Root.lineRender.positions) + "]");
        Near(Root.objEye.transform.position, Eye.position);
        Run("click UIRoot/arrTogYouKe/2");
        Assert.False(Root.lineRender.gameObject.activeSelf);
    }
}
