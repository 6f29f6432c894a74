/*
 * Hides this pickup for 60 seconds when an object named or tagged MainBody enters its trigger,
 * then shows it again. Only a player-rooted or MainBody-tagged toucher gains 2 saved xP, triggers
 * effects and refreshes the cash display.
 */
using UnityEngine;

public class Xp : MonoBehaviour {
    public GameObject cashManager;
    CashManager vDollarUpdate;
    public GameObject particleManager;
    public GameObject soundManager;
    MeshRenderer cashRenderer;
    BoxCollider cashColloder;
    public MeshRenderer XPRenderer;

    // Use this for initialization
    void Start () {
        // Pickups under the trafficNew root find the cash display by path at run time instead of
        // using the inspector reference.
        if (gameObject.transform.root.name == "trafficNew")
        {
            cashManager = GameObject.Find("Canvas/TextV$");
        }
        vDollarUpdate = cashManager.GetComponent<CashManager>();
        cashRenderer = gameObject.GetComponent<MeshRenderer>();
        cashColloder = gameObject.GetComponent<BoxCollider>();
     
    }
	
	private void OnTriggerEnter(Collider other)
	{
        if (other.gameObject.name == "MainBody" || other.gameObject.tag == "MainBody")
        {
            // The tag test alone passes here, so the root name only matters for untagged objects
            // named MainBody.
            if (other.gameObject.transform.root.name == "myplayer" || other.gameObject.tag == "MainBody"  )
            {
                // GetInt gives 0 for a missing key, so the first pickup stores 2.
                PlayerPrefs.SetInt("xP", PlayerPrefs.GetInt("xP") + 2);
                particleManager.GetComponent<ParticleSystem>().Play();
                soundManager.GetComponent<AudioSource>().Play();
                vDollarUpdate.cashUpdate();
            }
            cashRenderer.enabled = false;
            cashColloder.enabled = false;
            XPRenderer.enabled = false;
            // Invoke calls by name, so renaming cashSpawn stops the respawn.
            Invoke("cashSpawn", 60.0f);
		}
	}

	public void cashSpawn()
	{
        cashRenderer.enabled = true;
        cashColloder.enabled = true;
        XPRenderer.enabled = true;
    }
}
