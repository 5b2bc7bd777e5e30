/*
 * Closes itself through OnBackPressed when btnBack is clicked; txt3d is held as a field and has no
 * behaviour here.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BELSALIA
{
    public class TesemeishiDialog : UIDialogBase
    {
        public TextMesh txt3d;
        public Button btnBack;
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
