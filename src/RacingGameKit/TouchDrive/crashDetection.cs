/*
 * Handles a high-speed crash of the car it is on. A trigger tagged side entered at a PlayerSpeed
 * of 100 or more moves a crash camera to the crashpos object, swaps it in for the race camera,
 * slows time to 0.2 and sets the static crashed flag. The stopcar and restart coroutines then
 * press the touch reset button, set nitro to 1, restore the cameras and bring time back to normal.
 */
using UnityEngine;
using System.Collections;

namespace RacingGameKit.TouchDrive {
    public class crashDetection : MonoBehaviour {
        public static bool crashed = false;
        private GameObject _raceManager;
        private RaceUIMobileSample _instance;
        private GameObject outhit;
        private TouchDriveManager touching;
        private GameObject _touchManager;
        private GameObject crashCam;
        private GameObject crashCamInstance;
        private GameObject _cameraInst;
        private Race_Camera _camera;
        private GameObject crashpos;
        void Awake()
        {
            // Each lookup in Awake throws if its object or component is absent, so the scene must
            // contain all of them.
            _cameraInst = GameObject.Find("_GameCamera");
            _camera = ((Race_Camera)_cameraInst.transform.GetComponent(typeof(Race_Camera)));
            _raceManager = GameObject.Find("_RaceManager");
            _instance = _raceManager.transform.GetComponent("RaceUIMobileSample") as RaceUIMobileSample;
            _touchManager = GameObject.Find("_RGKTouchDriveManager");
            touching = _touchManager.transform.GetComponent("TouchDriveManager") as TouchDriveManager;
            crashCam = GameObject.Find("crashCamera");
            crashCam.camera.enabled = false;
            crashed = false;
            outhit = GameObject.Find("outsideplain");
            crashpos = GameObject.FindGameObjectWithTag("crashpos");
        }
        void Update()
        {
            // This runs every frame, so the crash camera keeps facing the car while iTween moves
            // it in.
            crashCam.transform.LookAt(transform);
            if (RaceUIMobileSample.wrongroot)
            {
                // The static flag is cleared before the reload so that the new scene does not
                // reload again at once.
                RaceUIMobileSample.wrongroot = false;
                Application.LoadLevel(Application.loadedLevel);
            }
        }
        void OnTriggerEnter(Collider obj)
        {
            if (obj.gameObject.tag == "side" && _instance.PlayerSpeed >= 100)
            {
                _placeCrashCam();
                StartCoroutine("stopcar");
                Time.timeScale = 0.2f;
                crashed = true;
            }
        }
        void _placeCrashCam()
        {
            crashCam.transform.position = crashpos.transform.position;
            crashCam.camera.enabled = true;
            _camera.camera.enabled = false;
            iTween.MoveTo(crashCam, iTween.Hash("x", transform.position.x, "y", transform.position.y, "z", transform.position.z, "time", 4, "easetype", "easeOutStrong"));
        }
        IEnumerator stopcar()
        {
            // WaitForSeconds follows Time.timeScale, so at the crash value of 0.2 this 0.3 s wait
            // lasts about 1.5 real seconds.
            yield return new WaitForSeconds(0.3f);
            StartCoroutine("restart");
        }
        IEnumerator restart()
        {
            // The reset button is held for 0.1 scaled seconds, which is about 0.5 real seconds at
            // timeScale 0.2.
            touching.ResetButton._IsPressed = true;
            yield return new WaitForSeconds(0.1f);
            touching.ResetButton._IsPressed = false;
            RGKCar_Nitro.NitroleftInstance = 1;
            Globalvar.autoBoost = true;
            crashCam.camera.enabled = false;
            _camera.camera.enabled = true;
            crashed = false;
            Time.timeScale = 1f;
            StopCoroutine("restart");
        }
    }
}
