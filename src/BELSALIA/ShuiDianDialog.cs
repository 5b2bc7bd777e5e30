/*
 * Opens ShuiDianXiangXiDialog from two routes: a tap on any 3D object in arrShuiDian3D, registered
 * in Start, or any button routed to OnClick. OnClick does not check which button was pressed, so
 * btnChaXun and every other button behave alike.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BELSALIA
{
    public class ShuiDianDialog : UIDialogBase
    {
        public GameObject[] arrShuiDian3D;
        public Button btnChaXun;
        // Use this for initialization
        void Start()
        {
            foreach (var item in arrShuiDian3D)
            {
                Event3D.addEvent(item.gameObject, () =>
                {
                    DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.ShuiDianXiangXiDialog");
                });
            }

        }

        public override void OnClick(Button btn)
        {
            base.OnClick(btn);

            DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.ShuiDianXiangXiDialog");
        }
    }
}
