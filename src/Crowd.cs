/*
 * Drives one bystander. Start picks a random material and an animator state from inspector flags.
 * Update then walks or runs the figure through four waypoints in the order A, B, C, D and back to
 * A, easing its rotation toward the current one. The flags pA to pD hold which waypoint is the
 * target. A stop at B (OnBooth) or a death at D (TobeDead) interrupts the loop. Other objects call
 * BulletHit or IsFrightened. Death shows blood and animation state 5, then 2.5 seconds later
 * reports a killed bystander to GUIManager and ends the game.
 */
using UnityEngine;

public class Crowd : MonoBehaviour
{
    /// <summary>
    /// Each Crowd's Awake overwrites this field, so Instance refers to whichever bystander woke
    /// last, not to any particular one.
    /// </summary>
    static Crowd instance;
    public GameObject blood, pointa, pointb, pointc,pointd;
    /// <summary>
    /// These are waypoint target flags. Update moves toward the first true one in the order A, B,
    /// C, D, and with all of them false the figure stands still.
    /// </summary>
    bool pB, pC,pD;
    public bool isCrowd,isRally, TobeDead, iswalking, isRunning, Isfrightened, isTalking, OnBooth;
    Animator anim;
    public float speed;
    public Material[] mats;
    public int randAnim, health = 100;
    bool pA = true;
    public float smooth = 2.0f;
    public static Crowd Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        if (isCrowd)
        {

            // Random.Range with ints excludes the upper bound, so any element of mats can be
            // chosen. An empty mats array makes this index throw.
            gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material = mats[Random.Range(0, mats.Length)];
        }
        anim = gameObject.GetComponent<Animator>();
        // These checks are independent, so with several flags set the last SetInteger wins. For
        // example, isRunning plus isTalking ends in state 1.
        if (isRally)
        {
           
            anim.SetInteger("CrowdState", randAnim);
        }
        if (iswalking )
        {
            anim.SetInteger("CrowdState", 3);
            pA = true;
            walking();
        }
        if (isRunning)
        {
            pA = true;
            Running();
        }
        if (Isfrightened)
        {
            anim.SetInteger("CrowdState", 6);
        }
        if (isTalking)
        {
            anim.SetInteger("CrowdState", 1);
        }
    }

    void Update()
    {
        if (iswalking || isRunning)
        {
            if (pA)
            {
                Quaternion targetRotation = Quaternion.LookRotation(pointa.transform.position - transform.position, Vector3.up);
                // Slerp by deltaTime times smooth turns a fraction of the remaining angle each
                // frame. At 0.02 s per frame with smooth 2 that is 4 percent, so the turn eases
                // out.
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);
                // MoveTowards never overshoots. At speed 2.5 and 0.02 s per frame the step is 0.05
                // units.
                transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * speed);

            }
            else if (pB)
            {
                Quaternion targetRotation = Quaternion.LookRotation(pointb.transform.position - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime * speed);
            }
            else if (pC)
            {
                Quaternion targetRotation = Quaternion.LookRotation(pointc.transform.position - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, Time.deltaTime * speed);
            }
            else if(pD)
            {
                Quaternion targetRotation = Quaternion.LookRotation(pointd.transform.position - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointd.transform.position, Time.deltaTime * speed);
            }
            // Arrival means within 1 unit of the waypoint on both x and z, with height ignored, so
            // a figure at (10.8, 4.3) counts as at a point at (10, 5). These checks run one after
            // another in the same frame, so a flag set here is tested against the next waypoint at
            // once.
            if (pA)
            {
                if (transform.position.x <= pointa.transform.position.x + 1.0f)
                {
                    if (transform.position.x >= pointa.transform.position.x - 1.0f)
                    {
                        if (transform.position.z <= pointa.transform.position.z + 1.0f)
                        {

                            if (transform.position.z >= pointa.transform.position.z - 1.0f)
                            {
                                pB = true;
                                pA = false;
                                pC = false;
                                pD = false;
                            }
                        }
                    }
                }
            }
            if (pB)
            {
                if (transform.position.x <= pointb.transform.position.x + 1.0f)
                {
                    if (transform.position.x >= pointb.transform.position.x - 1.0f)
                    {
                        if (transform.position.z <= pointb.transform.position.z + 1.0f)
                        {

                            if (transform.position.z >= pointb.transform.position.z - 1.0f)
                            {
                                // At B a booth visitor stops with all flags false in state 0.
                                // ResumeMove, called 3 seconds later, sets pC and restores the
                                // walk animation.
                                if (OnBooth)
                                {
                                    pB = false;
                                    pA = false;
                                    pC = false;
                                    pD = false;
                                    anim.SetInteger("CrowdState", 0);
                                    Invoke("ResumeMove", 3.0f);
                                }
                                else
                                {
                                    pB = false;
                                    pA = false;
                                    pC = true;
                                    pD = false;
                                }
                            }
                        }
                    }
                }
            }
            if (pC)
            {
                if (transform.position.x <= pointc.transform.position.x + 1.0f)
                {
                    if (transform.position.x >= pointc.transform.position.x - 1.0f)
                    {
                        if (transform.position.z <= pointc.transform.position.z + 1.0f)
                        {

                            if (transform.position.z >= pointc.transform.position.z - 1.0f)
                            {
                                pB = false;
                                pA = false;
                                pC = false;
                                pD = true;
                            }
                        }
                    }
                }
            }
            if(pD)
            {
                if (transform.position.x <= pointd.transform.position.x + 1.0f)
                {
                    if (transform.position.x >= pointd.transform.position.x - 1.0f)
                    {
                        if (transform.position.z <= pointd.transform.position.z + 1.0f)
                        {

                            if (transform.position.z >= pointd.transform.position.z - 1.0f)
                            {
                                // A TobeDead figure stops for good at D. Clearing iswalking and
                                // isRunning keeps Update from moving it, even though pA is set
                                // again just below.
                                if (TobeDead)
                                {
                                    pB = false;
                                    pA = false;
                                    pC = false;
                                    pD = false;
                                    isRunning = false;
                                    iswalking = false;
                                    blood.SetActive(true);
                                    anim.SetInteger("CrowdState", 5);
                                }
                                pB = false;
                                pA = true;
                                pC = false;
                                pD = false;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Kills the bystander on any hit, without reading health.
    /// </summary>
    public void BulletHit()
    {
        CrowdDead();
    }
    /// <summary>
    /// Running, called 6 seconds later, sets isRunning, so even a figure that started still begins
    /// following the waypoints, from A if no target flag was set.
    /// </summary>
    public void IsFrightened()
    {
        anim.SetInteger("CrowdState", 6);
        Invoke("Running", 6.0f);
    }
    public void ResumeMove()
    {
        pC = true;
        walking();
    }
    /// <summary>
    /// Zero speed and cleared movement flags freeze the figure. gameover runs 2.5 seconds later
    /// through Invoke.
    /// </summary>
    public void CrowdDead()
    {
        iswalking = false;
        isRunning = false;
        speed = 0;
        blood.SetActive(true);
        anim.SetInteger("CrowdState", 5);
        Invoke("gameover", 2.5f);
    }
    public void walking()
    {
        anim.SetInteger("CrowdState", 3);
    }
    /// <summary>
    /// Overrides the inspector speed with 2.5 and plays the fourth clip in SoundManager's s1 array,
    /// so s1 must hold at least four entries.
    /// </summary>
    public void Running()
    {
        if(!pA&&!pB&&!pC&&!pD)
        {
            pA = true;
        }
        isRunning = true;
        speed = 2.5f;
        anim.SetInteger("CrowdState",4);
        SoundManager.Instance.s1[3].Play();
    }
    /// <summary>
    /// Killedpublic is set before GameOver is called, so GameOver can already read it.
    /// </summary>
    public void gameover()
    {
        GUIManager.Instance.Killedpublic = true;
        GUIManager.Instance.GameOver();
    }
}
