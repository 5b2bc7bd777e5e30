/*
 * Each tapped 3D marker is enlarged, and UIRootBELSALIA.showNavPath draws a navigation path to it;
 * before that, every marker is reset to the scale ZENDENIA.getPropertyOriginal returns for it. On
 * activation the dialog acts as if btnMyLocation were clicked, which tweens the camera to a fixed
 * position and rotation over one second and sets the field of view to 40. On deactivation it hides
 * the shared path line. Start stores the instance statically so UIRootBELSALIA can highlight a
 * marker from outside.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace BELSALIA
{
    public class FuWuDialog : UIDialogBase
    {
        public GameObject[] arrBtn3D;
        public Button btnMyLocation;
        public static FuWuDialog instance;
        // Use this for initialization
        void Start()
        {
            instance = this;
            foreach (var e in arrBtn3D)
            {
                Event3D.addEvent(e.gameObject, () => {
                    // e is the foreach variable, which is a fresh variable in each iteration, so
                    // each handler passes its own marker.
                    onClick3D(e);
                });
            }

        }

        public override void OnSceneActivated(params object[] sceneData)
        {
            base.OnSceneActivated(sceneData);
            OnClick(btnMyLocation);
        }

        public override void OnSceneDeactivated()
        {
            base.OnSceneDeactivated();
            UIRootBELSALIA.instance.lineRender.gameObject.SetActive(false);
        }



        public override void OnClick(Button btn)
        {
            base.OnClick(btn);

            if (btn.Equals(btnMyLocation))
            {
                Camera.main.transform.DOMove(new Vector3(117, 0, 78), 1f);
                Camera.main.transform.DORotate(new Vector3(34, -78, 0), 1f);

                Camera.main.fieldOfView = 40;
            }


        }


        public void onClick3D(GameObject btnTemp) {
            foreach (var e in arrBtn3D)
            {
                e.transform.localScale = (Vector3)ZENDENIA.getPropertyOriginal(e.transform, "localScale");
            }

            btnTemp.transform.localScale *= 1.25f;
            UIRootBELSALIA.instance.showNavPath(btnTemp.transform.position);
        }

    }
}
