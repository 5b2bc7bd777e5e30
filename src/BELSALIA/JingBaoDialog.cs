/*
 * Only btnClose has behaviour of its own: after the base click handling it closes the dialog
 * through OnBackPressed. Activation adds nothing beyond the base class.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BELSALIA
{
    public class JingBaoDialog : UIDialogBase
    {
        public Button btnClose;

        public AudioSource audioJingBao;

        public override void OnClick(Button btn)
        {
            base.OnClick(btn);
            
            if (btn.Equals(btnClose))
            {
                OnBackPressed();
            }
        }

        public override void OnSceneActivated(params object[] sceneData)
        {
            base.OnSceneActivated(sceneData);
        }
    }
}
