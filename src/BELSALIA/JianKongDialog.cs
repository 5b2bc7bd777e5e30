/*
 * Start gives each 3D object in arrBtn3D a tap handler that pushes VideoDialog with the arguments
 * "VideoJianKong" and true, so every object opens the same video dialog.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BELSALIA
{
    public class JianKongDialog : UIDialogBase
    {
        public GameObject[] arrBtn3D;
        // Use this for initialization
        void Start()
        {
            foreach (var item in arrBtn3D)
            {
                Event3D.addEvent(item.gameObject, () =>
                {
                    DialogMgr.instance.PushDialogImmediately("Prefabs2D/VideoDialog", new object[] { "VideoJianKong" ,true});
                });
            }

        }

    }
}
