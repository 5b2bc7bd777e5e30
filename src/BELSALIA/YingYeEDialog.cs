/*
 * Opens YingYeEDetailDialog from two routes: a tap on any 3D object in arrBtn3D, registered in
 * Start, or any button routed to OnClick. OnClick does not check which button was pressed, so
 * btnChaXun and every other button behave alike.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BELSALIA
{
    public class YingYeEDialog : UIDialogBase
    {
        public GameObject[] arrBtn3D;
        public Button btnChaXun;
        // Use this for initialization
        void Start()
        {
            foreach (var item in arrBtn3D)
            {
				
                Event3D.addEvent(item.gameObject, () =>
                {
                    DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.YingYeEDetailDialog");
                });
            }
			

        }

        public override void OnClick(Button btn)
        {
            base.OnClick(btn);

            DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.YingYeEDetailDialog");
        }
    }
}
