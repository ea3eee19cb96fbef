using UnityEngine;

public class GunHanddle : MonoBehaviour
{
    public static GunHanddle instance;

    void Awake()
    {
        instance = this;
    }

    // Every shot alerts the crowds and targets, hit or miss; the alert comes first, so that a passer-by
    // shot dead does not get up and run with the others.
    public void Shoot()
    {
        levelManager.Instance.AlertCrowds();
        Transform cam = GetComponent<Camera>().transform;
        RaycastHit hit;
        if (Physics.Raycast(cam.position, cam.forward, out hit))
        {
            if (hit.transform.GetComponent<Enemies>() != null)
            {
                hit.transform.GetComponent<Enemies>().BulletHit();
            }
            else if (hit.transform.GetComponent<Crowd>() != null)
            {
                hit.transform.GetComponent<Crowd>().BulletHit();
            }
        }
    }

    public void Zoom()
    {
        GUIManager.Instance.Zoomimg.SetActive(true);
    }

    // Level 0 to 3, narrower as the level rises.
    public void ZoomAdjust(int level)
    {
        GetComponent<Camera>().fieldOfView = 40 - 10 * level;
    }

    public void SwitchGun()
    {
        Guns guns = GetComponent<Guns>();
        GameObject[] all = { guns.gun1, guns.gun2, guns.gun3 };
        for (int i = 0; i < all.Length; i++)
        {
            if (all[i].activeSelf)
            {
                all[i].SetActive(false);
                all[(i + 1) % all.Length].SetActive(true);
                return;
            }
        }
    }
}
