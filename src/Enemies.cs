/*
 * Controls one enemy. Start picks an animator state or action from inspector role flags. Update
 * then either counts down while the enemy turns toward shootingPoint, or moves it through
 * waypoints A, B, C, D, or toward pointToRun once alerted. Each role flag changes what happens on
 * arrival at a waypoint: Invoke pauses and later resumes the route, frightens bystanders, swaps a
 * bag or starts shooting. Reaching D or pointToRun, or letting the shooting countdown expire, ends
 * the game through GUIManager, with AddCalled keeping each path to one request. Death cancels
 * pending Invokes, then CountKill lowers levelManager's enemy count and completes the mission at
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enemies : MonoBehaviour
{
    /// <summary>
    /// Set once a game over has been requested from the shooting countdown, point D or pointToRun,
    /// so Update does not request it again on later frames.
    /// </summary>
    public bool AddCalled;
    /// <summary>
    /// Only elements 0 and 1 are used, at point C when Snatching, and each must carry a Crowd
    /// component.
    /// </summary>
    public GameObject[] crowdToFear;
    public GameObject blood, pointa, pointb, pointc,pointd,pointToRun,shootingPoint,bomb;
    /// <summary>
    /// pA to pD select the waypoint target. Update moves toward the first true one among Alerted,
    /// pA, pB, pC and pD. With all of them false the enemy stays in place while an Invoke is
    /// pending.
    /// </summary>
    public bool pB, pC,pD, isDead, unArmed, iswalking, HasBag, InCar, Snatching, phoneBooth, isRunning, Alerted, HasBomb, IsShooting, Shooter, OverHead, OnScooter, isSniper, VipKiller, IsPointing, IsSquat;
    /// <summary>
    /// Holds the waypoint a sniper stopped at, 1 to 3, so ResumeWalk knows the next target.
    /// </summary>
    int pointnum;
    /// <summary>
    /// Seconds left while IsShooting, counted down by Update. With a value of 3 and 0.02 s frames,
    /// the game ends after about 150 frames.
    /// </summary>
    public float timeStep;
    public Material[] mats;
    Animator anim;
    public float speed;
    /// <summary>
    /// An armed enemy loses 50 per hit and dies on the second hit from 100. An unarmed one loses
    /// 100 and dies on the first.
    /// </summary>
    public int health = 100;
    public bool pA = true;
    public float smooth = 2.0f;

    // Use this for initialization
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        // The else-if chain lets only the first matching flag act, so InCar outranks iswalking and
        // so on down to IsShooting. VipKiller and IsSquat both start in state 9.
        if (InCar)
        {
            Driving();
        }
        else if (iswalking)
        {
            pA = true;
            walking();
        }
        else if (isRunning)
        {
            pA = true;
            Running();
        }
        else if(OnScooter)
        {
            anim.SetInteger("EnemyState", 4);
        }
        else if (VipKiller)
        {
            anim.SetInteger("EnemyState", 9);
        }
        else if(IsPointing)
        {
            anim.SetInteger("EnemyState", 7);
        }
        else if(IsSquat)
        {
            anim.SetInteger("EnemyState", 9);
        }
        else if (IsShooting)
        {
            Shoot();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A shooting enemy never moves. This branch only counts down and turns, and it excludes
        // the waypoint branch.
        if(IsShooting)
        {
            timeStep -= Time.deltaTime;
            if (timeStep <= 0 && !AddCalled)
            {
                AddCalled = true;
                GUIManager.Instance.meKilled = true;
                GUIManager.Instance.GameOver();
            }
            // The rotation keeps easing toward shootingPoint each frame, by a fraction of
            // deltaTime times smooth of the remaining angle.
            Quaternion targetRotation = Quaternion.LookRotation(shootingPoint.transform.position - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);
        }
       else if (iswalking || isRunning)
        {
            // Alerted wins over the waypoint flags, and GetAlert also clears them.
            if (Alerted)
            {
                Quaternion targetRotation = Quaternion.LookRotation(pointToRun.transform.position - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);
                transform.position = Vector3.MoveTowards(transform.position, pointToRun.transform.position, Time.deltaTime * speed);

            }
            else if (pA)
            {
                Quaternion targetRotation = Quaternion.LookRotation(pointa.transform.position - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);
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
            // Arrival means within 1 unit of the point on x and z, with height ignored, so (10.8,
            // 4.3) counts for a point at (10, 5). These checks run one after another in the same
            // frame, so a flag set here is tested against the next point at once.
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
                                // A sniper halts with every flag false in state 8 and records the
                                // point in pointnum. ResumeWalk, called 4 seconds later, picks the
                                // next target.
                                if (isSniper)
                                {
                                    pointnum = 1;
                                    pB = false;
                                    pA = false;
                                    pC = false;
                                    pD = false;
                                    anim.SetInteger("EnemyState", 8);
                                    Invoke("ResumeWalk", 4.0f);
                                }
                                else
                                {
                                    pB = true;
                                }
                                    // The other flags are cleared for snipers and others alike, so
                                    // non-snipers keep only pB.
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
                                if (isSniper)
                                {
                                    pointnum = 2;
                                    pB = false;
                                    pA = false;
                                    pC = false;
                                    pD = false;
                                    anim.SetInteger("EnemyState", 8);
                                    Invoke("ResumeWalk", 4.0f);
                                }
                                else if (HasBag)
                                {
                                    
                                    pB = false;
                                    pA = false;
                                    pC = false;
                                    pD = false;
                                    anim.SetInteger("EnemyState", 0);
                                    Invoke("ChangeBag", 5.0f);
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
                                if (isSniper)
                                {
                                    pointnum = 3;
                                    pB = false;
                                    pA = false;
                                    pC = false;
                                    pD = false;
                                    anim.SetInteger("EnemyState", 8);
                                    Invoke("ResumeWalk", 4.0f);
                                }
                                else if (Snatching)
                                {
                                    crowdToFear[0].GetComponent<Crowd>().IsFrightened();
                                    crowdToFear[1].GetComponent<Crowd>().IsFrightened();
                                    pB = false;
                                    pA = false;
                                    pC = false;
                                    pD = false;
                                    anim.SetInteger("EnemyState", 2);
                                    Invoke("MoveOn", 5.0f);
                                }
                                else if (phoneBooth)
                                {
                                    pB = false;
                                    pA = false;
                                    pC = false;
                                    pD = false;
                                    anim.SetInteger("EnemyState", 6);
                                    Invoke("MoveOn", 5.0f);
                                }
                                else if(Shooter)
                                {
                                    pB = false;
                                    pA = false;
                                    pC = false;
                                    pD = false;
                                    anim.SetInteger("EnemyState", 0);
                                    Invoke("Shoot", 1.0f);
                                }
                                else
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
            }
            if (pD)
            {
                if (transform.position.x <= pointd.transform.position.x + 1.0f)
                {
                    if (transform.position.x >= pointd.transform.position.x - 1.0f)
                    {
                        if (transform.position.z <= pointd.transform.position.z + 1.0f)
                        {

                            if (transform.position.z >= pointd.transform.position.z - 1.0f)
                            {

                                // On reaching D, and only once, this reveals the bomb with the
                                // third s1 clip if HasBomb is set. It then marks enemRan and
                                // schedules GameOver 1 second later through Invoke on the
                                // GUIManager instance. pA is already false, so clearing pB to pD
                                // leaves the enemy standing at D.
                                if (AddCalled == false)
                                {
                                    AddCalled = true;
                                    if(HasBomb)
                                    {
                                        bomb.SetActive(true);
                                        SoundManager.Instance.s1[2].Play();
                                    }
                                    GUIManager.Instance.enemRan = true;
                                    GUIManager.Instance.Invoke("GameOver", 1.0f);
                                    pB = false;
                                    pC = false;
                                    pD = false;
                                }
                            }
                        }
                    }
                }
            }
            if (Alerted)
            {
                if (transform.position.x <= pointToRun.transform.position.x + 1.0f)
                {
                    if (transform.position.x >= pointToRun.transform.position.x - 1.0f)
                    {
                        if (transform.position.z <= pointToRun.transform.position.z + 1.0f)
                        {

                            if (transform.position.z >= pointToRun.transform.position.z - 1.0f)
                            {

                                // Reaching pointToRun ends the game at once. Alerted stays true,
                                // but MoveTowards cannot overshoot, so the enemy stays on the
                                // point.
                                if (AddCalled == false)
                                {
                                    AddCalled = true;
                                    GUIManager.Instance.enemRan = true;
                                    GUIManager.Instance.GameOver();
                                    pB = false;
                                    pC = false;
                                    pD = false;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Maps the stored pointnum 1, 2 or 3 to target B, C or D. Any other value leaves every flag as
    /// it is, so only the walk animation changes.
    /// </summary>
    public void ResumeWalk()
    {
        if(pointnum==1)
        {
            pB = true;
            pA = false;
            pC = false;
            pD = false;
        }
        else if (pointnum == 2)
        {
            pB = false;
            pA = false;
            pC = true;
            pD = false;
        }
        else if (pointnum == 3)
        {
            pB = false;
            pA = false;
            pC = false;
            pD = true;
        }
        walking();
    }
    /// <summary>
    /// For an armed enemy the hit sets state 9 and schedules Shoot after 1 second. If this hit is
    /// fatal, the CancelInvoke in EnemDead removes that pending Shoot, and Shoot also returns early
    /// once isDead is set.
    /// </summary>
    public void BulletHit()
    {
        if(unArmed)
        {
            health -= 100;
        }
        else
        {
            Debug.Log("HITING");
            health -= 50;
      
            anim.SetInteger("EnemyState", 9);
            Debug.Log(anim.GetInteger("EnemyState"));

            Invoke("Shoot", 1.0f);
        }
        if (health <= 0)
        {
            EnemDead();
        }
    }
    /// <summary>
    /// Runs 5 seconds after the bag carrier reaches B. It needs levelManager's bag1 and bag2 to be
    /// set, and it resumes walking toward C.
    /// </summary>
    public void ChangeBag()
    {
        levelManager.Instance.bag1.SetActive(false);
        levelManager.Instance.bag2.SetActive(true);
        pC = true;
        walking();
    }
    /// <summary>
    /// CancelInvoke comes first, so pending ResumeWalk, MoveOn, Shoot or Running calls cannot
    /// restart a dead enemy. ScooterDrop and CountKill are scheduled after it and therefore still
    /// run.
    /// </summary>
    public void EnemDead()
    {
        CancelInvoke();
        // Clears the tag, so searches by the former tag, such as FindGameObjectsWithTag, no longer
        // return this object.
        gameObject.tag = "Untagged";

        if(IsPointing)
        {
            levelManager.Instance.ShooterActive();
            gameObject.GetComponent<AudioSource>().Stop();
        }
        blood.SetActive(true);
        if(OnScooter)
        {
            Invoke("ScooterDrop", 1.3f);
        }
        // Clearing the movement flags and speed stops Update from moving the body. Clearing
        // IsShooting stops the countdown that would end the game.
        isDead = true;
        iswalking = false;
        isRunning = false;
        Alerted = false;
        IsShooting = false;
        speed = 0;
        Invoke("CountKill",2.0f);
        if (VipKiller || IsSquat)
        {
            anim.SetInteger("EnemyState", 10);
        }
        else
        {
            anim.SetInteger("EnemyState", 4);

        }
        // A driver's death goes to the static Movement.Instance, not to a component found on this
        // object's parents.
        if (InCar)
        {
            Movement.Instance.CarOutofControl();
        }
    }
    /// <summary>
    /// Expects a Movement component two levels up the transform hierarchy. EnemDead calls this 1.3
    /// seconds after an OnScooter enemy dies.
    /// </summary>
    public void ScooterDrop()
    {
        transform.parent.parent.GetComponent<Movement>().Ismoving = false;
    }
    /// <summary>
    /// Called 5 seconds after a Snatching or phoneBooth stop at C.
    /// </summary>
    public void MoveOn()
    {
        if (phoneBooth)
        {
            GUIManager.Instance.GameOver();
        }
        else
        {
            pD = true;
            Running();
        }
    }
    /// <summary>
    /// Does nothing for a dead enemy. Otherwise it plays this object's AudioSource and sets
    /// IsShooting, which makes Update count timeStep down to a game over.
    /// </summary>
    public void Shoot()
    {
        if (isDead == false)
        {
            gameObject.GetComponent<AudioSource>().Play();
            IsShooting = true;
            anim.SetInteger("EnemyState", 10);
        }
    }
    public void Driving()
    {
        anim.SetInteger("EnemyState",4);
    }
    public void walking()
    {
        anim.SetInteger("EnemyState",1);
    }
    /// <summary>
    /// Overrides the configured speed with 2.5. A Shooter keeps whatever animation state it already
    /// has.
    /// </summary>
    public void Running()
    {
        isRunning = true;
        speed = 2.5f;
        if (Shooter)
        {
        }
        else
        {
            anim.SetInteger("EnemyState", 3);
        }
    }
    
    /// <summary>
    /// Only living non-sniper enemies react. Speed 0 freezes movement until Running, 4 seconds
    /// later, sets it back to 2.5. Clearing Snatching means a later arrival at C no longer
    /// frightens bystanders. An OverHead enemy keeps its waypoint flags and resumes that route.
    /// Others clear the flags and set Alerted, so they head for pointToRun.
    /// </summary>
    public void GetAlert()
    {
        if (isDead == false && isSniper==false)
        {
            speed = 0;
            Snatching = false;
            anim.SetInteger("EnemyState",5);
            if(OverHead)
            {
                Invoke("Running", 4.0f);
            }
            else if (isSniper)
            {
                Invoke("Shoot", 4.0f);
            }
            else
            {
                pB = false;
                pA = false;
                pC = false;
                pD = false;

                Alerted = true;
                Invoke("Running", 4.0f);
                Invoke("runSounds", 4.0f);
            }
            
        }
    }
    /// <summary>
    /// Runs 2 seconds after death. When the shared count reaches exactly 0, the mission completes
    /// and this enemy's remaining Invokes are cancelled.
    /// </summary>
    public void CountKill()
    {
        levelManager.Instance.enemiesNum--;
        if(levelManager.Instance.enemiesNum==0)
        {
            GUIManager.Instance.MissionComplete();
            CancelInvoke();
        }
    }
    public void runSounds()
    {
    }
}
