/*
 * Opens the same fixed web page in the browser from two routes: any button click routed to
 * OnClick, whichever button it is, and a tap on any 3D object in arrBtnMeiShi3D, which Start
 * registers with Event3D.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BELSALIA
{
    public class MeiShiDialog : UIDialogBase
    {

        public Button[] arrBtnMeiShi;
        public GameObject[] arrBtnMeiShi3D;
        // Use this for initialization
        void Start()
        {
            foreach (var item in arrBtnMeiShi3D)
            {
                Event3D.addEvent(item.gameObject, () =>
                {
                    Application.OpenURL("http://www.mafengwo.cn/poi/6326398.html");
                });
            }

        }

        public override void OnClick(Button btn)
        {
            base.OnClick(btn);

            Application.OpenURL("http://www.mafengwo.cn/poi/6326398.html");
        }

    }
}
