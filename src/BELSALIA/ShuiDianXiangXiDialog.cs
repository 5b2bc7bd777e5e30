/*
 * Closes itself through OnBackPressed when btnBack is clicked; btnChaXun and other buttons get
 * only the base click handling.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BELSALIA
{
    public class ShuiDianXiangXiDialog : UIDialogBase
    {
        public Button btnBack;
        public Button btnChaXun;
        public override void OnClick(Button btn)
        {
            base.OnClick(btn);
            if (btn.Equals(btnBack))
            {
                OnBackPressed();
            }
        }

    }
}
