using UnityEngine;

public class HelicopterControl : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
        
    }

    // Update is called once per frame
    void Update ()
    {

    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.tag == "HeliPad")
        {
            Debug.Log("helipad");
            // Needs an object tagged GameManager with a script handling ActivateHeliPlayer; this
            // runs on every entry into a helipad trigger.
            GameObject.FindGameObjectWithTag("GameManager").gameObject.SendMessage("ActivateHeliPlayer");
        }
    }
}
