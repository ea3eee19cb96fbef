/*
 * Moves its object toward waypoints a, b, c and d, one target at a time chosen by the private
 * flags pA to pD, only while Ismoving is set. Each frame it turns toward the target with Slerp,
 * steps with MoveTowards, then tests arrival in x and z only. At point a, the mode flags decide
 * what happens: generalMovement continues to b, or with Foxy waits five seconds first;
 * generateEnemy halts and enables the enemy after 1.5 seconds; CartoFinishpoint continues to b.
 */
using UnityEngine;

public class Movement : MonoBehaviour {

	private static Movement instance;
	
	public GameObject pointa;
	public GameObject pointb;
	public GameObject pointc;
	public GameObject pointd;

	public bool CartoFinishpoint;
	public bool generalMovement;
	public bool generateEnemy;

	private bool pA=true;
	private bool pB;
	private bool pC;
	private bool pD;

	public bool StopTyre;
	public bool Ismoving;
	public bool Foxy;
	
	public Material[] mats;
	public float speed;
	public float smooth=2.0F;
	
	public bool AddCalledmover=false;

	public static Movement Instance
	{
		get
		{
			return instance;
		}
	}
	// Use this for initialization
	void Awake()
	{
		instance=this;
	}
	void Start () {

		AddCalledmover = false;

		if(Ismoving){
			pA = true;
		}
	}
	
	// Update is called once per frame
	void Update () {

		if (Ismoving)
		{
			if (pA)
			{
				Vector3 heading = pointa.transform.position - transform.position;
				Quaternion targetRotation = Quaternion.LookRotation(heading, Vector3.up);
				// The blend factor Time.deltaTime * smooth turns a fraction of the remaining angle
				// each frame; at 60 fps with smooth 2 that is about 3.3%, so turning eases in.
				transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);
				
				// MoveTowards never overshoots; with speed 10 and a 0.02 s frame the step is 0.2
				// units.
				transform.position = Vector3.MoveTowards(transform.position, pointa.transform.position, Time.deltaTime * speed);
			}
			else if (pB)
			{
				Vector3 heading = pointb.transform.position - transform.position;
				Quaternion targetRotation = Quaternion.LookRotation(heading, Vector3.up);
				transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);
				
				transform.position = Vector3.MoveTowards(transform.position, pointb.transform.position, Time.deltaTime * speed);
			}
			else if (pC)
			{
				Vector3 heading = pointc.transform.position - transform.position;
				Quaternion targetRotation = Quaternion.LookRotation(heading, Vector3.up);
				transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);
				
				transform.position = Vector3.MoveTowards(transform.position, pointc.transform.position, Time.deltaTime * speed);
			}
			else if (pD)
			{
				Vector3 heading = pointd.transform.position - transform.position;
				Quaternion targetRotation = Quaternion.LookRotation(heading, Vector3.up);
				transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * smooth);
				
				transform.position = Vector3.MoveTowards(transform.position, pointd.transform.position, Time.deltaTime * speed);
			}

			if (pA)
			{
				// Arrival means within 1 unit on both x and z, at any height.
				if (transform.position.x <= pointa.transform.position.x + 1)
				{
					if (transform.position.x >= pointa.transform.position.x - 1)
					{
						if (transform.position.z <= pointa.transform.position.z + 1)
						{
							if (transform.position.z >= pointa.transform.position.z - 1)
							{

								if (generalMovement)
								{
									if (Foxy)
									{
										pB = false;
										pA = false;
										pC = false;
										pD = false;
										StopTyre = true;
										Invoke("ResumeMovement", 5);
									}
									else
									{
										pB = true;
										
									}
									pA = false;
									pC = false;
									pD = false;
									
								}
								else if (generateEnemy)
								{
									Invoke("GenEnemy", 1.5f);
									pB = false;
									pA = false;
									pC = false;
									pD = false;
									StopTyre = true;
									
								}
								else if (CartoFinishpoint)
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
			}
			// The b, c and d checks are not gated by the current target, so coming within range of
			// any of them redirects the object even while it heads elsewhere.
			if (transform.position.x <= pointb.transform.position.x + 1)
			{
				if (transform.position.x >= pointb.transform.position.x - 1)
				{
					if (transform.position.z <= pointb.transform.position.z + 1)
					{
						if (transform.position.z >= pointb.transform.position.z - 1)
						{
							pB = false;
							pA = false;
							pC = true;
							pD = false;
						}
					}
				}
			}
			if (transform.position.x <= pointc.transform.position.x + 1)
			{
				if (transform.position.x >= pointc.transform.position.x - 1)
				{
					if (transform.position.z <= pointc.transform.position.z + 1)
					{
						if (transform.position.z >= pointc.transform.position.z - 1)
						{
							pB = false;
							pA = false;
							pC = false;
							pD = true;
						}
					}
				}
			}

			if (transform.position.x <= pointd.transform.position.x + 1)
			{
				if (transform.position.x >= pointd.transform.position.x - 1)
				{
					if (transform.position.z <= pointd.transform.position.z + 1)
					{
						if (transform.position.z >= pointd.transform.position.z - 1)
						{
							// pA is not touched here, so once it is false no branch moves the
							// object further; AddCalledmover records the first such arrival when
							// CartoFinishpoint is set.
							if (CartoFinishpoint == true && (AddCalledmover==false))
							{
								AddCalledmover=true;
							}
							pB = false;
							pC = false;
							pD = false;
							
						}
					}
				}
			}


		}
		
	}

	public void GenEnemy()
	{
		// Runs by name 1.5 seconds after the generateEnemy stop; levelManager.Instance must exist
		// by then.
		levelManager.Instance.Enem.SetActive(true);
	}

	public void ResumeMovement()
	{
		// Runs by name five seconds after a Foxy stop at a.
		StopTyre = false;
		pB=true;
	}


	public void CarOutofControl()
	{
		// Assigning transform.forward turns the object to face the normalized sum of its old
		// forward and (20, 0, 50). The Slerp above then keeps turning it back toward the current
		// waypoint while a target flag is set.
		transform.forward += new Vector3(20, 0, 50);
		speed=0;
	}

}
