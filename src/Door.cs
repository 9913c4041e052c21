/*
 * Runs a door through tilt open, wait, tilt back, stepping once per frame in either turning
 * direction. Trigger1 or Trigger2, reached by message, clears Ready and starts a rotate phase.
 * Update then passes through the rotate, open and closing flags and sets Ready again at the end.
 * Ready also keeps the two directions from using the shared tiltprogress and opentimeP at once.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public bool Ready = true;
    public bool tilted;
    public float tiltprogress;
    public float opentime;
    private float opentimeP;

    public bool Rotate1 = false;
    public bool Rotate2 = false;
    public bool open1 = false;
    public bool open2 = false;
    public bool closing1 = false;
    public bool closing2 = false;
// Start is called before the first frame update
    void Start()
    {
        // Countdown copy, so opentime keeps the configured wait for each later reset.
        opentimeP = opentime;
    }

    // Update is called once per frame
    void Update()
    {
        // Turns 10 degrees per frame while tiltprogress stays positive, stepping it down by 0.1;
        // from 0.9, the value set after each phase, that is about nine frames, roughly 90 degrees.
        if (Rotate1 && tiltprogress > 0)
        {
            transform.Rotate(Vector3.forward * -10);
            tiltprogress += -0.1f;
        }
        else if(Rotate1)
        {
            Rotate1 = false;
            tiltprogress = 0.9f;
            open1 = true;
        }
        if(open1)
        {
            // The wait counts down 0.01 per frame, so an opentime of 1 holds the door open for
            // about 100 frames.
            if(opentimeP > 0)
            {
                opentimeP += -0.01f;
            }
            else
            {
                opentimeP = opentime;
                open1 = false;
                closing1 = true;
            }
        }
        if(closing1 && tiltprogress > 0)
        {
            transform.Rotate(Vector3.forward * 10);
            tiltprogress += -0.1f;
        }
        else if (closing1)
        {
            closing1 = false;
            tiltprogress = 0.9f;
            Ready = true;
        }
        if (Rotate2 && tiltprogress > 0)
        {
            transform.Rotate(Vector3.forward * 10);
            tiltprogress += -0.1f;
        }
        else if(Rotate2)
        {
            Rotate2 = false;
            tiltprogress = 0.9f;
            open2 = true;
        }
        if(open2)
        {
            if(opentimeP > 0)
            {
                opentimeP += -0.01f;
            }
            else
            {
                opentimeP = opentime;
                open2 = false;
                closing2 = true;
            }
        }
        if(closing2 && tiltprogress > 0)
        {
            transform.Rotate(Vector3.forward * -10);
            tiltprogress += -0.1f;
        }
        else if (closing2)
        {
            closing2 = false;
            tiltprogress = 0.9f;
            Ready = true;
        }
    }

    void Trigger1()
    {
        if(Ready)
        {
            Ready = false;
            Rotate1 = true;
        }
    }

    void Trigger2()
    {
        if(Ready)
        {
            Ready = false;
            Rotate2 = true;
        }
    }
}
