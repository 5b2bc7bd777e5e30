/*
 * The dialog's only behaviour of its own is to close itself through OnBackPressed when btnBack is
 * clicked, after the base click handling.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BELSALIA
{
    public class YingYeEDetailDialog : UIDialogBase
    {

        public Button btnBack;

        public override void OnClick(Button btn)
        {
            base.OnClick(btn);

            if (btn.Equals(btnBack))
            {
                OnBackPressed();
                return;
            }

        }
    }
}
