/*
 * Each test restarts the program and clicks through Run with "click <path>" commands, where the
 * path starts at a root object, as in UIRoot/arrTogYouKe/0. Dialogs gives the open dialog names
 * joined by ", " in the order they were opened. A click meant to open the page is checked by Run's
 * output containing Page.
 */
using Xunit;
using static Player;

/// <summary>
/// Each dialog, opened as the program opens it and clicked as the example clicks.
/// </summary>
public class DialogTests
{
    [Fact]
    public void DingPiaoMarkersOpenTheDetail()
    {
        Program.Start();
        // Marker 4 must stack the detail above the list rather than replace it.
        Run("click UIRoot/arrTogYouKe/0", "click BELSALIA.DingPiaoDialog(Clone)/arrBtn3D/4");
        Assert.Equal("BELSALIA.DingPiaoDialog(Clone), BELSALIA.DingPiaoDetailDialog(Clone)", Dialogs());
    }

    [Theory]
    [InlineData(2, "BELSALIA.DingFangDialog(Clone)/arrBtnJiuDian")]
    [InlineData(3, "BELSALIA.MeiShiDialog(Clone)/arrBtnMeiShi")]
    public void HotelAndFoodButtonsAndMarkersOpenThePage(int toggle, string buttons)
    {
        Program.Start();
        Run("click UIRoot/arrTogYouKe/" + toggle);
        // The marker array is the button array's name plus "3D", so toggle 2 checks arrBtnJiuDian
        // entry 1 and arrBtnJiuDian3D entry 5.
        Assert.Contains(Page, Run("click " + buttons + "/1"));
        Assert.Contains(Page, Run("click " + buttons + "3D/5"));
    }

    [Fact]
    public void JianKongMarkersOpenTheVideo()
    {
        Program.Start();
        Run("click UIRoot/arrTogGuanLi/2", "click BELSALIA.JianKongDialog(Clone)/arrBtn3D/0");
        // VideoDialog is found by its clone name, and its Placeholder keeps the scene data it was
        // opened with.
        Assert.Equal(new object[] { "VideoJianKong", true }, UnityEngine.GameObject.Find("VideoDialog(Clone)").GetComponent<Placeholder>().sceneData);
    }

    [Theory]
    [InlineData(0, "ZuLinDialog", "arrBtnZuLin3D", "btnChaXun", "ZuLinDetailDialog")]
    [InlineData(1, "ShuiDianDialog", "arrShuiDian3D", "btnChaXun", "ShuiDianXiangXiDialog")]
    [InlineData(3, "RenLiuDialog", "arrBtn3D", null, "RenLiuDetailDialog")]
    [InlineData(4, "YingYeEDialog", "arrBtn3D", "btnChaXun", "YingYeEDetailDialog")]
    public void ManagerMarkersAndButtonsOpenTheDetailAndItsBackClosesIt(int toggle, string dialog, string markers, string button, string detail)
    {
        Program.Start();
        var open = $"BELSALIA.{dialog}(Clone), BELSALIA.{detail}(Clone)";
        Run("click UIRoot/arrTogGuanLi/" + toggle, $"click BELSALIA.{dialog}(Clone)/{markers}/2");
        Assert.Equal(open, Dialogs());
        // btnChaXun inside the detail must leave the stack as it is, and btnBack must pop only the
        // detail. RenLiu passes null for the list button because it has none that reopens the
        // detail.
        Run($"click BELSALIA.{detail}(Clone)/btnChaXun");
        Assert.Equal(open, Dialogs());
        Run($"click BELSALIA.{detail}(Clone)/btnBack");
        Assert.Equal($"BELSALIA.{dialog}(Clone)", Dialogs());
        if (button != null)
        {
            Run($"click BELSALIA.{dialog}(Clone)/{button}");
            Assert.Equal(open, Dialogs());
        }
    }

    [Fact]
    public void ZuLinShopButtonsOpenThePage()
    {
        Program.Start();
        Run("click UIRoot/arrTogGuanLi/0", "click BELSALIA.ZuLinDialog(Clone)/btnChaXun");
        Assert.Contains(Page, Run("click BELSALIA.ZuLinDetailDialog(Clone)/arrBtnDianPu/1"));
    }

    [Fact]
    public void TesemeishiBackClosesIt()
    {
        Program.Start();
        DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.TesemeishiDialog");
        Run("click BELSALIA.TesemeishiDialog(Clone)/btnBack");
        Assert.Equal("", Dialogs());
    }
}
