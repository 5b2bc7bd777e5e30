/*
 * btnBack closes the dialog through OnBackPressed and returns early. Any other button, including
 * those in arrBtnDianPu, opens the same fixed web page in the browser.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BELSALIA
{
    public class ZuLinDetailDialog : UIDialogBase
    {

        public Button btnBack;
		public Button[] arrBtnDianPu;

        public override void OnClick(Button btn)
        {
            base.OnClick(btn);

            if (btn.Equals(btnBack))
            {
                OnBackPressed();
                return;
            }

            Application.OpenURL("http://www.mafengwo.cn/poi/6326398.html");
        }
    }
}
