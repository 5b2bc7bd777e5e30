/*
 * Root UI whose btnBack click leaves through SceneLoading.backScene; other buttons get only the
 * base click handling.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BELSALIA
{
    public class UIRootShiNei : UIRootBase
    {
        public Button btnBack;

        public override void OnClick(Button btn)
        {
            base.OnClick(btn);
            if (btn.Equals(btnBack))
            {
                SceneLoading.backScene();
                return;
            }

        }
    }
}
