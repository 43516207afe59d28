/*
 * Runs one enemy soldier. While the game is live, Update measures the distance to the player, and
 * Look_Waypoint chooses between idling, walking or running to waypoints, taking cover and
 * shooting. Look_Player checks line of sight with a raycast. On a player hit it calls BulletShoot,
 * which drains player health and schedules StartMuzzleFlash for the muzzle flash and shot sound.
 * The Animator bools Idle, Walk, Run, Cover and Attack carry the state between these methods.
 * TakeDamage_Enemy handles incoming hits and ends in the Death state and removal of the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AIEnemy : MonoBehaviour
{
    /// <summary>
    /// When false, moveDirection stays zero, so the enemy idles beyond lookAtDistance and runs the
    /// cover or fire cycle inside it.
    /// </summary>
    public bool PatrolingWalk;
    public bool EnemyCover;

    /// <summary>
    /// While true, Update calls Look_Player each frame and waypoint movement stops; this class only
    /// clears it, in Start.
    /// </summary>
    [HideInInspector]
    public bool Playerhit_bullet;

    public Transform muzzle;
    /// <summary>
    /// Each shot clip is drawn from index 1 up and then swapped into index 0, so no clip repeats
    /// back to back; the draw needs two or more clips.
    /// </summary>
    public AudioClip[] hurtsounds;
    [HideInInspector]
    public Transform Target;
    [HideInInspector]
    public Transform currentWaypoint;
    public WaypointGroup waypoint_Group;

    /// <summary>
    /// Copied into patrolSpeed inside lookAtDistance; the walk branch resets patrolSpeed to 0.7.
    /// </summary>
    public float RunSpeed;
    public float patrolSpeed;

    public float dampingLook;
    public float targetEyeHeight;
    /// <summary>
    /// Example: with lookAtDistance 20, Attack_distance 10, the player 15 away and the waypoint not
    /// reached, the enemy runs at RunSpeed toward the waypoint, not toward the player.
    /// </summary>
    public float lookAtDistance;
    public float Attack_distance;
    public float rotationSpeed;
    public float Fire_heigh;
    public float EnemyHealth;
    public float Look_heigh;

    private CharacterController character;
    private float curTime;
    private float Cover_time;
    private float Distance;
    private float cur_EnemyHealth;
    private float Player_Healthnum;

    private int waypointNumber;

    private bool Enemy_die;

    /// <summary>
    /// Recomputed only while patrolling and not hit; otherwise it keeps its last value.
    /// </summary>
    private Vector3 moveDirection;
    private Vector3 waypointPosition;
    private Vector3 lastVisibleTargetPosition;
    private Vector3 direction;

    private Animator Enemy_control;
    /// <summary>
    /// bulletfire is the AudioSource on an object tagged NPC, used for shot sounds.
    /// </summary>
    private AudioSource bullet_Hit, bulletfire;

    private CapsuleCollider[] capsuleColliders;

    public float[] Playernum;

    /// <summary>
    /// Each enemy's Start overwrites it, so with several enemies it holds the last one started.
    /// </summary>
    public static AIEnemy instance;
    void Start()
    {
        instance = this;

        // Damage a second comes from the current level. LevelNumber 1 reads Playernum[0]. An unset
        // key reads 0, which gives index -1 and throws, so Playernum needs an entry for every
        // level.
        Player_Healthnum = Playernum[PlayerPrefs.GetInt("LevelNumber") - 1];
        Cover_time = 5;
        curTime = 2;

        Playerhit_bullet = false;
        CheckFire = false;
        Enemy_die = false;
        cur_EnemyHealth = EnemyHealth;

        character = GetComponent<CharacterController>();
        Target = GameObject.FindGameObjectWithTag("Player").transform;
        Enemy_control = GetComponent<Animator>();
        bullet_Hit = GetComponent<AudioSource>();
        bulletfire = GameObject.FindGameObjectWithTag("NPC").GetComponent<AudioSource>();

    }
    void Update()
    {
        // The AI runs only while the player and this enemy are alive, the game is not paused and
        // Givehealth is off; otherwise Idle is forced.
        if (!playercontroller.instance.Playerdie && !Enemy_die && !GamePlayManagar.instance.BoolPause && !playercontroller.instance.Givehealth)
        {
            if (Playerhit_bullet)
            {
                Look_Player();
            }
            Distance = Vector3.Distance(Target.position, transform.position);

            Look_Waypoint();
        }
        else
        {           
            Enemy_control.SetBool("Attack", false);
            Enemy_control.SetBool("Idle", true);
        }
        if (playercontroller.instance.Playerdie)
        {
            Enemy_control.SetBool("Attack", false);
            Enemy_control.SetBool("Idle", true);
        }
    }
    /// <summary>
    /// One branch of the else-if chain runs per frame, chosen from the length of moveDirection,
    /// Distance and the two range fields.
    /// </summary>
    void Look_Waypoint()
    {
        if (PatrolingWalk && !Playerhit_bullet)
        {
            currentWaypoint = waypoint_Group.wayPoints[waypointNumber];

            waypointPosition = currentWaypoint.position;
            waypointPosition.y = transform.position.y;

            moveDirection = waypointPosition - transform.position;
        }
        if (Distance > lookAtDistance && !PatrolingWalk && !Playerhit_bullet)
        {
            Enemy_control.SetBool("Idle", true);
        }
        // Arrived, with the player far away: a new waypoint index comes from truncating a random
        // float in 0 to 3.
        if (moveDirection.magnitude < 0.5f && Distance > lookAtDistance && PatrolingWalk)
        {
            waypointNumber = (int)UnityEngine.Random.Range(0f, 3f);
            currentWaypoint = waypoint_Group.wayPoints[waypointNumber];
        }
        else if (moveDirection.magnitude > 0.5f && Distance > Attack_distance && !Playerhit_bullet)
        {
            Quaternion rotation = Quaternion.LookRotation(waypointPosition - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, (Time.deltaTime * dampingLook));         
            character.Move(moveDirection.normalized * patrolSpeed * Time.deltaTime);                  
            if (Distance < lookAtDistance)
            {
                Enemy_control.speed = 1;
                Enemy_control.SetBool("Idle", false);
                Enemy_control.SetBool("Walk", false);
                Enemy_control.SetBool("Attack", false);
                Enemy_control.SetBool("Cover", false);
                Enemy_control.SetBool("Run", true);
                patrolSpeed = RunSpeed;
                if (Enemy_control.GetCurrentAnimatorStateInfo(0).IsName("Run"))
                {                                  
                }
            }
            else
            {
                Enemy_control.speed = 1f;
                Enemy_control.SetBool("Attack", false);
                Enemy_control.SetBool("Run", false);
                Enemy_control.SetBool("Idle", false);
                Enemy_control.SetBool("Cover", false);
                Enemy_control.SetBool("Walk", true);
                patrolSpeed = 0.7f;
            }
        }
        else if (moveDirection.magnitude > 0.5f && Distance > Attack_distance && Playerhit_bullet)
        {
            // Update has already looked at the player this frame.
        }
        else if ((moveDirection.magnitude > 0.5f) && Distance < Attack_distance)
        {
            Look_Player();
        }
        else if (moveDirection.magnitude < 0.5f && Distance < lookAtDistance)
        {
           if(EnemyCover)
            {
                // Above 0 the enemy holds Cover, from 0 to -2 it shoots, and below -2 the timer
                // restarts at 5, giving 5 s of cover and about 2 s of fire.
                Cover_time = Cover_time - Time.deltaTime;
                if (Cover_time > 0)
                {
                    Enemy_control.SetBool("Run", false);
                    Enemy_control.SetBool("Attack", false);
                    Enemy_control.SetBool("Cover", true);
                }
                if (Cover_time < 0)
                {
                    Look_Player();
                }
                if (Cover_time < -2f)
                {
                    Cover_time = 5;
                }
            }
           else
            {              
                // curTime starts at 2 and falls only in BulletShoot on player hits, so this phase
                // lasts about 2 s of hits; later phases, after the reset to 3, last about 3 s.
                if (curTime > 0)
                {
                    Look_Player();
                    Enemy_control.speed = 1;
                    CheckFire = true;
                }
                if (curTime < 0)
                {
                    // Drops any pending StartMuzzleFlash invocation so no muzzle flash starts
                    // during the pause.
                    CancelInvoke();
                    StopCoroutine(flashthemuzzle());
                    // Animator speed 0 freezes the animation for the pause, while curTime keeps
                    // falling by frame time until it is below -2.
                    Enemy_control.speed = 0f;
                    curTime = curTime - Time.deltaTime;
                }
                if (curTime < -2f)
                {
                    curTime = 3f;
                }
            }                     
        }
        else if (!PatrolingWalk && !Playerhit_bullet)
        {
            Enemy_control.SetBool("Idle", true);
            Enemy_control.SetBool("Walk", false);
            Enemy_control.SetBool("Attack", false);
            Enemy_control.SetBool("Cover", false);
            Enemy_control.SetBool("Run", false);
        }
    }

    /// <summary>
    /// Casts from Look_heigh above the pivot toward the target's pivot, with no length limit. A
    /// Player hit means attack. Any other hit means cover. No hit leaves the animator as it is. The
    /// first hit's tag is kept in hitTag for the muzzle sound.
    /// </summary>
    public void Look_Player()
    {
        RaycastHit hit;
        Vector3 lookDirection = Target.position - transform.position;
        if (Physics.Raycast(transform.position + (Vector3.up * Look_heigh), lookDirection, out hit))
        {
            Debug.DrawRay(transform.position + Vector3.up * Look_heigh, lookDirection, Color.red);
            hitTag = hit.transform.gameObject.tag;
            if (hit.transform.gameObject.tag == "Player")
            {
                lastVisibleTargetPosition = Target.position + Target.up * targetEyeHeight;
                direction = lastVisibleTargetPosition - transform.position;
                // Zeroing y, and then the x and z angles, keeps the enemy upright while it turns
                // toward the player.
                direction.y = 0;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime * 4);
                transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
                Enemy_control.speed = 1;
                Enemy_control.SetBool("Idle", false);
                Enemy_control.SetBool("Walk", false);
                Enemy_control.SetBool("Run", false);
                Enemy_control.SetBool("Cover", false);
                Enemy_control.SetBool("Attack", true);
                BulletShoot();
            }
            else
            {
                Enemy_control.speed = 1;
                Enemy_control.SetBool("Idle", false);
                Enemy_control.SetBool("Walk", false);
                Enemy_control.SetBool("Run", false);
                Enemy_control.SetBool("Attack", false);
                Enemy_control.SetBool("Cover", true);
            }
        }
    }

    /// <summary>
    /// Damage is applied while the Attack state is playing and the ray from Fire_heigh hits the
    /// player, at Player_Healthnum a second.
    /// </summary>
    void BulletShoot()
    {
        if (!playercontroller.instance.Playerdie)
        {
            // Damage counts only once the Animator is actually in the Attack state, not on the
            // frame the Attack bool is set.
            if (Enemy_control.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
            {
                RaycastHit hit;
                Vector3 direction = Target.position - transform.position;
                if (Physics.Raycast(transform.position + (Vector3.up * Fire_heigh), direction, out hit))
                {
                    if (hit.transform.gameObject.tag == "Player")
                    {
                        curTime = curTime - Time.deltaTime;
                        // Example: Player_Healthnum 10 at 60 frames a second deals about 0.167 per
                        // frame, which is 10 per second of hits.
                        playercontroller.instance.Damage(Player_Healthnum * Time.deltaTime);
                    }
                }
            }
        }
        // The fire phase sets CheckFire for an immediate flash; otherwise the flash comes after 1
        // s. This runs every frame, so invocations queue until StartMuzzleFlash cancels them.
        if (CheckFire == true)
        {
            Invoke("StartMuzzleFlash", 0f);
        }
        else
        {
            Invoke("StartMuzzleFlash", 1f);
            CheckFire = false;
        }

    }
    /// <summary>
    /// Subtracts amount and plays the hit sound on every call; the death work runs once, guarded by
    /// Enemy_die.
    /// </summary>
    public void TakeDamage_Enemy(float amount)
    {
        cur_EnemyHealth -= amount;
        bullet_Hit.Play();
        if (cur_EnemyHealth <= 0f && !Enemy_die)
        {
            // Disabling every CapsuleCollider on this object stops the corpse colliding during the
            // 2 s before it is destroyed.
            capsuleColliders = gameObject.GetComponents<CapsuleCollider>();
            for (int i = 0; i < capsuleColliders.Length; i++)
            {
                capsuleColliders[i].enabled = false;
            }
            Enemy_control.speed = 1;
            Enemy_control.SetBool("Idle", false);
            Enemy_control.SetBool("Walk", false);
            Enemy_control.SetBool("Run", false);
            Enemy_control.SetBool("Cover", false);
            Enemy_control.SetBool("Attack", false);
            Enemy_control.SetBool("Death", true);
            GamePlayManagar.instance.Enemies_Counter = GamePlayManagar.instance.Enemies_Counter + 1;     
            PlayerPrefs.SetInt("GameCoins", PlayerPrefs.GetInt("GameCoins") + 50);
            Enemy_die = true;
            StartCoroutine(EnemyDestroy());

        }
    }
    bool CheckFire;
    string hitTag;
    void StartMuzzleFlash()
    {       
        StartCoroutine(flashthemuzzle());
        CancelInvoke();
    }
    /// <summary>
    /// The muzzle shows for 0.5 s on every run; the sound needs the last sight ray on the player,
    /// the Attack state playing, the player alive and bulletfire idle.
    /// </summary>
    IEnumerator flashthemuzzle()
    {  
        if (hitTag == "Player")
        {               
            if (Enemy_control.GetCurrentAnimatorStateInfo(0).IsName("Attack") && !playercontroller.instance.Playerdie && bulletfire.isPlaying == false)
            {
                muzzle.gameObject.SetActive(true);
                int number = UnityEngine.Random.Range(1, hurtsounds.Length);
                bulletfire.clip = hurtsounds[number];
                bulletfire.Play();
                hurtsounds[number] = hurtsounds[0];
                hurtsounds[0] = bulletfire.clip;
            }
        }
        muzzle.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        muzzle.gameObject.SetActive(false);
        StopCoroutine(flashthemuzzle());
    }
    /// <summary>
    /// Gives the Death animation 2 s before the whole object is destroyed.
    /// </summary>
    IEnumerator EnemyDestroy()
    {
        yield return new WaitForSeconds(2f);
        Destroy(gameObject);
    }
}
