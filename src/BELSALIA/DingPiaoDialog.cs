/*
 * Start registers a tap handler on each 3D object in arrBtn3D, and every tap pushes the same
 * DingPiaoDetailDialog prefab at once, whichever object was tapped.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BELSALIA
{
    public class DingPiaoDialog : UIDialogBase
    {
        public GameObject[] arrBtn3D;
        // Use this for initialization
        void Start()
        {
            foreach (var item in arrBtn3D)
            {
                Event3D.addEvent(item.gameObject, () =>
                {
                    DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.DingPiaoDetailDialog");
                });
            }

        }

    }
}
