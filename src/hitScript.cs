/*
 * Swipe input on a ball object that removes itself five seconds after being enabled. A mouse press
 * starts a swipe, and a half-second coroutine then lets a later OnGUI call take the end position
 * and compute the swipe vector. If the ball is inside a trigger named PitchTrigger at that moment,
 * the swipe resets its velocity and pushes it. The swipe's x value also picks a batting animation
 * for a scene object. Static flags shared by all instances control when a swipe may start and end.
 */
using System.Collections;
using UnityEngine;

public class hitScript : MonoBehaviour
{
    public static bool hitTheBall;
    public static bool hitTheBall2;
    public static bool justOnceSecondRacket;
    public GameObject ball;
    public GameObject ballAbove;
    public GameObject racketOne;
    public static bool service;
    public static bool Touchme;
    public float timeTouch;
    public float StartTouchTime;
    public Vector2 StartPosTouch;
    public Vector2 EndPosTouch;
    public static Vector2 directionTouch;
    public static bool racket1Hit;
    public static bool racket2Hit;
    public static int lastBat;
    public static int PlayerOneScore;
    public static int PlayerTwoScore;
    public static bool foulFound;
    public static float foulTime;
    public static int lastServicePlace;
    public static bool stopTouch;
    public static int setsOne;
    public static int setsTwo;
    public static bool gameWin;
    public static string duce;
    public static string advantage;
    public static string serviceFor;
    public static float timeDelayForServiceTwo;
    public AudioClip rackethit1;
    public GameObject shadow;
    public static bool takePositionStart;
    public static bool takePositionEnd ;
    public static bool justOnceSecondRacket_secondShort;
    public static bool justOnceSecondRacket_secondShort_once;
    /// <summary>
    /// Each physics step OnTriggerStay overwrites this flag, and OnTriggerExit clears it; the swipe
    /// applies sound and force only while it is true.
    /// </summary>
    public bool ref_HitBallBoolean=false;
    private bool _onceOutBool;

    /// <summary>
    /// The fields set here are mostly static and shared by every instance, so each new ball's Start
    /// re-enables takePositionStart for the next swipe.
    /// </summary>
    void Start()
    {
        timeTouch = 0;
        racket1Hit = false;
        racket2Hit = false;
        foulTime = 4;
        hitTheBall = false;
        hitTheBall2 = false;
        justOnceSecondRacket = false;
        service = true;
        Touchme = false;
        foulFound = false;
        lastServicePlace = 1;
        setsOne = 0;
        setsTwo = 0;
        duce = "0";
        serviceFor = "1";
        timeDelayForServiceTwo = 4;
        stopTouch = false;
        takePositionStart = true;
        takePositionEnd = false;
    }


    /// <summary>
    /// Sets takePositionEnd after half a second, so the swipe end is read no earlier than 0.5 s
    /// after the press.
    /// </summary>
    IEnumerator DirectionEnd()
    {
        yield return new WaitForSeconds(0.5f);
        takePositionEnd = true;

    }

    void DEstroyBall()
    {
        Destroy(this.gameObject);
    }

    private void OnEnable()
    {
        // The ball is destroyed five seconds after being enabled, whether or not it was hit.
        Invoke("DEstroyBall", 5f);
    }

    void OnGUI()
    {
        // Touchme stops a second press from restarting a swipe. takePositionStart is cleared when
        // a swipe ends, so no new swipe starts until some instance's Start sets it again.
        if (Input.GetMouseButtonDown(0)&&Touchme==false&& takePositionStart)
        {
            
                Touchme = true;
                StartTouchTime = timeTouch;
                StartPosTouch = Input.mousePosition;
                StartCoroutine("DirectionEnd");
                Debug.Log("Start Found");
            


        }
        else if(Touchme&&takePositionEnd)
        {
            takePositionEnd = false;
            takePositionStart = false;
            Touchme = false;
                EndPosTouch = Input.mousePosition;

                // Start minus end, so a leftward drag gives positive x: pressing at x=400 and
                // ending at x=250 gives 150.
                directionTouch = StartPosTouch - EndPosTouch;
            Debug.Log("End Foundd:" + directionTouch.x);
                // The crowd sound plays one second later, whether or not the ball was hit.
                Invoke("ApplaySound", 1);
                if(ref_HitBallBoolean)
                {
                    GetComponent<AudioSource>().PlayOneShot(rackethit1);
                    GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                    // Only the x force follows the swipe: x=150 gives 37,500, with fixed upward
                    // and z components.
                    GetComponent<Rigidbody>().AddForce(directionTouch.x * 250, 1760, -96000);
                }

            
            
            // With x above 100 the sweep animation plays, and below -200 rev_Sweep plays. Any
            // other value, such as -150, gives helicopter_Short.
            if(directionTouch.x>100)
            {
                GameObject.Find("batsman (batting").SendMessage("BattingAnimations", "sweep");
            }
            else if(directionTouch.x<-200)
            {
                GameObject.Find("batsman (batting").SendMessage("BattingAnimations", "rev_Sweep");
            }
            else
            {
                GameObject.Find("batsman (batting").SendMessage("BattingAnimations", "helicopter_Short");
            }
            Debug.Log("ssssssssssssssssssaaaaaaaaaaaaad");
        }
    }

    void OnTriggerStay(Collider other)
    {
        // Any other overlapping trigger sets the flag to false on its own call.
        ref_HitBallBoolean = other.gameObject.name=="PitchTrigger";
        Debug.Log("ref_ballBoolean: " + ref_HitBallBoolean);
    }
    void OnTriggerExit(Collider other)
    {
       
        // Leaving any trigger clears the flag, not only leaving PitchTrigger.
        ref_HitBallBoolean = false;
        Debug.Log("ref_ballBoolean: " + ref_HitBallBoolean);

    }

    void ApplaySound()
    {

        GameObject.Find("Croud Sound").GetComponent<AudioSource>().Play();
    }

    void OnCollisionEnter(Collision col)
    {
        Debug.Log(":::::" + col.gameObject.name);
    }

    void HITBALL()
    {
    }

    void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0.2f)
    {
        // Each call makes a temporary LineRenderer object that is destroyed after the given
        // duration. Update passes 5 seconds every frame, so many such objects exist at once.
        GameObject myLine = new GameObject();
        myLine.transform.position = start;
        myLine.AddComponent<LineRenderer>();
        LineRenderer lr = myLine.GetComponent<LineRenderer>();
        lr.material = new Material(Shader.Find("Particles/Alpha Blended Premultiply"));
        lr.SetColors(color, color);
        lr.SetWidth(0.1f, 0.1f);
        lr.SetPosition(0, new Vector3(0,0,0));
        lr.SetPosition(1, new Vector3(1, 0, 10));
        Destroy(myLine, duration);
     
    }
    void Update()
    {
        DrawLine(StartPosTouch, EndPosTouch, Color.red,5);
    }
}
