/*
 * Opens ZuLinDetailDialog from two routes: a tap on any 3D object in arrBtnZuLin3D, registered in
 * Start, or any button routed to OnClick. OnClick does not check which button was pressed, so
 * btnChaXun and every other button behave alike.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BELSALIA
{
    public class ZuLinDialog : UIDialogBase
    {
        public GameObject[] arrBtnZuLin3D;
        public Button btnChaXun;
        // Use this for initialization
        void Start()
        {
            foreach (var item in arrBtnZuLin3D)
            {
                Event3D.addEvent(item.gameObject, () =>
                {
                    DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.ZuLinDetailDialog");
                });
            }

        }

        public override void OnClick(Button btn)
        {
            base.OnClick(btn);

            DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.ZuLinDetailDialog");
        }
    }
}
