using UnityEngine;

public class currencyAssign : MonoBehaviour {
    public GameObject effect;
    private GameObject effectInstance;
	void OnTriggerEnter(Collider obj)
    {
        if (obj.collider.gameObject.tag == "Player")
        {
            Debug.Log("sctivated " + obj.gameObject.name);
            // Adds 100 on every player entry, to the saved balance too; the effect is spawned only once.
            Globalvar.currency += 100;
            PlayerPrefs.SetInt("currency", PlayerPrefs.GetInt("currency", Globalvar.startCurrency) + 100);
            if (effectInstance == null)
            {
                effectInstance = Instantiate(effect, transform.position, Quaternion.identity) as GameObject;
            }
        }
    }
}
