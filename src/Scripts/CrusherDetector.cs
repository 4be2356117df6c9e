using UnityEngine;
using UnityEngine.UI;
public class CrusherDetector : MonoBehaviour
{


    /// <summary>
    /// Sets the shared static GameManager flag when this object's trigger starts overlapping a
    /// collider tagged Crusher.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Crusher")
        {
            GameManager.touchingTable = true;

        }
    }
    /// <summary>
    /// Leaving any Crusher-tagged collider clears that single shared flag.
    /// </summary>
    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Crusher")
        {
            GameManager.touchingTable = false;
        }
    }

}
