/*
 * Start builds an auto-rotating camera controller and wires two toggle panels, each toggle closing
 * all open dialogs and then opening one dialog or web page. It also starts a scrolling notice and
 * hooks taps on scene objects. A robot agent walks between four waypoints on a repeating timer.
 * Tapping the robot shows a speech bubble and exchanges messages through PPPUNITY2CPP, and the
 * reply can switch a toggle on. showNavPath and updatePath draw a NavMesh route to a point as a
 * line and switch the camera to first person. The static instance, set in Start, lets dialogs such
 * as FuWuDialog reach the line and the path methods.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

namespace BELSALIA
{
    public class UIRootBELSALIA : UIRootBase
    {
        /// <summary>
        /// Notice texts shown by Update_Marquee in order, wrapping back to the first after the
        /// last.
        /// </summary>
        private string[] arrStrNotic = { "信息发布: 根据后台设置发布告知信息, 支持新信息提示", "信息发布: 根据后台设置发布告知信息, 支持新信息提示2" };

        public Button btnBack;

        public VerticalLayoutGroup layYouKe;
        /// <summary>
        /// Toggles and check images are paired by index, because onTogYouKeChange shows
        /// arrImgCheckYouKe[i] for arrTogYouKe[i]. The image array needs at least as many entries
        /// as there are toggles.
        /// </summary>
        public Toggle[] arrTogYouKe;
        public Image[] arrImgCheckYouKe;

        public VerticalLayoutGroup layGuanLi;
        /// <summary>
        /// Paired by index with arrImgCheckGuanLi in the same way as the YouKe arrays.
        /// </summary>
        public Toggle[] arrTogGuanLi;
        public Image[] arrImgCheckGuanLi;

        public GameObject objNotice;
        public Text txtNotice;

        /// <summary>
        /// Start replaces any Inspector values in these navigation fields with objects looked up
        /// under the Nav object, so those lookup paths must exist in the scene.
        /// </summary>
        public NavMeshAgent navAgent;
        public NavMeshAgent agentRobot;
        public GameObject objRobotWord;
        public TextMesh txtRobotWord;
        public GameObject objEye;
        public LineRenderer lineRender;

        /// <summary>
        /// Waypoints for agentRobot, picked by autoWalk; the y values here are overwritten with the
        /// robot's current height.
        /// </summary>
        static Vector3[] arrPosition = new Vector3[] {
                new Vector3(24.67f, -66.064f, 115.81f),
                new Vector3(24.67f, -66.064f, 159.23f),
                new Vector3(-70.25f, -66.064f, 138.1f),
                new Vector3(-32.99f, -66.064f, 73.65f),
        };

        /// <summary>
        /// Set in Start; FuWuDialog reads it to reach lineRender and showNavPath, so it is null
        /// until this Start has run.
        /// </summary>
        public static UIRootBELSALIA instance;

        private ZENDENIACameraControl cameraControl;

        /// <summary>
        /// True while a notice is scrolling. Update_Marquee sets it before starting a tween, and
        /// the tween's completion clears it, which lets the next notice begin.
        /// </summary>
        public bool marquee = false;
        /// <summary>
        /// The running marquee iterator, kept so that OnDisable can stop it and OnEnable can resume
        /// the same iterator from where it paused rather than restart it.
        /// </summary>
        private IEnumerator routineMarquee;

        // Use this for initialization
        void Start()
        {
            instance = this;

            // The controller works around the Models object and is limited by a box centred at (0,
            // 0, 100) with size 340 × 1000 × 300; the remaining numbers are passed through as
            // given.
            cameraControl = ZENDENIACameraControl.Create(Camera.main, GameObject.Find("Models").transform, new Bounds(new Vector3(0, 0, 100), new Vector3(340, 1000, 300)), 15, 1, 100, 1);
            cameraControl.isAutoRotate = true;
            // The YouKe panel starts visible and GuanLi hidden; the WuYe tap handler flips both,
            // so the two stay opposite.
            layYouKe.gameObject.SetActive(true);
            for (int i = 0; i < arrTogYouKe.Length; i++)
            {
                // Copy of i for the closure. A for-loop variable is shared by all iterations, so
                // capturing i directly would give every listener the final value,
                // arrTogYouKe.Length, and index past the arrays.
                int index = i;
                arrTogYouKe[i].onValueChanged.AddListener((bool isOn) =>
                {
                    onTogYouKeChange(index, isOn);
                });
            }
            layGuanLi.gameObject.SetActive(false);
            for (int i = 0; i < arrTogGuanLi.Length; i++)
            {
                int index = i;
                arrTogGuanLi[i].onValueChanged.AddListener((bool isOn) =>
                {
                    onTogGuanLiChange(index, isOn);
                });
            }

            // Stored before starting so that the same iterator can later be stopped and resumed.
            routineMarquee = Update_Marquee();
            StartCoroutine(routineMarquee);


            // Tapping WuYe swaps the two panels, returns the camera through revert(true) and turns
            // auto rotation back on, after showNavPath has turned it off.
            Event3D.addEvent(GameObject.Find("Models/gujian/WuYe"), () =>
            {
                layYouKe.gameObject.SetActive(!layYouKe.gameObject.activeSelf);
                layGuanLi.gameObject.SetActive(!layGuanLi.gameObject.activeSelf);
                cameraControl.revert(true);
                cameraControl.isAutoRotate = true;
            });

            // Tapping this model loads the scene named SceneShiNei.
            Event3D.addEvent(GameObject.Find("Models/gujian/SceneShiNei"), () =>
            {
                SceneLoading.OpenScene("SceneShiNei");
            });

            navAgent = GameObject.Find("Nav/navAgent").GetComponent<NavMeshAgent>();
            agentRobot = GameObject.Find("Nav/agentRobot").GetComponent<NavMeshAgent>();
            objRobotWord = agentRobot.transform.Find("objRobotWord").gameObject;
            txtRobotWord = objRobotWord.transform.Find("txtRobotWord").GetComponent<TextMesh>();
            lineRender = GameObject.Find("Nav/lineRender").GetComponent<LineRenderer>();
            objEye = GameObject.Find("Nav/navAgent/objEye");
            // The path line stays hidden until updatePath draws a route.
            lineRender.gameObject.SetActive(false);


            // Calls OnBackPressed repeatedly until no dialog is active, so the scene starts with
            // no dialog shown.
            while (DialogMgr.instance.IsDialogActive) {
                DialogMgr.instance.OnBackPressed();
            }

            // ZENDENIA.DelayLoop is given a count of 1000000 and an interval argument of 10f. Each
            // callback passes its index on to autoWalk.
            ZENDENIA.DelayLoop(1000000, 10f, (uint index) =>
            {
                autoWalk((int)index);
            });

            // Tapping the robot toggles its speech bubble. Showing it sends a type "33" message
            // and reacts to the reply; hiding it sends a type "34" message.
            Event3D.addEvent(agentRobot.gameObject, () =>
            {
                objRobotWord.SetActive(!objRobotWord.activeSelf);
                if (objRobotWord.activeSelf)
                {
                    txtRobotWord.text = "有什么我可以帮助您的吗?";
                    var map = new Dictionary<string, string>();
                    map["UNITY2CPP_TYPE_KEY"] = "33";
                    PPPUNITY2CPP.Instance.sendMessage(map, (strRet) =>
                    {
                        Debug.Log(strRet);

                        // The reply string is turned into a map, and its "msg" entry is tested
                        // below against two groups of keywords.
                        var map1 = PPPUNITY2CPP.getMapWithString(strRet);
                        string msg = map1["msg"];
                        if (msg.Contains("餐馆") || msg.Contains("吃的") || msg.Contains("餐厅") || msg.Contains("吃饭"))
                        {
                            txtRobotWord.text = "附近有  <小玲珑菜馆>,<锦裕饭店>,<芳信韩国料理> 等.\n需要帮您预订吗?";
                            // Switching YouKe toggle 3 on fires onTogYouKeChange, which closes
                            // open dialogs and opens MeiShiDialog. Unity raises onValueChanged
                            // only when the value changes, so nothing reopens if the toggle was
                            // already on.
                            arrTogYouKe[3].isOn = true;

                            var map2 = new Dictionary<string, string>();
                            map2["UNITY2CPP_TYPE_KEY"] = "35";
                            // The bubble text just set is sent back as the message body.
                            map2["msg"] = txtRobotWord.text;
                            PPPUNITY2CPP.Instance.sendMessage(map2);
                        }
                        else if (msg.Contains("洗手间") || msg.Contains("厕所") || msg.Contains("卫生间"))
                        {
                            // Toggle 1 opens FuWuDialog through onTogYouKeChange. The delayed call
                            // then highlights that dialog's fourth 3D marker and draws a path to
                            // it, so arrBtn3D there needs at least four entries.
                            arrTogYouKe[1].isOn = true;
                            ZENDENIA.DelayLoop(1, 2f, (uint index) =>
                            {
                                // FuWuDialog.instance is only set once that dialog's Start has
                                // run; while it is null the highlight is skipped.
                                if(FuWuDialog.instance)
                                    FuWuDialog.instance.onClick3D(FuWuDialog.instance.arrBtn3D[3]);
                            });
                        }
                    });
                }
                else
                {
                    var map = new Dictionary<string, string>();
                    map["UNITY2CPP_TYPE_KEY"] = "34";
                    PPPUNITY2CPP.Instance.sendMessage(map);
                }

            });
        }

        /// <summary>
        /// Shows or hides the check image matching the toggle. When a toggle turns on, all open
        /// dialogs are closed first, so the one opened is the only dialog. Indexes 0 to 4 then push
        /// a dialog, and 5 opens a fixed web page. Turning a toggle off only hides its check image.
        /// </summary>
        public void onTogYouKeChange(int index, bool isOn)
        {
            arrImgCheckYouKe[index].gameObject.SetActive(isOn);

            if (isOn)
            {
                while (DialogMgr.instance.IsDialogActive) {
                    DialogMgr.instance.OnBackPressed();
                }
                // An index above 5 closes the dialogs and opens nothing.
                switch (index)
                {
                    case 0:
                        DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.DingPiaoDialog");
                        break;
                    case 1:
                        DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.FuWuDialog");
                        break;
                    case 2:
                        DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.DingFangDialog");
                        break;
                    case 3:
                        DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.MeiShiDialog");
                        break;
                    case 4:
                        DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.DaKaDialog");
                        break;
                    case 5:
                        Application.OpenURL("http://www.mafengwo.cn/poi/6326398.html");
                        break;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as onTogYouKeChange, using the GuanLi toggles, check images and
        /// dialogs.
        /// </summary>
        public void onTogGuanLiChange(int index, bool isOn)
        {
            arrImgCheckGuanLi[index].gameObject.SetActive(isOn);

            if (isOn)
            {
                while (DialogMgr.instance.IsDialogActive) {
                    DialogMgr.instance.OnBackPressed();
                }
                switch (index)
                {
                    case 0:
                        DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.ZuLinDialog");
                        break;
                    case 1:
                        DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.ShuiDianDialog");
                        break;
                    case 2:
                        DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.JianKongDialog");
                        break;
                    case 3:
                        DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.RenLiuDialog");
                        break;
                    case 4:
                        DialogMgr.instance.PushDialogImmediately("Prefabs2D/BELSALIA.YingYeEDialog");
                        break;
                    case 5:
                        // Index 5 also sends a type "32" message. It carries a title, the sound
                        // file jingBao.mp3, repeats "false", time "60", and the JingBaoDialog
                        // prefab path as msg.
                        Application.OpenURL("http://www.mafengwo.cn/poi/6326398.html");

                        var map = new Dictionary<string, string>();
                        map["UNITY2CPP_TYPE_KEY"] = "32";
                        map["title"] = "火灾警报";
                        map["sound"] = "jingBao.mp3";
                        map["repeats"] = "false";
                        map["time"] = "60";
                        map["msg"] = "Prefabs2D/BELSALIA.JingBaoDialog";
                        PPPUNITY2CPP.Instance.sendMessage(map);

                        break;
                }
            }
        }

        public override void OnClick(Button btn)
        {
            base.OnClick(btn);
            // btnBack sends a type "16" message with a url entry and opens no dialog; other
            // buttons get only the base handling.
            if (btn.Equals(btnBack))
            {
                Dictionary<string, string> map = new Dictionary<string, string>();
                map["UNITY2CPP_TYPE_KEY"] = "16";
                map["url"] = "THW://";
                PPPUNITY2CPP.Instance.sendMessage(map);
                return;
            }
        }

        private void OnEnable()
        {
            // Resumes the marquee that OnDisable stopped; before Start there is none yet.
            if (routineMarquee != null)
                StartCoroutine(routineMarquee);
        }

        private void OnDisable()
        {
            StopCoroutine(routineMarquee);
        }

        /// <summary>
        /// Loops forever and checks once per frame. When no notice is scrolling, it sets the text,
        /// sizes and places the label, and tweens it left; the tween's completion lets a later pass
        /// start the next notice.
        /// </summary>
        IEnumerator Update_Marquee()
        {
            int index = 0;
            marquee = false;
            while (true)
            {
                if (!marquee)
                {
                    marquee = true;

                    string text = "";
                    if (arrStrNotic != null && index < arrStrNotic.Length)
                    {
                        text = arrStrNotic[index];

                        if (txtNotice)
                        {
                            txtNotice.text = text;
                            objNotice.SetActive(true);

                            int tNum = text.Length;

                            RectTransform txt = txtNotice.GetComponent<RectTransform>();
                            // Width is 12 per character, and the start x is 760 plus half of the
                            // absolute value of 760 minus 13 per character. For a 20-character
                            // notice: width 240 and x = 760 + |760 − 260| / 2 = 1010.
                            txt.sizeDelta = new Vector2(tNum * 12, 26);
                            Vector2 pos = txt.anchoredPosition;
                            pos.x = 760 + Mathf.Abs(760 - tNum * 13) / 2;
                            txt.anchoredPosition = pos;

                            float posx = pos.x;
                            // The tween duration is posx / 50 seconds, so the 1010 example moves
                            // local x to −1010 over 20.2 seconds.
                            float speed = posx / 50;

                            // Kills any tween still running on the label before the new one
                            // starts.
                            txt.DOKill();
                            txt.DOLocalMoveX(-posx, speed).SetEase(Ease.Linear).OnComplete(() =>
                            {
                                marquee = false;
                            });

                            // Moves to the next notice, wrapping to 0 after the last one.
                            if (++index >= arrStrNotic.Length)
                            {
                                index = 0;
                            }
                        }
                    }
                }
                yield return new WaitForEndOfFrame();
            }
        }

        /// <summary>
        /// Sets the target's height to the navAgent's own y before using it as the destination.
        /// Then starts updatePath to draw the route, and switches the camera from auto rotation to
        /// first person at objEye.
        /// </summary>
        public void showNavPath(Vector3 pos)
        {
            pos.y = navAgent.transform.position.y;
            navAgent.destination = pos;
            StartCoroutine(updatePath());

            cameraControl.isAutoRotate = false;
            cameraControl.setFirstPerson(objEye);
        }

        IEnumerator updatePath()
        {
            // Waits one frame at a time while pathPending is true, because the path corners are
            // not ready until the route is computed.
            while (navAgent.pathPending)
            {
                yield return 1;
            }
            var _path = navAgent.path.corners;

            lineRender.gameObject.SetActive(true);
            // Each corner is raised 0.3 in y before it is set on the line. With fewer than two
            // corners the line is shown but keeps its previous points.
            if (_path.Length >= 2)
            {
                var _points = navAgent.path.corners;
                lineRender.positionCount = _points.Length;
                for (int i = 0; i < _points.Length; i++)
                {
                    _points[i].y += 0.3f;
                    lineRender.SetPosition(i, _points[i]);
                }
            }

            else if (_path.Length > 2)
            {
                List<Vector3> posList = new List<Vector3>();
                for (int i = 1; i < _path.Length - 1; i++)
                {
                    /// 贝塞尔曲线公式 B(t) = p1 + (1-t)^2 (p0-p1) + t^2(p2-p1);
                    /// p0,p1,p2为初始点、控制点和终点，t为[0,1]，一般取0.1f的倍数，如果比较平滑，可取0.05f;

                    for (float j = 0.5f; j < 1; j += 0.1f)
                    {
                        Vector3 p01 = Vector3.Lerp(_path[i - 1], _path[i], j);
                        Vector3 p12 = Vector3.Lerp(_path[i], _path[i + 1], j);
                        Vector3 p = Vector3.Lerp(p01, p12, j);
                        posList.Add(p);
                    }
                }
                lineRender.positionCount = posList.Count;
                lineRender.SetPositions(posList.ToArray());
            }
        }

        /// <summary>
        /// Sets the robot's destination to the waypoint at index modulo four, with its y replaced
        /// by the robot's current height. For example, index 5 gives the second waypoint and 6 the
        /// third.
        /// </summary>
        public void autoWalk(int index)
        {
            var pos = arrPosition[index % arrPosition.Length];
            pos.y = agentRobot.transform.position.y;
            agentRobot.destination = pos;
        }
    }
}
