/*
 * Holds nitro settings and timed helpers for a vehicle body. Start clears the saved Nitropowering
 * counter and copies NitroBalance into the static NitroLevel. Update logs that counter and passes
 * each left mouse press to MovementControl.
 */
using System.Collections;
using UnityEngine;

public class nitronew : MonoBehaviour
{
    RaceUIMobileSample RGKActiveUI;
    public int nitropowring = 0;
    public static bool NitroEnable = false;
    public static bool blurnitro = false;
    public GUITexture nitrobtn;
    public GUITexture nitrobar;
    public float small_force = 1000f;
    public float Nitroremaining;
    /// <summary>
    /// Static, so it is shared by every instance, and each instance's Start overwrites it.
    /// </summary>
    public static float NitroLevel = 0;
    public float NitroBalance = 1f;
    public float NitroCoiffeciency = 50;
    public float nitromax = 500;
    public float NitroLeft;
    private GameObject nitro_btn;
    // Use this for initialization
    void Start()
    {
        PlayerPrefs.SetInt("Nitropowering", 0);
        NitroLevel = NitroBalance;
        Debug.Log("activated");
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(PlayerPrefs.GetInt("Nitropowering"));

        ButtonEvent();
        if (Input.GetMouseButtonDown(0))
        {
            MovementControl(Input.mousePosition);
        }
    }
    void ButtonEvent()
    {
    }

void MovementControl(Vector3 pos)
    {
    }

    IEnumerator fillNitro()
    {

        yield return new WaitForSeconds(2.0f);
        Debug.Log("stopped");

        StopCoroutine("fillNitro");
    }
    IEnumerator autoboost()
    {

       yield return new WaitForSeconds(3.0f);
       Globalvar.autoBoost = false;
    }  

    void nitroclicked()
    {
        Debug.Log("nitro clicked new");
        // ForceMode.Acceleration ignores mass, so multiplying by mass makes the gain grow with
        // heavier bodies: mass 1000 at a 0.02 s step gives 24 along forward.
        rigidbody.AddForce (transform.forward * rigidbody.mass * 1.2f * Time.deltaTime, ForceMode.Acceleration);
    }
  void nitrodce()
  {
        // The saved counter stops at zero. The nitropowring field is only clamped to 0..500 and is
        // never decremented here.
        if (PlayerPrefs.GetInt("Nitropowering") > 0)
        {
            PlayerPrefs.SetInt("Nitropowering", PlayerPrefs.GetInt("Nitropowering") - 1);
            Debug.Log(PlayerPrefs.GetInt("Nitropowering"));
        }
    if (nitropowring<0)
      {
            nitropowring = 0;
      }
    if(nitropowring>500)
      {
            nitropowring = 500;
      }
  }
}
