/*
 * Drives a player-controlled train. While the gameplay object's trainControls flag is on, Update
 * reads a slider as a throttle, moves the train forward at a speed picked from the slider value,
 * loops the engine clip and steers from keys, CFInput buttons or the public turn methods. Steering
 * works only while stopTrain1 is false; any nonzero throttle clears it and the stopTrain coroutine
 * sets it again. An EndOfGame trigger or EndLevel takes control away, and EndLevel leads through
 * stopTrainMovement to levelFinish, after which Update does nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
public class TrainController : MonoBehaviour
{

    private int speed = 5;

    public Slider myslider;

    public GameObject TrainCamera;
    private gameplay gameObj;
    public GameObject trainArrows;
    public Canvas sliderCanvas;
    public bool DriveTrain;

    public bool zeroSpeed;

    public bool EndLevel;
    public bool levelFinish;
    public AudioClip trainSound;
    public AudioClip HornSound;
    public AudioClip failSound;
    public AudioClip winSound;
    public bool stopTrain1 = true;
    /// <summary>
    /// Degrees per second; at 60 fps one frame turns 15 / 60 = 0.25 degrees.
    /// </summary>
    public float turnSpeed = 15.0f;
    private AudioSource audio;
    void Start()
    {
        audio = GetComponent<AudioSource>();
        // Starting true blocks steering until the slider first leaves zero.
        stopTrain1 = true;
        gameObj = FindObjectOfType(typeof(gameplay)) as gameplay;
        myslider = myslider.GetComponent<Slider> ();

        TrainCamera.SetActive(false);

        sliderCanvas = sliderCanvas.GetComponent<Canvas>();
        // Replaces any inspector value with the object found by this name, so it must be active in
        // the scene when Start runs; it stays hidden until train controls begin.
        trainArrows = GameObject.Find("trainArrows");
        trainArrows.SetActive(false);
        sliderCanvas.enabled=false;
    
    }

    void Update()
    {

        if (!levelFinish && gameObj.trainControls && !EndLevel)
        {
            TrainCamera.SetActive(true);
            sliderCanvas.enabled = true;
            trainArrows.SetActive(true);

            // The train eases to a halt only after the first band has run once, because that band
            // sets zeroSpeed. It creeps at 10 units per second until stopTrain sets stopTrain1
            // after its one-second wait.
            if (myslider.value == 0 && !stopTrain1&& zeroSpeed == true)
            {

                transform.Translate(Vector3.forward * Time.deltaTime * 10);
                StartCoroutine("stopTrain");
                audio.Stop();
            }

            // The bands are half-open ranges: (0,1] gives 15, (1,2] 20, (2,3] 25, (3,4] 40 and
            // (4,5] 50 units per second. For example, 2.5 falls in (2,3] and moves 25 units per
            // second; values above 5 match no band.
            if (myslider.value <= 1 && myslider.value >0)
            {

                transform.Translate(Vector3.forward * Time.deltaTime * 15);

                // The clip is reassigned and played only when nothing is playing, so the loop
                // isn't restarted every frame.
                if (!audio.isPlaying)
                {
                    audio.clip = trainSound;
                    audio.Play();
                }
            
                stopTrain1 = false;
                zeroSpeed = true;
            }
            if (myslider.value <= 2 && myslider.value > 1)
            {

                transform.Translate(Vector3.forward * Time.deltaTime * 20);

                if (!audio.isPlaying)
                {
                    audio.clip = trainSound;
                    audio.Play();
                }
                stopTrain1 = false;

            }
            if (myslider.value <= 3 && myslider.value > 2)
            {

                if (!audio.isPlaying)
                {
                    audio.clip = trainSound;
                    audio.Play();
                }
                transform.Translate(Vector3.forward * Time.deltaTime * 25);
                stopTrain1 = false;

            }
            if (myslider.value <= 4 && myslider.value > 3)
            {
                transform.Translate(Vector3.forward * Time.deltaTime * 40);

                if (!audio.isPlaying)
                {
                    audio.clip = trainSound;
                    audio.Play();
                }
                stopTrain1 = false;

            }
            if (myslider.value <= 5 && myslider.value > 4)
            {
                transform.Translate(Vector3.forward * Time.deltaTime * 50);

                if (!audio.isPlaying)
                {
                    audio.clip = trainSound;
                    audio.Play();
                }
                stopTrain1 = false;

            }


            if ((Input.GetKey(KeyCode.D) || CFInput.GetButton("Right")) && !stopTrain1)
            {
                transform.Rotate(Vector3.up, turnSpeed * Time.deltaTime);
            }
            else if ((Input.GetKey(KeyCode.A) || CFInput.GetButton("Left")) && !stopTrain1)
            {
                transform.Rotate(Vector3.up, -turnSpeed * Time.deltaTime);

            }
            else{

            }
        }

        // Runs outside the control block, so the train keeps rolling at 10 units per second until
        // stopTrainMovement clears EndLevel after one second.
        if (EndLevel)
        {
            gameObj.trainControls = false;
            TrainCamera.SetActive(true);
            sliderCanvas.enabled = false;
            transform.Translate(Vector3.forward * Time.deltaTime * 10);
            StartCoroutine("stopTrainMovement");

        }
    }

    /// <summary>
    /// Each call applies a single frame's turn, so a held button has to call it every frame to keep
    /// turning.
    /// </summary>
    public void turnRight()
    {
        if (!stopTrain1)
        {
            transform.Rotate(Vector3.up, turnSpeed * Time.deltaTime);
        }
    }

    public void turnLeft()
    {
        if (!stopTrain1)
        {
            transform.Rotate(Vector3.up, -turnSpeed * Time.deltaTime);
        }

    }

    IEnumerator stopTrain()
    {

        TrainCamera.SetActive(true);
        // One-off nudge of 5 units per second times this frame's delta before the wait.
        transform.Translate(Vector3.forward * Time.deltaTime * 5);

        yield return new WaitForSeconds(1.0F);

        transform.Translate(Vector3.forward * Time.deltaTime * 0);
        audio.Stop();
        stopTrain1 = true;

    }

    IEnumerator stopTrainMovement()
    {

        TrainCamera.SetActive(true);
		yield return new WaitForSeconds(1.0F);

		sliderCanvas.enabled = false;
		EndLevel = false;
		// Setting levelFinish with EndLevel cleared makes Update skip both of its blocks from now
		// on.
		levelFinish = true;
		gameObj.trainControls = false;

        transform.Translate(Vector3.forward * Time.deltaTime * 0);

        }
    void OnTriggerEnter(Collider col)
    {
        
        // Clears trainControls to end the driving block, but does not set EndLevel, so the train
        // stops through stopTrain rather than stopTrainMovement.
        if (col.gameObject.tag == "EndOfGame")
        {

                  gameObj.trainControls = false;
            TrainCamera.SetActive (true);
            trainArrows.SetActive (false);
            StartCoroutine("stopTrain");
        }

    }

    public void hornButton()
    {
        // Plays on a temporary source at the train's position, so the engine clip on this object
        // keeps playing.
        AudioSource.PlayClipAtPoint(HornSound, transform.position);
    }
}
