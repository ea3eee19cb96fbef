/*
 * Keeps up to two objects with this component alive across scene loads, and destroys any further
 * copy in its Awake.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{

    void Awake()
    {
        if (FindObjectsOfType<DontDestroy>().Length > 2)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(this);
        }
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
